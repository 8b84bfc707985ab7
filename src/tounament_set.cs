/*
 * Component with empty Start and Update methods, so it adds no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class tounament_set : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
