/*
 * Holds static state that lasts across scene loads and is shared by GameUI, EnvManager and
 * PlayerManage. It includes the level index, target counts, player health (100 is full), the game
 * state and the Mode switch.
 */
using UnityEngine;

public static class GlobalScripts
{
	public enum GameState
	{
		GameReady,
		GamePlaying	
	};
	
	public static int LevelTargetCount =0;
	public static int initEnemyCount =0;
	public static int currEnemyHealth =0;
	public static int Speed_Animal =0;
	
	public static int BackValueMissionStatement =0;
	public static int NextValu =0;
	
	/// <summary>
	/// GameUI also uses the value 2 here, set by StopFunc, to mean paused.
	/// </summary>
	public static int Mode;// 0 for aktif  1 for not activ
	public static GameState gameState;
    public static bool playerOnTriggerAnimal = false; // this is for do sequance for called animal
	
	public static float damage_player =0;
	public static bool HeadShot =false;
	public static int DimndCount;
	
	public static bool soundBool = true;
	
	
	public static int CurrLevelIndex = 0;
	
	public static bool Levelsuccesflag= false;
	
	public static bool Levelfaildflag= false;
	public static bool currIndex = false;
	

}
