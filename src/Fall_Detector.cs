/*
 * Handles failing, pausing and the level-end buttons. A Driver entering this trigger mutes audio
 * and shows mission_failed, and half a second later f_delay calls the ads manager and nearly
 * freezes time. The restart, menu, next and resume buttons restore Time.timeScale and set or clear
 * the static is_clicked, which this class's coroutines and Complete_Dectector check before
 * freezing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Fall_Detector : MonoBehaviour {

    public GameObject mission_failed;
    public GameObject mission_paused;
    /// <summary>
    /// Static so Complete_Dectector can see that a button was pressed and suppress its
    /// interstitial and freeze.
    /// </summary>
    public static bool is_clicked;

   
	// Use this for initialization
	void Start () {
        mission_failed.SetActive(false);
        mission_paused.SetActive(false);
        AudioListener.volume = 1;
        // Restores values a previous scene may have left frozen or muted, since Time.timeScale,
        // AudioListener.volume and is_clicked are global or static.
        Time.timeScale = 1;
        is_clicked = false;
			AdsManager am=AdsManager.defaultManager;

		
	}
	
	void OnTriggerEnter(Collider obj)
    {
        if(obj.gameObject.tag == "Driver")
        {
            AudioListener.volume = 0f;
            mission_failed.SetActive(true);
            StartCoroutine(f_delay());
           
            
        }
    }
    /// <summary>
    /// Loads build index 2 without the m_delay wait; is_clicked is set first so any pending delay
    /// coroutine returns without freezing.
    /// </summary>
    public void restart()
    {
        is_clicked = true;
		
        PlayerPrefs.SetString("add", "des");
        Time.timeScale = 1f;
        PlayerPrefs.SetString("banner", "destroy");
        SceneManager.LoadScene(2);
		AdsManager.defaultManager.ShowBanner();
    }
    public void menu()
    {
        is_clicked = true;
        PlayerPrefs.SetString("add", "des");
        // Time.timeScale is restored before m_delay starts so its scaled 0.5 second wait can
        // elapse.
        Time.timeScale = 1f;
        PlayerPrefs.SetString("banner", "destroy");
        StartCoroutine(m_delay());
		AdsManager.defaultManager.HideBanner();
    }
    public void paused()
    {
        // p_delay mutes and freezes only if this panel is still shown after 0.5 seconds.
        mission_paused.SetActive(true);
       


        StartCoroutine(p_delay());
    }

    /// <summary>
    /// Clears is_clicked so later pause, fail and completion coroutines can freeze again.
    /// </summary>
    public void resume()
    {
        is_clicked = false;
        
        PlayerPrefs.SetString("add", "des");
        Time.timeScale = 1f;
        mission_paused.SetActive(false);
        AudioListener.volume = 1;
        Time.timeScale = 1;
        AdsManager.defaultManager.ShowBanner();


    }

    public void next()
    {
        is_clicked = true;
        PlayerPrefs.SetString("add", "des");
        Time.timeScale = 1f;
        PlayerPrefs.SetString("banner", "destroy");

        // Also records from_menu before the same delayed load of build index 1 that menu uses.
        PlayerPrefs.SetString("from_menu", "true");
        StartCoroutine(m_delay());
        AdsManager.defaultManager.HideBanner();
    }

    IEnumerator p_delay()
    {
        yield return new WaitForSeconds(0.5f);
        // Resumed, or a button pressed, within the half second: nothing is muted or frozen, so
        // play goes on and a pending scene load is not held.
        if (mission_paused.activeInHierarchy == false || is_clicked) yield break;
          AudioListener.volume = 0;
		AdsManager.defaultManager.HideBanner();
        if (mission_paused.activeInHierarchy == true && (is_clicked == false))
        {
			AdsManager.defaultManager.ShowUnityRewardedVideo(AdCallbackhandler);
		
        }
        Time.timeScale = 0.000001f;
    }

    IEnumerator f_delay()
    {
        yield return new WaitForSeconds(0.5f);
        // Once a button is pressed there is no freeze, which would hold m_delay's scene load.
        if (is_clicked) yield break;
		AdsManager.defaultManager.HideBanner();
        if (mission_failed.activeInHierarchy == true && (is_clicked == false))
        {
			AdsManager.defaultManager.ShowAdmob_unity();
		
        }
        Time.timeScale = 0.000001f;
    }
    /// <summary>
    /// Shared by menu and next; loads build index 1 after the wait.
    /// </summary>
    IEnumerator m_delay()
    {
        yield return new WaitForSeconds(0.5f);
		
        PlayerPrefs.SetString("banner", "destroy");
        
        SceneManager.LoadScene(1);
		
    }
   private void AdCallbackhandler(ShowResult result)
    {
        switch(result)
        {
            case ShowResult.Failed:
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Finished:
                    break;

        }
    }
}
