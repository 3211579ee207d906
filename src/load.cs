/*
 * Hides the banner, shows an interstitial, and then loads scene index 1 after two seconds.
 */
using UnityEngine;
using System.Collections;

public class load : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AdsManager.defaultManager.HideBanner();
		AdsManager.defaultManager.ShowAdmobInterstitial ();
		StartCoroutine (loading ());
	}
	
	IEnumerator loading () {
		 yield return new WaitForSeconds(2);

		Application.LoadLevel (1);
	}
}
