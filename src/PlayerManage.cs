/*
 * Places the player for the current level and watches health every frame. At Start the player
 * moves to one of four marker positions, and levels 2 to 4 also raise the movement speed. In
 * Update, low health schedules a "death" animation after six seconds, health of 2 or less sets
 * Mode 1 for GameUI, and health bands turn on blood overlays.
 */
using UnityEngine;

public class PlayerManage : MonoBehaviour {
	
	public UILabel 		Body_PartName;
	public GameObject 	Body_PartParent;
	
	public GameObject Player;
	public GameObject[] levelPos;
	
	public Vector3 level2Pos;
	public Vector3 level3Pos;
	public Vector3 level4Pos;
	public Vector3 level5Pos;
	
	public Vector3 pos;
	
	public Vector3 pos3;
	
	public GameObject DimandBar;
	public GameObject[] Dimands;
	
	public GameObject[] blood;
	
	
	public AudioClip sound;
	
	public bool st;
	
	
	/// <summary>
	/// Latch so the death animation is scheduled only once; it is also set when health reaches 2 or
	/// less.
	/// </summary>
	public bool stat;
	
	// Use this for initialization
	void Start () {
		
		// levelPos needs at least four elements. Level index 0 keeps the player's scene position.
		level2Pos = levelPos[0].transform.position;
		level3Pos = levelPos[1].transform.position;
		level4Pos = levelPos[2].transform.position;
		level5Pos = levelPos[3].transform.position;
		
		
		
		if(GlobalScripts.CurrLevelIndex==1)
		{
			Player.transform.position = level2Pos;
		}
		else if(GlobalScripts.CurrLevelIndex==2)
		{
			Player.transform.position = level3Pos;
			Player.GetComponent<CharacterMotor>().maxForwardSpeed =50;
			Player.GetComponent<CharacterMotor>().maxSidewaysSpeed = 50;
		}
		else if(GlobalScripts.CurrLevelIndex==3)
		{
			Player.transform.position = level4Pos;
			Player.GetComponent<CharacterMotor>().maxForwardSpeed =50;
			Player.GetComponent<CharacterMotor>().maxSidewaysSpeed = 50;
		}
		
		else if(GlobalScripts.CurrLevelIndex==4)
		{
			Player.transform.position = level5Pos;
			Player.GetComponent<CharacterMotor>().maxForwardSpeed =50;
			Player.GetComponent<CharacterMotor>().maxSidewaysSpeed = 50;
		}
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		// Level 0 schedules the death animation at 12 health or less, while levels 1 to 4 wait
		// until 3 or less.
		if(GlobalScripts.damage_player <= 12 && !stat && GlobalScripts.CurrLevelIndex==0)
		{
			stat = true;
			Invoke("WaitFun",6f);
		}
		if(GlobalScripts.damage_player <= 3 && !stat)
		{
			if(GlobalScripts.CurrLevelIndex==1 ||  GlobalScripts.CurrLevelIndex==2 || GlobalScripts.CurrLevelIndex==3 || GlobalScripts.CurrLevelIndex==4)
			{
				stat = true;
				Invoke("WaitFun",6f);
			}
		}
		
		// Checked every frame, so Mode keeps being forced to 1 while health stays at 2 or less.
		if(GlobalScripts.damage_player <= 2)
		{
			stat = true;
			GlobalScripts.Mode=1;
		}
		
		// GetInt returns 0 for a missing key, so the overlays also run when nothing is stored.
		if(PlayerPrefs.GetInt("Gun Pass")==0 || PlayerPrefs.GetInt("Gun Pass")==1 || PlayerPrefs.GetInt("Gun Pass")==2 || PlayerPrefs.GetInt("Gun Pass")==3)
		{ 
			// The bands have gaps: health 82 shows blood[0], 75 shows nothing. Overlays are only
			// switched on here, so they pile up as health falls through the bands.
			if(GlobalScripts.damage_player >=80 && GlobalScripts.damage_player<85)
			{
				blood[0].gameObject.SetActive(true);
			}
			else if(GlobalScripts.damage_player >=60 && GlobalScripts.damage_player<70)
			{
				blood[1].gameObject.SetActive(true);
			}
			else if(GlobalScripts.damage_player >=48 && GlobalScripts.damage_player<50)
			{
				blood[2].gameObject.SetActive(true);
			}
			else if(GlobalScripts.damage_player >=32 && GlobalScripts.damage_player<40)
			{
				blood[3].gameObject.SetActive(true);
			}
			else if(GlobalScripts.damage_player >=16 && GlobalScripts.damage_player<20)
			{
				blood[4].gameObject.SetActive(true);
			}
			
		}
	}
	
	/// <summary>
	/// Plays "death" on the first object tagged "Man", stopping all its other animations.
	/// </summary>
	public void WaitFun()
	{
		GameObject.FindWithTag("Man").gameObject.transform.animation.Play("death", PlayMode.StopAll);
	}
}
