using UnityEngine;

public class SteamUpgradePanel : MonoBehaviour {
	
	private ParticleEmitter pe;
	private double lastTime;
	
	// Use this for initialization
	void Start () {
		pe = GetComponent<ParticleEmitter>();
	}
	
	// Update is called once per frame
	void Update () {
		pe.Simulate(RealTime.deltaTime);
	}
}
