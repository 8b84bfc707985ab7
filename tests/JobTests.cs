/*
 * Runs the game's scripts through Host and checks the engine's static state and the console text.
 * Each test builds the scene with Host.Run, may go on with Host.Act against the same script, and
 * counts printed lines with Shown. A second Run resets the scene and prefs but not the captured
 * output, so counts add up across runs in one test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's jobs, run by the example's Host; one class, so they run one at a time on the static engine.
public class JobTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets its own writer and Shown counts
	/// only that test's text.
	/// </summary>
	StringWriter output = new StringWriter();

	public JobTests()
	{
		Console.SetOut(output);
	}

	/// <summary>
	/// Splitting on the text gives one part more than it occurs: "a b a" split on "a" gives three
	/// parts, so two.
	/// </summary>
	int Shown(string text) => output.ToString().Split(text).Length - 1;

	[Fact]
	public void Splash_loads_the_main_menu()
	{
		Host.Run("splash");
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("play_Match", "btn=Back")]
	[InlineData("pause", "btn=Mainmenu")]
	public void Button_follows_the_mouse_on_a_desktop_and_touches_on_android(string script, string btn)
	{
		Host.Run(script, btn, "enter");
		Assert.Equal("selectr_texture", Host.script.guiTexture.texture.name);
		// "sound=1" matches no field, so it becomes the sound pref the button checks before
		// playing.
		Host.Run(script, btn, "sound=1", "enter", "exit");
		Assert.Equal(1, Shown("sound: btn_sound"));
		Assert.Equal("normal_texture", Host.script.guiTexture.texture.name);
		Assert.Null(Application.loadedLevelName);
		// Act goes on with the script from the last Run, so its entered state still holds.
		Host.Act("click");
		Assert.Equal("mainmenu", Application.loadedLevelName);

		Host.Run(script, btn, "android", "sound=1", "enter", "click");
		Assert.Null(Host.script.guiTexture.texture);
		// An Ended touch at x=150 lies outside the 100-wide inset; the unknown action word only
		// runs a frame, which sees this touch.
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2 { x = 150 } } };
		Host.Act("touch off the button");
		Assert.Equal("normal_texture", Host.script.guiTexture.texture.name);
		Assert.Null(Application.loadedLevelName);
		Host.Act("touch");
		// Counts the sound lines printed by all three runs of this test together.
		Assert.Equal(2, Shown("sound: btn_sound"));
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void Quick_match_loads_the_match_and_shows_an_interstitial_on_tap()
	{
		// Each "wait:0" runs one frame without letting time pass.
		Host.Run("play_Match", "wait:0", "wait:0");
		Assert.Equal(0, Shown("interstitial shown"));
		Host.Act("click");
		Host.Act("click");
		Assert.True(Host.window.active);
		Assert.Equal("Football_Match 2", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("is_match_start"));
		Assert.Equal(2, Shown("interstitial shown"));
	}

	[Fact]
	public void Tournament_draws_four_different_teams_without_the_players()
	{
		// Teams come from Random.Range, so the draw is repeated to cover many outcomes.
		for (int draw = 0; draw < 50; draw++)
		{
			Host.Run("play_Match", "btn=Play_Status", "flag_player_no=3", "tounament_status=1", "click");
			int[] teams = Enumerable.Range(0, 4).Select(i => PlayerPrefs.GetInt("group_t_" + i)).ToArray();
			// With team 3 taken by flag_player_no=3, a count of four means four different teams
			// from 0 to 7, none of them 3.
			Assert.Equal(4, teams.Except(new[] { 3 }).Where(team => team >= 0 && team < 8).Distinct().Count());
			Assert.Equal(1, PlayerPrefs.GetInt("is_tounament_team_set"));
			Assert.Equal(0, PlayerPrefs.GetInt("tounament_status"));
			Assert.True(Host.window.active);
			Assert.Equal("tounament_2", Application.loadedLevelName);
		}
	}

	[Theory]
	[InlineData("btn=Play_Tmatch", 2)]
	[InlineData("btn=Play_Qmatch", 0)]
	public void Tournament_screens_start_a_match(string btn, int tournament)
	{
		Host.Run("play_Match", btn, "is_tournament=1", "click");
		Assert.Equal(tournament, PlayerPrefs.GetInt("is_tournament"));
		Assert.Equal(1, PlayerPrefs.GetInt("is_match_start"));
		Assert.True(Host.window.active);
		Assert.Equal("Football_Match 2", Application.loadedLevelName);
	}

	[Fact]
	public void Back_loads_the_main_menu_and_new_tournament_starts_over()
	{
		Host.Run("play_Match", "btn=Back", "click");
		Assert.True(Host.window.active);
		Host.Run("play_Match", "btn=New_tounament", "is_tounament_team_set=1", "tounament_status=1", "click");
		// A sum of zero shows that both prefs were cleared.
		Assert.Equal(0, PlayerPrefs.GetInt("is_tounament_team_set") + PlayerPrefs.GetInt("tounament_status"));
		Assert.Equal("tounament_1", Application.loadedLevelName);
	}

	[Fact]
	public void Escape_quits()
	{
		Host.Run("play_Match", "escape");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void Resume_and_replay_show_interstitials_and_replay_starts_the_airpush_ad()
	{
		Host.Run("pause", "click", "click");
		Assert.Equal(2, Shown("interstitial shown"));
		Host.Run("pause", "btn=Replay", "click");
		Assert.Equal(3, Shown("interstitial shown"));
		Assert.Equal(1, Shown("ads_airpush: ad started"));
	}

	[Fact]
	public void Pause_stops_time_until_resume_but_not_once_the_game_is_over()
	{
		Host.Run("pause", "btn=Pause", "is_game_over=1", "click");
		Assert.False(Host.window.active);
		Assert.Equal(1, Time.timeScale);
		Host.Run("pause", "btn=Pause", "click");
		Assert.True(Host.window.active);
		Assert.Equal(0, Time.timeScale);
		((pause)Host.script).btn = statuss.Resume;
		Host.Act("click");
		Assert.False(Host.window.active);
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData("btn=Mainmenu", "mainmenu", 1, 1)]
	[InlineData("btn=Next", "tounament_2", 1, 1)]
	[InlineData("btn=Next_half", "Football_Match 2", 0, 0)]
	[InlineData("btn=Replay is_Quickmatch=1", "Football_Match 2", 1, 1)]
	[InlineData("btn=Replay", "tounament_1", 1, 1)]
	public void Pause_window_buttons_restart_time_and_load_their_level(string args, string level, int matchStart, int gameOver)
	{
		// The argument string is split on spaces; is_match_start=5 becomes a pref that the button
		// is expected to overwrite.
		Host.Run(("pause is_game_over=1 is_match_start=5 " + args).Split(' '));
		// Time is stopped after Run, so the check below shows the button restarting it.
		Time.timeScale = 0;
		Host.Act("click");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(matchStart, PlayerPrefs.GetInt("is_match_start"));
		Assert.Equal(gameOver, PlayerPrefs.GetInt("is_game_over"));
	}

	[Fact]
	public void Timed_destructor_destroys_its_object_after_timeOut_with_or_without_its_children()
	{
		// The due time counts from Time.time at Start, so 1.5 seconds leaves the object in place
		// and a further 0.5 reaches timeOut=2.
		Host.Run("TimedObjectDestructor", "timeOut=2", "wait:1.5");
		Assert.Contains(Host.script.gameObject, GameObject.scene);
		Host.Act("wait:0.5");
		Assert.DoesNotContain(Host.script.gameObject, GameObject.scene);
		Assert.DoesNotContain(Host.child, GameObject.scene);
		Host.Run("TimedObjectDestructor", "detachChildren=true", "wait:1");
		// DestroyObject only follows objects whose parent is still the destroyed transform, so a
		// detached child stays in the scene.
		Assert.Contains(Host.child, GameObject.scene);
	}
}
