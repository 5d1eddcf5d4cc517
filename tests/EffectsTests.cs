// Audio, typewriter, logging singletons, the animation preview and the small effects.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests : GameTest
{
	[Fact]
	public void PlayMakesATemporarySourceAtTheEmitterOrPoint()
	{
		AudioClip clip = Scenes.Clip("Boom", 0.5f);
		Transform emitter = StartLevel().rock.transform;
		Vector3 point = new Vector3(4, 5, 6);
		// Omitted volume and pitch default to 1; the emitter overloads parent the source to the
		// emitter, the point overloads leave it unparented at the point.
		AudioSource[] sources =
		{
			AudioManager.Play(clip, emitter),
			AudioManager.Play(clip, emitter, 0.5f),
			AudioManager.Play(clip, emitter, 0.5f, 2f),
			AudioManager.Play(clip, point),
			AudioManager.Play(clip, point, 0.5f),
			AudioManager.Play(clip, point, 0.5f, 2f),
		};
		Assert.Equal(new[] { 1f, 0.5f, 0.5f, 1f, 0.5f, 0.5f }, sources.Select(s => s.volume));
		Assert.Equal(new[] { 1f, 1f, 2f, 1f, 1f, 2f }, sources.Select(s => s.pitch));
		for (int i = 0; i < sources.Length; i++)
		{
			Assert.True(sources[i].isPlaying && sources[i].clip == clip);
			Assert.Equal(i < 3 ? emitter.position : point, sources[i].transform.position);
			Assert.True(sources[i].transform.parent == (i < 3 ? emitter : null));
		}
		// Every source, the pitch-2 ones too, must still exist after 0.45 s and be gone by 0.55 s.
		Host.Seconds(0.45f);
		Assert.All(sources, s => Assert.True(s != null));
		Host.Seconds(0.1f);
		Assert.All(sources, s => Assert.True(s == null));
	}

	[Fact]
	public void LevelAudioStartsAndStops()
	{
		AudioSource music = StartLevel().gameMaster.GetComponent<AudioManager>().LevelAudio;
		AudioManager.StopAudioLevel();
		Assert.False(music.isPlaying);
		AudioManager.PLayAudioLevel();
		Assert.True(music.isPlaying);
	}

	// The upgrade menu's own sound plays as it opens, its click sounds only on a click, both through the pause.
	[Fact]
	public void UpgradeMenuSoundsPlayThroughTheListenerPause()
	{
		Scenes.Level l = StartLevel();
		GameSettings.Points = 200;
		Click(l.upgradeButton);
		GameObject slot = Scenes.upgrades.slots[0][0];
		AudioSource menu = l.upgradeMenu.GetComponent<AudioSource>(), buy = slot.GetComponent<AudioSource>();
		// The menu source's time must advance 0.3 s while the listener is paused, and the buy
		// sound waits for the slot's click.
		Host.Seconds(0.3f);
		Assert.True(AudioListener.pause);
		Assert.Equal(0.3f, menu.time, 2);
		Assert.False(buy.isPlaying);
		Click(slot);
		Host.Seconds(0.2f);
		Assert.Equal(0.2f, buy.time, 2);
	}

	[Fact]
	public void TypewriterShowsOneCharacterAtATimeWaitsLongerAfterAStopThenGoes()
	{
		GameObject label = StartLevel().commander.GetComponent<ComanderCtrl>().labelDescription;
		UITextList list = label.GetComponent<UITextList>();
		// After two frames one character shows and by 0.25 s more the full stop; the space after
		// it is still missing 0.3 s later but shows 0.1 s after that.
		Host.Frames(2);
		Assert.Equal(new[] { "G" }, list.lines);
		Host.Seconds(0.25f);
		Assert.Equal(new[] { "Go." }, list.lines);
		Host.Seconds(0.3f);
		Assert.Equal(new[] { "Go." }, list.lines);
		Host.Seconds(0.1f);
		Assert.Equal(new[] { "Go. " }, list.lines);
		Host.Seconds(2f);
		Assert.Equal(new[] { "Go. Hold the line." }, list.lines);
		Assert.Null(label.GetComponent<MyTypewriterEffect>());
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void DebugManagerLogsOnlyWhenGlobalsAllow(bool logAlways)
	{
		// The object stays inactive until LogAlways is set, so the value is in place before the
		// object first activates.
		GameObject globals = Scenes.Inactive(Scenes.Obj("Globals"));
		globals.AddComponent<GlobalsManager>().LogAlways = logAlways;
		globals.SetActive(true);
		Debug.Logged.Clear();
		DebugManager.Instance.Log("wave {0} of {1}", 2, 3);
		// A message with no arguments must come out as written, braces included.
		DebugManager.Instance.Log("raw {0}");
		Assert.Equal(logAlways ? new[] { "wave 2 of 3", "raw {0}" } : new string[0], Debug.Logged);
		Assert.Same(globals.GetComponent<GlobalsManager>(), GlobalsManager.Instance);
	}

	static InputController Preview()
	{
		Host.LoadLevel(2);
		Host.Frame();
		return (InputController)Object.FindObjectOfType(typeof(InputController));
	}

	/// <summary>
	/// Clicks the immediate-mode GUI at a screen point and runs a frame so the click is handled.
	/// </summary>
	static void ClickGUI(float x, float y)
	{
		GUI.Click(new Vector2(x, y));
		Host.Frame();
	}

	/// <summary>
	/// Each row is a left-column button at x 20, 25 apart from y 65, with the weapon index and the
	/// two animator bools it should set; (160, 15) is the second menu's first button.
	/// </summary>
	[Theory]
	[InlineData(65, 0, "WeaponStand", "WeaponReady")]
	[InlineData(90, 4, "WeaponStand", "WeaponReady")]
	[InlineData(115, 3, "WeaponStand", "ShotgunFire")]
	[InlineData(140, 1, "OneHandSwordIdle", "OneHandSwordReady")]
	[InlineData(165, 2, "OneHandSwordIdle", "OneHandSwordReady")]
	public void PreviewButtonsShowTheStanceWeaponAndOpenItsSecondMenu(float y, int weapon, string stance, string second)
	{
		InputController input = Preview();
		ClickGUI(20, y);
		Assert.Equal(Enumerable.Range(0, 5).Select(i => i == weapon), input.weapons.Select(w => w.activeSelf));
		Assert.True(input.animator.GetBool(stance));
		ClickGUI(160, 15);
		Host.Frame();
		Assert.True(input.animator.GetBool(second));
		Assert.True(input.weapons[weapon].activeSelf);
	}

	[Fact]
	public void PreviewUpdateHidesOneHandWeaponsOutsideTheirStanceAndClearsBoolsOnCurve()
	{
		InputController input = Preview();
		// (20, 140) picks the one-hand sword stance and (160, 340) a swing from its second menu.
		ClickGUI(20, 140);
		ClickGUI(160, 340);
		Assert.True(input.animator.GetBool("1HandHeavySwing"));
		// Back in the weapon stance, weapon 2, a one-hand sword weapon per the rows above, is
		// forced on; the next Update must hide it.
		ClickGUI(20, 65);
		input.weapons[2].SetActive(true);
		Host.Frame();
		Assert.False(input.weapons[2].activeSelf);
		input.animator.SetFloat("Curve", 0.2f);
		Host.Frame();
		Assert.False(input.animator.GetBool("WeaponStand"));
	}

	[Fact]
	public void TreePlaysItsClipsAtHalfSpeed()
	{
		Animation tree = StartLevel().tree;
		// With the frame StartLevel already ran, 60 frames pass; the steam check below takes 60
		// frames as 1 s, so at half speed the clip reaches 0.5 s.
		Host.Frames(59);
		Assert.All(tree.Cast<AnimationState>(), s => Assert.Equal(0.5f, s.speed));
		Assert.Equal(0.5f, tree["sway"].time, 3);
	}

	[Fact]
	public void SteamSimulatesInRealTimeInThePausingUpgradeMenu()
	{
		Scenes.Level l = StartLevel();
		Click(l.upgradeButton);
		Host.Frames(60);
		Assert.Equal(1f, l.steam.simulatedTime, 3);
	}

	[Fact]
	public void MuzzleFlashChangesScaleAndRollWhileTheMachineGunFires()
	{
		Play();
		Transform flash = GameMaster.CurrentTower.GetComponent<MachineGunAttack>().muzzleFlash[0].transform;
		Input.SetTouches(new Touch(new Vector2(180, 400)));
		HashSet<float> scales = new HashSet<float>();
		for (int i = 0; i < 10; i++)
		{
			Host.Frame();
			Vector3 s = flash.localScale;
			// The flash scales evenly on all axes within 0.5 to 1.5 and rolls between 0 and 90
			// degrees, with 0.01 of slack; over ten frames at least two scales differ.
			Assert.True(s.x == s.y && s.y == s.z);
			Assert.InRange(s.x, 0.5f, 1.5f);
			Assert.InRange(flash.localEulerAngles.z, 0f, 90.01f);
			scales.Add(s.x);
		}
		Assert.True(scales.Count > 1);
	}

	[Fact]
	public void TimedDestructorPoolsAfterTimeOutRestartsOnEnableAndDetachesChildren()
	{
		GameObject crater = ObjectPool.Spawn(StartLevel().crater);
		crater.GetComponent<TimedObjectDestructor>().detachChildren = true;
		Transform smoke = Scenes.Obj("Smoke", crater).transform;
		// The crater must outlast 7.9 s from its spawn yet be gone 5.1 s after the re-enable.
		Host.Seconds(3f);
		crater.SetActive(false);
		crater.SetActive(true);
		Host.Seconds(4.9f);
		Assert.True(crater.activeSelf);
		Assert.True(smoke.parent == crater.transform);
		Host.Seconds(0.2f);
		// The timeout only deactivates the crater for the pool; with detachChildren set, the smoke
		// is unparented and stays active.
		Assert.False(crater.activeSelf);
		Assert.True(smoke.parent == null && smoke.gameObject.activeInHierarchy);
	}

	[Fact]
	public void ReziseButtonScalesBy360By640()
	{
		// 720 × 960 is twice 360 wide and 1.5 times 640 high; the button's sprite must come out
		// 200 × 75.
		Screen.SetResolution(720, 960, true);
		StartLevel(1);
		UISprite sprite = Scenes.menu.newGameButton.GetComponent<UISprite>();
		Assert.Equal(new[] { 200, 75 }, new[] { sprite.width, sprite.height });
	}

	// The laser tower aimed straight ahead at two bugs held still.
	[Fact]
	public void LaserRaycastHitsTheNearestBugAlongItsAim()
	{
		PlayerPrefs.SetInt("Level_Current Tower", 2);
		Scenes.Level l = Play();
		GameObject[] bugs = { ObjectPool.Spawn(l.bugs[0], Vector3.zero, Quaternion.identity), ObjectPool.Spawn(l.bugs[0], new Vector3(0, 0, 3), Quaternion.identity) };
		// Following is switched off so both bugs stay put at z 0 and z 3.
		System.Array.ForEach(bugs, b => b.GetComponent<BugFollowing>().enabled = false);
		// The touch is on the far bug, yet the hit must be the near one at the origin, which the
		// aim meets first.
		Vector3 screen = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 3));
		Input.SetTouches(new Touch(new Vector2(screen.x, screen.y)));
		Host.Frames(2);
		RaycastHit hit = GameMaster.CurrentTower.GetComponent<PerFrameRaycast>().GetHitInfo();
		Assert.Same(bugs[0].collider, hit.collider);
	}

	[Fact]
	public void DeadPlaysItsFramesAndFadeThenGoesBackToThePool()
	{
		Dead dead = StartLevel().deadBug;
		Animation anim = dead.animation;
		Assert.True(anim["dead"].enabled);
		// Frame 0 of the loop is drawn at once and frame 8 by 2 s; the fade runs by 3.1 s, and the
		// object goes back to the pool between 6.9 s and 7.1 s.
		Assert.Contains(dead.loopSprites[0], GUI.Drawn);
		Host.Seconds(2f);
		Assert.Contains(dead.loopSprites[8], GUI.Drawn);
		Host.Seconds(1.1f);
		Assert.True(anim["dissapear"].enabled);
		Host.Seconds(3.8f);
		Assert.True(dead.gameObject.activeSelf);
		Host.Seconds(0.2f);
		Assert.False(dead.gameObject.activeSelf);
	}
}
