/*
 * Manages the tower selection row in the upgrade panel. Awake publishes this object as instance,
 * makes the saved tower's toggle start active and selects the current tower; Start plays that
 * button's animation forward. OnToggleChange records the toggled index and selects its tower.
 * Picking a bought tower, or buying one through BuyTower, reverses the old button's animation,
 * plays the new one, switches GameMaster's tower and fires TowerChanged with the old and new
 * towers.
 */
using UnityEngine;
using System;

[Serializable]
public class UpgradePanelManager : MonoBehaviour {
	public static UpgradePanelManager instance;
	public static GameObject selectedTower;
	public GameObject[] towersButtons;
	public UIButton buyButton;
	/// <summary>
	/// Index of the most recently toggled button; BuyTower acts on whatever OnToggleChange last
	/// stored here.
	/// </summary>
	public static int currentPosition;
	private Animation oldAnim;

	public event EventHandler<TowerChangeEventArg> TowerChanged;
	private void Awake()
	{
		instance = this;
		towersButtons[GameSettings.CurrentPos].GetComponent<UIToggle>().startsActive = true;
		selectedTower = GameMaster.CurrentTower;
		oldAnim = towersButtons[GameSettings.CurrentPos].GetComponent<Animation>();
	}
	
	private void Start()
	{
		ActiveAnimation.Play(oldAnim, AnimationOrTween.Direction.Forward);
	}
	
	protected virtual void OnTowerChanged(TowerChangeEventArg e) { 
		if (TowerChanged != null)
			TowerChanged(this, e); 
	}
	
	public void BuyTower ()
	{
		audio.Play();
		Animation anim = towersButtons[currentPosition].GetComponent<Animation>();
		ActiveAnimation.Play(towersButtons[currentPosition].transform.FindChild("Lock").animation, "FadeOutLock", AnimationOrTween.Direction.Forward) ;
		ActiveAnimation.Play(oldAnim, AnimationOrTween.Direction.Reverse);
		ActiveAnimation.Play(anim, AnimationOrTween.Direction.Forward);
		oldAnim = anim;
		TowerState state = selectedTower.GetComponent<TowerState>();
		// RegisterPoints applies the negative price only if points stay at or above zero; the
		// Buyed state below is set either way.
		GameMaster.RegisterPoints(-state.price);
		state.State = States.Buyed;
		// The previous tower is captured before ChangeTower replaces CurrentTower, so the event
		// can carry both.
		GameObject lastTower = GameMaster.CurrentTower;
		GameMaster.ChangeTower(currentPosition);
		OnTowerChanged(new TowerChangeEventArg(lastTower, GameMaster.CurrentTower));
	}
	
	public void OnToggleChange()
	{
		try{
			if (UIToggle.current.value)
			{
				// The index comes from matching the toggled button's name against the button
				// names, so those names must be unique.
				currentPosition = Array.FindIndex(towersButtons, IsToggledButton);
				GameObject tower = GameMaster.PooledTowers[currentPosition];
				
				// Toggling the tower position already in use only updates selectedTower, with no
				// animation or event.
				if (currentPosition == GameSettings.currentPos)
				{
					selectedTower = tower;
					return;
				}
				Animation anim = towersButtons[currentPosition].GetComponent<Animation>();
				// Only bought towers whose DoorOut clip isn't at its end switch the current tower;
				// any other tower is just selected so the buy button can act on it.
				if (tower.GetComponent<TowerState>().State == States.Buyed && anim["DoorOut"].time != anim["DoorOut"].length) {
					
					ActiveAnimation.Play(oldAnim, AnimationOrTween.Direction.Reverse);
					ActiveAnimation.Play(anim, AnimationOrTween.Direction.Forward);
					oldAnim = anim;
					GameObject lastTower = GameMaster.CurrentTower;
					GameMaster.ChangeTower(currentPosition);
					OnTowerChanged(new TowerChangeEventArg(lastTower, GameMaster.CurrentTower));
				}
				selectedTower = tower;
				
			}
			
		}
		catch (Exception) {
			// Any exception in the handler, such as a lookup index of -1 when no button matches,
			// is logged and swallowed.
			Debug.Log(oldAnim + " Here is the error");
		}
	}
	
	/// <summary>
	/// Reads UIToggle.current, so this predicate is meaningful only while a toggle callback is
	/// running.
	/// </summary>
	private static bool IsToggledButton (GameObject go) {
		string name = UIToggle.current.name;
		return go.name.Equals(name);
	}
}
