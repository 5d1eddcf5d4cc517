using UnityEngine;

public class UpdateMoney : MonoBehaviour {

    private UILabel moneyLabel;
                
	void Start () {
        moneyLabel = GetComponent<UILabel>();
        
	}
	
	// Update is called once per frame
	void Update () {
        moneyLabel.text = " " + GameSettings.Points.ToString();
	}
}
