/*
 * Asks Unity's Social API to authenticate the local user on start.
 */
using System;
using UnityEngine;

public class GoogleLogin : MonoBehaviour
{
	private static Action<bool> bl;

	private void Start()
	{
		Social.localUser.Authenticate(delegate(bool success)
		{
		});
	}
}
