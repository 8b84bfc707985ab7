/*
 * A GUITexture button that runs one pause or scene action chosen by btn. Touches on Android and
 * mouse events elsewhere both lead to ActionUp: pressing shows selectr_texture and may play a
 * click, and releasing over the button acts and restores normal_texture. ActionUp steers play
 * through Time.timeScale, the window_owned object and PlayerPrefs flags, and sends
 * ShowInterstitial and RequestInterstitial messages to the admob object.
 */
using System;
using UnityEngine;

[Serializable]
public class pause : MonoBehaviour
{
	public Texture2D normal_texture;

	public Texture2D selectr_texture;

	public AudioClip btn_sound;

	public statuss btn;

	public GameObject window_owned;

	public pause()
	{
		btn = statuss.Resume;
	}

	public virtual void Start()
	{
		// Needs an object named admob in the scene; GameObject.Find returns null otherwise and the
		// SendMessage call then throws.
		GameObject.Find("admob").SendMessage("RequestInterstitial");
	}

	public virtual void play_btn_sound()
	{
		// Sound plays only when the stored sound value is exactly 1; a missing key reads as 0.
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			audio.PlayOneShot(btn_sound);
		}
	}

	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			// Every touch is checked: a press starting outside the button is ignored, but any
			// touch ending anywhere resets the texture.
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
	}

	public virtual void OnMouseEnter()
	{
		// On Android only the touch path in Update acts, and these mouse handlers return early.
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
		case statuss.Resume:
			GameObject.Find("admob").SendMessage("ShowInterstitial");
			GameObject.Find("admob").SendMessage("RequestInterstitial");
			Time.timeScale = 1;
			window_owned.active = false;
			break;
		case statuss.Pause:
			// Pausing is refused while is_game_over is nonzero; a timeScale of 0 freezes
			// time-based updates until Resume sets it back to 1.
			if (PlayerPrefs.GetInt("is_game_over") == 0)
			{
				window_owned.active = true;
				Time.timeScale = 0;
			}
			break;
		case statuss.Mainmenu:
			PlayerPrefs.SetInt("is_match_start", 1);
			// timeScale is reset to 1 before each scene load because the value carries over into
			// the next scene.
			Time.timeScale = 1;
			Application.LoadLevel("mainmenu");
			break;
		case statuss.Next:
			Time.timeScale = 1;
			PlayerPrefs.SetInt("is_match_start", 1);
			Application.LoadLevel("tounament_2");
			break;
		case statuss.Next_half:
			PlayerPrefs.SetInt("is_game_over", 0);
			Time.timeScale = 1;
			PlayerPrefs.SetInt("is_match_start", 0);
			Application.LoadLevel("Football_Match 2");
			break;
		case statuss.Replay:
			GameObject.Find("admob").SendMessage("ShowInterstitial");
			GameObject.Find("admob").SendMessage("RequestInterstitial");
			// An is_Quickmatch value of 1 replays Football_Match 2; any other value, including a
			// missing key, goes to tounament_1.
			if (PlayerPrefs.GetInt("is_Quickmatch") == 1)
			{
				Time.timeScale = 1;
				PlayerPrefs.SetInt("is_match_start", 1);
				Application.LoadLevel("Football_Match 2");
			}
			else
			{
				Time.timeScale = 1;
				PlayerPrefs.SetInt("is_match_start", 1);
				Application.LoadLevel("tounament_1");
			}
			GameObject.Find("ads_airpush").SendMessage("Start_sTartaps");
			break;
		}
	}

	public virtual bool IsMobile()
	{
		// Only Android counts as mobile, so other touch platforms take the mouse path.
		return Application.platform == RuntimePlatform.Android;
	}
}
