/*
 * Checks a level right after it starts from an empty save: one shared assertion covers the pooled
 * objects under their common parent, the four pooled towers and the HUD labels, and the fact adds
 * the default tower and upgrade states.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelStartTests : GameTest
{
	static void AssertStarted(Scenes.Level l, string life, string money, string wave, string mines)
	{
		// Takes the first mine's parent as the container of all pooled copies, so at least one
		// mine must already be pooled.
		Transform dynamic = GameMaster.Mines[0].transform.parent;
		Assert.Equal("DynamicObjects", dynamic.name);
		string[] prefabNames = l.pool.objectPrefabs.Select(p => p.name).ToArray();
		Assert.Equal(l.pool.amountObjects.Sum(), dynamic.childCount);
		for (int i = 0; i < dynamic.childCount; i++)
		{
			GameObject copy = dynamic.GetChild(i).gameObject;
			Assert.Contains(copy.name, prefabNames);
			// A copy counts as spawned when it is the current tower or the parent of an active
			// bug's model; every other copy must be inactive.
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
		AssertStarted(StartLevel(), "5", "0", "1/3", "10");
		Assert.Equal(new[] { States.Buyed, States.NotAvailable, States.NotAvailable, States.NotAvailable }, GameMaster.PooledTowers.Select(t => t.GetComponent<TowerState>().state));
		Assert.All(GameMaster.PooledTowers, t => Assert.All(t.GetComponent<Upgrade>().UpgradesStatus, s => Assert.Equal(States.NotAvailable, s)));
	}
}
