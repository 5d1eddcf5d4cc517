// Tests of the upgrade panel, towers, upgrades and exhibition models and their rules.
using System.Linq;
using UnityEngine;
using Xunit;

public class UpgradeTests : GameTest
{
	static Scenes.Upgrades OpenPanel()
	{
		Click(Scenes.level.upgradeButton);
		// The upgrades scene is read only after one frame has run following the click.
		Host.Frame();
		return Scenes.upgrades;
	}

	static Upgrade Upg(int tower)
	{
		return GameMaster.PooledTowers[tower].GetComponent<Upgrade>();
	}

	static string Digits(States[] states)
	{
		// Concatenates each state's integer value, one character per slot, so the expected strings
		// assume single-digit values.
		return string.Concat(states.Select(s => (int)s));
	}

	[Fact]
	public void UpgradePanelPausesTheLevelAndItsTransitionsSlideThePanels()
	{
		Scenes.Level l = Play();
		Host.Seconds(1.5f);
		GameObject bug = GameMaster.ActiveBugs[0];
		// After 1.5 seconds a bug is walking; its walk time is kept to check that opening the
		// panel freezes it.
		float walk = bug.GetComponent<Animation>()["walk"].time;
		Click(l.upgradeButton);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(Panel.Upgrade, Pause.CurrentPanel);
		Assert.True(l.upgradeMenu.activeSelf);
		Assert.False(l.inGamePanel.activeSelf || GameMaster.CurrentTower.activeSelf || bug.activeSelf);

		Scenes.Upgrades u = Scenes.upgrades;
		Transform panel = u.upgradePanel.transform;
		// The upgrade panel starts one screen width to the right, off-screen.
		Assert.Equal(Screen.width, panel.localPosition.x);
		foreach (GameObject button in new[] { u.toUpgrades, u.toBestiary })
		{
			Click(button);
			// Each slide is given 1.1 seconds; after upgrades then bestiary, the stats panel is
			// centred and the upgrade panel is back off-screen.
			Host.Seconds(1.1f);
		}
		Assert.Equal(0f, l.statsPanel.transform.localPosition.x, 1);
		Assert.Equal(Screen.width, panel.localPosition.x);
		Click(u.toUpgrades);
		Host.Seconds(1.1f);
		Assert.True(u.upgradePanel.activeSelf);
		Assert.False(l.statsPanel.activeSelf);
		Assert.Equal(0f, panel.localPosition.x, 1);
		Assert.Equal(0f, panel.parent.Find("SliderPanel").localPosition.y, 1);
		Assert.Equal(Screen.width, l.statsPanel.transform.localPosition.x);
		Click(u.toBestiary);
		// Going back to upgrades only 0.3 seconds into the slide to the bestiary still ends with
		// the upgrade panel centred.
		Host.Seconds(0.3f);
		Click(u.toUpgrades);
		Host.Seconds(1.1f);
		Assert.Equal(0f, panel.localPosition.x, 1);

		Click(l.upgradeMenu, "Close");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(Panel.None, Pause.CurrentPanel);
		Assert.False(l.upgradeMenu.activeSelf);
		Assert.True(l.inGamePanel.activeSelf && GameMaster.CurrentTower.activeSelf && bug.activeSelf);
		// An unchanged walk time means the bug's animation did not advance while the panel was
		// open.
		Assert.Equal(walk, bug.GetComponent<Animation>()["walk"].time);
	}

	[Fact]
	public void ChoosingAndBuyingATowerSwitchesToItAndOpensItsDoors()
	{
		StartLevel();
		Scenes.Upgrades u = OpenPanel();
		Assert.False(u.locks[0].activeSelf);
		Assert.True(u.locks[1].activeSelf);
		Assert.False(u.buyButtons[0].activeSelf);
		// With 1000 points the tower on tab 3 at 2500 cannot be afforded, while the one on tab 1
		// at 800 can.
		GameSettings.Points = 1000;

		Click(u.tabs[3]);
		Assert.Equal("2500", u.price.text);
		Assert.True(u.pages[3].activeSelf && u.buyButtons[3].activeSelf);
		// An unaffordable tower keeps its buy button visible, but disabled and greyed.
		Assert.False(u.pages[0].activeSelf || u.buyButtons[3].GetComponent<UIButton>().enabled);
		Assert.Equal(Color.gray, u.buyButtons[3].GetComponentInChildren<UI2DSprite>().color);

		Click(u.tabs[1]);
		Assert.Equal("800", u.price.text);
		Assert.True(u.buyButtons[1].GetComponent<UIButton>().enabled);
		Assert.Equal(Color.yellow, u.buyButtons[1].GetComponentsInChildren<UILabel>()[0].color);
		Click(u.buyButtons[1]);
		Host.Seconds(0.6f);
		// 1000 - 800 leaves 200, shown with a leading space.
		Assert.Equal(200, GameSettings.Points);
		Assert.Equal(" 200", u.money.text);
		Assert.Equal(States.Buyed, GameMaster.PooledTowers[1].GetComponent<TowerState>().State);
		Assert.Same(GameMaster.PooledTowers[1], GameMaster.CurrentTower);
		Assert.False(u.buyButtons[1].activeSelf);
		// The bought tower's lock and door animations have played to 0.5 while the first tab's
		// door is still at 0.
		Assert.Equal(0.5f, u.locks[1].GetComponent<Animation>()["FadeOutLock"].time);
		Assert.Equal(0.5f, u.tabs[1].GetComponent<Animation>()["DoorOut"].time);
		Assert.Equal(0f, u.tabs[0].GetComponent<Animation>()["DoorOut"].time);

		Click(u.tabs[2]);
		// Tab 2's tower is not bought, so choosing it does not change the current tower.
		Assert.Same(GameMaster.PooledTowers[1], GameMaster.CurrentTower);
		Click(u.tabs[0]);
		Host.Seconds(0.6f);
		Assert.Same(GameMaster.PooledTowers[0], GameMaster.CurrentTower);
		Assert.Equal(0.5f, u.tabs[0].GetComponent<Animation>()["DoorOut"].time);
		// Going back to tab 0 plays its door and sets the second tab's door back to 0.
		Assert.Equal(0f, u.tabs[1].GetComponent<Animation>()["DoorOut"].time);
		Click(Scenes.level.upgradeMenu, "Close");
		Assert.True(GameMaster.CurrentTower.activeSelf);
	}

	[Fact]
	public void TowerChangedIsRaisedWithTheTowersBeforeAndAfter()
	{
		StartLevel();
		GameSettings.Points = 10000;
		Scenes.Upgrades u = OpenPanel();
		GameObject[] towers = GameMaster.PooledTowers;
		var seen = new System.Collections.Generic.List<TowerChangeEventArg>();
		// Only two events arrive: clicking unbought tab 1 raises none, buying it raises one from
		// tower 0 to 1, and tab 0 raises one from 1 back to 0.
		u.manager.TowerChanged += (sender, e) => seen.Add(e);
		Click(u.tabs[1]);
		Click(u.buyButtons[1]);
		Click(u.tabs[0]);
		Assert.Equal(new[] { towers[0], towers[1] }, seen.Select(e => e.lastTower));
		Assert.Equal(new[] { towers[1], towers[0] }, seen.Select(e => e.newTower));
	}

	[Fact]
	public void BuyingUpgradesChargesAndAppliesThemToTheTower()
	{
		StartLevel();
		GameSettings.Points = 10000;
		Scenes.Upgrades u = OpenPanel();
		GameObject[] slots = u.slots[0];
		GameObject tower = GameMaster.CurrentTower;
		Attack attack = tower.GetComponent<Attack>();
		Assert.False(slots[0].transform.Find("Disabled").gameObject.activeSelf);
		// Slots are bought in the order 0, 2, 1; clicking slot 0 again adds no charge, as the
		// three purchases cost 1200 in all.
		foreach (int pos in new[] { 0, 2, 1 })
		{
			Click(slots[pos]);
		}
		Click(slots[0]);
		// The expected damage bar value is written as a sum, 1.1, compared to four decimals.
		Assert.Equal(0.5f + 0.2f + 0.4f, u.bars[0].damageForegroundValue, 4);
		Assert.Equal(10000 - 1200, GameSettings.Points);
		Assert.Equal("222", Digits(Upg(0).UpgradesStatus));
		Assert.Equal(12.5f, attack.weaponsBehaviour[0].damage);
		Assert.Equal(24f, attack.Frequency);

		Click(Scenes.level.upgradeMenu, "Close");
		Animation anim = tower.GetComponentInChildren<Animation>();
		// After closing, the gun holds two children with two distinct weapon behaviours, and the
		// second cannon also has 12.5 damage, so it carries the damage already bought.
		Assert.True(anim["upg1"].enabled && anim["upg2"].enabled);
		Assert.Equal(2, tower.transform.Find("Gun").childCount);
		Assert.Equal(2, attack.weaponsBehaviour.Distinct().Count());
		Assert.Equal(12.5f, attack.weaponsBehaviour[1].damage);
	}

	[Fact]
	public void ARocketLauncherShowsEveryLookBoughtWhenItFirstAppears()
	{
		StartLevel();
		GameSettings.Points = 10000;
		Scenes.Upgrades u = OpenPanel();
		Click(u.tabs[1]);
		Click(u.buyButtons[1]);
		// Every slot is bought while the tower is hidden behind the panel; all three look clips
		// must be on once it appears.
		foreach (GameObject slot in u.slots[1])
		{
			Click(slot);
		}
		Click(Scenes.level.upgradeMenu, "Close");
		Animation anim = GameMaster.CurrentTower.GetComponent<TowerAnimationBase>().anim;
		Assert.All(new[] { "upg1", "upg2", "upg3" }, clip => Assert.True(anim[clip].enabled));
	}

	[Fact]
	public void UpgradesBoughtAfterTheDoubleCannonReachBothCannons()
	{
		StartLevel();
		GameSettings.Points = 10000;
		Scenes.Upgrades u = OpenPanel();
		Click(u.tabs[2]);
		Click(u.buyButtons[2]);
		// Slot 3 is bought and the panel closed, then slots 2 and 0 after reopening; both cannons
		// must end with 22.5 damage and the Unstopable bullet type.
		Click(u.slots[2][3]);
		Click(Scenes.level.upgradeMenu, "Close");
		OpenPanel();
		Click(u.slots[2][2]);
		Click(u.slots[2][0]);
		Attack attack = GameMaster.PooledTowers[2].GetComponent<Attack>();
		Assert.Equal(2, attack.weaponsBehaviour.Count);
		Assert.All(attack.weaponsBehaviour, fire => Assert.Equal(22.5f, fire.damage));
		Assert.All(attack.weaponsBehaviour, fire => Assert.Equal(BulletType.Unstopable, fire.bType));
	}

	[Fact]
	public void UpgradeButtonsMarkBoughtSlotsRefuseOthersAndPreviewBars()
	{
		StartLevel();
		// Slot 0 is bought in code before the panel opens, and 100 points leave slot 1 covered as
		// unaffordable.
		Upg(0).BuyUpgrade(0);
		GameSettings.Points = 100;
		Scenes.Upgrades u = OpenPanel();
		GameObject[] slots = u.slots[0];
		// After 0.4 seconds the Purchased mark of slot 0 is at full scale.
		Host.Seconds(0.4f);
		Assert.False(slots[0].transform.Find("Disabled").gameObject.activeSelf);
		Assert.Equal(Vector3.one, slots[0].transform.Find("Purchased").localScale);
		Assert.Equal(0.7f, u.bars[0].damageForegroundValue, 4);

		GameObject cover = slots[1].transform.Find("Disabled").gameObject;
		Assert.True(cover.activeSelf);
		// An unaffordable slot's cover plays a sound and FailBuyMoney on its price; on a tower not
		// yet bought the lock plays FailBuyLock with a colour tween instead.
		Click(cover);
		Assert.True(cover.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("FailBuyMoney", slots[1].transform.Find("Price").GetComponent<ActiveAnimation>().clipName);
		Click(u.tabs[2]);
		Click(u.slots[2][0].transform.Find("Disabled").gameObject);
		Assert.Equal("FailBuyLock", u.locks[2].GetComponent<ActiveAnimation>().clipName);
		Assert.True(u.locks[2].GetComponent<TweenColor>().playing);

		// Selecting the slot previews its effect on the cadency bar at 0.6; deselecting drops it
		// back to 0.4.
		u.slots[2][1].SendMessage("OnSelect", true);
		Assert.Equal(0.6f, u.bars[2].cadencyBackgroundSprite.fillAmount, 4);
		u.slots[2][1].SendMessage("OnSelect", false);
		Assert.Equal(0.4f, u.bars[2].cadencyBackgroundSprite.fillAmount, 4);
		DisplayDescription description = u.descriptions[2];
		// Each click shows or hides the properties and the description together.
		Click(description.gameObject);
		Assert.True(description.properties.activeSelf && description.description.activeSelf);
		Click(description.gameObject);
		Assert.False(description.properties.activeSelf || description.description.activeSelf);

		GameSettings.Points = 600;
		Click(u.tabs[0]);
		Click(slots[2]);
		Click(slots[1]);
		Assert.Equal("212", Digits(Upg(0).UpgradesStatus));
		Assert.False(slots[1].GetComponent<UIButton>().enabled);
	}

	[Fact]
	public void ExhibitionShowsAnUpgradeAsItIsBoughtInRealTimeWhilePaused()
	{
		StartLevel();
		GameSettings.Points = 10000;
		// Tower 2 is marked bought and BuyUpgrade(1) applied in code; with slot 3 bought in the
		// panel, the exhibition's states end as 2, 0, 0, 2.
		GameMaster.PooledTowers[2].GetComponent<TowerState>().State = States.Buyed;
		Upg(2).BuyUpgrade(1);
		Scenes.Upgrades u = OpenPanel();
		Click(u.tabs[2]);
		Host.Frame();
		Click(u.slots[2][3]);
		ExhibitionAnimation exhibition = u.exhibitions[2];
		// The panel keeps the game paused, so the 1.1 seconds advance the exhibition on unscaled
		// time, leaving its rotate clip at about 1.12.
		Host.Seconds(1.1f);
		Assert.Equal(new[] { 2, 0, 0, 2 }, exhibition.upgradesStates);
		Assert.Equal(2, exhibition.father.childCount);
		Assert.Equal(1.12f, exhibition.GetComponent<Animation>()["rotate"].time, 2);
		Assert.Equal(0, exhibition.upgAnimation["upg2"].time);
	}

	[Theory]
	[InlineData(false, 1000, false, States.NotAvailable)]
	[InlineData(true, 200, false, States.Available)]
	[InlineData(true, 199, false, States.NotAvailable)]
	[InlineData(true, 0, true, States.Buyed)]
	public void UpgradeStateFollowsTowerPriceAndPurchase(bool towerBought, int points, bool slotBought, States expected)
	{
		StartLevel();
		if (towerBought)
		{
			GameMaster.PooledTowers[1].GetComponent<TowerState>().State = States.Buyed;
		}
		// Slot 0 is set directly; the 200 and 199 cases show its price threshold is 200 points.
		Upg(1).UpgradesStatus[0] = slotBought ? States.Buyed : States.NotAvailable;
		GameSettings.Points = points;
		Assert.Equal(expected, Upg(1).State(0));
	}

	[Theory]
	[InlineData(3, 9, "1112")]
	public void BuyUpgradeMapsPositionsToSlots(int tower, int pos, string digits)
	{
		StartLevel();
		GameSettings.Points = 1000;
		Upg(tower).BuyUpgrade(pos);
		Assert.Equal(digits, Digits(Upg(tower).UpgradesStatus));
		// The charge is 200 times the 1-based position of the bought slot: for "1112" that is 200
		// * 4 = 800, leaving 200.
		Assert.Equal(1000 - 200 * (digits.IndexOf('2') + 1), GameSettings.Points);
	}

	[Theory]
	[InlineData(3, 2, 4f, BulletType.Hemorrhage)]
	public void RateAndSpecialUpgradesChangeEveryCannon(int tower, int pos, float frequency, BulletType type)
	{
		StartLevel();
		// Position 2 on tower 3 sets the frequency to 4 and gives every cannon the Hemorrhage
		// bullet type.
		Upg(tower).BuyUpgrade(pos);
		Attack attack = GameMaster.PooledTowers[tower].GetComponent<Attack>();
		Assert.Equal(frequency, attack.Frequency);
		Assert.All(attack.weaponsBehaviour, fire => Assert.Equal(type, fire.bType));
	}

	[Theory]
	[InlineData(1500, States.NotAvailable, States.Available)]
	[InlineData(1499, States.NotAvailable, States.NotAvailable)]
	[InlineData(0, States.Buyed, States.Buyed)]
	public void TowerStateComesFromPointsAndPrice(int points, States stored, States expected)
	{
		StartLevel();
		TowerState state = GameMaster.PooledTowers[2].GetComponent<TowerState>();
		// state is the stored value and State the derived one: a stored Buyed holds whatever the
		// points, otherwise 1500 points or more make tower 2 Available.
		state.state = stored;
		GameSettings.Points = points;
		Assert.Equal(expected, state.State);
	}
}
