using UnityEngine;


public class ComanderCtrl : MonoBehaviour {
	
	//Obtencion de label Panel menu Upg
		public GameObject labelDescription;
	
	//Obtencion del animador
	private Animator animator;
	
	//Audios ingles y español
	public AudioSource audioES,audioEN;
	
	//Tiempo Normalizado
	float normalizedTime;
	
	//Comander play
	bool comanderPlay;
	
	void Awake () {
		
		animator = GetComponent<Animator>();
		
	}
	

	void Start () {
		

	}

	void Update () {	
		
			if(animator){
			
				AnimatorStateInfo animatorInfo=animator.GetCurrentAnimatorStateInfo(0);
				normalizedTime += RealTime.deltaTime;		

				
				if(animatorInfo.IsName("Base Layer.ComanderAnim")){

					
					//Se selecciona idioma
					
				string lng = Localization.instance.currentLanguage;
					
					//Se comprueba que el idioma actual es el correspondiente al audio y tiene asignado un objeto y no se esta reproduciendo ninguno de los audios
				if(!(lng == "Spanish" && audioES && !audioES.isPlaying || lng == "English" && audioEN && !audioEN.isPlaying) )
				return;
				
					//Comprobacion inicio local
	
				if(!comanderPlay){
					
					labelDescription.SetActive (true);
					
					if(lng == "Spanish") audioES.Play();
					else  audioEN.Play();
					comanderPlay = true;
				}
				else	
				animator.SetBool("comanderEnd", true);
				
				}

			}
		
	}
	
}
