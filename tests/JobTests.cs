/*
 * Drives the game through whole scenes to check what a player sees and what the prefs keep. Each
 * test loads a scene, sends the text commands the example reads from standard input, and asserts
 * on components, prefs, time scale and the printed ad and Android lines. Every wait runs frames of
 * 0.02 s, so a wait of n seconds is Math.Round(n / 0.02) frames, and the asserts between waits pin
 * each timed step to one frame. GameTest resets prefs and time scale before each test, but
 * AdsManager keeps its one instance for the whole run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing the game does, each driving the example's scenes with its commands
/// as a player does.
/// </summary>
public class JobTests : GameTest {
	[Fact]
	public void loading_screen_hides_banner_shows_interstitial_then_loads_menu () {
		// The banner is shown first so there is one for the loading screen to hide, whichever test
		// ran before; printed() then drops these lines.
		AdsManager.defaultManager.ShowBanner ();
		printed ();
		load_scene (0);
		string lines = printed ();
		Assert.Contains ("AdMob: banner hidden", lines);
		Assert.Contains ("AdMob: interstitial shown", lines);
		// load_scene left the clock at 0, so 99 frames reach 1.98 s with scene 0 still playing.
		// The 100th frame, at 2.00 s, ends with scene 1, since a scene asked for during a frame
		// loads at that frame's end.
		run ("wait 1.98");
		Assert.Equal (0, Engine.scene_index);
		run ("wait 0.02");
		Assert.Equal (1, Engine.scene_index);
	}

	[Fact]
	public void menu_seeds_first_launch_keeps_later_ones_and_opens_level_menu_once () {
		load_scene (1);
		menu_manager menu = scene<menu_manager> ();
		// GameTest's empty prefs make this a first launch, which the test expects to seed cash,
		// the first bus, arrow controls and the main menu.
		Assert.Equal ("$500", menu.cash.text);
		Assert.Equal ("0/60", menu.stars.text);
		Assert.Equal ("GreenWay", menu.name.text);
		Assert.Equal ("Free", menu.price.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("Bus_in_use"));
		Assert.True (menu.yes_img.activeInHierarchy);
		Assert.Equal ("arrows", PlayerPrefs.GetString ("controls"));
		Assert.Same (menu.controller [5], menu.arrow.image.sprite);
		Assert.True (menu.Main_Menu.activeInHierarchy);

		// The second load keeps these values rather than seeding again, and from_menu set to
		// "true" opens the level menu once and is set back to "false".
		PlayerPrefs.SetInt ("cash", 9000);
		PlayerPrefs.SetInt ("ls_4", 2);
		PlayerPrefs.SetString ("from_menu", "true");
		load_scene (1);
		menu = scene<menu_manager> ();
		Assert.Equal ("$9000", menu.cash.text);
		Assert.Equal ("2/60", menu.stars.text);
		Assert.True (menu.Level_Menu.activeInHierarchy);
		Assert.False (menu.Main_Menu.activeInHierarchy);
		Assert.Equal ("false", PlayerPrefs.GetString ("from_menu"));
	}

	[Fact]
	public void settings_switch_controls_sound_music_and_panels () {
		load_scene (1);
		menu_manager menu = scene<menu_manager> ();
		// Each scheme puts its lit sprite on its own button: steering is control 2 with
		// controller[4], tilt is 3 with controller[6], arrows is 1 with controller[5]. Assert.Same
		// can tell them apart because make_array gave each of the 21 elements its own Sprite.
		run ("click menu_manager.set_controls steering");
		Assert.Equal (new[] { menu.controller [4], menu.controller [2], menu.controller [3] }, new[] { menu.steer.image.sprite, menu.arrow.image.sprite, menu.gyro.image.sprite });
		Assert.Equal (2, PlayerPrefs.GetInt ("control"));
		run ("click menu_manager.set_controls tilt");
		Assert.Equal (new[] { menu.controller [1], menu.controller [2], menu.controller [6] }, new[] { menu.steer.image.sprite, menu.arrow.image.sprite, menu.gyro.image.sprite });
		Assert.Equal (3, PlayerPrefs.GetInt ("control"));
		run ("click menu_manager.set_controls arrows");
		Assert.Equal (new[] { menu.controller [1], menu.controller [5], menu.controller [3] }, new[] { menu.steer.image.sprite, menu.arrow.image.sprite, menu.gyro.image.sprite });
		Assert.Equal (1, PlayerPrefs.GetInt ("control"));

		// Each click toggles: the first sets smof[0] and volume 0, the second smof[1] and volume
		// 1; music does the same with bg_music.
		run ("click menu_manager.set_sound");
		Assert.Equal ("off", PlayerPrefs.GetString ("sound"));
		Assert.Same (menu.smof [0], menu.sound.image.sprite);
		Assert.Equal (0, AudioListener.volume);
		run ("click menu_manager.set_sound");
		Assert.Same (menu.smof [1], menu.sound.image.sprite);
		Assert.Equal (1, AudioListener.volume);
		run ("click menu_manager.set_music");
		Assert.Equal ("off", PlayerPrefs.GetString ("music"));
		Assert.Same (menu.smof [0], menu.music.image.sprite);
		Assert.False (menu.bg_music.isPlaying);
		run ("click menu_manager.set_music");
		Assert.True (menu.bg_music.isPlaying);

		GameObject[] panels = { menu.settings_panel, menu.privacy_panel, menu.rating_panel, menu.mg_panel };
		run ("click menu_manager.settings", "click menu_manager.Privacy_policy", "click menu_manager.rating", "click menu_manager.more_Games_panel");
		Assert.All (panels, panel => Assert.True (panel.activeInHierarchy));
		// One close hides all four panels.
		run ("click menu_manager.settings_close");
		Assert.All (panels, panel => Assert.False (panel.activeInHierarchy));
	}

	[Fact]
	public void more_games_opens_the_store_and_share_sends_the_intent_through_a_chooser () {
		load_scene (1);
		printed ();
		run ("click menu_manager.more_Games_yes");
		Assert.Contains ("Open URL: https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID", printed ());
		// The click itself prints nothing; the share's Android calls come after the next frame.
		run ("click menu_manager.ShareGame");
		Assert.Equal ("", printed ());
		run ("wait 0.02");
		string lines = printed ();
		// Each Android call prints class.method(arguments), and a static field reads as its class
		// and name. An object returned by a call is named class.method, which is why startActivity
		// prints android.content.Intent.createChooser.
		Assert.Contains ("android.content.Intent.setAction(android.content.Intent.ACTION_SEND)", lines);
		Assert.Contains ("android.content.Intent.setType(text/plain)", lines);
		Assert.Contains ("android.content.Intent.putExtra(android.content.Intent.EXTRA_SUBJECT, ", lines);
		Assert.Contains ("android.content.Intent.putExtra(android.content.Intent.EXTRA_TEXT, https://play.google.com/store/apps/details?id=com.example.busgame)", lines);
		Assert.Contains ("android.content.Intent.createChooser(android.content.Intent, Share Via)", lines);
		Assert.Contains ("com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent.createChooser)", lines);
	}

	[Fact]
	public void garage_browses_refuses_buys_and_selects_buses () {
		load_scene (1);
		menu_manager menu = scene<menu_manager> ();
		run ("click menu_manager.bus_selection", "click menu_manager.right");
		Assert.True (menu.Bus_Menu.activeInHierarchy);
		Assert.Equal ("Derwent", menu.name.text);
		Assert.Equal ("$ 5500", menu.price.text);
		Assert.True (menu.lock_img.activeInHierarchy);
		Assert.True (menu.lft.interactable && menu.rgt.interactable);
		// The second bus needs level 4; the refusal greys the buy button until buy_close, which
		// also clears the message.
		run ("click menu_manager.buy_now");
		Assert.Equal ("Reach Level 4 First !", menu.msg.text);
		Assert.False (menu.buy_now_btn.interactable);
		run ("click menu_manager.buy_close");
		Assert.True (menu.buy_now_btn.interactable);
		Assert.Equal ("", menu.msg.text);

		// Level 8 meets the level rule for the third bus, so the refusal turns to money. At 13000
		// the purchase leaves 500, which puts the price at 12500.
		PlayerPrefs.SetInt ("level_selected", 8);
		run ("click menu_manager.right", "click menu_manager.buy_now");
		Assert.Equal ("Chorus", menu.name.text);
		Assert.Equal ("Not Enough Money to Buy !", menu.msg.text);
		PlayerPrefs.SetInt ("cash", 13000);
		run ("click menu_manager.buy_close", "click menu_manager.buy_now");
		Assert.Equal ("Bus Purchased !", menu.msg.text);
		Assert.Equal (500, PlayerPrefs.GetInt ("cash"));
		Assert.Equal ("$500", menu.cash.text);
		Assert.Equal ("unlocked", PlayerPrefs.GetString ("bus_3"));
		Assert.False (menu.lock_img.activeInHierarchy);
		Assert.Same (menu.st_btn [0], menu.status_btn.image.sprite);
		Assert.False (menu.ply_btn.interactable);

		// Selecting the bought bus makes it the one in use, switches the status sprite to
		// st_btn[1] and enables play.
		run ("click menu_manager.select_bus");
		Assert.Equal (3, PlayerPrefs.GetInt ("Bus_in_use"));
		Assert.True (menu.yes_img.activeInHierarchy);
		Assert.Same (menu.st_btn [1], menu.status_btn.image.sprite);
		Assert.True (menu.ply_btn.interactable);
	}

	[Fact]
	public void level_select_unlocks_up_to_the_furthest_level_with_its_stars_and_turns_pages () {
		// With the first launch skipped, level 12 as the furthest level should open buttons up to
		// index 12 and leave 13 locked with level_img[0]. ls_3 of 2 should light stars_3[1] but
		// not stars_3[2].
		played_before ();
		PlayerPrefs.SetInt ("level_selected", 12);
		PlayerPrefs.SetInt ("ls_3", 2);
		load_scene (1);
		Level_manager levels = scene<Level_manager> ();
		Assert.True (levels.level_btn [12].interactable);
		Assert.Same (levels.level_img [12], levels.level_btn [12].image.sprite);
		Assert.False (levels.level_btn [13].interactable);
		Assert.Same (levels.level_img [0], levels.level_btn [13].image.sprite);
		Assert.True (levels.stars_3 [1].activeInHierarchy);
		Assert.False (levels.stars_3 [2].activeInHierarchy);
		// Level 12 is on the second page, so group2 shows with only the left arrow usable; left
		// and right then swap pages and arrows.
		Assert.True (levels.group2.activeInHierarchy && levels.l_btn.interactable);
		Assert.False (levels.group1.activeInHierarchy || levels.r_btn.interactable);

		run ("click Level_manager.left");
		Assert.True (levels.group1.activeInHierarchy && levels.r_btn.interactable);
		Assert.False (levels.group2.activeInHierarchy || levels.l_btn.interactable);
		run ("click Level_manager.right");
		Assert.True (levels.group2.activeInHierarchy && levels.l_btn.interactable);
		Assert.False (levels.group1.activeInHierarchy || levels.r_btn.interactable);
	}

	[Fact]
	public void play_level_builds_the_level_counts_down_and_runs_the_timer () {
		load_scene (1);
		printed ();
		// play_level asks for scene 2 between frames, so the wait's one frame loads it first. The
		// clone names come from make_array's indexes plus Instantiate's "(Clone)", so level 16
		// uses road_network[8] and [9].
		run ("click menu_manager.play_level 16", "wait 0.02");
		Assert.Equal (2, Engine.scene_index);
		Intializer level = scene<Intializer> ();
		Assert.Equal (new[] { "road_network[8](Clone)", "road_network[9](Clone)" }, Engine.scene_objects.Where (o => o.transform.parent == level.levels).Select (o => o.name));
		// Random.Range excludes its max. The test expects sky and weather picked from index 1 up,
		// with exactly one weather object on.
		Assert.InRange (Array.IndexOf (level.skybox, RenderSettings.skybox), 1, 6);
		Assert.InRange (Array.FindIndex (level.wheather, w => w.activeInHierarchy), 1, 3);
		Assert.Single (level.wheather, w => w.activeInHierarchy);
		Assert.Equal ("3", level.three.text);
		Assert.True (level.main.activeInHierarchy && level.g.isPlaying);
		Assert.Contains ("AdMob: banner shown", printed ());

		// Four seconds is 200 frames, past the countdown that starts at "3".
		run ("wait 4");
		Assert.Equal ("GO", level.three.text);
		Assert.Equal ("0", level.time.text);
		Assert.True (level.not_main.activeInHierarchy);
		Assert.False (level.main.activeInHierarchy || level.g.isPlaying);

		my_ai traffic = scene<my_ai> ();
		Assert.True (traffic.paths [16].activeInHierarchy && traffic.vechicles [16].activeInHierarchy);
		Assert.All (traffic.l16.Take (3), o => Assert.True (o.activeInHierarchy));
	}

	[Fact]
	public void finish_rates_pays_unlocks_lights_stars_then_shows_ad_and_freezes () {
		played_before ();
		PlayerPrefs.SetInt ("level_selected", 1);
		PlayerPrefs.SetInt ("level", 1);
		load_scene (2);
		run ("wait 50", "enter Complete_Dectector");
		Complete_Dectector finish = scene<Complete_Dectector> ();
		Assert.True (finish.celebrations.activeInHierarchy);
		// Celebrations show at once. mission_passed is still off after 37 more frames and on after
		// the 38th, at 0.76 s.
		run ("wait 0.74");
		Assert.False (finish.mission_passed.activeInHierarchy);
		run ("wait 0.02");
		Assert.True (finish.mission_passed.activeInHierarchy);
		Assert.Equal (3, PlayerPrefs.GetInt ("ls_1"));
		// A missing cash key reads 0, so the finish paid 1500, and level_selected moved on to 2.
		Assert.Equal (1500, PlayerPrefs.GetInt ("cash"));
		Assert.Equal (2, PlayerPrefs.GetInt ("level_selected"));
		Assert.All (finish.stars.Take (3), star => Assert.True (star.activeInHierarchy));
		printed ();
		run ("wait 1");
		Assert.Contains ("AdMob: interstitial shown", printed ());
		// At this scale a 0.02 s frame adds Math.Round(0.02 * 0.000001 * 1e6) = 0 microseconds, so
		// the clock stops and no seconds-wait can end.
		Assert.Equal (0.000001f, Time.timeScale);
	}

	[Fact]
	public void fall_shows_failed_panel_and_mutes_then_ad_and_freeze () {
		PlayerPrefs.SetInt ("level", 1);
		load_scene (2);
		// The fall shows the failed panel and mutes at once. The ad and the freeze come at 0.5 s,
		// on the 25th frame.
		run ("wait 1", "enter Fall_Detector");
		Assert.True (scene<Fall_Detector> ().mission_failed.activeInHierarchy);
		Assert.Equal (0, AudioListener.volume);
		printed ();
		run ("wait 0.48");
		Assert.Equal (1, Time.timeScale);
		run ("wait 0.02");
		Assert.Contains ("AdMob: interstitial shown", printed ());
		Assert.Equal (0.000001f, Time.timeScale);
	}

	[Fact]
	public void pause_shows_panel_then_video_and_freeze_and_resume_brings_play_back () {
		PlayerPrefs.SetInt ("level", 1);
		load_scene (2);
		Fall_Detector buttons = scene<Fall_Detector> ();
		// The panel shows at once, while the mute, the rewarded video and the freeze wait 0.5 s.
		// Advertisement.Show answers the video's callback with Finished during the call.
		run ("click Fall_Detector.paused");
		Assert.True (buttons.mission_paused.activeInHierarchy);
		Assert.Equal (1, AudioListener.volume);
		printed ();
		run ("wait 0.5");
		Assert.Equal (0, AudioListener.volume);
		Assert.Contains ("Unity Ads: rewardedVideo shown", printed ());
		Assert.Equal (0.000001f, Time.timeScale);

		// Resume undoes the mute and freeze and shows the banner again.
		run ("click Fall_Detector.resume");
		Assert.False (buttons.mission_paused.activeInHierarchy);
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal (1, Time.timeScale);
		Assert.Contains ("AdMob: banner shown", printed ());

		// Resumed within the half second, play is neither muted nor frozen.
		run ("click Fall_Detector.paused", "wait 0.2", "click Fall_Detector.resume", "wait 0.5");
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void restart_reloads_menu_and_next_go_to_the_menu_and_a_pending_ad_and_freeze_are_skipped () {
		load_scene (1);
		run ("click menu_manager.play_level 1", "wait 0.02");
		Intializer first = scene<Intializer> ();
		// Reloading scene 2 runs its builder again, which makes new components, so a new
		// Intializer is found.
		run ("click Fall_Detector.restart", "wait 0.02");
		Assert.Equal (2, Engine.scene_index);
		Assert.NotSame (first, scene<Intializer> ());

		// The menu button reaches scene 1 on the 25th frame, at 0.5 s, and not before.
		run ("click Fall_Detector.menu", "wait 0.48");
		Assert.Equal (2, Engine.scene_index);
		run ("wait 0.02");
		Assert.Equal (1, Engine.scene_index);
		Assert.True (scene<menu_manager> ().Main_Menu.activeInHierarchy);

		run ("click menu_manager.play_level 1", "wait 0.02", "click Fall_Detector.next", "wait 0.5");
		Assert.Equal (1, Engine.scene_index);
		Assert.True (scene<menu_manager> ().Level_Menu.activeInHierarchy);

		// Pressed right after the fall, the menu button reaches scene 1 with no interstitial
		// printed.
		run ("click menu_manager.play_level 1", "wait 0.02", "enter Fall_Detector", "click Fall_Detector.menu");
		printed ();
		run ("wait 0.5");
		Assert.DoesNotContain ("interstitial shown", printed ());
		Assert.Equal (1, Engine.scene_index);

		// Pressed before the fall's or the finish's freeze, the button still reaches the menu.
		run ("click menu_manager.play_level 1", "wait 0.02", "enter Fall_Detector", "wait 0.2", "click Fall_Detector.menu", "wait 0.5");
		Assert.Equal (1, Engine.scene_index);
		// 1.5 s falls between the finish's panel at 0.76 s and its freeze at 1.76 s.
		run ("click menu_manager.play_level 1", "wait 0.02", "enter Complete_Dectector", "wait 1.5", "click Fall_Detector.next", "wait 0.5");
		Assert.Equal (1, Engine.scene_index);
	}

	[Fact]
	public void escape_steps_back_once_a_press () {
		load_scene (1);
		menu_manager menu = scene<menu_manager> ();
		printed ();
		// key holds Escape for one frame only, since keys are released at each frame's end; the
		// exit menu also brings a Unity Ads video.
		run ("key Escape", "wait 0.5");
		Assert.True (menu.Exit_Menu.activeInHierarchy);
		Assert.Contains ("Unity Ads: video shown", printed ());
		run ("wait 0.5", "click menu_manager.bus_selection", "key Escape", "wait 0.5");
		Assert.True (menu.Main_Menu.activeInHierarchy);

		// Held for most of a second, the key still steps back only once.
		run ("wait 0.5", "click menu_manager.level_selection");
		// 45 presses are 45 frames, 0.9 s, with the key down in each. From the level menu the test
		// expects a single step, to the bus menu.
		for (int i = 0; i < 45; i++) {
			run ("key Escape");
		}
		run ("wait 0.5");
		Assert.True (menu.Bus_Menu.activeInHierarchy);
		Assert.False (menu.Main_Menu.activeInHierarchy);
	}

	[Fact]
	public void quit_prompts_with_an_ad_returns_on_no_and_ends_the_program_on_yes () {
		load_scene (1);
		menu_manager menu = scene<menu_manager> ();
		printed ();
		run ("click menu_manager.Quit");
		Assert.True (menu.Exit_Menu.activeInHierarchy);
		Assert.False (menu.Main_Menu.activeInHierarchy);
		run ("wait 0.5");
		Assert.Contains ("Unity Ads: video shown", printed ());
		run ("click menu_manager.quit_no");
		Assert.True (menu.Main_Menu.activeInHierarchy);
		Assert.False (menu.Exit_Menu.activeInHierarchy);

		// A second process runs the example itself so that the program's end can be seen. Its new
		// temporary working directory starts with no prefs file, so prefs start empty.
		ProcessStartInfo start = new ProcessStartInfo ("dotnet", Path.Combine (AppContext.BaseDirectory, "Example.dll"));
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		start.WorkingDirectory = Directory.CreateTempSubdirectory ().FullName;
		using (Process game = Process.Start (start)) {
			// The example runs one 0.02 s frame on start, so wait 2 brings the clock to 2.02 s,
			// past the 2.00 s switch, and quit_yes runs in the menu.
			game.StandardInput.Write ("wait 2\nclick menu_manager.quit_yes\nshow\n");
			game.StandardInput.Close ();
			string output = game.StandardOutput.ReadToEnd ();
			Assert.True (game.WaitForExit (60000));
			Assert.Contains ("AdMob: interstitial shown", output);
			// Neither show's output nor the prefs file that Main saves after the last input line
			// appears, so quit_yes ended the process before both.
			Assert.DoesNotContain ("scene", output);
			Assert.False (File.Exists (Path.Combine (start.WorkingDirectory, "playerprefs.json")));
		}
	}

	[Fact]
	public void banner_goes_top_or_bottom_from_banner_s_and_is_made_anew_after_destroy () {
		load_scene (1);
		printed ();
		run ("click menu_manager.play_level 1", "wait 0.02");
		Assert.Contains ("AdMob: banner loaded at Bottom", printed ());
		// ShowBanner makes a new banner only when there is none or the "banner" pref is "destroy",
		// then clears that pref. This resume destroys the banner and reloads it at the top; the
		// next one shows the same banner without loading.
		run ("click Fall_Detector.resume");
		Assert.Contains ("AdMob: banner destroyed" + Environment.NewLine + "AdMob: banner loaded at Top", printed ());
		run ("click Fall_Detector.resume");
		string lines = printed ();
		Assert.Contains ("AdMob: banner shown at Top", lines);
		Assert.DoesNotContain ("loaded", lines);
	}
}
