using UnityEngine;

/// <summary>
/// Manager de los powerups
/// </summary>
public class PowerManager : MonoBehaviour {
	
	private bool flagMina;
	private bool flagNuclear;
	
	public GameObject[] powerPrefabs; //prefabs de las armas especiales
	
	public GameObject powerZone;      //zona donde si se puede usar el arma especial
	public GameObject errorZone;	  //zona donde se indica que no se puede usar el arma especial
	public GameObject nuclearCooldown;
	
	// Use this for initialization
	void Start () {
		flagMina = false;
		flagNuclear = false;
	}
	
	public void setFlagMina(){
		flagMina = !flagMina;
		if(flagMina && flagNuclear){
			setFlagNuclear();			
		}
		
		transform.GetComponent<UpdateMine>().ChangeSprite();
	}
	
	public void setFlagNuclear(){		
		flagNuclear = !flagNuclear;
		if(flagMina && flagNuclear){
			setFlagMina();			
		}		
		
		transform.GetComponent<UpdateNuclear>().ChangeSprite();
	}
	
	/// <summary>
	/// Desactiva los flags del las armas especiales que estan activas.
	/// Esto sucede cuando estan seleccionadas y activado el modo zona activa
	/// </summary>
	public void DeactivatePowersFlags(){
		flagMina = false;
		flagNuclear = false;
		
		ChangeZone(false);	
		
		transform.GetComponent<UpdateMine>().DefaultSprite();
		transform.GetComponent<UpdateNuclear>().DefaultSprite();
	}
	
	public void ActivateAvailableZones(){	
		if((flagMina || flagNuclear) ){
			if (!powerZone.activeInHierarchy){
				ChangeZone(true);
			}
		}else if(!flagMina && !flagNuclear){
			if(powerZone.activeInHierarchy){
				ChangeZone(false);
			}
		}
	}
	
	public void ChangeZone(bool active){
		powerZone.SetActive(active);
		
		GameObject[] mines = GameObject.FindGameObjectsWithTag("Mine");
		
		if(mines.Length > 0)
		{
			foreach(GameObject mine in mines)
			{
				mine.GetComponent<MinePower>().aoe.SetActive(active);
			}
		}
	}
	
	
	void Update () {
		
		if(Input.touchCount > 1 || Input.GetMouseButtonDown(0)){
			if(flagNuclear || flagMina){
				Ray cameraRay = Camera.main.ScreenPointToRay (Input.touchCount > 0 ? (Vector3)Input.GetTouch (0).position : Input.mousePosition);
				RaycastHit cameraRayHit;
				if(Physics.Raycast(cameraRay,out cameraRayHit,Mathf.Infinity)){
					if(cameraRayHit.collider.tag == "Terrain" || cameraRayHit.collider.tag == "Enemy"){
						if(flagNuclear){
							GameObject gameNuclear = ObjectPool.Spawn(powerPrefabs[1],new Vector3(0.7f,9.34f,-1.13f),Quaternion.identity);
							gameNuclear.GetComponent<Nuclear>().Target = cameraRayHit.point;
							nuclearCooldown.SetActive(true);
							setFlagNuclear();
							ActivateAvailableZones();
						}else if(flagMina){
							GameMaster.RegisterMine();
							ObjectPool.Spawn(powerPrefabs[0],cameraRayHit.point,Quaternion.identity);
							setFlagMina();
							ActivateAvailableZones();
						}
						
					}else if(cameraRayHit.collider.tag != "Cube Behind"){
						Instantiate(errorZone,cameraRayHit.point,Quaternion.Euler(new Vector3(90f,0f,0f)));
					}					
				}
			}			
		}
	}
}
