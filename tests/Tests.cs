/*
 * Plays the game's screens end to end. Each test starts from the constructor, which resets the
 * static game and engine state, then loads the menu through Program.Start. It then drives the
 * scenes with the example's text commands, or calls script methods and Engine.Frame directly where
 * a scene in between must be seen. Assertions find objects by the names the example gives them,
 * and count printed stub lines through Said. Engine, GlobalScripts, PlayerPrefs and the console
 * are static and shared, so the tests cannot run side by side.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// GlobalScripts and the engine are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The jobs of shared/jobs.md, played through the example's scenes and the engine loop.</summary>
public class Jobs
{
	/// <summary>
	/// Gets everything the stubs print from the constructor on, because Console.SetOut points
	/// standard output here.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public Jobs()
	{
		// xUnit builds a new instance for every test, but these statics outlive it, so every value
		// a test can change is put back before the menu loads.
		GlobalScripts.CurrLevelIndex = 0;
		GlobalScripts.BackValueMissionStatement = 0;
		GlobalScripts.NextValu = 0;
		GlobalScripts.Mode = 0;
		GlobalScripts.damage_player = 0;
		GlobalScripts.soundBool = true;
		GlobalScripts.Levelsuccesflag = false;
		GlobalScripts.currIndex = false;
		Selectmanage.count = 0;
		Selectmanage.isBack = false;
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Engine.quit = false;
		Console.SetOut(output);
		// Must come last: the menu's scripts wake and start with the values reset above.
		Program.Start();
	}

	static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Program.Do(line);
	}

	static GameObject Obj(string name) { return Engine.objects.First(o => o.name == name); }
	static bool On(string name) { return Obj(name).activeInHierarchy; }
	static T Script<T>() where T : Component { return Engine.objects.SelectMany(o => o.GetComponents<T>()).First(); }
	static Selectmanage Menu() { return Script<Selectmanage>(); }
	static string Label(string name) { return Obj(name).GetComponent<UILabel>().text; }
	/// <summary>
	/// Counts whole lines equal to the given text, so expected counts include every line printed
	/// earlier in the same test.
	/// </summary>
	int Said(string line) { return output.ToString().Split('\n').Count(l => l.Trim() == line); }

	/// <summary>Opens the level of the given index through Loading, as Replay and the number keys do.</summary>
	static void Play(int index, bool pastLogo = false)
	{
		GlobalScripts.CurrLevelIndex = index;
		Application.LoadLevel(1);
		// LoadLevel only sets the pending index. "wait 0.02" rounds to one frame, but Frames adds
		// a frame after each scene load: the menu frame loads Loading, Loading's frame loads
		// Level, and the test ends after the level's first frame. "wait 12.1" adds 726 frames,
		// past the logo.
		Do("wait 0.02", pastLogo ? "wait 12.1" : "");
	}

	static void Win()
	{
		// Six shots, enough for all the targets of index 0.
		for (int i = 1; i <= 6; i++)
			Do("shoot target" + i);
	}

	[Fact]
	public void Play_opens_the_level_choice_with_locked_levels_on_b_sprites()
	{
		PlayerPrefs.SetInt("level_num", 1);
		Do("click Play_Button");
		Assert.True(On("panel2"));
		Assert.False(On("panel1"));
		// With level_num 1, the test expects the first two level buttons open and the others on
		// their locked sprites.
		Assert.Equal(new[] { "", "", "b3", "b4", "b5" }, Menu().ubtt.Select(b => b.normalSprite));
	}

	[Fact]
	public void Level_choice_takes_unlocked_levels_only_and_past_index_4_unlocks_the_guns()
	{
		PlayerPrefs.SetInt("level_num", 1);
		Do("click Play_Button", "click levelselect 3");
		Assert.False(On("GunSelection_panal"));
		Assert.Equal(0, GlobalScripts.CurrLevelIndex);
		Do("click levelselect 2");
		Assert.True(On("GunSelection_panal"));
		Assert.Equal(1, GlobalScripts.CurrLevelIndex);
		Assert.False(GlobalScripts.currIndex);
		PlayerPrefs.SetInt("level_num", 5);
		// levelselect reads the level from the button's name, so renaming the fifth button lets it
		// stand for level 6, which is index 5.
		Obj("5").name = "6";
		Do("click levelselect 6");
		Assert.Equal(5, GlobalScripts.CurrLevelIndex);
		Assert.True(GlobalScripts.currIndex);
	}

	[Fact]
	public void Gun_choice_stays_in_0_to_3_and_locks_guns_2_and_3()
	{
		// The argument names a menu button, here one of the level buttons "1" to "5". Going by the
		// counts asserted below, 2 at count 0 stays at 0 and 1 moves the count up.
		Do("click GunSel", "click gunSelect 2", "click gunSelect 1");
		Assert.Equal(1, Selectmanage.count);
		Assert.Equal(1, PlayerPrefs.GetInt("Gun Pass"));
		Do("click gunSelect 1");
		Assert.True(On("lok") && On("Guns[2]") && On("ContinueBtn[1]"));
		Assert.False(On("Guns[1]") || On("ContinueBtn[0]"));
		Assert.Equal(1, PlayerPrefs.GetInt("Gun Pass"));
		Do("click gunSelect 1", "click gunSelect 1");
		Assert.Equal(3, Selectmanage.count);
		Assert.True(On("arrows[3]") && On("arrows[0]"));
		Assert.False(On("arrows[2]"));
		Do("click gunSelect 2", "click gunSelect 2", "click gunSelect 2", "click gunSelect 2");
		Assert.Equal(0, Selectmanage.count);
		Assert.True(On("Guns[0]") && On("ContinueBtn[0]") && On("arrows[1]"));
		Assert.False(On("lok") || On("arrows[0]"));
	}

	[Fact]
	public void Unlocked_guns_show_only_the_chosen_one_and_save_it()
	{
		PlayerPrefs.SetInt("level_num", 3);
		// Reloads the menu so that its scripts start with level_num 3 already saved.
		Program.Start();
		Do("click GunSel", "click gunSelect 1", "click gunSelect 1");
		Assert.Equal(new[] { false, false, true, false }, Menu().Guns.Select(g => g.activeSelf));
		Assert.False(On("lok"));
		Assert.Equal(2, PlayerPrefs.GetInt("Gun Pass"));
	}

	[Fact]
	public void Continue_opens_Loading_then_the_level()
	{
		Do("click Play_Button", "click levelselect 1");
		// Called directly and followed by single frames, because Do's Frames would run on through
		// Loading and never show scene 1.
		Menu().Continue_Button();
		Engine.Frame(1 / 60f);
		Assert.Equal(1, Application.loadedLevel);
		Engine.Frame(1 / 60f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void Escape_steps_back_to_the_exit_dialog_where_it_only_asks_for_the_ad()
	{
		Do("click Play_Button", "click levelselect 1", "key Escape");
		Assert.True(On("panel2") && !On("GunSelection_panal"));
		Do("key Escape");
		Assert.True(On("panel1") && !On("panel2"));
		Do("key Escape");
		Assert.True(On("panelExit") && !On("panel1"));
		Do("key Escape");
		Assert.True(On("panelExit"));
		// The test expects the exit ad once for each of the four Escapes, including the last one,
		// which leaves the dialog open.
		Assert.Equal(4, Said("MoPubAds.showAd interstitial-exit"));
		Do("click Really_Exit_No");
		Assert.True(On("panel1") && !On("panelExit"));
	}

	[Fact]
	public void Back_buttons_step_back_and_Yes_quits()
	{
		Do("click Play_Button", "click GunSel", "click Back_ButtonGunSelection");
		Assert.True(On("panel2") && !On("GunSelection_panal"));
		Do("click Back_Button");
		Assert.True(On("panel1") && !On("panel2"));
		Do("click Exit_Button", "key Escape");
		Assert.True(On("panelExit"));
		Do("click Really_Exit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Help_opens_and_closes()
	{
		Do("click helpfun");
		Assert.True(On("hlp") && !On("panel1"));
		Do("click help_Back_Button");
		Assert.True(On("panel1") && !On("hlp"));
	}

	[Fact]
	public void More_apps_and_Rate_reach_the_publishers_utility()
	{
		Do("click More_Button", "click Rate_Button");
		Assert.Equal(1, Said("AGameUtils: would open the publisher's more apps page"));
		Assert.Equal(1, Said("AGameUtils: would open a feedback mail to rate the game"));
	}

	[Fact]
	public void Ads_are_asked_for_where_the_scripts_ask()
	{
		Assert.Equal(1, Said("MoPubAds.initBanner banner TopLeft"));
		Assert.Equal(1, Said("MoPubAds.loadAd interstitial-selection"));
		Assert.Equal(0, Said("MoPubAds.showAd interstitial-gameplay-end"));
		// "move 1000 0 0" puts the player far from the turret at (100, 20, 50), so no damage comes
		// during the rest of the test.
		Do("click Play_Button", "click levelselect 1", "click Continue_Button", "wait 12.1", "move 1000 0 0");
		Assert.Equal(1, Said("MoPubAds.showAd interstitial-selection"));
		Assert.Equal(1, Said("MoPubAds.hideBanner"));
		Do("click StopFunc");
		Assert.Equal(2, Said("MoPubAds.showBanner"));
		Do("click Resume_Button");
		Win();
		Assert.Equal(1, Said("MoPubAds.showAd interstitial-gameplay-end"));
		Do("click Menu_Button");
		Assert.Equal(2, Said("MoPubAds.showAd interstitial-gameplay-end"));
	}

	[Fact]
	public void Level_starts_with_its_label_mission_and_count_then_plays_after_the_logo()
	{
		Play(1);
		Assert.Equal("Level2", Label("levelLabel"));
		Assert.Contains("eliminate 8 targets", Label("uiLabel_other"));
		Assert.Equal("[0/8]", Label("enemycount"));
		Assert.True(On("sprite_logo") && !On("Gun") && !On("cMainCamera"));
		Do("wait 11.9");
		Assert.True(On("sprite_logo"));
		Do("wait 0.2");
		Assert.True(On("Gun") && On("Every_Panel") && On("cMainCamera") && !On("sprite_logo"));
	}

	[Fact]
	public void Target_counts_are_the_tagged_ones_with_one_more_at_index_4()
	{
		// Index 4 has six tagged guards plus the untagged king, which StartLevel counts, giving 7.
		// Index 5's king is tagged, which also gives 7.
		int[] counts = { 6, 8, 10, 12, 7, 7 };
		for (int i = 0; i < counts.Length; i++) {
			Play(i);
			Assert.Equal(counts[i], GlobalScripts.initEnemyCount);
			Assert.Contains(i < 4 ? "eliminate " + counts[i] + " targets" : "the king and its 6 guards", Label("uiLabel_other"));
		}
	}

	[Fact]
	public void Terrain_icon_and_animals_follow_the_level_index()
	{
		string[] terrains = { "Desert", "Green", "Jungle", "Snow" };
		string[] animals = { "Zebras", "Bears", "Lions", "Tigers" };
		// i % 4 picks both the terrain and the animal kind, so index 4 comes back to Desert and
		// Zebras, this time with 7.
		int[] counts = { 5, 4, 3, 2, 7, 6, 5, 6, 9 };
		for (int i = 0; i < counts.Length; i++) {
			Play(i);
			Assert.Equal(terrains[i % 4], terrains.Single(On));
			Assert.True(On("icons[" + i % 4 + "]"));
			Assert.Equal(counts[i], Engine.objects.Count(o => o.name.StartsWith(animals[i % 4] + "[") && o.activeSelf));
		}
	}

	[Fact]
	public void Player_is_placed_and_sped_up_per_level()
	{
		// Index 0 keeps the player at the origin; indexes 1 to 4 use levelPos[0] to levelPos[3] as
		// the example places them.
		string[] places = { "(0.0, 0.0, 0.0)", "(300.0, 0.0, 0.0)", "(-300.0, 0.0, 0.0)", "(0.0, 0.0, -300.0)", "(0.0, 0.0, 400.0)" };
		for (int i = 0; i < places.Length; i++) {
			Play(i);
			Assert.Equal(places[i], Obj("Player").transform.position.ToString());
			Assert.Equal(i < 2 ? 10 : 50, Script<CharacterMotor>().maxForwardSpeed);
			Assert.Equal(i < 2 ? 10 : 50, Script<CharacterMotor>().maxSidewaysSpeed);
		}
	}

	[Fact]
	public void Turret_in_range_turns_level_toward_the_player_fires_and_drains_health()
	{
		Play(0);
		Do("wait 1");
		Transform turret = Obj("RotateTurret").transform;
		// The player is at the origin and the turret at (100, 20, 50), so the horizontal direction
		// is (-100, 0, -50); a zero y for forward means the turret turns without tilting toward
		// the 20 units of height.
		Vector3 forward = turret.rotation * new Vector3(0, 0, 1), toPlayer = new Vector3(-100, 0, -50).normalized;
		Assert.Equal(0, forward.y, 3);
		Assert.True(forward.x * toPlayer.x + forward.z * toPlayer.z > 0.999f);
		Assert.Equal("fire", turret.animation.playing);
		Assert.True(On("spark"));
		// 61 frames: the one Play leaves the level on plus the 60 of "wait 1". At 0.06 per frame
		// that is 100 - 3.66 = 96.34.
		Assert.Equal(100 - 0.06f * 61, GlobalScripts.damage_player, 3);
		Do("move 1000 0 0", "wait 1");
		Assert.Equal("idel", turret.animation.playing);
		Assert.False(On("spark"));
		Assert.Equal(100 - 0.06f * 61, GlobalScripts.damage_player, 3);
	}

	[Fact]
	public void Turret_range_is_200_at_index_1_and_drains_slower_at_indexes_1_to_4()
	{
		Play(1);
		Assert.Equal("idel", Obj("RotateTurret").GetComponent<Animation>().playing);
		// At index 1 the player starts at (300, 0, 0), about 207 from the turret, so the turret
		// stays idle. At (250, 0, 0) the distance is about 159, inside 200, and the 60 frames at
		// 0.01 take 0.6.
		Do("move 250 0 0", "wait 1");
		Assert.Equal(100 - 0.01f * 60, GlobalScripts.damage_player, 2);
		Play(5);
		// Set directly, so no frame runs at the idle place before the wait.
		Obj("Player").transform.position = new Vector3(300, 0, 0);
		Do("wait 1");
		Assert.Equal("fire", Obj("RotateTurret").GetComponent<Animation>().playing);
	}

	[Fact]
	public void Hud_shows_health_score_counter_and_a_blinking_countdown()
	{
		Play(0, true);
		// Each kill here adds 100 to the score; "nobody" matches no active target, so Shoot only
		// prints its miss line.
		Do("move 1000 0 0", "shoot target1", "shoot target2", "shoot nobody");
		Assert.Equal(1, Said("nothing was hit: nobody"));
		Assert.Equal("200", Label("scoreLabel"));
		Assert.Equal("[2/6]", Label("enemycount"));
		// The health bar's fill is health / 100: 1 at full health.
		Assert.Equal(GlobalScripts.damage_player * 0.01f, Obj("player_healthbar").GetComponent<UISprite>().fillAmount, 4);
		Assert.Equal("00:59", Label("timeUILabel"));
		Assert.Equal(1, Obj("timeUILabel").GetComponent<UILabel>().color.a);
		// 3012 frames, 50.2 s; under ten seconds left, the test expects the label's alpha below 1.
		Do("wait 50.2");
		Assert.Equal("00:09", Label("timeUILabel"));
		Assert.True(Obj("timeUILabel").GetComponent<UILabel>().color.a < 1);
		// "wait 0.01" rounds to one frame of 1/60 s, the part added here. The test expects whole
		// seconds: 125 as 02:05.
		Script<GameUI>().timeLimit[0] = 125.4f + 1 / 60f;
		Do("wait 0.01");
		Assert.Equal("02:05", Label("timeUILabel"));
	}

	[Fact]
	public void Dying_shows_the_death_panel_and_the_dead_camera_beside_the_player()
	{
		Play(0);
		// The turret drains 0.06 a frame while the player stays at the origin, so 100 runs out
		// after about 1667 frames, 27.8 s, well within 40 s.
		Do("wait 40");
		Assert.True(On("Dead_Panel") && On("deadCamera"));
		Assert.False(On("Failed_Panal") || On("cMainCamera"));
		Assert.Equal(0, Time.timeScale);
		// With the player at the origin, the camera is at (100, 100, 10). The time-out test moves
		// the player to x = 1000 and expects x = 1100, an offset of (100, 100, 10) from the
		// player.
		Assert.Equal("(100.0, 100.0, 10.0)", Obj("deadCamera").transform.position.ToString());
		Assert.All(Enumerable.Range(0, 5), i => Assert.True(On("blood[" + i + "]")));
	}

	[Fact]
	public void Time_out_shows_the_failure_panel()
	{
		Play(0, true);
		Do("move 1000 0 0", "wait 61");
		Assert.True(On("Failed_Panal") && On("deadCamera"));
		Assert.False(On("Dead_Panel"));
		Assert.Equal("(1100.0, 100.0, 10.0)", Obj("deadCamera").transform.position.ToString());
	}

	[Fact]
	public void Death_animation_plays_after_its_delay()
	{
		Play(0);
		// 1 + 1476 frames at 0.06 leave 100 - 88.62 = 11.38 health. Moving away then stops the
		// drain, so the death animation is timed from a point before the move.
		Do("wait 24.6", "move 1000 0 0");
		Assert.InRange(GlobalScripts.damage_player, 3, 12);
		Do("wait 5.8");
		Assert.Null(Obj("Man").GetComponent<Animation>().playing);
		Do("wait 0.3");
		Assert.Equal("death", Obj("Man").GetComponent<Animation>().playing);
	}

	[Fact]
	public void Blood_overlays_show_within_their_health_bands()
	{
		Play(0);
		Do("move 1000 0 0");
		// Each health value is written directly, and one frame lets the scripts update; shown
		// pairs with health by index. The move keeps the turret from changing the value in
		// between.
		float[] health = { 75, 82, 65, 49, 45, 35, 17 };
		int[] shown = { 0, 1, 2, 3, 3, 4, 5 };
		for (int i = 0; i < health.Length; i++) {
			GlobalScripts.damage_player = health[i];
			Do("wait 0.01");
			Assert.Equal(shown[i], Engine.objects.Count(o => o.name.StartsWith("blood[") && o.activeSelf));
		}
	}

	[Fact]
	public void Pause_freezes_the_game_and_silences_it_until_Resume()
	{
		Play(0);
		Do("key Escape");
		Assert.False(On("Pause_Panel"));
		// The first Escape falls within the logo time of Play(0) and opens nothing; after 721
		// frames, just past 12 s, Escape pauses.
		Do("wait 12", "key Escape");
		Assert.True(On("Pause_Panel") && !On("Every_Panel"));
		Assert.Contains("eliminate 6 targets", Label("berifLabel"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Script<RadarSystem>().enabled || Script<FPSInputController>().enabled);
		string time = Label("timeUILabel");
		float health = GlobalScripts.damage_player;
		// With timeScale 0 the stub's Time.deltaTime is 0, so these frames advance no game time.
		Do("wait 2");
		Assert.Equal(time, Label("timeUILabel"));
		Assert.Equal(health, GlobalScripts.damage_player);
		Do("click Resume_Button");
		Assert.True(On("Every_Panel") && !On("Pause_Panel"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Do("click StopFunc");
		Assert.True(On("Pause_Panel"));
		Assert.Equal(2, GlobalScripts.Mode);
	}

	[Fact]
	public void Eliminating_the_last_target_shows_the_success_panel_with_the_dollars()
	{
		Play(0, true);
		Do("move 1000 0 0");
		Win();
		Assert.True(On("Succes_Panel"));
		Assert.Equal("600", Label("Dollars"));
		Play(4, true);
		// The king and the six guards make index 4's seven targets, and the 700 dollars are 100
		// per target.
		Do("move 1000 0 0", "shoot king");
		for (int i = 1; i <= 6; i++)
			Do("shoot guard" + i);
		Assert.True(On("LastCompleate_Panel") && !On("Succes_Panel"));
		Assert.Equal("700", Label("Dollars2"));
	}

	[Fact]
	public void Next_level_unlocks_the_next_index_and_reopens_the_level_choice()
	{
		Play(0, true);
		Do("move 1000 0 0");
		Win();
		Do("click Next_Level");
		Assert.Equal(0, Application.loadedLevel);
		// Winning index 0 raises level_num from 0 to 1. Below, with 3 saved, winning index 0 again
		// leaves it at 3.
		Assert.Equal(1, PlayerPrefs.GetInt("level_num"));
		Assert.True(On("panel2") && !On("panel1"));
		Assert.Equal("b3", Menu().ubtt[2].normalSprite);
		PlayerPrefs.SetInt("level_num", 3);
		Play(0, true);
		Do("move 1000 0 0");
		Win();
		Do("click Next_Level");
		Assert.Equal(3, PlayerPrefs.GetInt("level_num"));
	}

	[Fact]
	public void Replay_Main_Menu_and_Back_open_their_scenes()
	{
		Do("click GunSel", "click gunSelect 1", "click Continue_Button");
		Assert.Equal(2, Application.loadedLevel);
		Do("wait 12.1", "click StopFunc");
		// Called directly with a single frame so that the test can see Loading, scene 1, before
		// the level loads again.
		Script<GameUI>().Replay_Button();
		Engine.Frame(1 / 60f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, AudioListener.volume);
		Do("wait 0.02", "click StopFunc", "click Menu_Button");
		Assert.True(Application.loadedLevel == 0 && On("panel1"));
		Assert.True(Time.timeScale == 1 && AudioListener.volume == 1);
		Play(0);
		Do("click StopFunc", "click Main_Button");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Time.timeScale == 1 && AudioListener.volume == 1);
		Play(0);
		Do("click StopFunc", "click back_Button");
		// gunSelect 1 chose the second gun, and Back returns to gun selection with that gun alone
		// shown.
		Assert.True(On("GunSelection_panal") && On("Guns[1]") && !On("panel1"));
		Assert.True(Time.timeScale == 1 && AudioListener.volume == 1);
		Assert.False(On("Guns[0]") || On("Guns[2]"));
	}

	[Fact]
	public void Number_keys_open_their_level_through_Loading()
	{
		Play(0);
		// Alpha3 opens index 2. Press and one Frame stop in Loading; the "wait 0.02" then runs on
		// into the level.
		Engine.Press(KeyCode.Alpha3);
		Engine.Frame(1 / 60f);
		Assert.Equal(1, Application.loadedLevel);
		Do("wait 0.02");
		Assert.Equal(2, GlobalScripts.CurrLevelIndex);
		Assert.True(On("levels[2]") && !On("levels[0]"));
		// "key Alpha9" runs Frames, which goes on through Loading into the level of index 8.
		Do("key Alpha9");
		Assert.Equal(8, GlobalScripts.CurrLevelIndex);
	}

	[Fact]
	public void GuiScale_scales_insets_and_offsets_from_800x480_and_fonts_by_width_only()
	{
		GlobalScripts.CurrLevelIndex = 0;
		Application.LoadLevel(2);
		Engine.Frame(1 / 60f);
		// Level() set 1600×960 while the first frame loaded it; the height changes before the
		// level's first frame runs, so the scale factors are 1600/800 = 2 for width and 720/480 =
		// 1.5 for height.
		Screen.height = 720;
		Engine.Frame(1 / 60f);
		Rect inset = Script<GUITexture>().pixelInset;
		// (10, 20, 100, 50): x and width ×2, y and height ×1.5.
		Assert.Equal(new[] { 20f, 30f, 200f, 75f }, new[] { inset.x, inset.y, inset.width, inset.height });
		GUIText text = Script<GUIText>();
		Assert.Equal(new[] { 60f, 60f }, new[] { text.pixelOffset.x, text.pixelOffset.y });
		// 16 × 2: fonts follow the width factor only.
		Assert.Equal(32, text.fontSize);
	}

	[Fact]
	public void PathShow_draws_lines_between_successive_waypoints()
	{
		Play(0);
		Do("gizmos");
		// The waypoints are at (10i, 0, 5i²): (10,0,5), (20,0,20) and (30,0,45). Three waypoints
		// give exactly two lines.
		Assert.Equal(1, Said("Gizmos.DrawLine (10.0, 0.0, 5.0) (20.0, 0.0, 20.0)"));
		Assert.Equal(1, Said("Gizmos.DrawLine (20.0, 0.0, 20.0) (30.0, 0.0, 45.0)"));
		Assert.Equal(2, output.ToString().Split('\n').Count(l => l.StartsWith("Gizmos.DrawLine")));
	}

	[Fact]
	public void Ring_direction_changes_only_when_shown_or_hidden_and_rings_count_down()
	{
		Play(0);
		GameUI ui = Script<GameUI>();
		ui.ShowRingDir(Obj("waypoint1").transform, true);
		// A second call while the direction is shown keeps the first target, as the next assertion
		// checks.
		ui.ShowRingDir(Obj("waypoint2").transform, true);
		Assert.True(ui.showRingDirection);
		Assert.Same(Obj("waypoint1").transform, ui.aktRingPos);
		ui.ShowRingDir(null, false);
		Assert.False(ui.showRingDirection);
		ui.ringsRemaining = 3;
		// One passed ring takes the count from 3 to 2.
		ui.RingPassed();
		Assert.Equal(2, ui.ringsRemaining);
	}
}
