/*
 * Builds a race level when the scene starts and runs its countdown. Start reads the saved "level"
 * index, instantiates that level's road prefabs under levels, moves the start and end models to
 * that level's points, and picks a random skybox and weather. Each frame, Update turns the seconds
 * since scene load into a 3-2-1-GO countdown and an elapsed-time readout. When the countdown
 * passes GO, it swaps main for not_main and stops the audio. The public static timer is
 * overwritten every frame.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class Intializer : MonoBehaviour {
	public Transform levels;

	public GameObject start_model;
	public GameObject end_model;
	public Transform[] start_point;
	public Transform[] end_point;

	public Material[] skybox;
	public GameObject[] wheather;

	public GameObject[] road_network;
	private int lvl_index;
	private int whe_index;
	private int sky_index;

	public Light sun;
	public bool ii;

	public static float timer;
	private int my_time;

	public Text time;
	public GameObject main;
	public GameObject not_main;
	public Text three;
	public AudioSource g;


	void Start () {


		// timeScale persists across scene loads, so this undoes any pause left by an earlier
		// scene.
		Time.timeScale = 1;
		// A missing key returns 0, which matches no set_road branch, so no road is built.
		lvl_index = PlayerPrefs.GetInt ("level");
		set_road (lvl_index);
		set_all_positions (lvl_index);
		// The integer Random.Range excludes its upper bound, so this gives 1 to 6 and skybox[0] is
		// never chosen.
		sky_index = Random.Range (1, 7);
		RenderSettings.skybox = skybox [sky_index];
		// This gives 1 to 3, exactly the values that set_wheather handles.
		whe_index = Random.Range (1, 4);
		set_wheather (whe_index);
		main.SetActive (true);
		not_main.SetActive (false);
		g.Play ();

		AdsManager.defaultManager.ShowBanner ();
		PlayerPrefs.SetString ("banner", "destroy");
		PlayerPrefs.SetString ("banner_s", "show_top");

	}
	
	// Update is called once per frame
	void Update () {
		
		// The time counts from this scene's load, so it restarts whenever the level is reloaded.
		timer = Time.timeSinceLevelLoad;
		my_time =(int) timer;
	
		// Truncated seconds give "3", "2", "1", then "0" at 3.x seconds and "-1" at 4.x seconds.
		three.text = (3 - my_time).ToString ();

		// This is checked before the "0" case and fires on every frame during the fifth second,
		// not only once.
		if (three.text == "-1") {
			three.text = "GO";
			main.SetActive (false);
			not_main.SetActive (true);
			g.Stop ();
		}
		if (three.text == "0") {
			three.text ="GO";
		}
		// The readout is offset so it shows 0 at the moment main is swapped out (4.x seconds), and
		// it is negative before that.
		time.text = (my_time-4).ToString();
	
	}

	/// <summary>
	/// Levels come in pairs: levels 2k-1 and 2k use road_network[k] for k from 1 to 7, so level 9
	/// gets [5]. Levels 15 to 20 share [8] and add [9], [10] or [11]. Any other value instantiates
	/// nothing.
	/// </summary>
	void set_road(int i){
		if (i == 1 || i == 2) {
			GameObject go = Instantiate (road_network [1]);
			// Assigning parent keeps the prefab's world pose, so the local reset below is what
			// aligns it with the levels origin.
			go.transform.parent = levels;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
		} else if (i == 3 || i == 4) {
			GameObject go = Instantiate (road_network [2]); 
			go.transform.parent = levels;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
		} else if (i == 5 || i == 6) {
			GameObject go = Instantiate (road_network [3]);
			go.transform.parent = levels;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
		}

		else if (i == 7|| i == 8) {
			GameObject go = Instantiate (road_network [4]);
			go.transform.parent = levels;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
		}

		else if (i == 9|| i == 10) {
			GameObject go = Instantiate (road_network [5]);
			go.transform.parent = levels;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
		}

		else if (i == 11|| i == 12) {
			GameObject go = Instantiate (road_network [6]);
			go.transform.parent = levels;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
		}
		else if (i == 13|| i == 14) {
			GameObject go = Instantiate (road_network [7]);
			go.transform.parent = levels;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
		}

		else if (i == 15|| i == 16) {
			GameObject go = Instantiate (road_network [8]);
			go.transform.parent = levels;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
		GameObject go_ = Instantiate (road_network [9]);
			go_.transform.parent = levels;
			go_.transform.localPosition = Vector3.zero;
			go_.transform.localRotation = Quaternion.identity;
		}

		else if (i == 17|| i == 18) {
			GameObject go = Instantiate (road_network [8]);
			go.transform.parent = levels;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
		GameObject go2 = Instantiate (road_network [10]);
			go2.transform.parent = levels;
			go2.transform.localPosition = Vector3.zero;
			go2.transform.localRotation = Quaternion.identity;
		}

		else if (i == 19|| i == 20) {
			GameObject go = Instantiate (road_network [8]);
			go.transform.parent = levels;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
		GameObject go3 = Instantiate (road_network [11]);
			go3.transform.parent = levels;
			go3.transform.localPosition = Vector3.zero;
			go3.transform.localRotation = Quaternion.identity;
		}
	}

	void all_false(){
		// This touches indices 0 to 11, so road_network needs at least 12 entries.
		for (int i = 0; i <= 11; i++) {
			road_network [i].SetActive (false);
		}
	}
	void set_all_positions(int i){

		// The level number indexes the arrays directly, so level 20 needs 21 entries in each.
		start_model.transform.position = start_point [i].position;
		start_model.transform.rotation = start_point [i].rotation;
		end_model.transform.position = end_point [i].position;
		end_model.transform.rotation = end_point [i].rotation;


	}

	void set_wheather(int i){
		// Only indices 1 to 3 are managed. Any other value leaves every weather object as it was.
		if (i == 1) {
			wheather [1].SetActive (true);
			wheather [2].SetActive (false);
			wheather [3].SetActive (false);
		} else if (i == 2) {
			wheather [1].SetActive (false);
			wheather [2].SetActive (true);
			wheather [3].SetActive (false);
		} else if (i == 3) {
			wheather [1].SetActive (false);
			wheather [2].SetActive (false);
			wheather [3].SetActive (true);
		}
	}
}
