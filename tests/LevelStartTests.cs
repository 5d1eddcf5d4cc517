using System.Linq;
using UnityEngine;
using Xunit;

public class LevelStartTests : GameTest
{
	static void AssertStarted(Scenes.Level l, string life, string money, string wave, string mines)
	{
		Transform dynamic = GameMaster.Mines[0].transform.parent;
		Assert.Equal("DynamicObjects", dynamic.name);
		string[] prefabNames = l.pool.objectPrefabs.Select(p => p.name).ToArray();
		Assert.Equal(l.pool.amountObjects.Sum(), dynamic.childCount);
		for (int i = 0; i < dynamic.childCount; i++)
		{
			GameObject copy = dynamic.GetChild(i).gameObject;
			Assert.Contains(copy.name, prefabNames);
			bool spawned = copy == GameMaster.CurrentTower || GameMaster.ActiveBugs.Exists(model => model.transform.parent == copy.transform);
			Assert.Equal(spawned, copy.activeSelf);
		}
		Assert.Equal(new[] { "Machine Gun", "Rocket Launcher", "Laser", "Plasma" }, GameMaster.PooledTowers.Select(t => t.name).ToArray());
		Assert.All(GameMaster.PooledTowers, t => Assert.Equal(dynamic, t.transform.parent));
		Assert.Same(GameMaster.PooledTowers[0], GameMaster.CurrentTower);
		Assert.Equal(Scenes.TowerPosition, GameMaster.CurrentTower.transform.position);
		Assert.Equal(life, l.lifeLabel.text);
		Assert.Equal(money, l.moneyLabel.text);
		Assert.Equal(wave, l.waveLabel.text);
		Assert.Equal(mines, l.mineLabel.text);
	}

	[Fact]
	public void EmptySaveStartsAtWaveOneWithDefaults()
	{
		AssertStarted(StartLevel(), "5", "88888888", "1/3", "10");
	}

	[Fact]
	public void WaveCheckpointGivesBackItsWaveLifeMoneyAndMines()
	{
		StartLevel();
		GameMaster.Life = 3;
		GameSettings.Points = 1234;
		GameMaster.CurrentWave = 2;
		GameMaster.MineCount = 7;
		GameSettings.SaveData("Wave");

		AssertStarted(StartLevel(), "3", "1234", "2/3", "7");
	}
}
