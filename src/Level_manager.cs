/*
 * Drives a two-page level-select screen. Levels 1 to 10 sit on group1 and levels 11 to 20 on
 * group2. Start opens the page containing the saved "level_selected" and then unlocks buttons up
 * to that level. Unlocked buttons show their own sprites and the stars saved under "ls_N". Locked
 * buttons show level_img[0]. right and left flip pages, always disabling the arrow that points
 * toward the page already shown.
 */
using UnityEngine;
using UnityEngine.UI;
public class Level_manager : MonoBehaviour {
	public Button l_btn;
	public Button r_btn;
	public GameObject group1;
	public GameObject group2;

	public static int last_opened_level;
	/// <summary>
	/// This is overwritten by each get_stars call, so it holds the count of the last level read.
	/// </summary>
	public static int level_stars;
	public Button[] level_btn;
	public Sprite[] level_img;

	public GameObject[] stars_1;
	public GameObject[] stars_2;
	public GameObject[] stars_3;
	public GameObject[] stars_4;
	public GameObject[] stars_5;
	public GameObject[] stars_6;
	public GameObject[] stars_7;
	public GameObject[] stars_8;
	public GameObject[] stars_9;
	public GameObject[] stars_10;
	public GameObject[] stars_11;
	public GameObject[] stars_12;
	public GameObject[] stars_13;
	public GameObject[] stars_14;
	public GameObject[] stars_15;
	public GameObject[] stars_16;
	public GameObject[] stars_17;
	public GameObject[] stars_18;
	public GameObject[] stars_19;
	public GameObject[] stars_20;

	// Use this for initialization
	void Start () {
		// A missing key reads as 0, which opens the first page.
		if (PlayerPrefs.GetInt ("level_selected") <= 10) {
			group1.SetActive (true);
			group2.SetActive (false);
			l_btn.interactable = false;
			r_btn.interactable = true;
		} else {
			group1.SetActive (false);
			group2.SetActive (true);
			l_btn.interactable = true;
			r_btn.interactable = false;
		}

		check_set (PlayerPrefs.GetInt ("level_selected"));
		AdsManager.defaultManager.HideBanner();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void right(){
		group1.SetActive (false);
		group2.SetActive (true);
		l_btn.interactable = true;
		r_btn.interactable = false;
		
	}
	public void left(){
		group1.SetActive (true);
		group2.SetActive (false);
		l_btn.interactable = false;
		r_btn.interactable = true;
	}

	void check_set(int ls){
		// Index 0 of level_btn and level_img is never used as a level, so both arrays need 21
		// entries.
		for (int i = 1; i <= 20; i++) {
			// For example, ls = 3 enables levels 1 to 3 with their own sprites and stars, and
			// locks levels 4 to 20.
			if (i <= ls) {
				level_btn[i].interactable = true;
				level_btn [i].image.sprite = level_img [i];
				get_stars (i);
			}
			else if (i != 1) {
				level_btn [i].interactable = false;
				level_btn [i].image.sprite = level_img [0];
			}
		}
	}

	/// <summary>
	/// This activates the first N star objects of level i, where N is read from "ls_i". For
	/// example, ls_5 = 2 shows stars_5[0] and stars_5[1]. Nothing is deactivated, and N must not
	/// exceed the array length.
	/// </summary>
	void get_stars(int i){
		if (i == 1) {
			level_stars = PlayerPrefs.GetInt ("ls_1");
			for (int k = 0; k < level_stars; k++) {
				stars_1 [k].SetActive (true);
			}
		}
		if (i == 2) {
			level_stars = PlayerPrefs.GetInt ("ls_2");
			for (int k = 0; k < level_stars; k++) {
				stars_2 [k].SetActive (true);
			}
		}
		if (i == 3) {
			level_stars = PlayerPrefs.GetInt ("ls_3");
			for (int k = 0; k < level_stars; k++) {
				stars_3 [k].SetActive (true);
			}
		}
		if (i == 4) {
			level_stars = PlayerPrefs.GetInt ("ls_4");
			for (int k = 0; k < level_stars; k++) {
				stars_4 [k].SetActive (true);
			}
		}
		if (i == 5) {
			level_stars = PlayerPrefs.GetInt ("ls_5");
			for (int k = 0; k < level_stars; k++) {
				stars_5 [k].SetActive (true);
			}
		}
		if (i == 6) {
			level_stars = PlayerPrefs.GetInt ("ls_6");
			for (int k = 0; k < level_stars; k++) {
				stars_6 [k].SetActive (true);
			}
		}
		if (i == 7) {
			level_stars = PlayerPrefs.GetInt ("ls_7");
			for (int k = 0; k < level_stars; k++) {
				stars_7 [k].SetActive (true);
			}
		}
		if (i == 8) {
			level_stars = PlayerPrefs.GetInt ("ls_8");
			for (int k = 0; k < level_stars; k++) {
				stars_8 [k].SetActive (true);
			}
		}
		if (i == 9) {
			level_stars = PlayerPrefs.GetInt ("ls_9");
			for (int k = 0; k < level_stars; k++) {
				stars_9 [k].SetActive (true);
			}
		}
		if (i == 10) {
			level_stars = PlayerPrefs.GetInt ("ls_10");
			for (int k = 0; k < level_stars; k++) {
				stars_10 [k].SetActive (true);
			}
		}
		if (i == 11) {
			level_stars = PlayerPrefs.GetInt ("ls_11");
			for (int k = 0; k < level_stars; k++) {
				stars_11 [k].SetActive (true);
			}
		}
		if (i == 12) {
			level_stars = PlayerPrefs.GetInt ("ls_12");
			for (int k = 0; k < level_stars; k++) {
				stars_12 [k].SetActive (true);
			}
		}
		if (i == 13) {
			level_stars = PlayerPrefs.GetInt ("ls_13");
			for (int k = 0; k < level_stars; k++) {
				stars_13 [k].SetActive (true);
			}
		}
		if (i == 14) {
			level_stars = PlayerPrefs.GetInt ("ls_14");
			for (int k = 0; k < level_stars; k++) {
				stars_14 [k].SetActive (true);
			}
		}
		if (i == 15) {
			level_stars = PlayerPrefs.GetInt ("ls_15");
			for (int k = 0; k < level_stars; k++) {
				stars_15 [k].SetActive (true);
			}
		}
		if (i == 16) {
			level_stars = PlayerPrefs.GetInt ("ls_16");
			for (int k = 0; k < level_stars; k++) {
				stars_16 [k].SetActive (true);
			}
		}
		if (i == 17) {
			level_stars = PlayerPrefs.GetInt ("ls_17");
			for (int k = 0; k < level_stars; k++) {
				stars_17 [k].SetActive (true);
			}
		}
		if (i == 18) {
			level_stars = PlayerPrefs.GetInt ("ls_18");
			for (int k = 0; k < level_stars; k++) {
				stars_18 [k].SetActive (true);
			}
		}
		if (i == 19) {
			level_stars = PlayerPrefs.GetInt ("ls_19");
			for (int k = 0; k < level_stars; k++) {
				stars_19 [k].SetActive (true);
			}
		}
		if (i == 20) {
			level_stars = PlayerPrefs.GetInt ("ls_20");
			for (int k = 0; k < level_stars; k++) {
				stars_20 [k].SetActive (true);
			}
		}
	}
}
