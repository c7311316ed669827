using UnityEngine;
using UnityEngine.UI;
public class timer : MonoBehaviour {
    public static int tmer;
	public Text time;
	

	void Start () {
		Time.timeScale=1f ;
		gameplay.Scount=0;
		tmer=0;
        time = GetComponent<UnityEngine.UI.Text>();
       
    }
	
	void Update () {
		if (gameplay.cash)
		{
			// Clearing cash consumes it, so a later reader in the same frame sees false.
			tmer++;
			gameplay.cash=false;
		}
	    time.text= string.Empty + tmer.ToString("F1");
    }
}
