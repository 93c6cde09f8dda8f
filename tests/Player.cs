using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the scene that host/ builds, with the player's commands, and keeps what the game
/// reports on standard error.
/// </summary>
public abstract class Player
{
	protected Scene scene;
	protected Shell shell;
	protected StringWriter log = new StringWriter ();

	/// <summary>
	/// A new launch with these values stored.
	/// </summary>
	protected void Open (params (string, int)[] stored)
	{
		Console.SetError (log);
		scene = new Scene (stored);
		shell = new Shell (scene);
	}

	/// <summary>
	/// A new launch, past the splash's 2.5 s.
	/// </summary>
	protected void Launch (params (string, int)[] stored)
	{
		Open (stored);
		Do ("wait 2.6");
	}

	protected void Do (params string[] commands)
	{
		foreach (string command in commands)
			Assert.Equal ("", shell.Run (command));
	}

	/// <summary>
	/// Taps the screen where the ball is, dx and dy world units from its centre.
	/// </summary>
	protected void TapBall (Component ball, float dx, float dy)
	{
		Vector3 at = Camera.main.WorldToScreenPoint (ball.transform.position + new Vector3 (dx, dy, 0));
		Do (FormattableString.Invariant ($"tap {at.x} {at.y}"));
	}

	protected string[] Shown ()
	{
		return scene.screens.Where (s => s.activeSelf).Select (s => s.name).ToArray ();
	}

	protected static int Stored (string key)
	{
		return PlayerPrefs.GetInt (key);
	}

	protected static string[] Platforms ()
	{
		return UnityEngine.Object.FindObjectsOfType (typeof(SpriteRenderer), false).Select (r => r.name)
			.Where (n => n.EndsWith ("platform(Clone)")).ToArray ();
	}
}
