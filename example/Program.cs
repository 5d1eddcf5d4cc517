// The start: the host's part of one session. It shows the splash and the menu, clicks New Game,
// sits through the commander's intro, clicks Begin and aims at the bugs until the level is won or
// lost, then clicks Next or Restart, printing what a player would see.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
	static readonly Dictionary<string, string> shown = new Dictionary<string, string>();

	public static int Main(string[] args)
	{
		// Kept beside the program, so that Continue works in a later run.
		PlayerPrefs.FilePath = System.IO.Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
		Scenes.Register();
		Host.LoadLevel(0);
		Console.WriteLine("Scene: " + Application.loadedLevelName);
		Host.Seconds(2.5f);
		Console.WriteLine("Scene: " + Application.loadedLevelName + ", Continue " + (GameSettings.CanContinue() ? "enabled" : "disabled"));

		Click(Scenes.menu.newGameButton);
		Host.Frames(2);
		Scenes.Level level = Scenes.level;
		Console.WriteLine("Scene: " + Application.loadedLevelName + ", tower " + GameMaster.CurrentTower.name);
		Report(level);

		// The commander speaks; the panel's Begin button then starts the waves and puts the panel away.
		while (!level.commander.GetComponent<Animator>().GetBool("comanderEnd"))
		{
			Host.Frame();
			Report(level);
		}
		Click(level.beginButton);

		for (int frame = 0; frame < 60 * 300 && !level.victoryPanel.activeSelf && !level.defeatPanel.activeSelf; frame++)
		{
			Aim(level);
			Host.Frame();
			Report(level);
		}
		Input.SetTouches();
		Console.WriteLine(level.victoryPanel.activeSelf ? "Victory" : level.defeatPanel.activeSelf ? "Defeat" : "Time is up");
		Transform next = level.victoryPanel.activeSelf ? level.victoryPanel.transform.Find("Next") : level.defeatPanel.transform.Find("Restart");
		if (next != null)
		{
			Click(next.gameObject);
			Host.Frames(2);
			Console.WriteLine("Scene: " + Application.loadedLevelName + ", wave " + Scenes.level.waveLabel.text);
		}
		return 0;
	}

	// What NGUI's UICamera does for a touch on a button: OnClick to its scripts.
	static void Click(GameObject button)
	{
		Console.WriteLine("> " + button.name);
		button.SendMessage("OnClick");
	}

	// Touches the bug nearest to the tower, or lets go when there is none.
	static void Aim(Scenes.Level level)
	{
		GameObject target = null;
		float best = float.MaxValue;
		foreach (GameObject bug in GameObject.FindGameObjectsWithTag("Enemy"))
		{
			float distance = Vector3.Distance(bug.transform.position, Scenes.TowerPosition);
			if (!bug.GetComponent<Health>().dead && distance < best)
			{
				best = distance;
				target = bug;
			}
		}
		if (target == null)
		{
			Input.SetTouches();
			return;
		}
		Vector3 screen = Camera.main.WorldToScreenPoint(target.transform.position);
		Input.SetTouches(new Touch(new Vector2(screen.x, screen.y)));
	}

	static void Report(Scenes.Level level)
	{
		Show("life", level.lifeLabel.text);
		Show("money", level.moneyLabel.text);
		Show("wave", level.waveLabel.text);
		Show("mines", level.mineLabel.text);
		Show("kills", GameMaster.Killed.ToString());
		Show("commander panel", Panel(level.commander));
		Show("description", Panel(level.commander.GetComponent<ComanderCtrl>().labelDescription));
		Show("pause panel", Panel(level.pausePanel));
		Show("victory panel", Panel(level.victoryPanel));
		Show("defeat panel", Panel(level.defeatPanel));
	}

	// Hidden also when shrunk away by a tween.
	static string Panel(GameObject panel)
	{
		return panel.activeInHierarchy && panel.transform.lossyScale != Vector3.zero ? "shown" : "hidden";
	}

	static void Show(string what, string value)
	{
		string old;
		if (shown.TryGetValue(what, out old) && old == value)
		{
			return;
		}
		shown[what] = value;
		Console.WriteLine(string.Format("{0,7:0.00}s  {1}: {2}", Time.time, what, value));
	}
}
