// Tests of the checkpoint and continue: SaveData, LoadData, LoadCurrentLevel, CanContinue and RestartKeys.
using System.Linq;
using UnityEngine;
using Xunit;

public class CheckpointTests : GameTest
{
	/// <summary>
	/// Joins each state's integer value in order, so four towers in states 2, 0, 2 and 0 give
	/// "2020".
	/// </summary>
	static string Digits(System.Collections.Generic.IEnumerable<States> states)
	{
		return string.Concat(states.Select(s => (int)s));
	}

	/// <summary>
	/// Sets every kind of value a wave save covers, saves under "Wave", then loads the level anew
	/// and expects each value back from the save rather than from the objects changed here.
	/// </summary>
	[Fact]
	public void WaveCheckpointGivesTheLevelBackInAFreshLoad()
	{
		Scenes.Level l = StartLevel();
		GameObject laser = GameMaster.PooledTowers[2];
		laser.GetComponent<TowerState>().State = States.Buyed;
		laser.GetComponent<Upgrade>().BuyUpgrade(0);
		GameMaster.ChangeTower(2);
		GameSettings.Points = 4321;
		GameSettings.CurrLevel = 4;
		GameSettings.CurrentTime = 42f;
		GameMaster.Life = 3;
		GameMaster.CurrentWave = 2;
		GameMaster.MineCount = 8;
		l.cooldown.SetActive(true);
		Cooldown.FillAmount = 0.5f;
		// One live mine at (2, 0, 1), so the reload must place exactly that one mine again.
		ObjectPool.Spawn(l.mine, new Vector3(2, 0, 1), Quaternion.identity);
		GameMaster.Total = 7;
		GameMaster.Killed = 5;
		GameSettings.Keys.Add("01Bug01a");
		GameMaster.StatsBugs[3].Discovered = true;
		GameSettings.SaveData("Wave");

		l = StartLevel();
		laser = GameMaster.PooledTowers[2];
		Assert.Equal(new[] { "3", "4321", "2/3", "8" }, new[] { l.lifeLabel.text, l.moneyLabel.text, l.waveLabel.text, l.mineLabel.text });
		Assert.Equal(Scenes.TowerPosition, laser.transform.position);
		Assert.Equal(4321, GameSettings.Points);
		Assert.Same(laser, GameMaster.CurrentTower);
		Assert.Equal(4, GameSettings.CurrLevel);
		Assert.Equal(42f, GameSettings.CurrentTime);
		// Wave 2 spawns at once: its first bug has already been counted.
		Assert.Equal(new[] { 3, 2, 8, 7, 5 }, new[] { GameMaster.Life, GameMaster.CurrentWave, GameMaster.MineCount, GameMaster.Total - GameMaster.ActiveBugs.Count, GameMaster.Killed });
		Assert.Equal(0.5f, GameMaster.CooldownTime);
		Assert.Equal(new[] { new Vector3(2, 0, 1) }, GameMaster.ActiveMines);
		Assert.Equal(new[] { "01Bug01a" }, GameSettings.Keys);
		// One digit per pooled tower in pool order; after the reload towers 0 and 2 must share one
		// state and towers 1 and 3 another.
		Assert.Equal("2020", Digits(GameMaster.PooledTowers.Select(t => t.GetComponent<TowerState>().state)));
		Assert.Equal("2111", Digits(laser.GetComponent<Upgrade>().UpgradesStatus));
		// The laser fires at 15 when fresh (the firing theory in LevelPlayTests), so the reloaded
		// upgrade must bring 15 × 1.5 = 22.5.
		Assert.Equal(22.5f, laser.GetComponentInChildren<AutoFire>().damage);
		Assert.Equal(new[] { false, false, false, true }, GameMaster.StatsBugs.Take(4).Select(s => s.Discovered));
	}

	[Fact]
	public void AReloadedDoubleCannonFiresAsTheBoughtOne()
	{
		StartLevel();
		GameMaster.PooledTowers[0].GetComponent<Upgrade>().BuyUpgrade(2);
		GameSettings.SaveData("Level");
		StartLevel();
		// Both weapons of the reloaded tower, not only the first, must carry the bought damage of
		// 50/6, about 8.33 each.
		Assert.Equal(new[] { 50f / 6, 50f / 6 }, GameMaster.CurrentTower.GetComponent<Attack>().weaponsBehaviour.Select(f => f.damage));
	}

	[Fact]
	public void LevelSaveKeepsTotalTimeForLoadCurrentLevelAndOnlyAWaveSaveAllowsContinue()
	{
		StartLevel();
		Assert.False(GameSettings.CanContinue());
		GameSettings.TotalTime = 100f;
		GameSettings.Points = 500;
		GameSettings.CurrLevel = 5;
		GameSettings.SaveData("Level");
		Assert.Equal(100f, PlayerPrefs.GetFloat("Level_Time"));
		// A level save writes no life, so the read falls back to -1, and on its own it still
		// allows no continue.
		Assert.False(PlayerPrefs.GetInt("Level_Life", -1) != -1 || GameSettings.CanContinue());
		GameSettings.Points = 0;
		GameSettings.CurrLevel = 0;
		// With points and level zeroed just above, LoadCurrentLevel must take 500 and 5 from the
		// level save.
		GameSettings.LoadCurrentLevel();
		Assert.Equal(500, GameSettings.Points);
		Assert.Equal(5, GameSettings.CurrLevel);
		GameSettings.SaveData("Wave");
		Assert.True(GameSettings.CanContinue());
		// With 2 passed, the keys are reset to the first 10 of the scene's bug keys.
		GameSettings.RestartKeys(2);
		Assert.Equal(Scenes.BugKeys.Take(10), GameSettings.Keys);
	}

	[Fact]
	public void ShorterSavedDiscoveryArrayLeavesTheOtherBugsAsTheyAre()
	{
		StartLevel();
		GameMaster.StatsBugs[2].Discovered = true;
		// The stored array holds only two entries, for bugs 0 and 1; bug 2's true set above and
		// bug 3's false must survive the load.
		PlayerPrefsX.SetBoolArray("Wave_BugsDiscovered", new[] { true, false });
		GameSettings.LoadData("Wave");
		Assert.Equal(new[] { true, false, true, false }, GameMaster.StatsBugs.Take(4).Select(s => s.Discovered));
	}
}
