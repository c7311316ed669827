/*
 * Runs the scene's level loop: it spawns environment prefabs in turn, reacts to static flags on
 * gameplay, and drives the fail, paid-resume and countdown flow. The newest environment is kept in
 * sound. Its movescene component is switched off and on together with the spawner mover, the five
 * minicraftcontrol objects, the nose effects and the spawners. A fail freezes all of these and
 * shows the video panel. resumeyes spends 300 points to start a countdown, and Update unfreezes
 * everything once GameOverText becomes active.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SceneGenerator : MonoBehaviour {

    public GameObject environment1;
    public GameObject environment2;
    public GameObject environment3;
    public GameObject sound;
    public GameObject spawnermover;
    public GameObject jetcontrol1;
    public GameObject jetcontrol2;
    public GameObject jetcontrol3;
    public GameObject jetcontrol4;
    public GameObject jetcontrol5;
    public GameObject nosefect1;
    public GameObject nosefect2;
    public GameObject nosefect3;
    public GameObject nosefect4;
    public GameObject nosefect5;
    public GameObject videopanel;
    public GameObject countdown;
    public GameObject spawner1;
    public GameObject spawner2;
    public GameObject spawner3;
    public GameObject b1;
    public GameObject b2;
    public GameObject b3;
    public GameObject b4;
    public GameObject b5;
    public GameObject cashfailpanel;
    public Text GameOverText;
    public Text highscoretext;
    /// <summary>
    /// Set by resumeyes and cleared by Update once GameOverText is active; marks a paid resume
    /// waiting to unfreeze the scene.
    /// </summary>
    private bool cdown;

    void Start()
    {
        // The saved highscore doubles as the balance resumeyes spends from, so s and the label
        // start from the same value; GetFloat yields 0 for an unset key.
        highscoretext.text = "" + PlayerPrefs.GetFloat("highscore");
        gameplay.s = PlayerPrefs.GetFloat("highscore");
        gameplay.environmentCheck = true;
        gameplay.failbool = false;

        Time.timeScale = 1;
        
        // The flag was just set, so this always runs once: the first environment goes at z = 50
        // for 150 seconds, and clearing the flag stops Update spawning another on the first frame.
        if (gameplay.environmentCheck == true)
        {
            transform.position = new Vector3(0.0f, 0.0f, 50.0f);
            sound = Instantiate(environment1, transform.position, Quaternion.identity);
            Destroy(sound, 150.0f);
            gameplay.environmentCheck = false;
        }
    }

    void Update()
    {
        // When scoreupadte is raised, this re-reads the saved value so the label and s match
        // PlayerPrefs.
        if (gameplay.scoreupadte)
        {
            highscoretext.text = "" + PlayerPrefs.GetFloat("highscore");
            gameplay.s = PlayerPrefs.GetFloat("highscore");
            gameplay.scoreupadte = false;
        }

        // Counts 1, 2 and 3 pick environment2, environment3 and environment1 at z = 10, 8.2 and 8;
        // count 3 wraps back to 0. Any other count spawns nothing, but the flag is still cleared,
        // so each raise gives at most one spawn.
        if (gameplay.environmentCheck == true)
        {
            if (gameplay.count == 1)
            {
                transform.position = new Vector3(0.0f, 0.0f, 10.0f);
                sound = Instantiate(environment2, transform.position, Quaternion.identity);
                Destroy(sound, 150.0f);

            }
            if (gameplay.count == 2)
            {
                transform.position = new Vector3(0.0f, 0.0f, 8.2f);
                sound = Instantiate(environment3, transform.position, Quaternion.identity);
                Destroy(sound, 150.0f);

            }
            if (gameplay.count == 3)
            {
                transform.position = new Vector3(0.0f, 0.0f, 8.0f);
                sound = Instantiate(environment1, transform.position, Quaternion.identity);
                Destroy(sound, 150.0f);
                gameplay.count = 0;
            }
            gameplay.environmentCheck = false;
        }

        // Runs every frame while failbool stays true, starting a fresh blastcall each frame;
        // resumeyes clears the flag.
        if (gameplay.failbool)
        {
            videopanel.SetActive(true);
            countdown.SetActive(false);
            sound.gameObject.GetComponent<movescene>().enabled = false;
            sound.gameObject.GetComponent<movescene>().enabled = false;
            sound.gameObject.GetComponent<movescene>().enabled = false;
            spawnermover.gameObject.GetComponent<movescene>().enabled = false;
            jetcontrol1.gameObject.GetComponent<minicraftcontrol>().enabled = false;
            jetcontrol2.gameObject.GetComponent<minicraftcontrol>().enabled = false;
            jetcontrol3.gameObject.GetComponent<minicraftcontrol>().enabled = false;
            jetcontrol4.gameObject.GetComponent<minicraftcontrol>().enabled = false;
            jetcontrol5.gameObject.GetComponent<minicraftcontrol>().enabled = false;

            nosefect1.SetActive(false);
            nosefect2.SetActive(false);
            nosefect3.SetActive(false);
            nosefect4.SetActive(false);
            nosefect5.SetActive(false);

            spawner1.SetActive(false);
            spawner2.SetActive(false);
            spawner3.SetActive(false);

            StartCoroutine("blastcall");

        }

        // These two checks force the current environment's movescene off during a countdown and on
        // otherwise, every frame.
        if (gameplay.cuntdown)
        {
            sound.gameObject.GetComponent<movescene>().enabled = false;
            sound.gameObject.GetComponent<movescene>().enabled = false;
            sound.gameObject.GetComponent<movescene>().enabled = false;
        }

        if (!gameplay.cuntdown)
        {
            sound.gameObject.GetComponent<movescene>().enabled = true;
            sound.gameObject.GetComponent<movescene>().enabled = true;
            sound.gameObject.GetComponent<movescene>().enabled = true;
        }

        // Once GameOverText is active and enabled, this ends the countdown and turns back on what
        // the fail froze; spawner3 returns only when count is 1.
        if (cdown == true)
        {
            if(GameOverText.isActiveAndEnabled)
            {
                gameplay.cuntdown = false;
                sound.gameObject.GetComponent<movescene>().enabled = true;
                sound.gameObject.GetComponent<movescene>().enabled = true;
                sound.gameObject.GetComponent<movescene>().enabled = true;
                spawnermover.gameObject.GetComponent<movescene>().enabled = true;
                jetcontrol1.gameObject.GetComponent<minicraftcontrol>().enabled = true;
                jetcontrol2.gameObject.GetComponent<minicraftcontrol>().enabled = true;
                jetcontrol3.gameObject.GetComponent<minicraftcontrol>().enabled = true;
                jetcontrol4.gameObject.GetComponent<minicraftcontrol>().enabled = true;
                jetcontrol5.gameObject.GetComponent<minicraftcontrol>().enabled = true;

                nosefect1.SetActive(true);
                nosefect2.SetActive(true);
                nosefect3.SetActive(true);
                nosefect4.SetActive(true);
                nosefect5.SetActive(true);

                spawner1.SetActive(true);
                spawner2.SetActive(true);

                if (gameplay.count == 1)
                {
                    spawner3.SetActive(true);
                }

                cdown = false;
            }
        }
    }

    /// <summary>
    /// Started by resumeno and cashfailpanelok; after half a second of scaled time, it resets count
    /// and raises gameplay.fail.
    /// </summary>
    IEnumerator failboolcall()
    {
        yield return new WaitForSeconds(0.5f);
        gameplay.count = 0;
        gameplay.fail = true;
    }

    public void resumeyes()
    {
        // Resuming costs 300 from s, saved back under highscore: s = 450 resumes and stores 150, s
        // = 300 resumes and leaves 0, and s = 299 shows the cash fail panel.
        if(gameplay.s >= 300f)
        {
            gameplay.s = gameplay.s - 300f;
            PlayerPrefs.SetFloat("highscore", gameplay.s);
            highscoretext.text = "" + PlayerPrefs.GetFloat("highscore");

            // Clearing failbool stops the fail branch; cdown and cuntdown keep the scene frozen
            // until GameOverText is active.
            gameplay.failbool = false;
            videopanel.SetActive(false);

            countdown.SetActive(true);
            cdown = true;            
            gameplay.cuntdown = true;
            videopanel.SetActive(false);
            
            sound.gameObject.GetComponent<movescene>().enabled = false;
            sound.gameObject.GetComponent<movescene>().enabled = false;
            sound.gameObject.GetComponent<movescene>().enabled = false;
            spawnermover.gameObject.GetComponent<movescene>().enabled = false;
            jetcontrol1.gameObject.GetComponent<minicraftcontrol>().enabled = false;
            jetcontrol2.gameObject.GetComponent<minicraftcontrol>().enabled = false;
            jetcontrol3.gameObject.GetComponent<minicraftcontrol>().enabled = false;
            jetcontrol4.gameObject.GetComponent<minicraftcontrol>().enabled = false;
            jetcontrol5.gameObject.GetComponent<minicraftcontrol>().enabled = false;

            nosefect1.SetActive(false);
            nosefect2.SetActive(false);
            nosefect3.SetActive(false);
            nosefect4.SetActive(false);
            nosefect5.SetActive(false);

            spawner1.SetActive(false);
            spawner2.SetActive(false);
            spawner3.SetActive(false);

            
        }
        else
        {
            videopanel.SetActive(false);
            cashfailpanel.SetActive(true);
        }
        
    }

    public void resumeno()
    {
        StartCoroutine("failboolcall");
    }

    public void cashfailpanelok()
    {
        StartCoroutine("failboolcall");
    }

    /// <summary>
    /// Hides the five b objects one second after the fail branch starts it.
    /// </summary>
    IEnumerator blastcall()
    {
        yield return new WaitForSeconds(1f);
        b1.SetActive(false);
        b2.SetActive(false);
        b3.SetActive(false);
        b4.SetActive(false);
        b5.SetActive(false);
    }
}
