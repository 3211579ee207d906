/*
 * Sets up the scene for the saved level. It hides the first three paths and vehicles, then reads
 * the "level" value from PlayerPrefs, which is 0 if the key is unset. It turns on the path and
 * vehicle at that index, plus extra objects from that level's array.
 */
using UnityEngine;

public class my_ai : MonoBehaviour {
    public GameObject[] paths;
    public GameObject[] vechicles;

    public GameObject[] l2;
    public GameObject[] l3;
    public GameObject[] l4;
    public GameObject[] l5;
    public GameObject[] l6;
    public GameObject[] l7;
    public GameObject[] l8;
    public GameObject[] l9;
    public GameObject[] l10;
    public GameObject[] l11;
    public GameObject[] l12;
    public GameObject[] l13;
    public GameObject[] l14;
    public GameObject[] l15;
    public GameObject[] l16;
    void Start() {
        // The reset runs before sett, so the chosen level's path and vehicle end up active.
        all_false_path_car();
        sett(PlayerPrefs.GetInt("level"));
    }
    void Update() { }
    void all_false_path_car() {
        // Only indices 0 to 2 are hidden, so both arrays need at least three entries.
        for (int i = 0; i <= 2; i++) {
            paths[i].SetActive(false);
            vechicles[i].SetActive(false);
        }
    }
    /// <summary>
    /// The level is used directly as an index. Levels below 2 or above 20 get only a path and a
    /// vehicle.
    /// </summary>
    void sett(int i) {
        paths[i].SetActive(true);
        vechicles[i].SetActive(true);
        if (i >= 2 && i <= 6) {
            // Levels 2 to 6 enable only element 0 of their own array.
            for (int j = 0; j < 1; j++) {
                if (i == 2) {
                    l2[j].SetActive(true);
                }
                if (i == 3) {
                    l3[j].SetActive(true);
                }
                if (i == 4) {
                    l4[j].SetActive(true);
                }
                if (i == 5) {
                    l5[j].SetActive(true);
                }
                if (i == 6) {
                    l6[j].SetActive(true);
                }
            }
        } else if (i >= 7 && i <= 14) {
            // Levels 7 to 14 enable elements 0 and 1, so those arrays need two entries.
            for (int j = 0; j < 2; j++) {
                if (i == 7) {
                    l7[j].SetActive(true);
                }
                if (i == 8) {
                    l8[j].SetActive(true);
                }
                if (i == 9) {
                    l9[j].SetActive(true);
                }
                if (i == 10) {
                    l10[j].SetActive(true);
                }
                if (i == 11) {
                    l11[j].SetActive(true);
                }
                if (i == 12) {
                    l12[j].SetActive(true);
                }
                if (i == 13) {
                    l13[j].SetActive(true);
                }
                if (i == 14) {
                    l14[j].SetActive(true);
                }
            }
        } else if (i >= 15 && i <= 20) {
            // Levels 15 to 20 enable three elements. Odd levels use l15 and even levels use l16,
            // so level 17 enables l15[0] to l15[2].
            for (int j = 0; j < 3; j++) {
                if (i == 15 || i == 17 || i == 19) {
                    l15[j].SetActive(true);
                }
                if (i == 16 || i == 18 || i == 20) {
                    l16[j].SetActive(true);
                }
            }
        }
    }
}
