// Level play: the commander, waves, bugs, aiming and firing, hits, death, pause and victory, in the example's level.
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelPlayTests : GameTest
{
	// A pooled bug set on the first path, as Spawn sets it.
	static Health Bug(int kind, Vector3 at)
	{
		GameObject bug = ObjectPool.Spawn(Scenes.level.bugs[kind]);
		bug.GetComponent<BugFollowing>().Waypoints = Scenes.level.paths[0];
		bug.transform.position = at;
		GameMaster.RegisterBug(bug);
		return bug.GetComponent<Health>();
	}

	static SimpleBullet[] Bullets()
	{
		// Live bullets sit under the same parent as the first mine; GetComponentsInChildren skips
		// inactive objects, so ended pooled bullets no longer count.
		return GameMaster.Mines[0].transform.parent.gameObject.GetComponentsInChildren<SimpleBullet>();
	}

	static void KillAll()
	{
		foreach (GameObject bug in GameObject.FindGameObjectsWithTag("Enemy"))
		{
			// 1000 damage kills any bug used here in one hit; the loops below call this every
			// frame to clear waves.
			bug.GetComponent<Health>().OnDamage(1000f, BulletType.Normal);
		}
	}

	static void Touch(Vector3 world)
	{
		// Turns a world point into the single touch a player would make on it through the main
		// camera.
		Vector3 screen = Camera.main.WorldToScreenPoint(world);
		Input.SetTouches(new Touch(new Vector2(screen.x, screen.y)));
	}

	[Theory]
	[InlineData("English")]
	[InlineData("Spanish")]
	public void CommanderSpeaksOnceInTheLanguageAndSpawningWaitsForBegin(string language)
	{
		PlayerPrefs.SetString("Language", language);
		Scenes.Level l = StartLevel();
		ComanderCtrl c = l.commander.GetComponent<ComanderCtrl>();
		Animator animator = l.commander.GetComponent<Animator>();
		AudioSource voice = language == "English" ? c.audioEN : c.audioES, other = language == "English" ? c.audioES : c.audioEN;
		Assert.True(l.commander.activeSelf);
		Assert.False(c.labelDescription.activeSelf);
		Host.Frame();
		Assert.True(c.labelDescription.activeSelf);
		Assert.True(voice.isPlaying);
		Assert.False(other.isPlaying);
		// The commander's end is signalled between 2.9 s and 3.1 s, by when the voice has stopped;
		// no bug spawns before Begin.
		Host.Seconds(2.9f);
		Assert.False(animator.GetBool("comanderEnd"));
		Host.Seconds(0.2f);
		Assert.True(animator.GetBool("comanderEnd"));
		Assert.False(voice.isPlaying);
		Assert.Empty(GameMaster.ActiveBugs);

		Click(l.beginButton);
		// Within 0.4 s of Begin the first bug is out and the commander is scaled to nothing.
		Host.Seconds(0.4f);
		Assert.Single(GameMaster.ActiveBugs);
		Assert.Equal(Vector3.zero, l.commander.transform.localScale);
	}

	[Theory]
	[InlineData("English", 0)]
	[InlineData("Spanish", 1)]
	[InlineData("French", -1)]
	public void ClearedWavesMoveOnWithABannerUntilVictory(string language, int banner)
	{
		PlayerPrefs.SetString("Language", language);
		StartLevel();
		// A wave save at wave 2 and a new load resume there, so no commander shows and wave 2's
		// three bugs are out within 2.5 s.
		GameMaster.CurrentWave = 2;
		GameSettings.SaveData("Wave");
		Scenes.Level l = StartLevel();
		Texture[] banners = { l.spawn.waveTexureEN, l.spawn.waveTexureES };
		Assert.False(l.commander.activeSelf);
		Host.Seconds(2.5f);
		Assert.Equal(3, GameMaster.ActiveBugs.Count);
		Assert.Equal("2/3", l.waveLabel.text);

		KillAll();
		// Three seconds after wave 2 is cleared the label moves on and wave 3 is stored under
		// "Wave".
		Host.Seconds(3f);
		Assert.Equal("3/3", l.waveLabel.text);
		Assert.Equal(3, PlayerPrefs.GetInt("Wave"));
		// English draws banner 0 and Spanish banner 1, any other language none; the banner is
		// still drawn 5 s later and gone 1 s after that.
		Assert.Equal(banner < 0 ? new Texture[0] : new[] { banners[banner] }, GUI.Drawn.Intersect(banners));
		Host.Seconds(5f);
		Assert.Equal(banner < 0 ? 0 : 1, GUI.Drawn.Intersect(banners).Count());
		Host.Seconds(1f);
		Assert.Empty(GUI.Drawn.Intersect(banners));

		for (int i = 0; i < 600 && !l.victoryPanel.activeSelf; i++)
		{
			KillAll();
			Host.Frame();
		}
		Assert.True(l.victoryPanel.activeSelf);
		Assert.False(AudioManager.Instance.LevelAudio.isPlaying);
		int total = GameMaster.Total;
		Host.Seconds(2f);
		Assert.Equal(total, GameMaster.Total);
	}

	[Fact]
	public void BugsWalkToTheBaseCostLifeAndLastLifeIsDefeat()
	{
		Random.seed = 3;
		Scenes.Level l = Play();
		// With 2 lives the first bug to reach the base leaves 1 and the second ends the game.
		GameMaster.Life = 2;
		Host.Seconds(1.5f);
		GameObject first = GameMaster.ActiveBugs[0].transform.parent.gameObject;
		for (int i = 0; i < 1200 && l.lifeLabel.text != "1"; i++)
		{
			Host.Frame();
		}
		Assert.Equal("1", l.lifeLabel.text);
		Assert.False(first.activeSelf);
		Assert.True(first.transform.position.z < -4f);
		Assert.Single(GameMaster.ActiveBugs);
		Host.Seconds(3f);
		Assert.Equal("0", l.lifeLabel.text);
		Assert.True(l.defeatPanel.activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void ANewGameInTheSameRunFindsItsBugsAgain()
	{
		// One level played, then the menu and New Game within the same run; the new level must
		// discover its first bug again and play the alert.
		Play();
		Host.Frame();
		Host.LoadLevel(1);
		Click(Scenes.menu.newGameButton);
		Host.Frames(2);
		Click(Scenes.level.beginButton);
		Host.Frame();
		Assert.True(Scenes.level.gameMaster.statsBugs[0].Discovered);
		Assert.True(Scenes.level.gameMaster.alertsNewBug[0].GetComponent<TweenScale>().playing);
	}

	[Fact]
	public void FirstBugOfAKindIsDiscoveredWithAnAlertAndASecondPlaysNone()
	{
		Scenes.Level l = Play();
		Host.Frame();
		GameObject alert = l.gameMaster.alertsNewBug[0];
		// The first bug adds one key and marks stats entries 0 and 20, but not 1.
		Assert.Equal(new[] { "01Bug01a" }, GameSettings.Keys);
		Assert.True(l.gameMaster.statsBugs[0].Discovered && l.gameMaster.statsBugs[20].Discovered);
		Assert.False(l.gameMaster.statsBugs[1].Discovered);
		Host.Seconds(0.6f);
		Assert.Equal(Vector3.one, alert.transform.localScale);

		// The alert is reset to zero so a second alert would show; the second bug of the same kind
		// must leave it at zero and add no key.
		alert.transform.localScale = Vector3.zero;
		Host.Seconds(1f);
		Assert.Equal(2, GameMaster.Total);
		Assert.Single(GameSettings.Keys);
		Assert.Equal(Vector3.zero, alert.transform.localScale);
		l.statsPanel.SetActive(true);
		Assert.True(l.gameMaster.statsBugs[0].spriteEnable.gameObject.activeSelf);
		Assert.False(l.gameMaster.statsBugs[1].spriteEnable.gameObject.activeSelf);
		Assert.True(l.gameMaster.statsBugs[1].spriteDisable.gameObject.activeSelf);
	}

	// Switches the tower as the upgrade panel does.
	static Attack Tower(int tower)
	{
		GameMaster.CurrentTower.SetActive(false);
		GameMaster.ChangeTower(tower);
		GameMaster.CurrentTower.SetActive(true);
		return GameMaster.CurrentTower.GetComponent<Attack>();
	}

	// Aims at (6, 0, -3): 63.4 degrees right of the tower's forward, away from the bugs' paths.
	static readonly Vector3 Aimed = new Vector3(6, 0, 3).normalized;

	static void Aim()
	{
		Touch(new Vector3(6, 0, -3));
	}

	[Theory]
	[InlineData(0, 10f, 5)]
	[InlineData(2, 15f, 4)]
	public void ATouchAimsTheGunAndFiresPooledBulletsUntilReleased(int tower, float damage, int shots)
	{
		Play();
		Attack attack = Tower(tower);
		Aim();
		// Two frames in, the gun's sound plays; after 30 frames in all, the machine gun has fired
		// 5 bullets of 10 and the laser 4 of 15.
		Host.Frames(2);
		Assert.True(attack.audio.isPlaying);
		Host.Frames(28);
		// 63.43495 is atan(6 / 3) in degrees, the angle of Aimed, about (0.894, 0, 0.447), from
		// +z; at -2.7766666 per degree the marker sits near -176.1.
		Assert.Equal(-2.7766666f * 63.43495f, GameObject.FindWithTag("Rule").transform.localPosition.x, 1);
		SimpleBullet[] bullets = Bullets();
		Assert.Equal(shots, bullets.Length);
		Assert.All(bullets, b => Assert.Equal(damage, b.BulletDamage));
		Assert.All(bullets, b => Assert.True(Vector3.Distance(Aimed, b.transform.forward) < 0.01f));
		if (tower == 0)
		{
			Assert.True((attack as MachineGunAttack).muzzleFlash[0].activeSelf);
		}

		// Releasing the touch stops firing; every bullet has ended by 1.1 s and the machine gun's
		// flash is off.
		Input.SetTouches();
		Host.Seconds(1.1f);
		Assert.Empty(Bullets());
		Assert.False(attack.motor.firing);
		if (tower == 0)
		{
			Assert.False((attack as MachineGunAttack).muzzleFlash[0].activeSelf);
		}
	}

	[Fact]
	public void ATouchWhilePausedOrOnAnInterfaceButtonNeitherAimsNorFires()
	{
		Scenes.Level l = Play();
		MovementMotor motor = GameMaster.CurrentTower.GetComponent<MovementMotor>();
		// While paused a touch must not turn the tower; its facing stays at zero.
		Escape();
		Aim();
		Host.Frames(3);
		Assert.Equal(Vector3.zero, motor.facingDirection);
		Click(l.pausePanel, "Resume");
		// After resuming, a touch on the mine button, placed through the UI camera, must neither
		// fire nor aim.
		Vector3 button = l.uiCamera.WorldToScreenPoint(l.mineButton.transform.position);
		Input.SetTouches(new Touch(new Vector2(button.x, button.y)));
		Host.Seconds(0.5f);
		Assert.Empty(Bullets());
		Assert.Equal(Vector3.zero, motor.facingDirection);
	}

	[Fact]
	public void RocketLauncherAlternatesCannonsAndFiresAllAfterTheRateUpgrade()
	{
		Play();
		Attack attack = Tower(1);
		Aim();
		// Unupgraded, the two cannons fire at different times: after 0.6 s two rockets are out,
		// 0.4 apart across the aim (the difference less its part along Aimed) and over 5 apart
		// along it.
		Host.Seconds(0.6f);
		SimpleBullet[] two = Bullets();
		Vector3 d = two[1].transform.position - two[0].transform.position;
		Assert.Equal(2, two.Length);
		Assert.Equal(0.4f, (d - Vector3.Project(d, Aimed)).magnitude, 3);
		Assert.True(d.magnitude > 5f);

		Input.SetTouches();
		Host.Seconds(1.1f);
		// After upgrades 1 and 2 the two rockets out at 0.9 s fly side by side, 0.4 apart, as
		// Combustion bullets.
		GameMaster.CurrentTower.GetComponent<UpgradeRocketLauncher>().BuyUpgrade(1);
		GameMaster.CurrentTower.GetComponent<UpgradeRocketLauncher>().BuyUpgrade(2);
		Aim();
		Host.Seconds(0.9f);
		SimpleBullet[] pair = Bullets();
		Assert.Equal(2, pair.Length);
		Assert.Equal(0.4f, Vector3.Distance(pair[0].transform.position, pair[1].transform.position), 3);
		Assert.All(pair, b => Assert.Equal(BulletType.Combustion, b.BType));
	}

	static SimpleBullet Shoot(Vector3 from, BulletType type)
	{
		// Identity rotation sends the bullet along +z, so one started at z -3 flies into a bug at
		// z 0 on the same x.
		SimpleBullet b = ObjectPool.Spawn(Scenes.level.bullet, from, Quaternion.identity).GetComponent<SimpleBullet>();
		b.BulletDamage = 15f;
		b.BType = type;
		return b;
	}

	[Fact]
	public void ABulletDamagesTheFirstEnemyItMeetsAndEnds()
	{
		Scenes.Level l = Play();
		Health bug = Bug(0, new Vector3(2, 0, 0));
		SimpleBullet hit = Shoot(new Vector3(2, 0.7f, -3), BulletType.Normal);
		SimpleBullet rock = Shoot(l.rock.transform.position + new Vector3(0, 0.3f, -2), BulletType.Normal);
		SimpleBullet miss = Shoot(new Vector3(-8, 0.7f, -3), BulletType.Normal);
		Host.Seconds(0.5f);
		// Bug kind 0 starts at 40, as the health test shows, so one 15-damage bullet leaves 25.
		Assert.Equal(25f, bug.health);
		Assert.False(hit.gameObject.activeSelf);
		// The rock stops a bullet as a bug does; the bullet that meets nothing still flies at 0.5
		// s and has ended by 1.1 s.
		Assert.False(rock.gameObject.activeSelf);
		Assert.True(miss.gameObject.activeSelf);
		Host.Seconds(0.6f);
		Assert.False(miss.gameObject.activeSelf);
	}

	[Fact]
	public void AnUnstopableBulletSurvivesItsFirstEnemyAndEndsOnTheSecond()
	{
		Play();
		Health first = Bug(0, new Vector3(2, 0, 0)), second = Bug(0, new Vector3(2, 0, 3));
		// Started at z -2, the bullet passes the first bug within 0.2 s still alive, then ends on
		// the second at z 3 by 0.4 s; each loses 15.
		SimpleBullet b = Shoot(new Vector3(2, 0.7f, -2), BulletType.Unstopable);
		Host.Seconds(0.2f);
		Assert.Equal(25f, first.health);
		Assert.True(b.gameObject.activeSelf);
		Host.Seconds(0.2f);
		Assert.Equal(25f, second.health);
		Assert.False(b.gameObject.activeSelf);
	}

	[Fact]
	public void DamageShowsTheBarBurnsAndBleedsThenKillsForPoints()
	{
		Scenes.Level l = Play();
		Health bug = Bug(1, new Vector3(4, 0, 2));
		Light light = bug.transform.Find("Combustion(Clone)").Find("Burn Light").GetComponent<Light>();
		ParticleEmitter blood = bug.transform.Find("Hemorrhage(Clone)").gameObject.particleEmitter;
		bug.OnDamage(15f, BulletType.Normal);
		Host.Frame();
		// The bar's width must be 45 × 50 / 60 = 37.5, with the green bar drawn last.
		Assert.Equal(45f * 50 / 60, GUI.DrawnRects.Last().width, 3);
		Assert.Equal(bug.GetComponent<HealthGUI>().hpBarGreen, GUI.Drawn.Last());

		bug.OnDamage(1f, BulletType.Combustion);
		bug.OnDamage(1f, BulletType.Hemorrhage);
		Assert.True(light.active);
		Assert.True(bug.gameObject.GetComponentsInChildren<ParticleEmitter>().Where(p => p != blood).All(p => p.emit));
		Host.Seconds(3.1f);
		// After 3.1 s the burn and bleed have brought health down to 13, the blood has at least 3
		// particles and the light is off.
		Assert.Equal(13f, bug.health);
		Assert.True(blood.particleCount >= 3);
		Assert.False(light.active);

		// The last 13 kills the bug, paying 15 and counting one kill.
		bug.OnDamage(13f, BulletType.Normal);
		Assert.Equal("15", l.moneyLabel.text);
		Assert.Equal(1, GameMaster.Killed);
		// A points label rises; the bug stays for 0.5 s and both are gone by 1.6 s, the bug back
		// in the pool.
		Transform points = ((BugPoints)Object.FindObjectOfType(typeof(BugPoints))).transform;
		float z = points.position.z;
		Host.Seconds(0.5f);
		Assert.True(points.position.z > z);
		Assert.True(bug.gameObject.activeSelf);
		Host.Seconds(1.1f);
		Assert.Null(Object.FindObjectOfType(typeof(BugPoints)));
		Assert.False(bug.gameObject.activeSelf);
		Assert.DoesNotContain(bug.transform.GetChild(0).gameObject, GameMaster.ActiveBugs);
		// The pool hands the same bug back, and a burn on it must light again with the light
		// enabled.
		Assert.Same(bug, Bug(1, new Vector3(4, 0, 2)));
		bug.OnDamage(1f, BulletType.Combustion);
		Assert.True(light.active && light.enabled);
	}

	[Fact]
	public void HealthIgnoresNoDamageAndDamageToTheDead()
	{
		Scenes.Level l = Play();
		Health bug = Bug(0, new Vector3(4, 0, 2));
		// Zero and negative damage change nothing: health stays 40 and the bar stays hidden.
		bug.OnDamage(0f, BulletType.Normal);
		bug.OnDamage(-5f, BulletType.Combustion);
		Host.Frame();
		Assert.Equal(40f, bug.health);
		Assert.False(bug.GetComponent<HealthGUI>().enabled);
		// Damage to a dead bug neither counts a second kill nor pays again: one kill, 10 money.
		bug.OnDamage(40f, BulletType.Normal);
		bug.OnDamage(40f, BulletType.Normal);
		Assert.Equal(1, GameMaster.Killed);
		Assert.Equal("10", l.moneyLabel.text);
	}

	// The fire pad's joystick, through the tower's trigger, fires without aiming; a touch elsewhere still aims and fires.
	[Fact]
	public void AJoystickTapStartsFireOnceAndNoTapStopsIt()
	{
		Scenes.Level l = Play();
		Attack attack = GameMaster.CurrentTower.GetComponent<Attack>();
		Aim();
		Host.Frame();
		// The pad is placed through the UI camera; a tap on it fires while the facing stays on the
		// aim set just before.
		Vector3 pad = l.uiCamera.WorldToScreenPoint(l.fireButton.transform.position);
		Touch tap = new Touch(new Vector2(pad.x, pad.y));
		Input.SetTouches(tap);
		Host.Seconds(0.5f);
		Assert.True(attack.motor.firing);
		Assert.NotEmpty(Bullets());
		Assert.True(Vector3.Distance(Aimed, attack.motor.facingDirection.normalized) < 0.01f);
		// OnStopFire ends the firing; a released and repeated tap starts it again.
		attack.OnStopFire();
		Host.Frame();
		Assert.False(attack.motor.firing);
		Input.SetTouches();
		Host.Frame();
		Input.SetTouches(tap);
		Host.Frame();
		Assert.True(attack.motor.firing);
		// A touch at (180, 400) aims along +z and fires; no touch at all stops firing and turns
		// the flash off.
		Input.SetTouches(new Touch(new Vector2(180, 400)));
		Host.Seconds(0.5f);
		Assert.Contains(Bullets(), b => Vector3.Distance(Vector3.forward, b.transform.forward) < 0.01f);
		Input.SetTouches();
		Host.Frame();
		Assert.False(attack.motor.firing);
		Assert.False((attack as MachineGunAttack).muzzleFlash[0].activeSelf);
	}

	[Fact]
	public void EscapeTogglesThePauseAndItsButtonsRestartOrLeave()
	{
		Scenes.Level l = Play();
		// Escape opens pause: time stops, audio pauses, the state is inPause; a second Escape
		// undoes all three.
		Escape();
		Assert.True(l.pausePanel.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.Equal(levelStatus.inPause, GameSettings.State);
		Escape();
		Assert.False(l.pausePanel.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);
		Escape();
		Click(l.pausePanel, "Resume");
		Assert.False(l.pausePanel.activeSelf);
		Assert.Equal(1f, Time.timeScale);

		Escape();
		Click(l.pausePanel, "Restart");
		Host.Frames(2);
		Assert.NotSame(l, Scenes.level);
		Assert.Equal(Scenes.FirstLevel, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Scenes.level.commander.activeSelf);
		Click(Scenes.level.beginButton);
		Escape();
		// A stored wave of 2 lets the menu's Continue resume a level, whose pause must still work.
		PlayerPrefs.SetInt("Wave", 2);
		Click(Scenes.level.pausePanel, "Home");
		Host.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Click(Scenes.menu.continueButton);
		Host.Frames(2);
		Escape();
		Assert.True(Scenes.level.pausePanel.activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	// Close goes back to the level; Home leaves it, so Escape is tried in a level continued past its first wave.
	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void EscapeDoesNothingWhileTheUpgradeVictoryOrDefeatPanelShows(int panel)
	{
		Scenes.Level l = Play();
		GameObject[] panels = { l.upgradeMenu, l.victoryPanel, l.defeatPanel };
		// Each entry opens one panel: the upgrade button, a level win and a loss of 5 life.
		System.Action[] show = { () => Click(l.upgradeButton), GameMaster.RegisterLevelWin, () => GameMaster.RegisterLife(5) };
		show[panel]();
		Escape();
		Escape();
		Assert.False(l.pausePanel.activeSelf);
		Click(panels[panel], panel == 0 ? "Close" : "Home");
		if (panel > 0)
		{
			Host.Frame();
			PlayerPrefs.SetInt("Wave", 2);
			l = StartLevel();
		}
		Escape();
		Assert.True(l.pausePanel.activeSelf);
	}

	[Fact]
	public void VictoryShowsTimesAndBugsAndNextLevelSavesAndLoadsIt()
	{
		Scenes.Level l = StartLevel();
		// CurrentTime 45 + 30 s played = 75 s, "00:01:15"; TotalTime 100 + 75 = 175 s, "00:02:55".
		GameSettings.CurrentTime = 45f;
		GameSettings.TotalTime = 100f;
		GameMaster.Total = 5;
		GameMaster.Killed = 4;
		Host.Seconds(30f);
		GameMaster.RegisterLevelWin();
		PlayerStats stats = l.victoryPanel.GetComponentInChildren<PlayerStats>();
		Assert.Equal("00:01:15", stats.levelTimeLabel.text);
		Assert.Equal("00:02:55", stats.globalTimeLabel.text);
		Assert.Equal("5", stats.totalBugLabel.text);
		Assert.Equal("4", stats.killedBugLabel.text);

		// Next loads the following level, stores it as "Level" and carries the 175 s on; the new
		// level's time starts over, 5 s here.
		Click(l.victoryPanel, "Next");
		Host.Frames(2);
		Assert.Equal(Scenes.FirstLevel + 1, Application.loadedLevel);
		Assert.Equal(Scenes.FirstLevel + 1, PlayerPrefs.GetInt("Level"));
		Assert.Equal(175f, GameSettings.TotalTime, 1);
		Assert.Equal("1/3", Scenes.level.waveLabel.text);
		Click(Scenes.level.beginButton);
		Host.Seconds(5f);
		GameMaster.RegisterLevelWin();
		Assert.Equal("00:00:05", Scenes.level.victoryPanel.GetComponentInChildren<PlayerStats>().levelTimeLabel.text);
	}

	static Scenes.Level ContinueInANewRun()
	{
		NewRun();
		Host.LoadLevel(1);
		Click(Scenes.menu.continueButton);
		Host.Frames(2);
		return Scenes.level;
	}

	// Level 3 won with its first bug met, then the program started again after the second level's start
	// and after its first wave.
	[Fact]
	public void ContinueInANewRunKeepsTheBugsMetAndTheTimeOfTheLevelsBefore()
	{
		Scenes.Level l = Play();
		GameSettings.TotalTime = 100f;
		Host.Seconds(2f);
		GameMaster.RegisterLevelWin();
		Click(l.victoryPanel, "Next");
		Host.Frames(2);

		l = ContinueInANewRun();
		Click(l.beginButton);
		Host.Frame();
		// The first bug was met in the level before, so no new-bug alert plays.
		Assert.Single(GameMaster.ActiveBugs);
		Assert.False(l.gameMaster.alertsNewBug[0].GetComponent<TweenScale>().playing);
		for (int i = 0; i < 600 && l.waveLabel.text != "2/3"; i++)
		{
			KillAll();
			Host.Frame();
		}

		l = ContinueInANewRun();
		GameMaster.RegisterLevelWin();
		// 00:01:45 is 105 s, which must come from the saved times of the levels before, since the
		// statics were reset.
		Assert.Equal("00:01:45", l.victoryPanel.GetComponentInChildren<PlayerStats>().globalTimeLabel.text);
	}

	[Fact]
	public void ConditionalProbabilityNeverPicksAPointAThirdTimeInARow()
	{
		Random.seed = 5;
		Spawn spawn = StartLevel().spawn;
		Transform[] points = { Scenes.level.paths[0], Scenes.level.paths[1] };
		Transform point = null;
		Transform[] picks = new Transform[200];
		for (int i = 0; i < picks.Length; i++)
		{
			spawn.ConditionalProbability(ref point, points);
			picks[i] = point;
			// Over 200 picks the same point never comes three times in a row, and both points are
			// picked.
			Assert.False(i >= 2 && picks[i] == picks[i - 1] && picks[i] == picks[i - 2]);
		}
		Assert.Contains(points[0], picks);
		Assert.Contains(points[1], picks);
		spawn.ConditionalProbability(ref point, new Transform[0]);
		Assert.Same(picks[199], point);
	}

	[Fact]
	public void RegisterPointsNeverTakesMoneyBelowZero()
	{
		Scenes.Level l = StartLevel();
		GameSettings.Points = 10;
		// A charge of 11 against 10 points is refused whole, not cut to zero; a charge of exactly
		// 10 goes through.
		GameMaster.RegisterPoints(-11);
		Assert.Equal("10", l.moneyLabel.text);
		GameMaster.RegisterPoints(-10);
		Assert.Equal("0", l.moneyLabel.text);
	}

	[Fact]
	public void RegisterLifeFloorsLifeAtZeroAndOpensTheDefeatPanel()
	{
		Scenes.Level l = Play();
		// Taking 7 life floors it at 0 and opens the defeat panel.
		GameMaster.RegisterLife(7);
		Assert.Equal("0", l.lifeLabel.text);
		Assert.Equal(0, GameMaster.Life);
		Assert.True(l.defeatPanel.activeSelf);
	}
}
