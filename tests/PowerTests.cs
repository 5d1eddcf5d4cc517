// Powers: placing mines, a mine going off, the nuclear strike and its cooldown, the
// explosion, and the rules they rest on, in the example's level.
using System.Linq;
using UnityEngine;
using Xunit;

public class PowerTests : GameTest
{
	/// <summary>
	/// Spot is where mines are tapped and bugs held; Spot * -1f serves as a point away from it.
	/// </summary>
	static readonly Vector3 Spot = new Vector3(2, 0, 3);

	// A finger on a world point for one frame, then lifted for one.
	static void Tap(Vector3 world)
	{
		Vector3 screen = Camera.main.WorldToScreenPoint(world);
		// Only the screen x and y are used; the depth from WorldToScreenPoint is dropped.
		Input.SetTouches(new Touch(new Vector2(screen.x, screen.y)));
		Host.Frame();
		Input.SetTouches();
		Host.Frame();
	}

	// The first active pooled copy of a prefab, as the pool hands them out; null when none is.
	static GameObject Spawned(GameObject prefab)
	{
		// PrefabsPos maps a prefab's name to its index in objectPooled, so copies are looked up by
		// that name.
		return Scenes.level.pool.objectPooled[ObjectPool.PrefabsPos[prefab.name]].FirstOrDefault(go => go.activeSelf);
	}

	static string Shown(GameObject button)
	{
		return button.GetComponent<UI2DSprite>().sprite2D.name;
	}

	// A pooled bug held in place, its walk switched off.
	static Health StillBug(Scenes.Level l, int kind, Vector3 at)
	{
		GameObject bug = ObjectPool.Spawn(l.bugs[kind], at, Quaternion.identity);
		// Without BugFollowing the bug stays at the given point, which the fuse and flight timings
		// below depend on.
		bug.GetComponent<BugFollowing>().enabled = false;
		return bug.GetComponent<Health>();
	}

	[Fact]
	public void MineIsPlacedOnTerrainAndAWrongSpotShowsAnError()
	{
		Scenes.Level l = StartLevel();
		Click(l.mineButton);
		Assert.True(l.powerZone.activeSelf);
		Assert.Equal("Mine Selected", Shown(l.mineButton));
		Tap(Spot);
		GameObject mine = GameMaster.Mines[0];
		Assert.True(mine.activeSelf);
		// Unity's Vector3 == compares with a small tolerance, where Assert.Equal would need
		// exactly equal components.
		Assert.True(mine.transform.position == Spot);
		// Placing a mine takes one from the starting 10 and deselects the power.
		Assert.Equal("9", l.mineLabel.text);
		Assert.False(l.powerZone.activeSelf);
		Assert.Equal("Mine", Shown(l.mineButton));

		Click(l.mineButton);
		// While the mine power is selected the placed mine's aoe is shown; deselecting hides it
		// again below.
		GameObject aoe = mine.GetComponent<MinePower>().aoe;
		Assert.True(aoe.activeSelf);
		Vector3 rockTop = l.rock.transform.position + new Vector3(0, 0.5f, 0);
		// The top of the rock is not valid ground: the tap spawns an ErrorZone there, keeps the
		// count at 9 and leaves the power selected.
		Tap(rockTop);
		GameObject error = ((ErrorZone)Object.FindObjectOfType(typeof(ErrorZone))).gameObject;
		Assert.True(error.transform.position == rockTop);
		Vector3 scale = Vector3.zero;
		// Keeps the scale from the last frame the error zone still exists; it must have reached
		// Vector3.one and the zone must be destroyed within 60 frames.
		for (int i = 0; i < 60 && error; i++)
		{
			scale = error.transform.localScale;
			Host.Frame();
		}
		Assert.False(error);
		Assert.Equal(Vector3.one, scale);
		Assert.Equal("9", l.mineLabel.text);
		Assert.True(l.powerZone.activeSelf);

		Click(l.mineButton);
		Assert.False(l.powerZone.activeSelf);
		Assert.False(aoe.activeSelf);
		Assert.Equal("Mine", Shown(l.mineButton));
		// With the power deselected the tap places nothing, so the second pooled mine stays
		// inactive.
		Tap(Spot * -1f);
		Assert.Equal("9", l.mineLabel.text);
		Assert.False(GameMaster.Mines[1].activeSelf);
	}

	[Fact]
	public void EnemyStayingOnAMineForOneSecondSetsItOff()
	{
		Scenes.Level l = StartLevel();
		GameObject mine = ObjectPool.Spawn(l.mine, Spot, Quaternion.identity);
		// Half a unit from the mine's centre is close enough for the bug to count as on it.
		StillBug(l, 0, Spot + new Vector3(0.5f, 0, 0));
		Host.Seconds(0.9f);
		Assert.True(mine.activeSelf);
		Assert.Null(Spawned(l.crater));
		// The 0.9 seconds were short of the fuse; 0.2 more take it past one second.
		Host.Seconds(0.2f);
		Assert.False(mine.activeSelf);
		Assert.True(Spawned(l.crater).transform.position == Spot);
		Assert.True(((Explosion)Object.FindObjectOfType(typeof(Explosion))).transform.position == Spot);

		// A bug that leaves does not hold the mine back from one still on it.
		Vector3 other = Spot + new Vector3(-4, 0, 0);
		mine = ObjectPool.Spawn(l.mine, other, Quaternion.identity);
		Health first = StillBug(l, 0, other);
		Host.Seconds(0.5f);
		StillBug(l, 0, other);
		Host.Seconds(0.3f);
		first.transform.position = Spot * -1f;
		// First bug at 0 s, second at 0.5 s, first moved off at 0.8 s; at 1.5 s the second has
		// stayed 1.0 s, so the mine goes off.
		Host.Seconds(0.7f);
		Assert.False(mine.activeSelf);
	}

	[Fact]
	public void NuclearFliesToTheBugTappedAndItsCooldownDrainsBeforeTheButtonReturns()
	{
		Scenes.Level l = StartLevel();
		// launch is where the test expects the missile to start; bugTop, 1.5 above Spot, is the
		// point tapped on the still bug.
		Vector3 launch = new Vector3(0.7f, 9.34f, -1.13f), bugTop = Spot + new Vector3(0, 1.5f, 0);
		StillBug(l, 1, Spot);
		Click(l.nuclearButton);
		Assert.Equal("Nuclear Selected", Shown(l.nuclearButton));
		Tap(bugTop);
		GameObject nuclear = Spawned(l.nuclear);
		Assert.Equal("Nuclear", Shown(l.nuclearButton));
		Assert.False(l.powerZone.activeSelf);
		UIButton button = l.nuclearButton.GetComponent<UIButton>();
		Assert.True(l.cooldown.activeSelf);
		Assert.False(button.enabled);
		// The button is disabled during the cooldown, so this click does not select the power
		// again.
		Click(l.nuclearButton);
		Assert.False(l.powerZone.activeSelf);
		Host.Frames(9);
		// After nine frames the missile is 5 units along the straight line from launch towards
		// bugTop.
		Assert.True(nuclear.transform.position == Vector3.MoveTowards(launch, bugTop, 5f));
		Host.Seconds(0.5f);
		Assert.False(nuclear.activeSelf);
		Assert.True(Spawned(l.crater).transform.position == Spot);
		// The crater is placed on the ground at Spot, while the explosion appears at the hit point
		// above it.
		Assert.True(Spawned(l.explosion).transform.position == bugTop);

		UISprite fill = l.cooldown.GetComponent<UISprite>();
		// With the 9.2 seconds added, the fill is only just above zero and the button still
		// disabled; 0.2 seconds more end the cooldown and reset the fill to 1.
		Host.Seconds(9.2f);
		Assert.InRange(fill.fillAmount, 0.001f, 0.02f);
		Assert.False(button.enabled);
		Host.Seconds(0.2f);
		Assert.True(button.enabled);
		Assert.False(l.cooldown.activeSelf);
		Assert.Equal(1f, fill.fillAmount);
	}

	[Fact]
	public void CheckpointSavedMidCooldownResumesTheCooldown()
	{
		Scenes.Level l = StartLevel();
		Click(l.nuclearButton);
		Tap(Spot);
		Host.Seconds(5f);
		// Wave 2 makes the save a checkpoint, so the restarted level reads the cooldown back from
		// it.
		GameMaster.CurrentWave = 2;
		GameSettings.SaveData("Wave");

		l = StartLevel();
		Assert.True(l.cooldown.activeSelf);
		Assert.False(l.nuclearButton.GetComponent<UIButton>().enabled);
		// Five seconds into the cooldown the fill is restored to just under half, and five more
		// seconds finish it.
		Assert.InRange(l.cooldown.GetComponent<UISprite>().fillAmount, 0.45f, 0.5f);
		Host.Seconds(5f);
		Assert.True(l.nuclearButton.GetComponent<UIButton>().enabled);
	}

	[Fact]
	public void ExplosionGrowsToItsRadiusAndHurtsEachEnemyOnce()
	{
		Scenes.Level l = StartLevel();
		Health bug = StillBug(l, 1, Spot);
		// The blast starts 2 units from the bug with radius 0.5, so it only reaches the bug once
		// the sphere has grown past 2 on its way to 3.
		GameObject blast = ObjectPool.Spawn(l.explosion, Spot - new Vector3(2, 0, 0), Quaternion.identity);
		SphereCollider sphere = blast.GetComponent<SphereCollider>();
		Assert.Equal(0.5f, sphere.radius);
		Assert.Equal(60f, bug.health);
		Host.Seconds(1.5f);
		Assert.Equal(3f, sphere.radius);
		Assert.False(sphere.enabled);
		// 60 down to 10 is a single hit of 50 even though the bug stays inside the growing sphere
		// for several frames; the collider is then switched off.
		Assert.Equal(10f, bug.health);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ChoosingOnePowerClearsTheOther(bool mineLast)
	{
		Scenes.Level l = StartLevel();
		// Whichever power is clicked last is the one selected, so the tap either places a mine or
		// starts the nuclear cooldown, not both.
		if (mineLast)
		{
			Click(l.nuclearButton);
			Click(l.mineButton);
		}
		else
		{
			Click(l.mineButton);
			Click(l.nuclearButton);
		}
		Assert.Equal(mineLast ? "Mine Selected" : "Mine", Shown(l.mineButton));
		Assert.Equal(mineLast ? "Nuclear" : "Nuclear Selected", Shown(l.nuclearButton));
		Tap(Spot);
		Assert.Equal(mineLast ? "9" : "10", l.mineLabel.text);
		Assert.Equal(!mineLast, l.cooldown.activeSelf);
	}

	[Theory]
	[InlineData(false, "Terrain")]
	[InlineData(true, "Cube Behind")]
	public void TapPlacesNothingWithoutAFlagOrOnTheCubeBehind(bool mineChosen, string spot)
	{
		Scenes.Level l = StartLevel();
		if (mineChosen)
		{
			Click(l.mineButton);
		}
		// With nothing chosen a tap on the terrain does nothing; with the mine chosen a tap on the
		// cube behind neither places a mine nor shows an error, and the power stays selected.
		Tap(spot == "Terrain" ? Spot : new Vector3(0, 1, -7.8f));
		Assert.Equal("10", l.mineLabel.text);
		Assert.All(GameMaster.Mines, m => Assert.False(m.activeSelf));
		Assert.Null(Object.FindObjectOfType(typeof(ErrorZone)));
		Assert.Equal(mineChosen, l.powerZone.activeSelf);
	}

	[Theory]
	[InlineData(2, "1", true)]
	[InlineData(1, "0", false)]
	public void MineButtonGreysAndDisablesExactlyAtZero(int mines, string label, bool enabled)
	{
		Scenes.Level l = StartLevel();
		// From 2 mines the tap leaves 1 and the button stays usable; from 1 it leaves 0, the
		// button greys and disables, and a further click no longer opens the power zone.
		GameMaster.MineCount = mines;
		Click(l.mineButton);
		Tap(Spot);
		Assert.Equal(label, l.mineLabel.text);
		Assert.Equal(enabled, l.mineButton.GetComponent<UIButton>().enabled);
		Assert.Equal(enabled ? Color.white : Color.gray, l.mineButton.GetComponent<UI2DSprite>().color);
		Click(l.mineButton);
		Assert.Equal(enabled, l.powerZone.activeSelf);
	}
}
