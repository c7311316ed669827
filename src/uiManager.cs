/*
 * Keeps the running score and a five-entry high score table stored under the PlayerPrefs keys
 * Highscore1 to Highscore5. Each frame it shows fscore and adds one while gameplay.cash is set.
 * When gameplay.failbool is set after at least one point, it inserts fscore into the table once.
 * highscoreText is shown whenever fscore beats Highscore1.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiManager : MonoBehaviour {

	public Text scoreText;
	public Text highScoreText;
	public GameObject highscoreText;
	public static int fscore = 0;
	public static int rankscore;
	/// <summary>
	/// rank1 to rank5 are static scratch values for rewriting the table; rank1 is the best entry.
	/// </summary>
	public static int rank1;
	public static int rank2;
	public static int rank3;
	public static int rank4;
	public static int rank5;
	/// <summary>
	/// Set by scoring and cleared after the table update, so the update runs once per scoring
	/// streak instead of on every frame failbool is set.
	/// </summary>
	bool ranks;
	// Use this for initialization

	void Start () {
		Time.timeScale=1f ;
		fscore =0;
		ranks=false;
       
	}
	
	// Update is called once per frame
	void Update () {
        // The text is written before this frame's increment, so it shows the previous frame's
        // score.
        scoreText.text=string.Empty + fscore;
		
		if (gameplay.cash)
		{
			ranks= true;
			fscore++;
		}
		if (gameplay.failbool && ranks)
		{

			// Each branch shifts the lower entries down one place and drops the old fifth. For
			// example, with table 50,40,30,20,10 and score 35, the first two tests fail and the
			// third passes, giving 50,40,35,30,20. Absent keys read as 0, so on an empty table any
			// positive score takes the top slot.
			if (fscore > PlayerPrefs.GetInt("Highscore1"))
			{
				rank5=PlayerPrefs.GetInt("Highscore4");
				rank4=PlayerPrefs.GetInt("Highscore3");
				rank3=PlayerPrefs.GetInt("Highscore2");
				rank2=PlayerPrefs.GetInt("Highscore1");
				rank1=fscore;
				PlayerPrefs.SetInt("Highscore1", rank1);
				PlayerPrefs.SetInt("Highscore2", rank2);
				PlayerPrefs.SetInt("Highscore3", rank3);
				PlayerPrefs.SetInt("Highscore4", rank4);
				PlayerPrefs.SetInt("Highscore5", rank5);
			}
			else if (fscore< PlayerPrefs.GetInt("Highscore1") && fscore > PlayerPrefs.GetInt("Highscore2") )
			{
				rank5=PlayerPrefs.GetInt("Highscore4");
				rank4=PlayerPrefs.GetInt("Highscore3");
				rank3=PlayerPrefs.GetInt("Highscore2");
				rank1=PlayerPrefs.GetInt("Highscore1");
				rank2=fscore;
				PlayerPrefs.SetInt("Highscore1", rank1);
				PlayerPrefs.SetInt("Highscore2", rank2);
				PlayerPrefs.SetInt("Highscore3", rank3);
				PlayerPrefs.SetInt("Highscore4", rank4);
				PlayerPrefs.SetInt("Highscore5", rank5);
			}
			else  if (fscore < PlayerPrefs.GetInt("Highscore1") && fscore <PlayerPrefs.GetInt("Highscore2") && fscore> PlayerPrefs.GetInt("Highscore3"))
			{
				rank5=PlayerPrefs.GetInt("Highscore4");
				rank4=PlayerPrefs.GetInt("Highscore3");
				rank2=PlayerPrefs.GetInt("Highscore2");
				rank1=PlayerPrefs.GetInt("Highscore1");
				rank3=fscore;
				PlayerPrefs.SetInt("Highscore1", rank1);
				PlayerPrefs.SetInt("Highscore2", rank2);
				PlayerPrefs.SetInt("Highscore3", rank3);
				PlayerPrefs.SetInt("Highscore4", rank4);
				PlayerPrefs.SetInt("Highscore5", rank5);
			}
			else if (fscore < PlayerPrefs.GetInt("Highscore1") && fscore <PlayerPrefs.GetInt("Highscore2") && fscore <PlayerPrefs.GetInt("Highscore3")&& fscore > PlayerPrefs.GetInt("Highscore4"))
			{
				rank5=PlayerPrefs.GetInt("Highscore4");
				rank3=PlayerPrefs.GetInt("Highscore3");
				rank2=PlayerPrefs.GetInt("Highscore2");
				rank1=PlayerPrefs.GetInt("Highscore1");
				rank4=fscore;
				PlayerPrefs.SetInt("Highscore1", rank1);
				PlayerPrefs.SetInt("Highscore2", rank2);
				PlayerPrefs.SetInt("Highscore3", rank3);
				PlayerPrefs.SetInt("Highscore4", rank4);
				PlayerPrefs.SetInt("Highscore5", rank5);
			}
			else if (fscore<PlayerPrefs.GetInt("Highscore1") && fscore <PlayerPrefs.GetInt("Highscore2") && fscore < PlayerPrefs.GetInt("Highscore3")&& fscore<PlayerPrefs.GetInt("Highscore4") && fscore>PlayerPrefs.GetInt("Highscore5"))
			{
				
				rank1=PlayerPrefs.GetInt("Highscore1");
				rank2=PlayerPrefs.GetInt("Highscore2");
				rank3=PlayerPrefs.GetInt("Highscore3");
				rank4=PlayerPrefs.GetInt("Highscore4");
				rank5=fscore;
				PlayerPrefs.SetInt("Highscore1", rank1);
				PlayerPrefs.SetInt("Highscore2", rank2);
				PlayerPrefs.SetInt("Highscore3", rank3);
				PlayerPrefs.SetInt("Highscore4", rank4);
				PlayerPrefs.SetInt("Highscore5", rank5);
			}

			// A score equal to a stored entry fails every strict test above, so no insertion
			// happens. After an insertion fscore matches the entry just written, so this also runs
			// then; it writes the five stored values back unchanged.
			if (fscore == PlayerPrefs.GetInt("Highscore1")||fscore == PlayerPrefs.GetInt("Highscore2")||fscore == PlayerPrefs.GetInt("Highscore3")||fscore == PlayerPrefs.GetInt("Highscore4")||fscore == PlayerPrefs.GetInt("Highscore5"))
			{
				
				rank1=PlayerPrefs.GetInt("Highscore1");
				rank2=PlayerPrefs.GetInt("Highscore2");
				rank3=PlayerPrefs.GetInt("Highscore3");
				rank4=PlayerPrefs.GetInt("Highscore4");
				rank5=PlayerPrefs.GetInt("Highscore5");
				PlayerPrefs.SetInt("Highscore1", rank1);
				PlayerPrefs.SetInt("Highscore2", rank2);
				PlayerPrefs.SetInt("Highscore3", rank3);
				PlayerPrefs.SetInt("Highscore4", rank4);
				PlayerPrefs.SetInt("Highscore5", rank5);
			}
			ranks=false;
		}

		// Checked every frame, so the object appears as soon as the running score passes the
		// stored best, before the run ends.
		if (fscore > PlayerPrefs.GetInt("Highscore1"))
		{
			highscoreText.SetActive(true);	

		}

	}
	
}
