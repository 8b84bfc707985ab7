/*
 * Serializable enum with three setting names: Times, Mode and Speaker.
 */
using System;

[Serializable]
public enum _setting
{
	Times,
	Mode,
	Speaker
}
