/*
 * Sets up the scenery and animals for the current level, based only on
 * GlobalScripts.CurrLevelIndex and only once, at Start. Indices 0, 4, 8 and 12 get the desert with
 * zebras, 1, 5, 9 and 13 the green with bears, and 2, 6, 10 and 14 the jungle with lions. Snow
 * with tigers is listed only for 3, 7 and 11. The chosen branch turns on one environment and its
 * icon and turns off the other three. It then turns on a number of leading animals that grows with
 * the level; an index outside these lists changes nothing.
 */
using UnityEngine;

public class EnvManager : MonoBehaviour {
	public GameObject Desert;         
	public GameObject Green;          
	public GameObject Jungle;         
	public GameObject Snow;           
	public GameObject ZebraRoot;      
	/// <summary>
	/// Only a leading run of each array is activated, so each array needs at least as many elements
	/// as its largest count: 11 zebras, 9 bears, 9 lions and 6 tigers, or indexing throws.
	/// </summary>
	public GameObject[] Zebras;
	public GameObject BearRoot;       
	public GameObject[] Bears;
	public GameObject LionRoot;       
	public GameObject[] Lions;
	public GameObject TigerRoot;      
	public GameObject[] Tigers;
	/// <summary>
	/// Indexed 0 to 3 in the order desert, green, jungle, snow, matching the four branches below.
	/// </summary>
	public GameObject[] icons;

	// Use this for initialization
	void Start () {
		// Desert levels switch scenery here; their zebras are activated in the separate chain at
		// the end of Start.
		if (GlobalScripts.CurrLevelIndex == 0 || GlobalScripts.CurrLevelIndex == 4 || GlobalScripts.CurrLevelIndex == 8 || GlobalScripts.CurrLevelIndex == 12)	{
			Desert.gameObject.SetActive(true);
			icons[0].gameObject.SetActive(true);
			Green.gameObject.SetActive(false);
			Jungle.gameObject.SetActive(false);
			Snow.gameObject.SetActive(false);
		}
		// BearRoot is enabled for all four green levels. Bear counts by index are 1→4, 5→6, 9→8
		// and 13→9.
		if (GlobalScripts.CurrLevelIndex == 1 || GlobalScripts.CurrLevelIndex == 5 || GlobalScripts.CurrLevelIndex == 9 || GlobalScripts.CurrLevelIndex == 13)	{
			Green.gameObject.SetActive(true);
			BearRoot.gameObject.SetActive(true);
			icons[1].gameObject.SetActive(true);
			if (GlobalScripts.CurrLevelIndex == 5) {
				for (int i = 0; i < 6; i++)	{
					Bears[i].gameObject.SetActive(true);
				}
			}
			if (GlobalScripts.CurrLevelIndex == 1) {
				for (int i = 0; i < 4; i++)	{
					Bears[i].gameObject.SetActive(true);
				}
			}
			if (GlobalScripts.CurrLevelIndex == 9) {
				for (int i = 0; i < 8; i++)	{
					Debug.Log("Bearssafgfsgfsa");
					Bears[i].gameObject.SetActive(true);
				}
			}
			if (GlobalScripts.CurrLevelIndex == 13) {
				Debug.Log("Bearssafgfsgfsa");
				for (int i = 0; i < 9; i++)	{
					Debug.Log("Bearssafgfsgfsa");
					Bears[i].gameObject.SetActive(true);
				}
			}
			Desert.gameObject.SetActive(false);
			Jungle.gameObject.SetActive(false);
			Snow.gameObject.SetActive(false);
		}
		// Lion counts by index are 2→3, 6→5, 10→7 and 14→9. LionRoot is enabled inside each case,
		// so only these four indices show lions.
		if (GlobalScripts.CurrLevelIndex == 2 || GlobalScripts.CurrLevelIndex == 6 || GlobalScripts.CurrLevelIndex == 10 || GlobalScripts.CurrLevelIndex == 14) {
			Jungle.gameObject.SetActive(true);
			icons[2].gameObject.SetActive(true);
			Desert.gameObject.SetActive(false);
			Green.gameObject.SetActive(false);
			Snow.gameObject.SetActive(false);
			if (GlobalScripts.CurrLevelIndex == 2) {
				LionRoot.gameObject.SetActive(true);
				for (int i = 0; i < 3; i++) {
					Lions[i].gameObject.SetActive(true);
				}
			} else if (GlobalScripts.CurrLevelIndex == 6) {
				LionRoot.gameObject.SetActive(true);
				for (int i = 0; i < 5; i++) {
					Lions[i].gameObject.SetActive(true);
				}
			} else if (GlobalScripts.CurrLevelIndex == 10) {
				LionRoot.gameObject.SetActive(true);
				for (int i = 0; i < 7; i++) {
					Lions[i].gameObject.SetActive(true);
				}
			} else if (GlobalScripts.CurrLevelIndex == 14) {
				LionRoot.gameObject.SetActive(true);
				for (int i = 0; i < 9; i++) {
					Lions[i].gameObject.SetActive(true);
				}
			}
		}
		// Only three indices reach snow. Tiger counts are 3→2, 7→6 and 11→6.
		if (GlobalScripts.CurrLevelIndex == 3 || GlobalScripts.CurrLevelIndex == 7 || GlobalScripts.CurrLevelIndex == 11) {
			Snow.gameObject.SetActive(true);
			icons[3].gameObject.SetActive(true);
			Desert.gameObject.SetActive(false);
			Green.gameObject.SetActive(false);
			Jungle.gameObject.SetActive(false);
			TigerRoot.gameObject.SetActive(true);
			if (GlobalScripts.CurrLevelIndex == 3) {
				for (int i = 0; i < 2; i++) {
					Tigers[i].gameObject.SetActive(true);
				}
			} else if (GlobalScripts.CurrLevelIndex == 7) {
				for (int i = 0; i < 6; i++) {
					Tigers[i].gameObject.SetActive(true);
				}
			} else if (GlobalScripts.CurrLevelIndex == 11) {
				for (int i = 0; i < 6; i++) {
					Tigers[i].gameObject.SetActive(true);
				}
			}
		}

		// Selects the same indices as the desert branch, with zebra counts 0→5, 4→7, 8→9 and
		// 12→11.
		if (GlobalScripts.CurrLevelIndex == 0) {
			ZebraRoot.gameObject.SetActive(true);
			for (int i = 0; i < 5; i++) {
				Zebras[i].gameObject.SetActive(true);
			}
		}
		else if (GlobalScripts.CurrLevelIndex == 4) {
			ZebraRoot.gameObject.SetActive(true);
			for (int i = 0; i < 7; i++) {
				Zebras[i].gameObject.SetActive(true);
			}
		}
		else if (GlobalScripts.CurrLevelIndex == 8) {
			ZebraRoot.gameObject.SetActive(true);
			for (int i = 0; i < 9; i++) {
				Zebras[i].gameObject.SetActive(true);
			}
		}
		else if (GlobalScripts.CurrLevelIndex == 12) {
			ZebraRoot.gameObject.SetActive(true);
			for (int i = 0; i < 11; i++) {
				Zebras[i].gameObject.SetActive(true);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
