// Test base: a fresh player for each test (engine reset, the game's static state as at start-up,
// the example's build settings), and the level loaded as the menu's New Game loads it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	static Dictionary<FieldInfo, object> initial;

	protected GameTest()
	{
		Host.Reset();
		if (initial == null)
		{
			initial = new Dictionary<FieldInfo, object>();
			foreach (Type type in typeof(GameMaster).Assembly.GetTypes())
			{
				if (type.ContainsGenericParameters)
				{
					continue;
				}
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!field.IsLiteral && !field.IsInitOnly)
					{
						initial[field] = Copy(field.GetValue(null));
					}
				}
			}
		}
		NewRun();
		Scenes.Register();
	}

	// The program started again: the game's static state as at start-up; the saved preferences stay.
	protected static void NewRun()
	{
		foreach (KeyValuePair<FieldInfo, object> field in initial)
		{
			field.Key.SetValue(null, Copy(field.Value));
		}
	}

	// Lists are copied, so that a test's changes stay out of the next one's start.
	static object Copy(object value)
	{
		return value is IList && value.GetType().IsGenericType ? Activator.CreateInstance(value.GetType(), value) : value;
	}

	// An exception in a message fails the job, though the engine only logs it.
	public void Dispose()
	{
		Assert.Empty(Host.Errors.Select(e => e.Message));
	}

	// Loads a level and runs its first frame (the Starts).
	protected static Scenes.Level StartLevel(int index = Scenes.FirstLevel)
	{
		Host.LoadLevel(index);
		Host.Frame();
		return Scenes.level;
	}

	// The level with the commander panel's Begin clicked.
	protected static Scenes.Level Play()
	{
		Scenes.Level l = StartLevel();
		Click(l.beginButton);
		return l;
	}

	// What NGUI does on a click: OnClick to the clicked object's scripts.
	protected static void Click(GameObject button)
	{
		button.SendMessage("OnClick");
	}

	protected static void Click(GameObject panel, string button)
	{
		Click(panel.transform.Find(button).gameObject);
	}

	protected static void Escape()
	{
		Input.PressKey(KeyCode.Escape);
		Host.Frame();
	}
}
