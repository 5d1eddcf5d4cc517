/*
 * Drives the upgrade menu, which Awake hides, finding its slider, info and upgrade panels. It
 * parks the upgrade panel one screen width to the right and raises the slider by the info bar's
 * scale. Transition switches from one panel to another and then runs SlidePanels on the scene
 * instance, which eases both panels back toward zero. A lazily found static instance lets static
 * callers reach the scene object.
 */
using UnityEngine;
using System.Collections;

public class GUIManager : MonoBehaviour
{
	public GameObject upgradeMenu;

	private Transform infoBar;
	private Transform slidePanel;
	private Transform upgPanel;

	private static GUIManager instance = null;

	private void Awake()
	{
		upgradeMenu.SetActive(false);
		slidePanel = upgradeMenu.transform.Find("SliderPanel");
		infoBar = slidePanel.Find("Info");
		upgPanel = upgradeMenu.transform.Find("UpgradePanel");
		upgPanel.localPosition = new Vector3(Screen.width, 0, 0);
		slidePanel.localPosition = new Vector3(0, slidePanel.localPosition.y + infoBar.localScale.y, 0);
	}
	
	private static GUIManager Instance
	{
		get
		{
			if(instance == null)
				instance = (GUIManager)FindObjectOfType(typeof(GUIManager));

			return instance;
		}
	}

	public static IEnumerator Transition (Transform panel, Transform to)
	{
		to.gameObject.SetActive(true);
		panel.gameObject.SetActive(false);
		// Transition is itself a coroutine and must be started by a MonoBehaviour; it waits for
		// the slide to finish before moving the hidden panel back offscreen.
		yield return Instance.StartCoroutine(Instance.SlidePanels(Instance.slidePanel, to));
		if (!panel.gameObject.activeSelf)
			panel.localPosition = new Vector3(Screen.width, 0, 0);
	}

	/// <summary>
	/// slideTime is static, so every running SlidePanels shares one timer and starting a new slide
	/// resets it.
	/// </summary>
	private static float slideTime;
	IEnumerator SlidePanels(Transform slider, Transform panel)
	{
		slideTime = 0;
		while (slideTime <= 1)
		{	
			slideTime += RealTime.deltaTime;
			// Each frame the panel and slider move a deltaTime*10 share of their remaining
			// distance toward zero, so they ease in and may not land exactly on zero; the loop
			// ends once about one second of real time has passed.
			panel.localPosition = new Vector3(Mathf.Lerp(panel.localPosition.x, 0, RealTime.deltaTime*10), 0, 0);
			slider.localPosition = new Vector3(0, Mathf.Lerp(slider.localPosition.y, 0, RealTime.deltaTime*10), 0);
			yield return null;
		}
		yield return null;
	}

	public static void upgradeActiveOnClick ()
	{
		Instance.upgradeMenu.SetActive(true);
	}
	
	public static void upgradeDisableOnClick ()
	{
		Instance.upgradeMenu.SetActive(false);
	}
}
