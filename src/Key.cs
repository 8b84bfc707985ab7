/*
 * Serializable enum with two values, next and back.
 */
using System;

[Serializable]
public enum Key
{
	next,
	back
}
