/*
 * Draws a floating health bar above the object in OnGUI while the level is in game. Update tracks
 * the object's screen position and refreshes the fill width from the Health component. Once the
 * bar reaches the height line worked out in Start from the object tagged Power Bar, it is hidden
 * until the object is enabled again.
 */
using UnityEngine;

public class HealthGUI : MonoBehaviour {
	
	public float bT;
	public Texture2D hpBarGreen;
	public float hpMax;
	
	private float hpRatio;
	
	private Vector2 	hpBarPos;
	private float		hpBarWidth;
	private Vector3 	screenPos;
	private float		health;
	
	
	private Health healthReference;
	
	private bool isVisible;
	
	Vector3 barPos;
	
	private Vector3 screenDissapearPoint;
	

	float damageProportionality;
	

	float healthGreenWidth;
	float healthGreenHeight;
	
	void Awake () {
		
		damageProportionality = 0f;
		
        healthReference = gameObject.GetComponent<Health>();
		
		// A fixed width of 50 px is used both to centre the bar and to scale the fill.
		hpBarWidth = 50;		
		
		
	}

	void Start () {
		Vector3 dissapearPoint = GameObject.FindGameObjectWithTag ("Power Bar").transform.position;
		screenDissapearPoint = Camera.main.WorldToScreenPoint(dissapearPoint);
		// Screen y is flipped into GUI space, where the origin is at the top. It is then raised
		// 125 px, plus 8 px for each unit the camera sits below y 15. At camera y 15 the extra
		// term is 0; at y 10 it is 40 px.
		barPos.y = Screen.height - screenDissapearPoint.y - 125 - 8*(15- Camera.main.transform.position.y);
		
	}
	
	void OnEnable () {
		isVisible = true;
	}
	

	void Update () {
		
		

		UpdateHealthData();
		
		screenPos = Camera.main.WorldToScreenPoint(transform.position);

				hpBarPos.x = screenPos.x - hpBarWidth/2;
			    // This uses the same offset as barPos, so the check below compares like
			    // coordinates.
			    hpBarPos.y = Screen.height - screenPos.y - 125 -  8*(15- Camera.main.transform.position.y);
		
		
					// GUI y grows downward, so the bar hides once it is level with or below the
					// Power Bar line. Only OnEnable sets isVisible back to true.
					if(barPos.y - hpBarPos.y <= 0 ){
						isVisible = false;// Activacion de que no se vea la barra
					}
					
					
		
	}
	
		
	
	void OnGUI () {
		
		if( (GameSettings.State != levelStatus.inGame) || !isVisible) 
			return;
		
		GUI.color = new Color(0,0,0,0.50f);
		// The backdrop is bT px larger than the fill on each axis and centred on it, drawn in
		// half-transparent black.
		GUI.DrawTexture(new Rect(hpBarPos.x - bT/2, hpBarPos.y - bT/2,hpBarWidth + bT,7 + bT), hpBarGreen, ScaleMode.StretchToFill,false,10);
		
		GUI.color = new Color(1f,1f,0f,1f);
		GUI.DrawTexture(new Rect(hpBarPos.x, hpBarPos.y,damageProportionality ,7), hpBarGreen, ScaleMode.StretchToFill,false,10);
	}
	
    public void UpdateHealthData () {
		
		hpRatio = health / hpMax;	
		health = healthReference.health;
		
		if(hpRatio < 0 && bT < 0)
		{
			hpRatio = 0;
		}
		
		// The fill width scales health to the 50 px bar: health 30 out of hpMax 60 gives 25 px.
		damageProportionality = health*hpBarWidth/hpMax;
		
	}
	
}
