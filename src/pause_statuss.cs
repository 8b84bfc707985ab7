/*
 * Serializable enum of the button actions that pause.ActionUp switches on.
 */
using System;

[Serializable]
public enum statuss
{
	Resume,
	Pause,
	Mainmenu,
	Next,
	Replay,
	Next_half
}
