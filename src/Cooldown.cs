/*
 * Drains the cooldown sprite from full to empty while the nuclear button stays disabled, then
 * hides itself and enables the button again; a static accessor exposes the fill to other code.
 */
using UnityEngine;
using System.Collections;

public class Cooldown : MonoBehaviour {
	
	public static Cooldown instance;
	public int slowTime;
	
	public GameObject buttonNuclear;
	
	private UISprite cooldownSprite;

	private float fill;
	

	void Awake(){
		cooldownSprite = GetComponent<UISprite>();
		cooldownSprite.fillAmount = GameMaster.CooldownTime;
		if(GameMaster.CooldownTime == 1f)
		{
			gameObject.SetActive(false);
			buttonNuclear.GetComponent<UIButton>().enabled = true;
		}
	}
	
	static Cooldown Instance{
		get{
			if(instance == null){
				instance =(Cooldown)FindObjectOfType(typeof(Cooldown));
			}
			return instance;
		}
	}

	void OnEnable()
	{
		buttonNuclear.GetComponent<UIButton>().enabled = false;
		StartCoroutine(StartCooldownRoutine());
	}
	
	/// <summary>
	/// Each frame removes deltaTime/slowTime, so a full sprite empties in slowTime seconds (30 s
	/// for slowTime 30); the fill is then set back to 1 for the next activation.
	/// </summary>
	IEnumerator StartCooldownRoutine(){
		
		while(cooldownSprite.fillAmount != 0){
			cooldownSprite.fillAmount -= Time.deltaTime/slowTime;
			yield return null;
		}
		cooldownSprite.fillAmount = 1f;
		
		//Una vez que se acaba el cooldown, desactivamos el gameobject y volvemos
		//a activar el boton
		
		gameObject.SetActive(false);
		buttonNuclear.GetComponent<UIButton>().enabled = true;
	}
	
	/// <summary>
	/// Reports 1, meaning ready, when no Cooldown exists in the scene.
	/// </summary>
	public static float FillAmount{
		get{
			if(Instance == null)
				return 1f;
			return Instance.cooldownSprite.fillAmount;
		}
		set{
			Instance.cooldownSprite.fillAmount = value;
		}
	}
}
