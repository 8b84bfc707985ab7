using System;
using UnityEngine;

[Serializable]
public class tounament_set : MonoBehaviour
{
	public tounament_set()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
