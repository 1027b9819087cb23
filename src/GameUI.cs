/*
 * Runs one level's HUD and end-of-level flow through the static state in GlobalScripts. Start
 * calls StartLevel, which resets counters, enables the level object, counts its "Enemy"-tagged
 * objects as targets and enters GameReady. Update waits out Logo_time, then calls GamePlay to
 * enter GamePlaying, where the per-level timer counts down. GlobalScripts.Mode drives the ending:
 * 0 is play, 1 is game over and 2 is pause. TargetKilled sets the success flag. Each ending is
 * shown once, latched by isWinShow, which disables player components and freezes time; the buttons
 * restore time and load scenes.
 */
using UnityEngine;
using System.Collections;

public class GameUI : MonoBehaviour {
	public GameObject Gun;
	
	public UILabel DimndCount1;
	public UILabel Dollars;
	
	public UILabel DimndCount2;
	public UILabel Dollars2;
	
	public UILabel levelLabel;
	public UILabel timeUILabel;
	public UILabel scoreLabel;
	/// <summary>
	/// Copy of the time label's original color; only its alpha is changed, for the blink in the
	/// last ten seconds.
	/// </summary>
	private Color timeColor;
	
	public UILabel 	enemycount;//[0/4]
	
	public GameObject[] levels;
	
	public bool val;
	
	/// <summary>
	/// Seconds left, indexed by CurrLevelIndex and decremented in place, so it needs an entry for
	/// every level index that is played.
	/// </summary>
	public float[]  timeLimit;
	
	public GameObject deadCamera;
	public GameObject cMainCamera;

	public GameObject Pause_Panel;
	public GameObject Dead_Panel;
	public GameObject Succes_Panel;
	public GameObject Every_Panel;
	public GameObject Failed_Panal;
	public GameObject LastCompleate_Panel;
	/// <summary>
	/// Latch that makes Update's pause, game-over and success handling run once instead of every
	/// frame; only Resume_Button clears it.
	/// </summary>
	bool isWinShow;
	
	public UILabel berifLabel;
	
	public UILabel uiLabel_other;
	
	
	/// <summary>
	/// Seconds spent in GameReady before GamePlay is called automatically.
	/// </summary>
	private float Logo_time = 12f;
	
	public GameObject sprite_logo;
	public UISprite player_healthbar;

	public bool showRingDirection;
	public Transform aktRingPos;
	public int ringsRemaining;

	/// <summary>
	/// Alpha of the time label under ten seconds: it falls from 1 to 0 in half a second and jumps
	/// back to 1, giving two blinks per second.
	/// </summary>
	private float fadeTimer = 1.0f;

	

	/// <summary>
	/// Preloads the end-of-game interstitial so that later showAd calls from Update and
	/// Replay_Button have it loaded.
	/// </summary>
	void Awake () {
		MoPubAds.hideBanner();
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
	}
	
	// Use this for initialization
	void Start () {
		// StartLevel sets timeScale to 0, and the last line here sets it back to 1; without that,
		// Time.deltaTime stays zero and Logo_time never runs out.
		val = false;
        timeColor = timeUILabel.color;
		StartLevel ();
		GlobalScripts.Levelsuccesflag = false;
		
		
		Gun.gameObject.SetActive(false);    
	    GlobalScripts.Mode = 0;
	    Time.timeScale =1;
	    Pause_Panel.SetActive(false);
	}
	
	
	/// <summary>
	/// Whole minutes and the leftover seconds: 125.4 gives "02:05".
	/// </summary>
	string GetTimeString(float sec) {
		string time  = "00:00:00";
		int minutes = (int)sec /60;
		int seconds  = (int)sec - minutes*60;
		
		string secondsText;
		
		string minutesText;
		secondsText = seconds.ToString();
		if(seconds<10)
			secondsText = "0"+seconds.ToString();
		
		
		
		minutesText = minutes.ToString();
		if(minutes<10)
			minutesText = "0"+minutes.ToString();
		
		time = minutesText+":"+secondsText;
	
		
		// Also writes the label as a side effect, which is why Update ignores the returned string.
		timeUILabel.text = time;
			
		return time;
	}
	
	
	// Update is called once per frame
	void Update () {
		// GamePlay changes gameState, so this runs it once, on the first frame after Logo_time
		// drops below zero (about 12 seconds at timeScale 1).
		if(GlobalScripts.gameState==GlobalScripts.GameState.GameReady)	{
			
			if(Logo_time<0)	{
				GamePlay();
			}
			Logo_time-=Time.deltaTime;
		}
		
		// Health runs from 100 (set by StartLevel) down to 0, so 100 gives a full bar and 50 a
		// half bar.
		player_healthbar.fillAmount = GlobalScripts.damage_player*0.01f;
		
		// Escape pauses only during normal play (Mode 0) and only after GamePlay has set val.
		if(Input.GetKeyDown(KeyCode.Escape) && GlobalScripts.Mode == 0 && val)
		{
			StopFunc();
		}

		if(!GlobalScripts.Levelsuccesflag){
			// Score is 100 per killed target: with initEnemyCount 6 and LevelTargetCount 4 the
			// labels show 200 and "[2/6]". Both freeze once success is flagged.
			scoreLabel.text = ((GlobalScripts.initEnemyCount - GlobalScripts.LevelTargetCount) * 100).ToString();
			enemycount.text = "["+(GlobalScripts.initEnemyCount - GlobalScripts.LevelTargetCount).ToString() + "/"+GlobalScripts.initEnemyCount.ToString()+"]";
		}
	
		// Mode 2 comes from StopFunc; this adds the brief, mutes audio if sound is on, frees the
		// cursor and freezes time.
		if(GlobalScripts.Mode == 2 && GlobalScripts.Mode!=1 && !isWinShow)
		{
			isWinShow = true;
			GameObject.FindWithTag("Player").GetComponent<RadarSystem>().enabled=false;
			
			GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Zoom(false);
			GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = false;
			Every_Panel.SetActive(false);
			berifLabel.text = GetBerif();
			Pause_Panel.gameObject.SetActive(true);
			if(GlobalScripts.soundBool){
				AudioListener.volume = 0;
			}
			Screen.lockCursor = false;
			Time.timeScale = 0f;
		}
		else if(GlobalScripts.Mode ==1  && !isWinShow)
		{ 
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			
			isWinShow = true;
			GameObject.FindWithTag("Player").GetComponent<RadarSystem>().enabled=false;
			GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Zoom(false);
			GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = false;
			
			deadCamera.gameObject.SetActive(true);
			Pause_Panel.gameObject.SetActive(false);
			Every_Panel.gameObject.SetActive(false);
			
			// Failed panel when the player is still alive (health above 2) and the timer is at
			// zero; any other game over shows the Dead panel.
			if(GlobalScripts.damage_player > 2.0f && timeLimit[GlobalScripts.CurrLevelIndex] <= 0.0f)
			{
				Failed_Panal.gameObject.SetActive(true);
				Dead_Panel.gameObject.SetActive(false);
			}
			else
			{
				Dead_Panel.gameObject.SetActive(true);
			}
			
			
			Succes_Panel.gameObject.SetActive(false);
			if(cMainCamera.transform != null)
			{
				cMainCamera.gameObject.SetActive(false);
			}

			Time.timeScale = 0f; 
		}

		// Success uses a separate final panel and dollar label on level index 4, and the usual
		// success panel elsewhere.
		if(GlobalScripts.Levelsuccesflag & !isWinShow)
		{
			Debug.Log("Level Success");
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			
			GameObject.FindWithTag("Player").GetComponent<RadarSystem>().enabled=false;
			GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Zoom(false);
			GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = false;
			
			isWinShow = true;
			Screen.lockCursor = false;
			Time.timeScale = 0f;
			Every_Panel.gameObject.SetActive(false);
			if(GlobalScripts.CurrLevelIndex == 4)
			{
				Dollars2.text = ((GlobalScripts.initEnemyCount - GlobalScripts.LevelTargetCount) * 100).ToString();
				LastCompleate_Panel.gameObject.SetActive(true);
			}
			else
			{
				Dollars.text = ((GlobalScripts.initEnemyCount - GlobalScripts.LevelTargetCount) * 100).ToString();
				Succes_Panel.gameObject.SetActive(true);
			}
			if(GlobalScripts.soundBool){
				AudioListener.volume = 0;
			}
		}
		if(GlobalScripts.gameState == GlobalScripts.GameState.GamePlaying)
		{
			{
				// At zero the timer stops decrementing and Mode becomes 1. The Mode 1 branch above
				// picks this up on the next frame.
				if(timeLimit[GlobalScripts.CurrLevelIndex]<= 0.0f)
				{
					GlobalScripts.Mode =1;
				}
				else
				{
					if(timeLimit[GlobalScripts.CurrLevelIndex]<= 10.0f)
					{
						fadeTimer = Mathf.Max(fadeTimer - Time.deltaTime * 2f, 0.0f);
						if(fadeTimer == 0.0f) {
							fadeTimer = 1.0f;
						}
						timeColor.a = fadeTimer;
						timeUILabel.color = timeColor;
					}
					// Decrements the timer by scaled time, so it stops while timeScale is 0.
					timeLimit[GlobalScripts.CurrLevelIndex] -=Time.deltaTime;
					
					GetTimeString(timeLimit[GlobalScripts.CurrLevelIndex]);
				}
			}
		}
		// Runs every frame, including while paused.
		KeyboardInput();
	}
	
	IEnumerator TimeLimitSound()
	{
		for(int i = 0; i < 3; i ++)
		{
			yield return new WaitForSeconds(1.0f);
		}
	}
	
	//Button events
	public void Resume_Button() // Resume Button event
	{
		MoPubAds.hideBanner();
		isWinShow =false;
		if(GlobalScripts.soundBool){
			AudioListener.volume =1;
			AudioListener.pause = false;
		}
		GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = true;
		GameObject.FindWithTag("Player").GetComponent<RadarSystem>().enabled=true;
		GlobalScripts.Mode = 0;
		Time.timeScale =1;
		Pause_Panel.SetActive(false);
		Every_Panel.gameObject.SetActive(true);
	}
	public void Main_Button()  // Main Button event
	{
		if(GlobalScripts.soundBool){
			AudioListener.volume =1;
		}
		Time.timeScale =1;
		GlobalScripts.Mode = 0;
		Application.LoadLevel(0);
		
	}
	
	/// <summary>
	/// Advances the level index and stores it in PlayerPrefs "level_num" only if it is higher than
	/// the stored value; it also sets NextValu to 1 before loading scene 0.
	/// </summary>
	public void Next_Level()
	{
		if(GlobalScripts.soundBool){
			AudioListener.volume =1;
		}
		GlobalScripts.CurrLevelIndex ++;
		GlobalScripts.Levelsuccesflag = false;
		Time.timeScale =1;
		GlobalScripts.Mode = 0;
		Succes_Panel.SetActive(false);
		if(GlobalScripts.CurrLevelIndex > PlayerPrefs.GetInt("level_num"))
		{
			PlayerPrefs.SetInt("level_num", GlobalScripts.CurrLevelIndex);
		}
		GlobalScripts.NextValu = 1;
		Application.LoadLevel(0);
	}
	
	public void Replay_Button()  // Replay Buttton event
	{
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		GlobalScripts.Levelsuccesflag = false;
		if(GlobalScripts.soundBool){
			AudioListener.volume =1;
		}
		Application.LoadLevel(1);
	}
	
	public void Menu_Button()  // Level Menu Button event
	{
		if(GlobalScripts.soundBool){
			AudioListener.volume =1;
		}
		Time.timeScale =1;
		Application.LoadLevel(0);
	}
	
	/// <summary>
	/// Sets BackValueMissionStatement to 1 before loading scene 0.
	/// </summary>
	public void back_Button() // Back Button
	{
		GlobalScripts.BackValueMissionStatement = 1;
		if(GlobalScripts.soundBool){
			AudioListener.volume =1;
		}
		Time.timeScale =1;
		Application.LoadLevel(0);
	}
	
	public void Showdead()
	{
		
	}
	
	/// <summary>
	/// Only sets Mode 2 and shows the panels; on the next frame Update's Mode 2 branch mutes audio
	/// and freezes time.
	/// </summary>
	public void StopFunc()  // Pause Button event
	{
		MoPubAds.showBanner();
		GameObject.FindWithTag("Player").GetComponent<RadarSystem>().enabled=false;
		
		Pause_Panel.gameObject.SetActive(true);
		Every_Panel.gameObject.SetActive(false);
		GlobalScripts.Mode = 2;
	}
	
	public void SoundFunc(int Index) // Sound events
	{
		
	}
	public void StopSoundFunc(int Index) // Stop Sound
	{
		
	}	
	
	/// <summary>
	/// Acts only when the flag changes. The position is stored only when turning on; turning off
	/// keeps the last position.
	/// </summary>
	public void ShowRingDir(Transform pos, bool show)
	{
		if (showRingDirection != show) {
			if (show) {
				aktRingPos = pos;
			}
			showRingDirection = show;
		}
	}

	public void RingPassed()
	{
		ringsRemaining--;
	}

	/// <summary>
	/// The level object must be active before enemies are counted, because FindGameObjectsWithTag
	/// finds only active objects.
	/// </summary>
	public void StartLevel() {
		cMainCamera.SetActive(false);
		Time.timeScale = 0f;
		GlobalScripts.Mode = 0;

		GlobalScripts.LevelTargetCount = 0;
		GlobalScripts.initEnemyCount = 0;
		GlobalScripts.damage_player = 100f;
		GlobalScripts.DimndCount = 0;
		GlobalScripts.gameState = GlobalScripts.GameState.GameReady;
		Every_Panel.gameObject.SetActive(false);
		
		levelLabel.text ="Level" +(GlobalScripts.CurrLevelIndex+1).ToString();
		levels[GlobalScripts.CurrLevelIndex].SetActive(true);
		uiLabel_other.text = GetBerif();
		// LevelTargetCount was zeroed a few lines above, so this branch always runs.
		if(GlobalScripts.LevelTargetCount == 0)
		{
			GlobalScripts.LevelTargetCount = GameObject.FindGameObjectsWithTag("Enemy").Length;
		}
		Debug.Log("count"+GlobalScripts.LevelTargetCount);
		// Level index 4 needs one kill more than its tagged enemies: 6 tagged gives a target of 7.
		// initEnemyCount then copies the final value for the score and the counter label.
		if(GlobalScripts.CurrLevelIndex == 4 )
		{
			GlobalScripts.LevelTargetCount = GameObject.FindGameObjectsWithTag("Enemy").Length+1;
		}
		GlobalScripts.initEnemyCount = GlobalScripts.LevelTargetCount;
		
	}

	/// <summary>
	/// Indices 0 to 3 have their own text; every other index gets the final text.
	/// </summary>
	string GetBerif()
	{
		if(GlobalScripts.CurrLevelIndex == 0)
			return "Contract killer’s mission in this level is to eliminate 6 targets from the environment.";
		
		if(GlobalScripts.CurrLevelIndex == 1)
			return "Contract killer’s mission in this level is to eliminate 8 targets from the environment.";
		
		if(GlobalScripts.CurrLevelIndex == 2)
			return "Contract killer’s mission in this level is to eliminate 10 targets from the environment.";
		
		if(GlobalScripts.CurrLevelIndex == 3)
			return "Contract killer’s mission in this level is to eliminate 12 targets from the environment.";
		
		
		return "Contract killer’s mission in this level is to eliminate the king and its 6 guards in the environment";
	}
	
	
	/// <summary>
	/// Keys 1 to 9 set level indices 0 to 8 and load the "Loading" scene. If several keys are held,
	/// the last matching check sets the index.
	/// </summary>
	void KeyboardInput()
	{
		if (Input.GetKey (KeyCode.Alpha1)) {
			GlobalScripts.CurrLevelIndex = 0;
			Application.LoadLevel("Loading");
			
		}
		if (Input.GetKey (KeyCode.Alpha2)) {
			GlobalScripts.CurrLevelIndex = 1;
			Application.LoadLevel("Loading");
		}
		if (Input.GetKey (KeyCode.Alpha3)) {
			GlobalScripts.CurrLevelIndex = 2;
			Application.LoadLevel("Loading");
		}
		if (Input.GetKey (KeyCode.Alpha4)) {
			GlobalScripts.CurrLevelIndex = 3;
			Application.LoadLevel("Loading");
		}
		
		if (Input.GetKey (KeyCode.Alpha5)) {
			GlobalScripts.CurrLevelIndex = 4;
			Application.LoadLevel("Loading");
		}
		if (Input.GetKey (KeyCode.Alpha6)) {
			GlobalScripts.CurrLevelIndex = 5;
			Application.LoadLevel("Loading");
		}
		if (Input.GetKey (KeyCode.Alpha7)) {
			GlobalScripts.CurrLevelIndex = 6;
			Application.LoadLevel("Loading");
		}
		if (Input.GetKey (KeyCode.Alpha8)) {
			GlobalScripts.CurrLevelIndex = 7;
			Application.LoadLevel("Loading");
		}
		if (Input.GetKey (KeyCode.Alpha9)) {
			GlobalScripts.CurrLevelIndex = 8;
			Application.LoadLevel("Loading");
		}
	}
	
	public void GameOver()
	{
		GlobalScripts.Mode = 1;
	}
	/// <summary>
	/// Success is flagged only when the count hits exactly zero. Further calls take it negative and
	/// don't set the flag again.
	/// </summary>
	public void TargetKilled()
	{
		GlobalScripts.LevelTargetCount--;
		if(GlobalScripts.LevelTargetCount == 0)
		{
			GlobalScripts.Levelsuccesflag = true;
		}
	}
	/// <summary>
	/// Called from Update once Logo_time expires. Setting val is what lets Escape pause the game.
	/// </summary>
	public void GamePlay()
	{
		Gun.gameObject.SetActive(true);        
		GlobalScripts.gameState = GlobalScripts.GameState.GamePlaying;
		sprite_logo.gameObject.SetActive(false);
		val = true;
		Every_Panel.gameObject.SetActive(true);
		cMainCamera.SetActive(true);
	}


}
