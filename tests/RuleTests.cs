/*
 * Checks the game's rules by driving real scenes through the GameTest harness: finish ratings and
 * payouts, replays, leaving the finish early, garage limits, restored settings, level locks, road
 * pieces, markers, the countdown and traffic extras. Each test seeds PlayerPrefs, loads scene 1
 * (menu_manager) or scene 2 (Intializer), advances frames or runs scripted commands, and then
 * reads PlayerPrefs and scene objects back. PlayerPrefs values carry across calls within a test,
 * so cash keeps adding up.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and edges that play rests on.
/// </summary>
public class RuleTests : GameTest {
	/// <summary>
	/// Plays the level and takes the finish rating that many seconds after it loaded.
	/// </summary>
	static void finish (int level, float seconds) {
		PlayerPrefs.SetInt ("level", level);
		load_scene (2);
		// Runs to 0.75 seconds before the target and enters the finish there, so the two frame
		// runs add up to exactly `seconds`.
		Engine.run_frame (seconds - 0.75f);
		run ("enter Complete_Dectector");
		// The extra 0.75 seconds covers the finish line's wait before it pays out; the next test
		// shows that 0.5 seconds is not enough.
		Engine.run_frame (0.75f);
	}

	[Fact]
	public void rating_edges_at_100_and_200_seconds () {
		// 100 seconds still earns 3 stars and 1500 cash, while 100.25 drops to 2 stars and adds
		// 1000.
		finish (1, 100);
		Assert.Equal (3, PlayerPrefs.GetInt ("ls_1"));
		Assert.Equal (1500, PlayerPrefs.GetInt ("cash"));
		// The second finish sets the 2500 total, so stars [1] stays on and stars [2] stays off.
		finish (7, 100.25f);
		Assert.Equal (2, PlayerPrefs.GetInt ("ls_7"));
		Assert.Equal (2500, PlayerPrefs.GetInt ("cash"));
		Complete_Dectector finish_line = scene<Complete_Dectector> ();
		Assert.True (finish_line.stars [1].activeInHierarchy);
		Assert.False (finish_line.stars [2].activeInHierarchy);
		// Just under 200 seconds still pays 2 stars and 1000, while exactly 200 falls to 1 star
		// and adds only 500.
		finish (14, 199.75f);
		Assert.Equal (2, PlayerPrefs.GetInt ("ls_14"));
		Assert.Equal (3500, PlayerPrefs.GetInt ("cash"));
		finish (20, 200);
		Assert.Equal (1, PlayerPrefs.GetInt ("ls_20"));
		Assert.Equal (4000, PlayerPrefs.GetInt ("cash"));
	}

	[Fact]
	public void replays_pay_again_overwrite_stars_and_unlock_only_from_the_furthest_level () {
		PlayerPrefs.SetInt ("level_selected", 3);
		// Level 2 is behind the selected level 3, so level_selected stays at 3.
		finish (2, 50);
		Assert.Equal (3, PlayerPrefs.GetInt ("level_selected"));
		// A slower replay lowers ls_2 to 1 and pays another 500 on top of the first 1500, giving
		// 2000.
		finish (2, 250);
		Assert.Equal (1, PlayerPrefs.GetInt ("ls_2"));
		Assert.Equal (2000, PlayerPrefs.GetInt ("cash"));
		// Level 3 matches level_selected, so finishing it unlocks 4.
		finish (3, 50);
		Assert.Equal (4, PlayerPrefs.GetInt ("level_selected"));
	}

	[Fact]
	public void leaving_the_finish_within_the_wait_pays_nothing () {
		PlayerPrefs.SetInt ("level_selected", 1);
		PlayerPrefs.SetInt ("level", 1);
		load_scene (2);
		printed ();
		// Exits after 0.5 seconds, inside the wait. The banner shows, but no star, cash, unlock,
		// pause or interstitial follows.
		run ("enter Complete_Dectector", "wait 0.5", "exit Complete_Dectector", "wait 2");
		Complete_Dectector finish_line = scene<Complete_Dectector> ();
		Assert.True (finish_line.mission_passed.activeInHierarchy);
		Assert.False (finish_line.stars [0].activeInHierarchy);
		Assert.Equal (0, PlayerPrefs.GetInt ("cash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("level_selected"));
		Assert.Equal (1, Time.timeScale);
		string lines = printed ();
		Assert.Contains ("Exit", lines);
		Assert.DoesNotContain ("interstitial shown", lines);
	}

	[Fact]
	public void garage_stops_at_bus_1_and_5_and_bus_1_cannot_be_bought () {
		load_scene (1);
		menu_manager menu = scene<menu_manager> ();
		// Pressing left on bus 1 leaves it at 1 and turns the left arrow off.
		run ("click menu_manager.left");
		Assert.Equal (1, PlayerPrefs.GetInt ("bus_selected"));
		Assert.False (menu.lft.interactable);
		Assert.True (menu.rgt.interactable);
		// Buying bus 1 shows no message, keeps the button active and leaves cash at 500.
		run ("click menu_manager.buy_now");
		Assert.Equal ("", menu.msg.text);
		Assert.True (menu.buy_now_btn.interactable);
		Assert.Equal (500, PlayerPrefs.GetInt ("cash"));

		// Five right presses from bus 1 stop at bus 5, the last one.
		for (int i = 0; i < 5; i++) {
			run ("click menu_manager.right");
		}
		Assert.Equal (5, PlayerPrefs.GetInt ("bus_selected"));
		Assert.Equal ("Nimbus", menu.name.text);
		Assert.True (menu.lft.interactable);
		Assert.False (menu.rgt.interactable);

		// A launch on bus 5 sets the arrows the same way.
		load_scene (1);
		// On relaunch the saved bus_selected of 5 sets the arrows again.
		menu = scene<menu_manager> ();
		Assert.True (menu.lft.interactable);
		Assert.False (menu.rgt.interactable);
	}

	[Fact]
	public void a_later_launch_restores_saved_controls_sound_and_music () {
		// Marks the game as played before, so the saved strings below are applied on load.
		played_before ();
		PlayerPrefs.SetString ("controls", "tilt");
		PlayerPrefs.SetString ("sound", "off");
		PlayerPrefs.SetString ("music", "off");
		load_scene (1);
		menu_manager menu = scene<menu_manager> ();
		// "tilt" is restored as the controller [6] sprite and control code 3.
		Assert.Same (menu.controller [6], menu.gyro.image.sprite);
		Assert.Equal (3, PlayerPrefs.GetInt ("control"));
		// With sound "off" the listener volume is 0, and with music "off" the music sprite is smof
		// [0] and background music is stopped.
		Assert.Equal (0, AudioListener.volume);
		Assert.Same (menu.smof [0], menu.music.image.sprite);
		Assert.False (menu.bg_music.isPlaying);
	}

	[Fact]
	public void level_1_is_never_locked () {
		played_before ();
		load_scene (1);
		Level_manager levels = scene<Level_manager> ();
		// Index 1 is level 1: it can be clicked and does not show the level_img [0] sprite, while
		// level 2 stays locked.
		Assert.True (levels.level_btn [1].interactable);
		Assert.NotSame (levels.level_img [0], levels.level_btn [1].image.sprite);
		Assert.False (levels.level_btn [2].interactable);
	}

	[Fact]
	public void roads_come_in_pairs_and_levels_15_to_20_add_a_second_piece () {
		// Levels 2 and 14 get a single road, levels 15 to 19 get road 8 plus a second piece, and
		// level 0 gets none.
		var roads = new (int level, string[] names)[] {
			(2, new[] { "road_network[1](Clone)" }),
			(14, new[] { "road_network[7](Clone)" }),
			(15, new[] { "road_network[8](Clone)", "road_network[9](Clone)" }),
			(18, new[] { "road_network[8](Clone)", "road_network[10](Clone)" }),
			(19, new[] { "road_network[8](Clone)", "road_network[11](Clone)" }),
			(0, new string[0]),
		};
		foreach (var road in roads) {
			PlayerPrefs.SetInt ("level", road.level);
			load_scene (2);
			Transform levels = scene<Intializer> ().levels;
			// The names are compared in order against the children of Intializer.levels.
			Assert.Equal (road.names, Engine.scene_objects.Where (o => o.transform.parent == levels).Select (o => o.name));
		}
	}

	[Fact]
	public void markers_stand_at_the_level_start_and_end_points () {
		PlayerPrefs.SetInt ("level", 1);
		load_scene (2);
		Intializer level = scene<Intializer> ();
		level.start_point [7].position = new Vector3 (1, 2, 3);
		level.end_point [7].position = new Vector3 (4, 5, 6);
		// Calls set_all_positions with index 7 after moving that level's points, so the markers
		// must copy them.
		call (level, "set_all_positions", 7);
		Assert.Equal (new Vector3 (1, 2, 3), level.start_model.transform.position);
		Assert.Equal (new Vector3 (4, 5, 6), level.end_model.transform.position);
	}

	[Fact]
	public void countdown_shows_3_2_1_go_then_swaps_at_4_seconds () {
		PlayerPrefs.SetInt ("level", 1);
		load_scene (2);
		Intializer level = scene<Intializer> ();
		// Second by second: "GO" holds for two frames and the big text then reads the timer, while
		// the timer counts up from -4.
		string[] texts = { "3", "2", "1", "GO", "GO", "-2" };
		string[] timer = { "-4", "-3", "-2", "-1", "0", "1" };
		for (int second = 0; second < texts.Length; second++) {
			Assert.Equal (texts [second], level.three.text);
			Assert.Equal (timer [second], level.time.text);
			Assert.Equal (second >= 4, level.not_main.activeInHierarchy);
			Assert.Equal (second < 4, level.main.activeInHierarchy);
			Engine.run_frame (1);
		}
	}

	[Fact]
	public void traffic_shows_one_two_or_three_extra_objects_by_level_range () {
		// Each level maps to the extras group it should enable and how many of its objects should
		// show; level 19 uses group l15.
		var cases = new (int level, string group, int count)[] { (1, "l2", 0), (4, "l4", 1), (9, "l9", 2), (16, "l16", 3), (19, "l15", 3) };
		foreach (var c in cases) {
			PlayerPrefs.SetInt ("level", c.level);
			load_scene (2);
			my_ai traffic = scene<my_ai> ();
			Assert.True (traffic.paths [c.level].activeInHierarchy && traffic.vechicles [c.level].activeInHierarchy);
			GameObject[] extras = (GameObject[])typeof (my_ai).GetField (c.group).GetValue (traffic);
			Assert.All (extras.Take (c.count), o => Assert.True (o.activeInHierarchy));
			// Counts active objects across every public field starting with "l", so any other
			// group showing objects fails the count.
			int shown = typeof (my_ai).GetFields ().Where (f => f.Name.StartsWith ("l")).Sum (f => ((GameObject[])f.GetValue (traffic)).Count (o => o.activeInHierarchy));
			Assert.Equal (c.count, shown);
		}
	}
}
