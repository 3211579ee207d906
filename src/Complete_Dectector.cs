/*
 * Rewards reaching a finish trigger. When a collider tagged Driver enters, the celebration object
 * is shown at once; 0.75 seconds later mission_passed is shown and, if the driver is still inside,
 * the level named by the PlayerPrefs key level is graded from Intializer.timer. calculate_data
 * stores a one-to-three star score under ls_N, adds cash, advances level_selected and saves. It
 * leaves the score in the static index_s, which waiting() uses to light that many entries of
 * stars. delay() then waits one more second and, unless Fall_Detector.is_clicked is set, calls the
 * ads manager and drops Time.timeScale to near zero.
 */
using UnityEngine;
using System.Collections;

public class Complete_Dectector : MonoBehaviour
{
  	/// <summary>
  	/// Activated 0.75 seconds after the driver enters, whether or not the driver is still inside
  	/// then; delay() also requires it to be active before the interstitial call.
  	/// </summary>
  	public GameObject mission_passed;
	/// <summary>
	/// True from a Driver entry until that collider leaves or waiting() pays out; it is the only
	/// gate between showing mission_passed and granting the reward.
	/// </summary>
	bool is_completed;
    /// <summary>
    /// Activated at once on entry, before the 0.75 second wait, and never hidden again by this
    /// class.
    /// </summary>
    public GameObject celebrations;
    /// <summary>
    /// Start hides entries 0 to 2, so the array needs at least three elements; waiting() shows
    /// entries 0 to index_s - 1, and index_s stays within 0 to 3 because calculate_data only writes
    /// 1, 2 or 3.
    /// </summary>
    public GameObject[] stars;
    /// <summary>
    /// Star count of the last graded level, read back from PlayerPrefs. It is static, so it
    /// outlives a scene load, which is why Start sets it back to 0.
    /// </summary>
    public static int index_s;
   
   
    /// <summary>
    /// Hides every result object and clears the shared state so a reloaded scene starts ungraded;
    /// with index_s back at 0, a level number outside 1 to 20 makes waiting() show no stars.
    /// </summary>
    void Start() {
   
        mission_passed.SetActive(false);
        is_completed = false;
        celebrations.SetActive(false);
        index_s = 0;
        stars[0].SetActive(false);
        stars[1].SetActive(false);
        stars[2].SetActive(false);

        AdsManager am=AdsManager.defaultManager;
    





    }

    /// <summary>
    /// Only colliders tagged Driver count. Each entry starts its own waiting(), so entering,
    /// leaving and entering again within 0.75 seconds leaves two coroutines running, each of which
    /// shows mission_passed.
    /// </summary>
    void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.tag == "Driver")
            {
            is_completed = true;
            celebrations.SetActive(true);

            StartCoroutine(waiting());
    }

    }

    /// <summary>
    /// Leaving before the 0.75 second wait ends cancels the reward: waiting() still shows
    /// mission_passed but skips calculate_data, the stars and delay().
    /// </summary>
    void OnTriggerExit(Collider obj)
    {
        if(obj.gameObject.tag == "Driver")
        {
            Debug.Log("Exit");
            is_completed = false;
        }
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so this only finishes promptly while Time.timeScale is
    /// near 1; after delay() has set it to 0.000001 a new wait would effectively never end.
    /// </summary>
    IEnumerator waiting()
    {
        yield return new WaitForSeconds(0.75f);
        mission_passed.SetActive(true);
        if(is_completed)
        {
            // GetInt returns 0 for a missing level key, and 0 matches no block in calculate_data,
            // so index_s keeps its previous value and nothing is saved.
            calculate_data(PlayerPrefs.GetInt("level"));
            // Lights the first index_s stars: for example, index_s 2 shows stars[0] and stars[1]
            // and leaves stars[2] hidden from Start.
            for(int i=0;i<index_s; i++)
            {
                stars[i].SetActive(true);
            }
            // Cleared so a waiting() started by another entry before this result pays nothing.
            is_completed = false;
            // delay() is started only on a paid completion, so a driver who left early triggers no
            // ad call and no freeze.
            StartCoroutine(delay());
        }
       
    }
    /// <summary>
    /// Waits one more second after the stars appear, then sets Time.timeScale to 0.000001. That
    /// stalls physics and scaled-time coroutines until something sets it back to 1, as
    /// Fall_Detector's Start and buttons do.
    /// </summary>
    IEnumerator delay()
    {
        yield return new WaitForSeconds(1f);
        // Once a Fall_Detector button is pressed there is no freeze, which would hold its scene
        // load.
        if (Fall_Detector.is_clicked) yield break;
		AdsManager.defaultManager.HideBanner();
		// The interstitial call also needs mission_passed still active in the hierarchy; the
		// freeze below happens either way.
		if(mission_passed.activeInHierarchy==true && (Fall_Detector.is_clicked==false))
		{
			AdsManager.defaultManager.ShowHeyzapInterstitial_admob();
		}
        Time.timeScale = 0.000001f;
    }
    /// <summary>
    /// Grades level i for i from 1 to 20, with one block per level that differs only in the key
    /// ls_i; any other i changes nothing. Each block picks a star count and cash bonus from
    /// Intializer.timer, moves level_selected on, copies the stars into index_s and saves.
    /// </summary>
    void calculate_data(int i)
    {
        if(i==1)
        {
    // Up to and including 100 gives 3 stars and 1500 cash, above 100 and below 200 gives 2 and
    // 1000, and 200 or more gives 1 and 500. For example, a timer of 150 writes ls_1 = 2 and
    // raises cash from 300 to 1300.
    if(Intializer.timer <= 100f)
        {
                    PlayerPrefs.SetInt("ls_1", 3);
                    // Cash is read and written back in one expression; GetInt gives 0 for a
                    // missing key, so the first reward on a fresh install sets cash to exactly the
                    // bonus.
                    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);
           
        }
    	if(Intializer.timer>100f && Intializer.timer<200f)
        {
                PlayerPrefs.SetInt("ls_1", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);
        }
        if (Intializer.timer >= 200f)
        {
                PlayerPrefs.SetInt("ls_1", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);
        }
        // level_selected moves forward only when the level just finished equals it. With
        // level_selected 4, finishing level 4 stores 5, while replaying level 2 leaves it at 4; a
        // missing key reads as 0, which never equals i here.
        int index = PlayerPrefs.GetInt("level_selected");
        if(index == i)
        {
                PlayerPrefs.SetInt("level_selected", index + 1);

        }
            // Reads back the value just written, so index_s is 1, 2 or 3 and matches what is
            // persisted; a replay replaces the stored ls_1 with the new score, higher or lower.
            index_s = PlayerPrefs.GetInt("ls_1");
            // Save writes the stars, cash and level_selected to disk together before delay()
            // freezes time.
            PlayerPrefs.Save();


        }
        // Same grading as level 1, with the result under ls_2 and level_selected moved to 3 only
        // when it was 2.
        if (i == 2)
        {
            if (Intializer.timer <= 100f)
            {
                PlayerPrefs.SetInt("ls_2", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100f && Intializer.timer < 200f)
            {
                PlayerPrefs.SetInt("ls_2", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);
            }
            if (Intializer.timer >= 200f)
            {
                PlayerPrefs.SetInt("ls_2", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);
            }
            int index = PlayerPrefs.GetInt("level_selected");
            if (index == i)
            {
                PlayerPrefs.SetInt("level_selected", index + 1);

            }
            index_s = PlayerPrefs.GetInt("ls_2");
            PlayerPrefs.Save();



        }
        // Level 3: a timer of exactly 200 falls in the last band, storing ls_3 = 1 and adding 500
        // cash.
        if (i == 3)
        {
            if (Intializer.timer <= 100f)
            {
                PlayerPrefs.SetInt("ls_3", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100f && Intializer.timer < 200f)
            {
                PlayerPrefs.SetInt("ls_3", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);
            }
            if (Intializer.timer >= 200f)
            {
                PlayerPrefs.SetInt("ls_3", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);
            }
            int index = PlayerPrefs.GetInt("level_selected");
            if (index == i)
            {
                PlayerPrefs.SetInt("level_selected", index + 1);

            }
            index_s = PlayerPrefs.GetInt("ls_3");
            PlayerPrefs.Save();



        }
        // Level 4: a timer of exactly 100 is still in the first band, storing ls_4 = 3 and adding
        // 1500.
        if (i == 4)
        {
            if (Intializer.timer <= 100f)
            {
                PlayerPrefs.SetInt("ls_4", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100f && Intializer.timer < 200f)
            {
                PlayerPrefs.SetInt("ls_4", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);
            }
            if (Intializer.timer >= 200f)
            {
                PlayerPrefs.SetInt("ls_4", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);
            }
            int index = PlayerPrefs.GetInt("level_selected");
            if (index == i)
            {
                PlayerPrefs.SetInt("level_selected", index + 1);

            }
            index_s = PlayerPrefs.GetInt("ls_4");
            PlayerPrefs.Save();



        }
        // Level 5: a timer of 199.5 is below 200, so ls_5 becomes 2 and cash grows by 1000.
        if (i == 5)
        {
            if (Intializer.timer <= 100f)
            {
                PlayerPrefs.SetInt("ls_5", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100f && Intializer.timer < 200f)
            {
                PlayerPrefs.SetInt("ls_5", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);
            }
            if (Intializer.timer >= 200f)
            {
                PlayerPrefs.SetInt("ls_5", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);
            }
            int index = PlayerPrefs.GetInt("level_selected");
            if (index == i)
            {
                PlayerPrefs.SetInt("level_selected", index + 1);

            }
            index_s = PlayerPrefs.GetInt("ls_5");
            PlayerPrefs.Save();



        }
        // Level 6 follows the same bands; finishing it with level_selected 6 stores 7.
        if (i == 6)
        {
            if (Intializer.timer <= 100f)
            {
                PlayerPrefs.SetInt("ls_6", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100f && Intializer.timer < 200f)
            {
                PlayerPrefs.SetInt("ls_6", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);
            }
            if (Intializer.timer >= 200f)
            {
                PlayerPrefs.SetInt("ls_6", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);
            }
            int index = PlayerPrefs.GetInt("level_selected");
            if (index == i)
            {
                PlayerPrefs.SetInt("level_selected", index + 1);

            }
            index_s = PlayerPrefs.GetInt("ls_6");
            PlayerPrefs.Save();



        }
        if (i == 7)
        {
            if (Intializer.timer <= 100f)
            {
                PlayerPrefs.SetInt("ls_7", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100f && Intializer.timer < 200f)
            {
                PlayerPrefs.SetInt("ls_7", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);
            }
            if (Intializer.timer >= 200f)
            {
                PlayerPrefs.SetInt("ls_7", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);
            }
            int index = PlayerPrefs.GetInt("level_selected");
            if (index == i)
            {
                PlayerPrefs.SetInt("level_selected", index + 1);

            }
            index_s = PlayerPrefs.GetInt("ls_7");
            PlayerPrefs.Save();



        }
        // Level 8: with cash 2000 and a timer of 250, ls_8 becomes 1 and cash 2500.
        if (i == 8)
        {
            if (Intializer.timer <= 100f)
            {
                PlayerPrefs.SetInt("ls_8", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100f && Intializer.timer < 200f)
            {
                PlayerPrefs.SetInt("ls_8", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);
            }
            if (Intializer.timer >= 200f)
            {
                PlayerPrefs.SetInt("ls_8", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);
            }
            int index = PlayerPrefs.GetInt("level_selected");
            if (index == i)
            {
                PlayerPrefs.SetInt("level_selected", index + 1);

            }
            index_s = PlayerPrefs.GetInt("ls_8");
            PlayerPrefs.Save();



        }
        // Level 9: the bands do not overlap, so exactly one star count and one bonus are written
        // per completion.
        if (i == 9)
        {
            if (Intializer.timer <= 100f)
            {
                PlayerPrefs.SetInt("ls_9", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100f && Intializer.timer < 200f)
            {
                PlayerPrefs.SetInt("ls_9", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);
            }
            if (Intializer.timer >= 200f)
            {
                PlayerPrefs.SetInt("ls_9", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);
            }
            int index = PlayerPrefs.GetInt("level_selected");
            if (index == i)
            {
                PlayerPrefs.SetInt("level_selected", index + 1);

            }
            index_s = PlayerPrefs.GetInt("ls_9");
            PlayerPrefs.Save();



        }
        if (i == 10)
        {
            if (Intializer.timer <= 100f)
            {
                PlayerPrefs.SetInt("ls_10", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100f && Intializer.timer < 200f)
            {
                PlayerPrefs.SetInt("ls_10", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);
            }
            if (Intializer.timer >= 200f)
            {
                PlayerPrefs.SetInt("ls_10", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);
            }
            int index = PlayerPrefs.GetInt("level_selected");
            if (index == i)
            {
                PlayerPrefs.SetInt("level_selected", index + 1);

            }
            index_s = PlayerPrefs.GetInt("ls_10");
            PlayerPrefs.Save();



        }
        // Level 11: only the ls_11 key differs from the other blocks; the cash key is shared by
        // every level.
        if (i == 11)
        {
            if (Intializer.timer <= 100f)
            {
                PlayerPrefs.SetInt("ls_11", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100f && Intializer.timer < 200f)
            {
                PlayerPrefs.SetInt("ls_11", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);
            }
            if (Intializer.timer >= 200f)
            {
                PlayerPrefs.SetInt("ls_11", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);
            }
            int index = PlayerPrefs.GetInt("level_selected");
            if (index == i)
            {
                PlayerPrefs.SetInt("level_selected", index + 1);

            }
            index_s = PlayerPrefs.GetInt("ls_11");
            PlayerPrefs.Save();



        }
        // Level 12: a timer of 100.5 leaves the first band, giving ls_12 = 2 and 1000 cash.
        if (i == 12)
        {
            if (Intializer.timer <= 100f)
            {
                PlayerPrefs.SetInt("ls_12", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100f && Intializer.timer < 200f)
            {
                PlayerPrefs.SetInt("ls_12", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);
            }
            if (Intializer.timer >= 200f)
            {
                PlayerPrefs.SetInt("ls_12", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);
            }
            int index = PlayerPrefs.GetInt("level_selected");
            if (index == i)
            {
                PlayerPrefs.SetInt("level_selected", index + 1);

            }
            index_s = PlayerPrefs.GetInt("ls_12");
            PlayerPrefs.Save();



        }
        if (i == 13)
        {
            if (Intializer.timer <= 100f)
            {
                PlayerPrefs.SetInt("ls_13", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100f && Intializer.timer < 200f)
            {
                PlayerPrefs.SetInt("ls_13", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);
            }
            if (Intializer.timer >= 200f)
            {
                PlayerPrefs.SetInt("ls_13", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);
            }
            int index = PlayerPrefs.GetInt("level_selected");
            if (index == i)
            {
                PlayerPrefs.SetInt("level_selected", index + 1);

            }
            index_s = PlayerPrefs.GetInt("ls_13");
            PlayerPrefs.Save();



        }
        // Level 14: replaying it while level_selected is 16 still pays cash and rewrites ls_14,
        // but leaves level_selected at 16.
        if (i == 14)
        {
            if (Intializer.timer <= 100f)
            {
                PlayerPrefs.SetInt("ls_14", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100f && Intializer.timer < 200f)
            {
                PlayerPrefs.SetInt("ls_14", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);
            }
            if (Intializer.timer >= 200f)
            {
                PlayerPrefs.SetInt("ls_14", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);
            }
            int index = PlayerPrefs.GetInt("level_selected");
            if (index == i)
            {
                PlayerPrefs.SetInt("level_selected", index + 1);

            }
            index_s = PlayerPrefs.GetInt("ls_14");
            PlayerPrefs.Save();



        }
        if (i == 15)
        {
            if (Intializer.timer <= 100f)
            {
                PlayerPrefs.SetInt("ls_15", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100f && Intializer.timer < 200f)
            {
                PlayerPrefs.SetInt("ls_15", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);
            }
            if (Intializer.timer >= 200f)
            {
                PlayerPrefs.SetInt("ls_15", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);
            }
            int index = PlayerPrefs.GetInt("level_selected");
            if (index == i)
            {
                PlayerPrefs.SetInt("level_selected", index + 1);

            }
            index_s = PlayerPrefs.GetInt("ls_15");
            PlayerPrefs.Save();



        }
        // Level 16 follows the same bands; index_s is set from ls_16 after the write.
        if (i == 16)
        {
            if (Intializer.timer <= 100f)
            {
                PlayerPrefs.SetInt("ls_16", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100f && Intializer.timer < 200f)
            {
                PlayerPrefs.SetInt("ls_16", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);
            }
            if (Intializer.timer >= 200f)
            {
                PlayerPrefs.SetInt("ls_16", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);
            }
            int index = PlayerPrefs.GetInt("level_selected");
            if (index == i)
            {
                PlayerPrefs.SetInt("level_selected", index + 1);

            }
            index_s = PlayerPrefs.GetInt("ls_16");
            PlayerPrefs.Save();



        }
        // Level 17: finishing it with level_selected 17 stores 18.
        if (i == 17)
        {
            if (Intializer.timer <= 100f)
            {
                PlayerPrefs.SetInt("ls_17", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100f && Intializer.timer < 200f)
            {
                PlayerPrefs.SetInt("ls_17", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);
            }
            if (Intializer.timer >= 200f)
            {
                PlayerPrefs.SetInt("ls_17", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);
            }
            int index = PlayerPrefs.GetInt("level_selected");
            if (index == i)
            {
                PlayerPrefs.SetInt("level_selected", index + 1);

            }
            index_s = PlayerPrefs.GetInt("ls_17");
            PlayerPrefs.Save();



        }
        if (i == 18)
        {
            if (Intializer.timer <= 100f)
            {
                PlayerPrefs.SetInt("ls_18", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100f && Intializer.timer < 200f)
            {
                PlayerPrefs.SetInt("ls_18", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);
            }
            if (Intializer.timer >= 200f)
            {
                PlayerPrefs.SetInt("ls_18", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);
            }
            int index = PlayerPrefs.GetInt("level_selected");
            if (index == i)
            {
                PlayerPrefs.SetInt("level_selected", index + 1);

            }
            index_s = PlayerPrefs.GetInt("ls_18");
            PlayerPrefs.Save();



        }
        // Level 19: a timer of 50 gives 3 stars and 1500 cash.
        if (i == 19)
        {
            if (Intializer.timer <= 100f)
            {
                PlayerPrefs.SetInt("ls_19", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100f && Intializer.timer < 200f)
            {
                PlayerPrefs.SetInt("ls_19", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);
            }
            if (Intializer.timer >= 200f)
            {
                PlayerPrefs.SetInt("ls_19", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);
            }
            int index = PlayerPrefs.GetInt("level_selected");
            if (index == i)
            {
                PlayerPrefs.SetInt("level_selected", index + 1);

            }
            index_s = PlayerPrefs.GetInt("ls_19");
            PlayerPrefs.Save();



        }
        // Level 20 is the last one graded: finishing it with level_selected 20 stores 21, and a
        // level key of 21 would match no block, so index_s keeps its value and nothing is saved.
        if (i == 20)
        {
            if (Intializer.timer <= 100f)
            {
                PlayerPrefs.SetInt("ls_20", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100f && Intializer.timer < 200f)
            {
                PlayerPrefs.SetInt("ls_20", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);
            }
            if (Intializer.timer >= 200f)
            {
                PlayerPrefs.SetInt("ls_20", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);
            }
            int index = PlayerPrefs.GetInt("level_selected");
            if (index == i)
            {
                PlayerPrefs.SetInt("level_selected", index + 1);

            }
            index_s = PlayerPrefs.GetInt("ls_20");
            PlayerPrefs.Save();



        }
    }
}
