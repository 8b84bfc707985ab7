/*
 * Loads the mainmenu scene as soon as Start runs; Update does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class splash : MonoBehaviour
{
	public virtual void Start()
	{
		Application.LoadLevel("mainmenu");
	}

	public virtual void Update()
	{
	}
}
