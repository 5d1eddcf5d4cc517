using UnityEngine;
/// <summary>
/// Explosion se llama cuando una nuclear cae al suelo, el cual hace
/// instanciar una explosin en el suelo el cual hace una onda de danio
/// hacia todo lo que esta dentro del trigger
/// </summary>
public class Explosion : MonoBehaviour {

	public int damage = 20;
	private float shockWaveTime;
	public float radius;
	private SphereCollider sCollider;
	// Use this for initialization
	void Start () {
	}
	
	void OnEnable(){
		shockWaveTime = 0;

		sCollider = GetComponent<SphereCollider>();
		sCollider.enabled = true;
		sCollider.radius = 0.5f;
	}

	
	// Update is called once per frame
	void Update () {
		shockWaveTime+=Time.deltaTime;

		sCollider.radius = Mathf.Lerp(sCollider.radius,radius,shockWaveTime);

		if(System.Math.Abs(sCollider.radius-radius)<float.Epsilon){
			sCollider.enabled=false;
		}
	}

	void OnTriggerEnter(Collider collider){
		if (collider.tag == "Enemy") {
           	 	collider.GetComponent<Health>().OnDamage(damage, BulletType.Normal);
       	}
	}
}
