using UnityEngine;
/// <summary>
/// esta clase se encarga de lanzar el spawneo de la mina en el pool
/// para esto a la mina le colocamos un boxcollider y marcamos isTrigger
/// entonces se revisa si colisiona con un enemigo por medio de un timer
/// si sigue colisionando se procede a lanzar el explotion
/// </summary>
public class MinePower : MonoBehaviour {

	public GameObject craterPrefab;
	public GameObject explosionPrefab;
	public Vector3 offsetExplosion;
	public int mineDamage;
	public GameObject aoe;

	public float timer = 1.0f;
	void OnEnable(){
		timer = 1.0f;
	}
		
	void OnTriggerEnter(Collider collider){
		if (collider.transform.tag == "Enemy") {
			timer = 1.0f;
		}
			
	}
		
	void OnTriggerStay(Collider collider){
		if (collider.transform.tag == "Enemy") {
			timer -= Time.deltaTime;
			if(timer <= 0.0f){
				ObjectPool.Spawn(craterPrefab, new Vector3 (transform.position.x,0.0f,transform.position.z), Quaternion.Euler(90f,0f,0f));
				Instantiate(explosionPrefab, new Vector3 (transform.position.x,0.0f,transform.position.z)+offsetExplosion, Quaternion.Euler(90f,0f,0f));
				ObjectPool.Destroy(gameObject);
 			}
		}
	}
		
	void OnTriggerExit(){
		if(collider.transform.tag == "Enemy"){
			timer =1.0f;
		}
	}		
}
