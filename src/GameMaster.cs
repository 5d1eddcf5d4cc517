/*
 * Holds the level's game state on one scene object reached through static accessors that find it
 * lazily: wave, lives, mines, points display, towers, active bugs and bug discovery stats. Awake
 * sizes the tower and mine arrays, fills the object pool and loads saved data. Start spawns the
 * tower at GameSettings.CurrentPos, binds the tagged UI labels and copies bug identifiers. Other
 * code calls the Register methods as events happen; each logs and returns without an instance,
 * otherwise updates a counter and its label, and a win or lives reaching zero sets
 * GameSettings.State and shows the matching Pause panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameMaster : MonoBehaviour
{
	private static GameMaster instance;
	private UILabel waveLabel;
	private UILabel healthLabel;
	private UILabel pointsLabel;
	private UILabel mineLabel;
	private GameObject mineButton;

	public int mineCount = 10;
	public float cooldownTime = 1f;

	public string playerLayerName = "Player";
	public string enemyLayerName = "Enemies";

	public Spawn spawn;

	public int currentWave = 1;
	public int life = 5;

	private int screenWidth;
	private int screenHeight;

	public Vector3 defaultPosition;

	private GameObject[] pooledTowers;
	private List<GameObject> activeBugs;
	public static Vector3 DefaultPosition 
	{ 
		get{
			return Instance.defaultPosition;
		} 
	}
	public GameObject[] towerPrefabs;
	private GameObject currentTower;
	private GameObject[] mines;
	private Vector3[] activeMines;

	private string[] identifiersBugs;
	public StatsBugs[] statsBugs;



	public GameObject[] alertsNewBug;

	private void Awake()
	{
		// pooledTowers gets one slot per prefab, indexed by the same tower position that
		// ChangeTower and LoadedTower use.
		pooledTowers = new GameObject[TowerPrefabs.Length];
		mines = new GameObject[mineCount];
		
		ObjectPool.Pool();
		LoadPlayerData();
		activeBugs = new List<GameObject>();
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		
	}

	private void Start()
	{
		// Start runs after every Awake, so ObjectPool.Pool and LoadPlayerData have already run
		// when the tower is spawned.
		CurrentTower = ObjectPool.Spawn(LoadedTower, defaultPosition, Quaternion.identity);
		InitializeLabels();
		InitializeSprites();
		// Only the first 20 statsBugs entries supply identifiers, so statsBugs needs at least 20
		// elements; RegisterBug also uses a second block starting at index 20.
		identifiersBugs = new string[20];
		for (int i = 0; i < identifiersBugs.Length; i++)
		{
			identifiersBugs[i] = statsBugs[i].identifier;
		}
	}

	private static GameMaster Instance
	{
		get
		{
			if(instance == null)
				instance = (GameMaster)FindObjectOfType(typeof(GameMaster));

			return instance;
		}
	}
	
	public static void SavePlayerData(string pattern)
	{
		GameSettings.SaveData(pattern);
	}
	
	public static void LoadPlayerData()
	{
		GameSettings.LoadCurrentWave();
		// Wave 1 loads data with the "Level" pattern; any later wave loads with "Wave".
		if(CurrentWave == 1)
		{
			GameSettings.LoadData("Level");
		}
			
		else
			GameSettings.LoadData("Wave");
	}
	
	public static float CooldownTime
	{
		get{
			return Instance.cooldownTime;
		}
		set
		{
			Instance.cooldownTime = value;
		}
	}
	
	public static void InitializeActiveMines()
	{
		// activeMines is only assigned through the ActiveMines accessors, so one of them must run
		// before this; every stored position respawns the first mine prefab.
		foreach (Vector3 position in Instance.activeMines) 
		{
			ObjectPool.Spawn(Mines[0], position, Quaternion.identity);
		}
		
	}
	
	/// <summary>
	/// Every tagged object must exist in the scene. The wave label reads, for example, "3/10" for
	/// wave 3 with a 10-entry spawn.wave array.
	/// </summary>
	public static void InitializeLabels()
	{
		Instance.waveLabel = GameObject.FindWithTag("Wave").GetComponent<UILabel>();
		Instance.healthLabel = GameObject.FindWithTag("Health").GetComponent<UILabel>();
		Instance.pointsLabel = GameObject.FindWithTag("Money").GetComponent<UILabel>();
		Instance.mineButton = GameObject.FindWithTag("Mine Label");
		Instance.mineLabel = Instance.mineButton.GetComponentInChildren<UILabel>();

		Instance.healthLabel.text = Instance.life.ToString();
		Instance.pointsLabel.text = GameSettings.Points.ToString();
		Instance.waveLabel.text = Instance.currentWave.ToString() + "/" + Instance.spawn.wave.Length;
		Instance.mineLabel.text = Instance.mineCount.ToString();

	}

	public static void InitializeSprites()
	{
		UpdateMineSprite();
	}
	
	public static Vector3[] ActiveMines
	{
		get
		{
			// Every read rebuilds activeMines from all objects tagged "Mine" and caches the
			// positions for InitializeActiveMines.
			GameObject[] mines = GameObject.FindGameObjectsWithTag("Mine");
			Instance.activeMines = new Vector3[mines.Length];
			int i = 0;

            
			foreach (GameObject mine in mines)
            {
				Instance.activeMines[i++] = mine.transform.position;
            }

            return Instance.activeMines;
		}
		
		set
		{
			Instance.activeMines = value;	
		}
	}

	public static GameObject CurrentTower
	{
		get{
			return Instance.currentTower;
		}
		set
		{
			Instance.currentTower = value;	
		}
	}
	
	public static GameObject[] PooledTowers
	{
		get{
			return Instance.pooledTowers;
		}
		set{
			Instance.pooledTowers = value;	
		}
	}
	
	public static GameObject[] Mines
	{
		get{
			return Instance.mines;
		}
		set{
			Instance.mines = value;	
		}
	}

	public static StatsBugs[] StatsBugs
	{
		get{
			return Instance.statsBugs;
		}
		set{
			Instance.statsBugs = value;	
		}
	}
	

	private void OnApplicationQuit()
	{
		// Clearing the static reference on quit makes the next access search the scene again.
		instance = null;
	}

	public static int Deaths
	{
		get
		{
			if (Instance == null)
				return 0;
			
			return Instance.deaths;
		}
	}

	public static List<GameObject> ActiveBugs
	{
		get{
			return Instance.activeBugs;
		}
		set {
			Instance.activeBugs = value;
		}
	}

	public static int Life
	{
		get
		{
			// With no instance, Life reports 20 and CurrentWave reports 1; the setters have no
			// such guard.
			if(Instance == null)
				return 20;
			return Instance.life;
		}
		set
		{
			Instance.life = value;
		}
	}

	public static int CurrentWave
	{
		get
		{
			if(Instance == null)
				return 1;
			return Instance.currentWave;
		}
		set
		{
			Instance.currentWave = value;
		}
	}

	
	public static void RegisterLevelWin()
	{
		if(Instance == null)
		{
			Debug.Log("Game score not loaded");
			return;
		}
		
		GameSettings.State = levelStatus.win;
		
		Pause.ShowVictoryPanel();

		levelStats();

	}
	
	private int deaths;
	private int total;
	private int killed;

	public static int Total
	{
		get{
			return Instance.total;
		}
		set{
			Instance.total = value;
		}
	}

	public static int Killed
	{
		get{
			return Instance.killed;
		}
		set{
			Instance.killed = value;
		}
	}

	public static void RegisterBug(GameObject go)
	{
		if (Instance == null)
		{
			Debug.Log("Game score not loaded");
			return;
		}
		// The object's first child, not the object itself, goes into activeBugs, and this happens
		// for every registered object; only "Enemy"-tagged ones count toward total.
		Instance.activeBugs.Add(go.transform.GetChild(0).gameObject);
		
		if (go.tag != "Enemy")
			return;
				
		Instance.total++;

		// A name not yet in GameSettings.Keys counts as a first sighting. For example, a name at
		// identifier index 3 marks statsBugs[3] and statsBugs[23] as discovered and plays
		// alertsNewBug[3].
		if (GameSettings.Keys.Contains(go.name))
			return;

		GameSettings.Keys.Add(go.name);
		
		int position = System.Array.LastIndexOf(Instance.identifiersBugs, go.name);
		Instance.statsBugs[position].Discovered = true;
		Instance.statsBugs[position+20].Discovered = true;

		Instance.alertsNewBug[position].GetComponent<UIPlayTween>().Play(true);

	}
	
	public static void RegisterDeath(GameObject deadObject)
	{
		if(Instance == null)
		{
			Debug.Log("Game score not loaded");
			return;
		}

		if (deadObject.tag == "Enemy")
			Instance.killed++;

	}

	
	public static void RegisterPoints(int count)
	{
		if(Instance == null)
		{
			Debug.Log("Game score not loaded");
			return;
		}
		// Points change only if the result stays non-negative: with 50 points, RegisterPoints(-80)
		// leaves 50. The label is refreshed either way.
		if (GameSettings.Points + count >= 0)
		{
			GameSettings.Points += count;
		}
		
		Instance.pointsLabel.text = GameSettings.Points.ToString();
	}
	
	public static void levelStats()
	{
	}


	public static void RegisterWave ()
	{
		if(Instance == null)
		{
			Debug.Log("Game score not loaded");
			return;
		}
		
		Instance.currentWave++;
		Instance.waveLabel.text = Instance.currentWave.ToString() + "/" + Instance.spawn.wave.Length;
	}
	
	public static void RegisterLife(int amount)
	{
		if(Instance == null)
		{
			Debug.Log("Game score not loaded");
			return;
		}

		// Life is clamped at zero: life 2 and amount 5 give 0, which then shows the defeat panel.
		Instance.life -= amount;
		if(Instance.life < 0)
			Instance.life = 0;
		
		Instance.healthLabel.text = Instance.life.ToString();
		if(Instance.life <= 0)
		{
			GameSettings.State = levelStatus.dead;
			Pause.ShowDefeatPanel();
		}
	}

	public static void RegisterMine()
	{
		if(Instance == null)
		{
			Debug.Log("Game score not loaded");
			return;
		}
		
		// mineCount has no floor here; UpdateMineSprite disables and greys the mine button only
		// when the count equals exactly zero.
		Instance.mineCount--;
		UpdateMineSprite();
		Instance.mineLabel.text = Instance.mineCount.ToString();
	}

	public static void UpdateMineSprite()
	{
		if (Instance.mineCount == 0)
		{
			Instance.mineButton.GetComponent<UIButton>().enabled = false;
			Instance.mineButton.GetComponent<UI2DSprite>().color = Color.gray;
		}
	}
	
	public static void ChangeTower(int position)
	{
		// The chosen position is saved to GameSettings and the pooled tower at that index moves to
		// defaultPosition; the previous tower is not moved here.
		GameSettings.CurrentPos = position;
		Instance.currentTower = PooledTowers[position];
		Instance.currentTower.transform.position = Instance.defaultPosition;
	}

	public static int MineCount
	{
		get
		{
			return Instance.mineCount;
		}
		set
		{
			Instance.mineCount = value;
		}
	}

	public static GameObject[] TowerPrefabs
	{
		get
		{
			return Instance.towerPrefabs;
		}
	}
	
	public static GameObject LoadedTower
	{
		get
		{
			return Instance.towerPrefabs[GameSettings.CurrentPos];
		}
	}

}
