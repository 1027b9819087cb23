/*
 * Drives the main menu, level picker and gun picker by switching between three panels and keeping
 * the player's choices for the gameplay scene. backValue records the open screen (0 main, 1
 * levels, 2 guns) so Escape in Update can step back one screen, while adds marks the exit dialog
 * as open. The chosen level goes to GlobalScripts.CurrLevelIndex, and the gun index, held in the
 * static count, is saved under "Gun Pass" before Level_Start loads scene 1. Interstitials are
 * preloaded in Awake and shown on menu transitions.
 */
using UnityEngine;



public class Selectmanage : MonoBehaviour
{
	public  bool status;	
	
	public  GameObject panel2;
	public  GameObject panel1;
	public  GameObject panelExit;
	public  GameObject hlp;
	public  GameObject lok;
	public  GameObject GunSelection_panal;
	public  GameObject[] Guns;
	public  GameObject[] arrows;
	public  GameObject[] ContinueBtn;
	public  UIButton[] ubtt;
	public  UIButton soundbt;
	/// <summary>
	/// Static so the last chosen gun survives reloading this scene; gunSelect keeps it between 0
	/// and 3.
	/// </summary>
	public static int count;//Gun Count
	public int backValue;
	public bool adds;
	public bool add;
	/// <summary>
	/// Set once the level panel or help screen has been opened; Start then shows the game-end
	/// interstitial on later loads of the scene.
	/// </summary>
	public static bool isBack;
	
	void Awake ()
	{
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		MoPubAds.loadAd(MoPubAds._interstitialOnExit);
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
	}
	void Start()
	{
		MoPubAds.showBanner();
		if(isBack)
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		add=false;
		backValue=0;
		// Saves the gun kept from the previous visit, so continuing without touching the gun
		// picker still passes that index.
		PlayerPrefs.SetInt("Gun Pass",count);
		// When returning from a mission, open the gun picker straight away showing gun count and
		// hiding its neighbours; the checks are needed because count-1 exists only for 1..3 and
		// count+1 only for 0..2.
		if (GlobalScripts.BackValueMissionStatement==1) 
		{
			GunSelection_panal.SetActive(true);
			backValue=2;
			panel2.SetActive(false);
			panel1.SetActive(false);
			GlobalScripts.BackValueMissionStatement=0;
			Guns[count].SetActive(true);
			if(count!=0)
			Guns[count-1].SetActive(false);
			if(count!=3)
			Guns[count+1].SetActive(false);
			
		}
		if(GlobalScripts.NextValu==1)
		{
			Play_Button();
			GlobalScripts.NextValu=0;
		}
		// Having passed beyond level 2 unlocks all guns.
		if (PlayerPrefs.GetInt("level_num")>2) 
		{
			GlobalScripts.currIndex=true;
		}
	}
	
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{ 	
			MoPubAds.showAd(MoPubAds._interstitialOnExit);
			// With the exit dialog open (adds true) on the main screen no branch matches, so
			// Escape only shows the ad.
			if(!adds&&backValue==0)
			{  
				Exit_Button();	
			}
			else if(backValue==1)
			{
				panel2.SetActive(false);
				panel1.SetActive(true);
				backValue=0;
				add=false;
			}
			else if(backValue==2)
			{
				GunSelection_panal.SetActive(false);
				panel2.SetActive(true);
				backValue=1;
			}
		}
		// The back arrows are hidden at the first gun and the forward arrows at the last; when
		// count is 0, arrows 2 and 3 keep their last state.
		if(count==0)
		{
			arrows[0].SetActive(false);
			arrows[1].SetActive(true);
		}
		else
		{         
			arrows[0].SetActive(true);
			arrows[1].SetActive(false);
			arrows[2].SetActive(true);			
			arrows[3].SetActive(false);
		}
		
		if(count==3)
		{
			arrows[2].SetActive(false);
			arrows[3].SetActive(true);
		}
	}
	
	public void gunSelect(UIButton uiBtn)
	{
		int buttonNumber=0;
		// The button name must be a number: 1 steps forward, 2 steps back, and other numbers
		// change nothing; a non-numeric name throws FormatException.
		buttonNumber=System.Convert.ToInt32(uiBtn.name);
		if (buttonNumber==1) 
		{
			// While guns are locked, guns 2 and 3 show the lock and the alternate continue button
			// and are not saved, so "Gun Pass" keeps the last unlocked gun.
			if(!GlobalScripts.currIndex)
			{
				if(count!=3)
				count++;
				Debug.Log("1aa--"+count);
				if(count==0)
				{
					lok.SetActive(false);
					Guns[0].SetActive(true);
					ContinueBtn[1].SetActive(false);
					ContinueBtn[0].SetActive(true);
					PlayerPrefs.SetInt("Gun Pass",count);
				}
				else if(count==1)
				{
					lok.SetActive(false);
					Guns[0].SetActive(false);
					Guns[1].SetActive(true);
					ContinueBtn[1].SetActive(false);
					ContinueBtn[0].SetActive(true);
                    PlayerPrefs.SetInt("Gun Pass",count);
				}
				else if(count==3)
				{
					lok.SetActive(true);
					Guns[2].SetActive(false);
					Guns[3].SetActive(true);
					ContinueBtn[0].SetActive(false);
					ContinueBtn[1].SetActive(true);
				}
				else if(count==2)
				{
					lok.SetActive(true);
					Guns[1].SetActive(false);
					Guns[2].SetActive(true);
					ContinueBtn[0].SetActive(false);
					ContinueBtn[1].SetActive(true);
				}
			}
			else
			{
				
				if(count!=3)
				count++;
				lok.SetActive(false);
				// With every gun unlocked, only Guns[count] stays visible.
				for(int i=0;i<4;i++)
				{
					if(i!=count)
					{
						Guns[i].SetActive(false);
					}
					else
					{
						Guns[count].SetActive(true);
					}
				}
				ContinueBtn[1].SetActive(false);
				ContinueBtn[0].SetActive(true);
				PlayerPrefs.SetInt("Gun Pass",count);
			}
			
		}
		
		if (buttonNumber==2) 
		{
			if(!GlobalScripts.currIndex)
			{
				if(count!=0)
				count--;
				Debug.Log("2aa--"+count);
				if(count==0)
				{
					lok.SetActive(false);
					Guns[1].SetActive(false);
					Guns[0].SetActive(true);
					ContinueBtn[1].SetActive(false);
					ContinueBtn[0].SetActive(true);
					PlayerPrefs.SetInt("Gun Pass",count);
				}
				else if(count==1)
				{
					lok.SetActive(false);
					Guns[2].SetActive(false);
					Guns[1].SetActive(true);
					ContinueBtn[1].SetActive(false);
					ContinueBtn[0].SetActive(true);
					PlayerPrefs.SetInt("Gun Pass",count);
				}
				else if(count==2)
				{
					lok.SetActive(true);
					Guns[3].SetActive(false);
					Guns[2].SetActive(true);
					ContinueBtn[0].SetActive(false);
					ContinueBtn[1].SetActive(true);
				}
				else
				{
					lok.SetActive(true);
					Guns[2].SetActive(false);
					Guns[3].SetActive(true);
					ContinueBtn[0].SetActive(false);
					ContinueBtn[1].SetActive(true);
				}
			}
			else
			{
				if(count!=0)
				count--;
				lok.SetActive(false);
				for(int i=0;i<4;i++)
				{
					if(i!=count)
					{
						Guns[i].SetActive(false);
					}
					else
					{
						Guns[count].SetActive(true);
					}
				}
				ContinueBtn[1].SetActive(false);
				ContinueBtn[0].SetActive(true);
				PlayerPrefs.SetInt("Gun Pass",count);
			}
		}
	}
	
	public void levelselect(UIButton uibutton)
	{
			int buttonlevel=0;
			// Level button names are 1-based; level 1 is always open and level n needs level_num
			// of at least n-1, e.g. level_num 2 opens buttons up to 3, and button 3 gives
			// CurrLevelIndex 2.
			buttonlevel=System.Convert.ToInt32(uibutton.name);
			
			if(buttonlevel==1 || PlayerPrefs.GetInt("level_num")>=buttonlevel-1)
			{
				GlobalScripts.CurrLevelIndex=buttonlevel-1;
				// Choosing a level index above 4 also unlocks all guns.
				if (GlobalScripts.CurrLevelIndex>4&&!GlobalScripts.currIndex) 
				{
					GlobalScripts.currIndex=true;
				}
				
				backValue=2;
				GunSelection_panal.SetActive(true);
				panel2.SetActive(false);
			}
	}
	
	public void GunSel()
	{
		backValue=2;
		GunSelection_panal.SetActive(true);
		panel2.SetActive(false);
	}
	public void Level_Start()
	{
		Application.LoadLevel(1);
	}
	public void Back_ButtonGunSelection()
	{
		GunSelection_panal.SetActive(false);
		Play_Button();
		backValue=1;
	}
	public void Continue_Button()
	{
		GunSelection_panal.SetActive(false);
		Level_Start();
	}
		
	public void Back_Button()
	{
		panel2.SetActive(false);
		panel1.SetActive(true);
		backValue=0;
		add=false;
	}
	
	public void Play_Button()
	{
		isBack=true;
		MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
		panel1.SetActive(false);
		panel2.SetActive(true);
		backValue=1;	
		Debug.Log("level------"+PlayerPrefs.GetInt("level_num"));
		for(int i=PlayerPrefs.GetInt("level_num")+1;i<5;i++)
		{        
			ubtt[i].normalSprite = string.Empty+ (i+1).ToString();
		}
		// Buttons from index level_num+1 to 4 end up with a "b" sprite named by their 1-based
		// number; with level_num 1, ubtt[2..4] get "b3", "b4" and "b5".
		for(int i=PlayerPrefs.GetInt("level_num");i<4;i++)
		{
			ubtt[i+1].normalSprite = "b"+(i+2).ToString(); 
			
		}
	}
	public void helpfun()
	{
		panel1.SetActive(false);
		hlp.SetActive(true);
	}
	public void help_Back_Button()
	{
		isBack=true;
		hlp.SetActive(false);
		panel1.SetActive(true);

	}
	
	public void Exit_Button()
	{
		panelExit.SetActive(true);
		panel1.SetActive(false);
		// Marks the exit dialog as open so Escape does not call Exit_Button again.
		adds=true;
	}
	
	public void Really_Exit()
	{
		adds=false;
		Application.Quit();
	}
	
	public void Really_Exit_No ()
	{
		panelExit.SetActive(false);
		panel1.SetActive(true);
		adds=false;
	}
	public void More_Button()
	{
		AGameUtils.moreAppsLink();
	}
	public void Rate_Button()
	{
		AGameUtils.SendFeedbackMail();
	}
	private void onModuleFailedEvent()
	{
		
	}
}
