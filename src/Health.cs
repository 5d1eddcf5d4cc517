/*
 * Tracks an enemy's health, applies direct hits and timed combustion or hemorrhage damage, and
 * handles its death. OnDamage subtracts each hit and, on the first special hit of a kind, starts a
 * coroutine that deals repeated damage while showing the matching particle effect. Both paths can
 * end in KillBug, which stops the effects, disables movement and collision and reports the death
 * and points to GameMaster. OnEnable restores full health and the Enemy tag so a pooled object can
 * be reused.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Clase encargada de mantener la salud de los insectos
/// y de contener la logica de los efectos especiales del las balas
/// </summary>
public class Health : MonoBehaviour {
	
	public float maxHealth;
	public float health = 100f;
	public bool invincible;
	public bool dead;
	public int points;
	
	public int damageOnSpecial = 50;
	public float damageFrequency = 2.0f;
	public int count = 10;
	
	public Animation anim;
	public BugAnimation ba;
	private HealthGUI healthGUI;
	
	private bool onCombustion;
	private bool onHemorrhage;
	
	public GameObject hemorrhagePrefab;
	public GameObject combustionPrefab;

	public Transform damageEffectTransform;	
	
	private ParticleEmitter hemorrhageEffect; //efecto de sangre
	private ParticleEmitter[] combustionEffects; //efecto de llamas	
	private Light burnlight; //Luz que tiene la efecto de quemadura
	public Vector3 treshold;
	
	public GameObject pointsPrefab;
	
	/// <summary>
	/// The first child's Animation is cached, and the effect objects are created once here and
	/// afterwards only switched on and off.
	/// </summary>
	void Awake(){
		anim = transform.GetChild(0).GetComponent<Animation>();
		healthGUI = gameObject.GetComponent<HealthGUI>();
		healthGUI.enabled = false;
		
		if(hemorrhagePrefab){
			ConfigureHemorrhage();
		}
		
		if(combustionPrefab){
			ConfigureCombustion();
		}
		
	}
	
	void ConfigureCombustion(){
		
		if(damageEffectTransform == null){
			damageEffectTransform = transform;
		}
		
		// The prefab must contain a Light and particle emitters; the light is switched on while
		// burning and off on recovery or death.
		GameObject effect = Instantiate(combustionPrefab, Vector3.zero, Quaternion.identity) as GameObject;
		effect.transform.parent = damageEffectTransform;
		effect.transform.localPosition = Vector3.zero;
		
		burnlight = effect.GetComponentInChildren<Light>();
		burnlight.active = false;
		
		combustionEffects = effect.GetComponentsInChildren<ParticleEmitter>();
		DeactivateEmitCombustion();
	}
	
	void DeactivateEmitCombustion(){
		if(combustionEffects == null)
			return;
		foreach(ParticleEmitter pe in combustionEffects){
			pe.emit = false;
		}
	}
	
	void EmitCombustion(){
		foreach(ParticleEmitter pe in combustionEffects){
			pe.transform.rotation = Quaternion.LookRotation(transform.forward);
			pe.transform.position = transform.position + Vector3.up + treshold;
			pe.emit = true;
		}
	}
	
	void ConfigureHemorrhage(){
		if(damageEffectTransform == null){
			damageEffectTransform = transform;
		}
		
		GameObject effect = Instantiate(hemorrhagePrefab, Vector3.zero, Quaternion.identity) as GameObject;
		effect.transform.parent = damageEffectTransform;
		effect.transform.localPosition = Vector3.zero;
		
		hemorrhageEffect = effect.particleEmitter;
		hemorrhageEffect.emit = false;
		
	}
	
	void EmitHemorrhage(){
		hemorrhageEffect.transform.rotation = Quaternion.LookRotation(transform.forward);
		hemorrhageEffect.transform.position = transform.position + Vector3.up + treshold;
		hemorrhageEffect.Emit();
	}
	
	/// <summary>
	/// Turns back on everything KillBug turned off, so a respawned enemy starts alive, found by the
	/// Enemy tag and with no effects running.
	/// </summary>
	void OnEnable(){
		gameObject.GetComponent<BugFollowing>().enabled = true;
		gameObject.GetComponent<BoxCollider>().enabled = true;
		
		health = maxHealth;
		dead = false;
		gameObject.tag = "Enemy";
		healthGUI.enabled = false;
		
		onCombustion = false;
		onHemorrhage = false;
		
		DeactivateEmitCombustion();
	}
	
	public void OnDamage(float amount, BulletType type){
		if(dead)
			return;
		else if(amount <= 0)
			return;
		
		// The flag keeps a second combustion hit from starting another coroutine until the running
		// one clears it.
		if(!onCombustion){
			if(type == BulletType.Combustion){
				onCombustion = true;
				if(combustionEffects != null && onCombustion){
					burnlight.active = true;
					EmitCombustion();
				}
				StartCoroutine(DamagePerSeconds());
			}
		}
		
		if(!onHemorrhage){
			if(type == BulletType.Hemorrhage){
				onHemorrhage = true;
				StartCoroutine(DamagePerSeconds());
			}
		}
		
		// Direct damage is applied on every accepted hit, special or not; the health bar is shown
		// only while health is above zero.
		health -= amount;
		healthGUI.UpdateHealthData();
		if(health > 0){
			healthGUI.enabled=true;
		}
		if(health <= 0){			
			KillBug();
		}
	}
	
	
	
	/// <summary>
	/// metodo que retorne el daio que recibe por combustion o
	/// por sangrado
	/// </summary>
	/// <returns>
	/// The per seconds.
	/// </returns>
	IEnumerator DamagePerSeconds(){
		
		
		// With the defaults, 10 ticks of 50 every 2 seconds deal up to 500 over about 20 seconds;
		// the loop stops early once health reaches zero. The wait adds deltaTime, so it stalls
		// while the game is paused.
		for(int i=0;i<count && health > 0;i++){
			
			if(hemorrhageEffect && onHemorrhage){
				EmitHemorrhage();
			}

			float timer = 0;
			while(timer < damageFrequency){
				yield return null;
				timer += Time.deltaTime;
			}
			
			health -= damageOnSpecial;


		}
		// Clearing both flags here lets a later special hit start a new round.
		if(health <= 0 && !dead){
			KillBug();
		}else{
			if(burnlight)
				burnlight.active = false;
			if(hemorrhageEffect)
				hemorrhageEffect.emit = false;
			DeactivateEmitCombustion();
			onCombustion = false;
			onHemorrhage = false;
		}
	}
	
	private void KillBug(){
		
		if(audio){
			audio.Play();
		}
		
		if(burnlight)
			burnlight.active = false;
		if(hemorrhageEffect)
			hemorrhageEffect.emit = false;
		DeactivateEmitCombustion();
		gameObject.GetComponent<BugFollowing>().enabled = false;
		gameObject.GetComponent<BoxCollider>().enabled = false;
		health = 0;
		dead = true;
		healthGUI.enabled = false;
		
		GameMaster.RegisterDeath(gameObject);
		GameMaster.RegisterPoints(points);
		
		// The points popup appears 2.5 units above the enemy, rotated 90 degrees about X.
		Instantiate(pointsPrefab,transform.position+new Vector3(0,2.5f,0),Quaternion.Euler(90f,0f,0f));

		ba.PlayAnimation("dead");
	}
}
