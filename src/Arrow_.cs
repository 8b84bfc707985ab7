/*
 * Serializable enum naming four arrow directions: next and back, each for player and for oplayer.
 */
using System;

[Serializable]
public enum Arrow_
{
	next_player,
	back_player,
	next_oplayer,
	back_oplayer
}
