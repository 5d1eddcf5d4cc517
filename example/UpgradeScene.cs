// The level's upgrade menu as its scene file holds it: tower tabs with doors and locks, a page for each
// tower (buy button, upgrade buttons, bars, description, exhibition model), money, price and the
// transition buttons.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	public class Upgrades
	{
		public UpgradePanelManager manager;
		public GameObject upgradePanel;
		public GameObject[] tabs, locks, pages, buyButtons;
		public GameObject[][] slots;
		public UpdateUpgradeBar[] bars;
		public ExhibitionAnimation[] exhibitions;
		public DisplayDescription[] descriptions;
		public UILabel price, money;
		public GameObject toUpgrades, toBestiary;
	}

	/// <summary>
	/// Replaced each time a level is built.
	/// </summary>
	public static Upgrades upgrades;

	/// <summary>
	/// Paired by index with level.towers: BuildPage reads towers[i] for TowerNames[i], so both
	/// orders must agree.
	/// </summary>
	static readonly string[] TowerNames = { "Machine Gun", "Rocket Launcher", "Laser", "Plasma" };

	static void BuildUpgradePanel(Level l)
	{
		Upgrades u = upgrades = new Upgrades();
		// Both lookups need the direct children that BuildPanels made; a renamed child leaves Find
		// with null and .gameObject throws.
		u.upgradePanel = l.upgradeMenu.transform.Find("UpgradePanel").gameObject;
		GameObject slider = l.upgradeMenu.transform.Find("SliderPanel").gameObject;
		u.toUpgrades = Label("Upgrades", slider, "Upgrades").gameObject;
		// Upgrades leads from the bestiary to the upgrade panel; Bestiary leads the other way.
		Transition transition = u.toUpgrades.AddComponent<Transition>();
		transition.panel = l.statsPanel.transform;
		transition.target = u.upgradePanel.transform;
		u.toBestiary = Label("Bestiary", slider, "Bestiary").gameObject;
		transition = u.toBestiary.AddComponent<Transition>();
		transition.panel = u.upgradePanel.transform;
		transition.target = l.statsPanel.transform;

		// The manager comes first, so that its Awake sets the selected tower before the pages read it.
		GameObject managerObject = Obj("Panel Manager", u.upgradePanel);
		u.manager = managerObject.AddComponent<UpgradePanelManager>();
		ClickSound(managerObject, "Buy Tower");
		u.money = Label("Money", u.upgradePanel, "");
		u.money.gameObject.AddComponent<UpdateMoney>();
		u.price = Label("Tower Price", u.upgradePanel, "");
		u.price.gameObject.AddComponent<MoneySelectedTower>();

		// Four towers, so four tabs, locks and pages.
		int count = TowerNames.Length;
		u.tabs = new GameObject[count];
		u.locks = new GameObject[count];
		u.pages = new GameObject[count];
		u.buyButtons = new GameObject[count];
		u.slots = new GameObject[count][];
		u.bars = new UpdateUpgradeBar[count];
		u.exhibitions = new ExhibitionAnimation[count];
		u.descriptions = new DisplayDescription[count];
		for (int i = 0; i < count; i++)
		{
			GameObject tab = u.tabs[i] = Obj("Tab " + TowerNames[i], u.upgradePanel);
			Anim(tab, "DoorOut", 0.5f);
			UIToggle toggle = tab.AddComponent<UIToggle>();
			// Group 1 makes the four tabs exclusive.
			toggle.group = 1;
			// On each change the manager runs first, then the tab, then the price label.
			toggle.onChange.receivers = new ReceiverItem[]
			{
				Receiver(managerObject, "OnToggleChange"), Receiver(tab, "Toggle"), Receiver(u.price.gameObject, "UpdateTowerPrice"),
			};
			GameObject lockObject = u.locks[i] = Obj("Lock", tab);
			Anim(lockObject, "FadeOutLock", 0.5f, "FailBuyLock", 0.5f);
			Tween<TweenColor>(lockObject, 0.3f).to = Color.red;
			// pos ties the lock to its tower index.
			lockObject.AddComponent<LockChecker>().pos = i;

			u.pages[i] = Inactive(Obj("Page " + TowerNames[i], u.upgradePanel));
			// Selecting a tab activates its page, which starts inactive.
			tab.AddComponent<UIToggledObjects>().activate.Add(u.pages[i]);
			// The lock's Animation is passed down so that every slot on this page plays the same
			// lock feedback.
			BuildPage(u, i, managerObject, lockObject.GetComponent<Animation>());
		}
		u.manager.towersButtons = u.tabs;
	}

	static void BuildPage(Upgrades u, int i, GameObject managerObject, Animation lockAnimation)
	{
		GameObject page = u.pages[i];
		Upgrade upgrade = level.towers[i].GetComponent<Upgrade>();
		// 3 for Machine Gun and Rocket Launcher, 4 for Laser and Plasma.
		int slotCount = upgrade.prices.Length;

		GameObject bars = Obj("Bars", page);
		UpdateUpgradeBar bar = u.bars[i] = bars.AddComponent<UpdateUpgradeBar>();
		bar.cadencyBackgroundSprite = Obj("Cadency Back", bars).AddComponent<UISprite>();
		bar.cadencyForegroundSprite = Obj("Cadency", bars).AddComponent<UISprite>();
		bar.damageBackgroundSprite = Obj("Damage Back", bars).AddComponent<UISprite>();
		bar.damageForegroundSprite = Obj("Damage", bars).AddComponent<UISprite>();
		// Cadency starts at 0.2, 0.3, 0.4 and 0.5 and damage at 0.5, 0.4, 0.3 and 0.2 across the
		// four towers; background and foreground begin equal.
		bar.cadencyBackgroundValue = bar.cadencyForegroundValue = 0.2f + 0.1f * i;
		bar.damageBackgroundValue = bar.damageForegroundValue = 0.5f - 0.1f * i;

		GameObject info = Label("Info", page, "Info").gameObject;
		DisplayDescription description = u.descriptions[i] = info.AddComponent<DisplayDescription>();
		description.properties = Inactive(Label("Properties", info, "Damage, rate").gameObject);
		description.description = Inactive(Label("Description", info, TowerNames[i]).gameObject);
		// Clicking the info calls SwitchState on its own object, where DisplayDescription sits
		// with its two inactive labels.
		info.AddComponent<UIButton>().onClick.receivers = new ReceiverItem[] { Receiver(info, "SwitchState") };

		// The cast on the Laser branch gives the nested conditionals a common type,
		// ExhibitionAnimation, to which the other three branches convert.
		u.exhibitions[i] = i == 0 ? Exhibition<ExhibitionMachineGun>(page, slotCount)
			: i == 1 ? Exhibition<ExhibitionRocketLauncher>(page, slotCount)
			: i == 2 ? (ExhibitionAnimation)Exhibition<ExhibitionLaser>(page, slotCount)
			: Exhibition<ExhibitionPlasma>(page, slotCount);

		// The buy button: two coloured parts, each with its label.
		GameObject buy = u.buyButtons[i] = Obj("Buy", page);
		UIButton buyButton = buy.AddComponent<UIButton>();
		foreach (string part in new[] { "Buy Sprite", "Buy Price" })
		{
			GameObject go = Obj(part, buy);
			Sprite2D(go, part);
			DisableButton disable = go.AddComponent<DisableButton>();
			disable.spriteColor = Color.gray;
			disable.labelColor = Color.gray;
			// The price part shows the tower's TowerState price, so Machine Gun shows 0.
			Label(part + " Label", go, part == "Buy Price" ? level.towers[i].GetComponent<TowerState>().price.ToString() : "Buy");
		}
		buy.AddComponent<TowerOnBuy>();

		// Slots are first made empty so the refresh list holds every slot before any click list
		// copies it; the buy button then calls BuyTower, BuyUpdate and each slot's UpdateOnClick,
		// in that order.
		u.slots[i] = new GameObject[slotCount];
		List<ReceiverItem> refresh = new List<ReceiverItem>();
		for (int j = 0; j < slotCount; j++)
		{
			u.slots[i][j] = Obj("Upgrade " + j, page);
			refresh.Add(Receiver(u.slots[i][j], "UpdateOnClick"));
		}
		buyButton.onClick.receivers = Concat(new ReceiverItem[] { Receiver(managerObject, "BuyTower"), Receiver(buy, "BuyUpdate") }, refresh);
		// Each slot copies the complete refresh list into its own click list.
		for (int j = 0; j < slotCount; j++)
		{
			BuildSlot(u, i, j, upgrade, refresh, lockAnimation);
		}
	}

	// One upgrade button: its price, a "purchased" stamp, a special label, and the cover shown while
	// it cannot be bought, whose ButtonChecker plays the lock's or the price's feedback.
	static void BuildSlot(Upgrades u, int i, int j, Upgrade upgrade, List<ReceiverItem> refresh, Animation lockAnimation)
	{
		GameObject slot = u.slots[i][j];
		// Machine Gun's slot 2 is its double cannon; Rocket Launcher's slot 2 is special; Laser
		// and Plasma have slot 2 special and slot 3 double.
		bool special = j == 2 && i != 0;
		bool doubleCannon = j == upgrade.prices.Length - 1 && i != 1;
		// The click also shows the upgrade on the page's exhibition model: slot 0 is damage, slot 1 rate.
		string show = j == 0 ? "AnimationDamage" : j == 1 ? "AnimationCadency" : special ? "AnimationSpecial" : "AnimationDouble";
		UIButton button = slot.AddComponent<UIButton>();
		// The slot's button starts disabled.
		button.enabled = false;
		// OnBuy first, then the exhibition's animation, then the page refresh.
		button.onClick.receivers = Concat(new ReceiverItem[] { Receiver(slot, "OnBuy"), Receiver(u.exhibitions[i].gameObject, show) }, refresh);
		UpdateOnBuy onBuy = slot.AddComponent<UpdateOnBuy>();
		onBuy.pos = j;
		onBuy.isSpecial = special;
		onBuy.specialUpgrade = Label("Special", slot, special ? "Special" : "");
		UpgradeModifier modifier = slot.AddComponent<UpgradeModifier>();
		modifier.uub = u.bars[i];
		// Damage 0.2 for slot 0 and double cannon slots, cadency 0.2 for slot 1, doubler 2 only
		// for the double cannon; a special slot sets none of them.
		modifier.amountDamage = j == 0 || doubleCannon ? 0.2f : 0f;
		modifier.amountCadency = j == 1 ? 0.2f : 0f;
		modifier.mulx2 = doubleCannon ? 2 : 1;
		ClickSound(slot, "Upgrade Buy");

		GameObject stamp = Obj("Purchased", slot);
		// The stamp hides at zero scale; its tween starts from zero and the slot's UIPlayTween
		// plays it.
		stamp.transform.localScale = Vector3.zero;
		TweenScale scale = Tween<TweenScale>(stamp, 0.3f);
		scale.from = Vector3.zero;
		slot.AddComponent<UIPlayTween>().tweenTarget = stamp;

		UILabel price = Label("Price", slot, upgrade.prices[j].ToString());
		Anim(price.gameObject, "FailBuyMoney", 0.5f);
		Tween<TweenColor>(price.gameObject, 0.3f).to = Color.red;

		GameObject cover = Obj("Disabled", slot);
		// The cover's click calls NotAvailable on the cover itself.
		cover.AddComponent<UIButton>().onClick.receivers = new ReceiverItem[] { Receiver(cover, "NotAvailable") };
		ButtonChecker checker = cover.AddComponent<ButtonChecker>();
		checker.purchased = stamp;
		checker.highlightButton = slot;
		checker.lockSprite = lockAnimation.gameObject;
		checker.moneyLabel = price.gameObject;
		checker.animLock = lockAnimation;
		checker.animMoney = price.GetComponent<Animation>();
		checker.tower = i;
		checker.upgrade = j;
		// disable is the cover's own click sound, made by ClickSound.
		checker.disable = ClickSound(cover, "Disabled");
		onBuy.disabledButton = cover;
	}

	// A platform that turns, holding the tower's cannon model with its upgrade clips.
	static T Exhibition<T>(GameObject page, int slots) where T : ExhibitionAnimation
	{
		GameObject platform = Obj("Exhibition", page);
		Anim(platform, "rotate", 10f);
		GameObject model = Obj("Model", platform, new Vector3(0, 1, 0));
		GameObject cannon = Obj("Cannon", model, new Vector3(-0.05768669f, -0.2851906f, 0.115f));
		T exhibition = platform.AddComponent<T>();
		exhibition.upgAnimation = Anim(cannon, "upg1", 1f, "upg2", 1f, "upg3", 1f);
		exhibition.target = cannon;
		exhibition.father = model.transform;
		// One state per upgrade slot.
		exhibition.upgradesStates = new int[slots];
		return exhibition;
	}

	// A click sound of the menu: it plays while the game is paused, and not when its object shows.
	static AudioSource ClickSound(GameObject go, string clip)
	{
		go.AddComponent<IgnoreAudioPause>().notPlayOnEnable = true;
		return Sound(go, clip, 0.5f);
	}

	static T Tween<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.AddComponent<T>();
		// Only the duration is set; callers set from and to.
		tween.duration = duration;
		return tween;
	}

	static ReceiverItem[] Concat(ReceiverItem[] first, List<ReceiverItem> rest)
	{
		// A new array: the first entries keep their order ahead of rest, and later additions to
		// rest do not reach it.
		List<ReceiverItem> all = new List<ReceiverItem>(first);
		all.AddRange(rest);
		return all.ToArray();
	}
}
