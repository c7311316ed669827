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
			// uiManager reads cash too; gameplay.LateUpdate clears it once both have seen it.
			tmer++;
		}
	    time.text= string.Empty + tmer.ToString();
    }
}
