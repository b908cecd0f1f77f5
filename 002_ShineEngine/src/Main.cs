/*
 * Unity entry component: on Start it boots GMainApp with this GameObject.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using IFix;

public class Main:MonoBehaviour
{
	private void Start()
	{
		new GMainApp().start(gameObject);
	}
}
