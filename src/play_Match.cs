/*
 * A GUITexture menu button that, on release, starts a quick match, draws a new tournament, enters
 * a tournament or quick match, goes back, or resets the tournament, depending on btn. Touch
 * handling in Update and the mouse handlers, which are skipped on Android, both lead to ActionUp,
 * and Escape quits the application. set_tounament picks four distinct team indices from 0 to 7
 * that all differ from the stored flag_player_no and saves them as group_t_0 to group_t_3 in
 * PlayerPrefs. Most actions show Loaing_window before calling LoadLevel.
 */
using System;
using UnityEngine;

[Serializable]
public class play_Match : MonoBehaviour
{
	public Texture2D normal_texture;

	public Texture2D selectr_texture;

	public AudioClip btn_sound;

	public Statuss btn;

	public GameObject Loaing_window;

	/// <summary>
	/// Static, so every play_Match instance shares it; Start and set_tounament both reload it from
	/// PlayerPrefs.
	/// </summary>
	public static int flag_player_no;

	public play_Match()
	{
		btn = Statuss.Play_quick_match;
	}

	public virtual void Start()
	{
		GameObject.Find("admob").SendMessage("RequestInterstitial");
		flag_player_no = PlayerPrefs.GetInt("flag_player_no");
	}

	public virtual void set_tounament()
	{
		int team1 = 0;
		int team2 = 0;
		int team3 = 0;
		int team4 = 0;
		flag_player_no = PlayerPrefs.GetInt("flag_player_no");
		// The int overload of Random.Range excludes its upper bound, so indices run from 0 to 7;
		// each loop keeps redrawing until the value is new.
		for (team1 = UnityEngine.Random.Range(0, 8); flag_player_no == team1; team1 = UnityEngine.Random.Range(0, 8))
		{
		}
		// team2 starts at 0, so no draw happens if 0 already differs from the player and team1;
		// for example, with player 3 and team1 5, team2 stays 0.
		for (; flag_player_no == team2 || team1 == team2; team2 = UnityEngine.Random.Range(0, 8))
		{
		}
		// Continuing that example, team3 starts at 0, which equals team2, so it is redrawn until
		// it lies outside {3, 5, 0}; at least four of the eight values stay free, so the loop
		// ends.
		for (; flag_player_no == team3 || (team3 == team1 || team3 == team2); team3 = UnityEngine.Random.Range(0, 8))
		{
		}
		for (; flag_player_no == team4 || (team4 == team1 || (team4 == team2 || team4 == team3)); team4 = UnityEngine.Random.Range(0, 8))
		{
		}
		Debug.Log("  p1=" + team1 + "  p2=" + team2 + "  p3=" + team3 + "  p4=" + team4 + "  " + flag_player_no);
		PlayerPrefs.SetInt("group_t_" + 0, team1);
		PlayerPrefs.SetInt("group_t_" + 1, team2);
		PlayerPrefs.SetInt("group_t_" + 2, team3);
		PlayerPrefs.SetInt("group_t_" + 3, team4);
		// Setting is_tounament_team_set to 1 marks the groups as drawn and restarts
		// tounament_status at 0; New_tounament clears the set flag again.
		PlayerPrefs.SetInt("is_tounament_team_set", 1);
		PlayerPrefs.SetInt("tounament_status", 0);
	}

	public virtual void play_btn_sound()
	{
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			audio.PlayOneShot(btn_sound);
		}
	}

	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
				{
					guiTexture.texture = selectr_texture;
					play_btn_sound();
				}
				if (touch.phase == TouchPhase.Ended)
				{
					if (guiTexture.HitTest(touch.position))
					{
						ActionUp();
					}
					guiTexture.texture = normal_texture;
				}
			}
		}
		// Escape is also what the Android back key reports, so back quits from this screen.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	public virtual void OnMouseEnter()
	{
		if (!IsMobile())
		{
			guiTexture.texture = selectr_texture;
			play_btn_sound();
		}
	}

	public virtual void OnMouseExit()
	{
		if (!IsMobile())
		{
			guiTexture.texture = normal_texture;
		}
	}

	public virtual void OnMouseUp()
	{
		if (!IsMobile())
		{
			ActionUp();
		}
	}

	public virtual void ActionUp()
	{
		switch (btn)
		{
		case Statuss.Play_quick_match:
			GameObject.Find("admob").SendMessage("ShowInterstitial");
			GameObject.Find("admob").SendMessage("RequestInterstitial");
			// Loaing_window must be assigned for every case except New_tounament, which loads
			// without it.
			Loaing_window.active = true;
			Application.LoadLevel("Football_Match 2");
			PlayerPrefs.SetInt("is_match_start", 1);
			break;
		case Statuss.Play_Status:
			// The teams are drawn before tounament_2 loads, so the group_t_ keys are already
			// written when that scene starts.
			set_tounament();
			Loaing_window.active = true;
			Application.LoadLevel("tounament_2");
			break;
		case Statuss.Play_Tmatch:
			Loaing_window.active = true;
			// is_tournament is 2 for a tournament match and 0 for a quick match, and both load the
			// same Football_Match 2 scene.
			PlayerPrefs.SetInt("is_tournament", 2);
			PlayerPrefs.SetInt("is_match_start", 1);
			Application.LoadLevel("Football_Match 2");
			break;
		case Statuss.Play_Qmatch:
			Loaing_window.active = true;
			PlayerPrefs.SetInt("is_tournament", 0);
			PlayerPrefs.SetInt("is_match_start", 1);
			Application.LoadLevel("Football_Match 2");
			break;
		case Statuss.Back:
			Loaing_window.active = true;
			Application.LoadLevel("mainmenu");
			break;
		case Statuss.New_tounament:
			// Resets both tournament flags without drawing teams; new teams are drawn only through
			// Play_Status.
			PlayerPrefs.SetInt("is_tounament_team_set", 0);
			PlayerPrefs.SetInt("tounament_status", 0);
			Application.LoadLevel("tounament_1");
			break;
		}
	}

	public virtual bool IsMobile()
	{
		return Application.platform == RuntimePlatform.Android;
	}
}
