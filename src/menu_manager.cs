/*
 * Drives the main menu scene: it seeds saved settings on first launch, restores the saved state
 * into the UI on every launch, and lets the player browse, buy and choose among five buses, pick a
 * control mode, toggle sound and music, and start a level. All persistent state lives in
 * PlayerPrefs under string keys, and the UI is redrawn from those keys rather than held in fields,
 * so most handlers write a key and then call display or a refresh method. Start must run
 * Initalization before anything else, because it creates the keys that every other method reads.
 * Panel switching goes through all_false, which hides the five main panels before one is shown.
 * The Escape key is handled by a chain of delayed coroutines that step back one panel at a time,
 * or open the exit panel from the main menu.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
using System.Collections;

using UnityEngine.Advertisements;
using System.Diagnostics;

public class menu_manager : MonoBehaviour
{
    /// <summary>
    /// The first panel is the main screen; the other four are overlays that settings_close hides
    /// together and all_false leaves alone.
    /// </summary>
    public GameObject Main_Menu, settings_panel, privacy_panel, rating_panel, mg_panel;

    public Text cash, stars;

    /// <summary>
    /// controller is indexed 1 to 6 by the control-mode code and smof by 0 for off and 1 for on, so
    /// these arrays must be at least that long.
    /// </summary>
    public Sprite[] controller, smof;
    public Button steer, arrow, gyro, sound, music;

    public Button buy_btn, status_btn, ply_btn, buy_now_btn;
    /// <summary>
    /// st_btn[1] marks the bus in use and st_btn[0] an owned bus that is not in use; select_bus
    /// reads the sprite back to tell the two apart.
    /// </summary>
    public Sprite[] st_btn;
    public Sprite[] buses, tuning;
    public Image bus, tune;
    public Text name, price, msg;
    public GameObject lock_img, yes_img;

    public Button lft, rgt;


    public GameObject Exit_Menu, Bus_Menu, buy_panel, money_panel;

    /// <summary>
    /// Static, so it is shared by every instance and survives scene loads; right, left and myData
    /// copy the stored bus_selected value into it.
    /// </summary>
    public static int bus_index = 0;

    public GameObject Level_Menu, Loading_Menu;

    public AudioSource bg_music;
    public AudioSource btn_click;


    /// <summary>
    /// Initalization runs first because it creates the PlayerPrefs keys that the from_menu check
    /// below and every later handler read.
    /// </summary>
    void Start()
    {

        Initalization();

        // timeScale is global and persists across scene loads, so it is reset here to make the
        // menu run at normal speed whatever the previous scene left.
        Time.timeScale = 1;
        AdsManager ads = AdsManager.defaultManager;
        AdsManager.defaultManager.HideBanner();


        check = false;

        // When the stored flag is "true" the menu opens straight on the level list and clears the
        // flag, so the shortcut happens only once per setting.
        if (PlayerPrefs.GetString("from_menu") == "true")
        {
            all_false();
            Level_Menu.SetActive(true);
            PlayerPrefs.SetString("from_menu", "false");
        }
        PlayerPrefs.SetString("banner", "destroy");
        PlayerPrefs.SetString("banner_s", "show_down");
    }
    /// <summary>
    /// Debounce flag for Escape: Update sets it, and reset clears it 0.5 s after my_delay runs, so
    /// holding the key acts about once a second instead of every frame.
    /// </summary>
    bool check;
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape) && !check)
        {
            StartCoroutine(my_delay());
            check = true;
        }
    }


    public void more_Games_yes()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
    }
    public void more_Games_panel()
    {
        mg_panel.SetActive(true);
    }
    public void Privacy_policy()
    {
        privacy_panel.SetActive(true);
        btn_click.Play();
    }
    public void rating()
    {
        rating_panel.SetActive(true);
        btn_click.Play();
    }
    public void settings()
    {
        settings_panel.SetActive(true);
        btn_click.Play();
    }
    public void settings_close()
    {
        settings_panel.SetActive(false);
        privacy_panel.SetActive(false);
        rating_panel.SetActive(false);
        mg_panel.SetActive(false);
        btn_click.Play();
    }
    /// <summary>
    /// Shows the exit panel at once; the interstitial request waits 0.5 s in m_delay.
    /// </summary>
    public void Quit()
    {
        all_false();
        Exit_Menu.SetActive(true);
        btn_click.Play();
        StartCoroutine(m_delay());
    }
    public void quit_yes()
    {
        // Kills the process directly, so the application ends at once without Unity's normal
        // shutdown.
        Process.GetCurrentProcess().Kill();
    }
    public void quit_no()
    {
        all_false();
        Main_Menu.SetActive(true);
        btn_click.Play();
    }
    public void bus_selection()
    {
        all_false();
        Bus_Menu.SetActive(true);
        btn_click.Play();
    }
    public void bus_buy()
    {
        buy_panel.SetActive(true);
        btn_click.Play();
    }
    public void money_close()
    {
        money_panel.SetActive(false);
        btn_click.Play();
    }
    /// <summary>
    /// Purchase attempts disable the buy button and leave a message, so closing the panel
    /// re-enables the button and clears the text for the next attempt.
    /// </summary>
    public void buy_close()
    {
        buy_panel.SetActive(false);
        buy_now_btn.interactable = true;
        msg.text = string.Empty;
        btn_click.Play();
    }
    public void back2Main()
    {
        all_false();
        Main_Menu.SetActive(true);
        btn_click.Play();
    }
    public void back2bus()
    {
        all_false();
        Bus_Menu.SetActive(true);
        btn_click.Play();
    }
    /// <summary>
    /// Steps the stored selection up by one and redraws; the stored value is written before it is
    /// range-checked.
    /// </summary>
    public void right()
    {
        PlayerPrefs.SetInt("bus_selected", PlayerPrefs.GetInt("bus_selected") + 1);
        bus_index = PlayerPrefs.GetInt("bus_selected");

        btn_click.Play();
        // Five buses are numbered 1 to 5; if the step reached 6 the else branch writes it back to
        // 5 and disables the right arrow. Example: at 4 a press gives 5, so left stays on and
        // right turns off.
        if (bus_index <= 5)
        {
            if (PlayerPrefs.GetInt("bus_selected") == 5)
            {
                lft.interactable = true;
                rgt.interactable = false;
            }
            else { lft.interactable = true; rgt.interactable = true; }
        }
        else { PlayerPrefs.SetInt("bus_selected", PlayerPrefs.GetInt("bus_selected") - 1); lft.interactable = true; rgt.interactable = false; }
        display(PlayerPrefs.GetInt("bus_selected"));
    }
    /// <summary>
    /// Mirror of right: steps the selection down and keeps it at 1 or above, disabling the left
    /// arrow at the bottom.
    /// </summary>
    public void left()
    {
        PlayerPrefs.SetInt("bus_selected", PlayerPrefs.GetInt("bus_selected") - 1);
        bus_index = PlayerPrefs.GetInt("bus_selected");

        btn_click.Play();
        // From 1 a press gives 0, which fails this test, so the else branch restores 1 before
        // display runs.
        if (bus_index >= 1)
        {
            if (PlayerPrefs.GetInt("bus_selected") == 1)
            {
                lft.interactable = false;
                rgt.interactable = true;
            }
            else { lft.interactable = true; rgt.interactable = true; }
        }
        else { PlayerPrefs.SetInt("bus_selected", PlayerPrefs.GetInt("bus_selected") + 1); lft.interactable = false; rgt.interactable = true; }
        display(PlayerPrefs.GetInt("bus_selected"));
    }
    public void level_selection()
    {
        all_false();
        Level_Menu.SetActive(true);
        btn_click.Play();
    }
    /// <summary>
    /// Called from Start; the first-run block seeds defaults, and the four refresh calls that
    /// follow run on every launch.
    /// </summary>
    public void Initalization()
    {

        // GetString returns an empty string for a missing key, so on a fresh install this test
        // passes and the defaults are written; storing "false" at the end keeps them from
        // overwriting progress on later launches.
        if (PlayerPrefs.GetString("onces") != "false")
        {
            PlayerPrefs.SetString("sound", "on");
            PlayerPrefs.SetString("music", "on");
            PlayerPrefs.SetInt("cash", 500);

            PlayerPrefs.SetInt("stars", 0);
            PlayerPrefs.SetInt("bus_selected", 1);
            PlayerPrefs.SetInt("Bus_in_use", 1);

            PlayerPrefs.SetInt("level_selected", 1);

            PlayerPrefs.SetString("controls", "arrows");
            PlayerPrefs.SetInt("control", 1);

            PlayerPrefs.SetString("bus_1", "unlocked");
            PlayerPrefs.SetString("bus_2", "locked");
            PlayerPrefs.SetString("bus_3", "locked");
            PlayerPrefs.SetString("bus_4", "locked");
            PlayerPrefs.SetString("bus_5", "locked");

            PlayerPrefs.SetString("ad", "");
            PlayerPrefs.SetString("banner", "");
            PlayerPrefs.SetString("from_menu", "false");

            cash.text = "$" + PlayerPrefs.GetInt("cash").ToString();
            stars.text = PlayerPrefs.GetInt("stars").ToString() + "/60";
            PlayerPrefs.SetString("onces", "false");
        }

        // Order matters only in that each refresh reads the keys seeded above; all four work from
        // PlayerPrefs alone.
        myData();
        myControls();
        mySound();
        myMusic();
    }

    /// <summary>
    /// Rebuilds the main screen from storage: cash, the recomputed star total, the arrow buttons
    /// for the current bus, and the bus card.
    /// </summary>
    void myData()
    {
        all_false();
        Main_Menu.SetActive(true);

        cash.text = "$" + PlayerPrefs.GetInt("cash").ToString();

        // The star total is recomputed from the per-level keys on every launch and written back,
        // so it follows changes made elsewhere in the game.
        PlayerPrefs.SetInt("stars", count_stars());

        stars.text = PlayerPrefs.GetInt("stars").ToString() + "/60";



        bus_index = PlayerPrefs.GetInt("bus_selected");

        // These two independent checks set the arrows. For 1 left is off and right on, for 5 left
        // is on and right off, and for 2 to 4 both else branches leave both on.
        if (PlayerPrefs.GetInt("bus_selected") == 1)
        {
            lft.interactable = false;
            rgt.interactable = true;
        }
        else lft.interactable = true;

        if (PlayerPrefs.GetInt("bus_selected") == 5)
        {
            lft.interactable = true;
            rgt.interactable = false;
        }
        else rgt.interactable = true;

        display(PlayerPrefs.GetInt("bus_selected"));
    }

    /// <summary>
    /// Stores the chosen mode string, then highlights its button: the chosen button gets sprite 4,
    /// 5 or 6 and the other two get 1, 2 or 3. The numeric control key is set to 1 for arrows, 2
    /// for steering and 3 for tilt.
    /// </summary>
    public void set_controls(string cont)
    {
        PlayerPrefs.SetString("controls", cont);

        // A string matching none of the three modes is still stored, but it changes no sprite and
        // leaves the numeric key as it was.
        if (PlayerPrefs.GetString("controls") == "steering")
        {
            arrow.image.sprite = controller[2];
            gyro.image.sprite = controller[3];
            steer.image.sprite = controller[4];
            PlayerPrefs.SetInt("control", 2);
        }
        else if (PlayerPrefs.GetString("controls") == "arrows")
        {
            steer.image.sprite = controller[1];
            gyro.image.sprite = controller[3];
            arrow.image.sprite = controller[5];
            PlayerPrefs.SetInt("control", 1);
        }
        else if (PlayerPrefs.GetString("controls") == "tilt")
        {
            steer.image.sprite = controller[1];
            arrow.image.sprite = controller[2];
            gyro.image.sprite = controller[6];
            PlayerPrefs.SetInt("control", 3);
        }
    }
    /// <summary>
    /// Same mapping as set_controls but reads the stored mode at startup; it also plays the click
    /// sound in each branch.
    /// </summary>
    void myControls()
    {
        if (PlayerPrefs.GetString("controls") == "steering")
        {
            arrow.image.sprite = controller[2];
            gyro.image.sprite = controller[3];
            steer.image.sprite = controller[4];
            PlayerPrefs.SetInt("control", 2);
            btn_click.Play();
        }
        else if (PlayerPrefs.GetString("controls") == "arrows")
        {
            steer.image.sprite = controller[1];
            gyro.image.sprite = controller[3];
            arrow.image.sprite = controller[5];
            PlayerPrefs.SetInt("control", 1);
            btn_click.Play();
        }
        else if (PlayerPrefs.GetString("controls") == "tilt")
        {
            steer.image.sprite = controller[1];
            arrow.image.sprite = controller[2];
            gyro.image.sprite = controller[6];
            PlayerPrefs.SetInt("control", 3);
            btn_click.Play();
        }
    }

    /// <summary>
    /// Toggles between "on" and "off"; any other stored value matches neither branch and nothing
    /// changes.
    /// </summary>
    public void set_sound()
    {
        if (PlayerPrefs.GetString("sound") == "on")
        {
            PlayerPrefs.SetString("sound", "off");
            sound.image.sprite = smof[0];
            // AudioListener.volume is global, so this mutes every audio source, including the
            // music and the click sound.
            AudioListener.volume = 0;

        }
        else if (PlayerPrefs.GetString("sound") == "off")
        {
            PlayerPrefs.SetString("sound", "on");
            sound.image.sprite = smof[1];
            AudioListener.volume = 1;
        }
    }
    /// <summary>
    /// Applies the stored sound setting at startup without changing it.
    /// </summary>
    void mySound()
    {
        if (PlayerPrefs.GetString("sound") == "on")
        {
            sound.image.sprite = smof[1];
            AudioListener.volume = 1;
        }
        else if (PlayerPrefs.GetString("sound") == "off")
        {
            sound.image.sprite = smof[0];
            AudioListener.volume = 0;
        }
    }

    /// <summary>
    /// Unlike set_sound, this only stops or starts the background track and leaves other audio
    /// alone.
    /// </summary>
    public void set_music()
    {
        if (PlayerPrefs.GetString("music") == "on")
        {
            PlayerPrefs.SetString("music", "off");
            music.image.sprite = smof[0];
            bg_music.Stop();
        }
        else if (PlayerPrefs.GetString("music") == "off")
        {
            PlayerPrefs.SetString("music", "on");
            music.image.sprite = smof[1];
            bg_music.Play();
        }


    }
    /// <summary>
    /// Applies the stored music setting at startup, starting or stopping the track to match.
    /// </summary>
    public void myMusic()
    {
        if (PlayerPrefs.GetString("music") == "on")
        {
            music.image.sprite = smof[1];
            bg_music.Play();
        }

        else if (PlayerPrefs.GetString("music") == "off")
        {
            music.image.sprite = smof[0];
            bg_music.Stop();
        }
    }


    /// <summary>
    /// Stores the chosen level number, shows the loading panel, and loads the scene at build index
    /// 2.
    /// </summary>
    public void play_level(int lvl)
    {
        all_false();
        AdsManager.defaultManager.HideBanner();
        // The interstitial is requested before the scene load below, which is synchronous and
        // replaces this scene.
        AdsManager.defaultManager.ShowAdmobInterstitial_unity();

        PlayerPrefs.SetInt("level", lvl);
        Loading_Menu.SetActive(true);

        PlayerPrefs.SetString("banner", "destroy");
        SceneManager.LoadScene(2);
    }

    /// <summary>
    /// Hides only the five main panels; the settings, privacy, rating and more-games overlays are
    /// closed by settings_close instead.
    /// </summary>
    void all_false()
    {
        Main_Menu.SetActive(false);
        Bus_Menu.SetActive(false);
        Level_Menu.SetActive(false);
        Loading_Menu.SetActive(false);
        Exit_Menu.SetActive(false);
    }

    /// <summary>
    /// Draws the bus card for index i, which right, left and myData keep in 1 to 5, so the two
    /// sprite arrays need at least six entries.
    /// </summary>
    public void display(int i)
    {
        bus.sprite = buses[i];
        tune.sprite = tuning[i];

        // Each of the five blocks sets the name and price, then picks one of three states: locked,
        // owned and in use, or owned but not in use.
        if (i == 1)
        {
            name.text = "GreenWay";
            price.text = "Free";
            if (PlayerPrefs.GetString("bus_1") == "locked")
            {
                lock_img.SetActive(true);
                yes_img.SetActive(false);


                buy_btn.interactable = true;

                status_btn.gameObject.SetActive(false);
                ply_btn.interactable = false;
            }
            else
            {
                // Locked, with the lock shown, only buy enabled and the status button hidden, is
                // checked first; an unlocked bus counts as in use only when it matches the
                // Bus_in_use key.
                if (PlayerPrefs.GetInt("Bus_in_use") == i) // current
                {
                    lock_img.SetActive(false);
                    yes_img.SetActive(true);

                    buy_btn.interactable = false;

                    status_btn.gameObject.SetActive(true);
                    // Only the bus in use enables play; its status sprite becomes the marker
                    // select_bus checks against.
                    status_btn.image.sprite = st_btn[1];
                    ply_btn.interactable = true;
                }
                else
                {
                    lock_img.SetActive(false);
                    yes_img.SetActive(false);
                    buy_btn.interactable = false;

                    status_btn.gameObject.SetActive(true);
                    // Owned but not in use: the st_btn[0] sprite is what lets select_bus switch to
                    // this bus.
                    status_btn.image.sprite = st_btn[0];
                    ply_btn.interactable = false;
                }

            }
        }

        if (i == 2)
        {
            name.text = "Derwent";
            price.text = "$ 5500";
            if (PlayerPrefs.GetString("bus_2") == "locked")
            {
                lock_img.SetActive(true);
                yes_img.SetActive(false);


                buy_btn.interactable = true;

                status_btn.gameObject.SetActive(false);
                ply_btn.interactable = false;
            }
            else
            {
                if (PlayerPrefs.GetInt("Bus_in_use") == i) // current
                {
                    lock_img.SetActive(false);
                    yes_img.SetActive(true);
                    buy_btn.interactable = false;

                    status_btn.gameObject.SetActive(true);
                    status_btn.image.sprite = st_btn[1];
                    ply_btn.interactable = true;
                }
                else
                {
                    lock_img.SetActive(false);
                    yes_img.SetActive(false);
                    buy_btn.interactable = false;
                    status_btn.gameObject.SetActive(true);
                    status_btn.image.sprite = st_btn[0];
                    ply_btn.interactable = false;
                }
            }
        }
        if (i == 3)
        {
            name.text = "Chorus";
            price.text = "$ 12500";
            if (PlayerPrefs.GetString("bus_3") == "locked")
            {
                lock_img.SetActive(true);
                yes_img.SetActive(false);


                buy_btn.interactable = true;

                status_btn.gameObject.SetActive(false);
                ply_btn.interactable = false;
            }
            else
            {
                if (PlayerPrefs.GetInt("Bus_in_use") == i) // current
                {
                    lock_img.SetActive(false);
                    yes_img.SetActive(true);
                    buy_btn.interactable = false;

                    status_btn.gameObject.SetActive(true);
                    status_btn.image.sprite = st_btn[1];
                    ply_btn.interactable = true;
                }
                else
                {
                    lock_img.SetActive(false);
                    yes_img.SetActive(false);
                    buy_btn.interactable = false;

                    status_btn.gameObject.SetActive(true);
                    status_btn.image.sprite = st_btn[0];
                    ply_btn.interactable = false;
                }
            }
        }
        if (i == 4)
        {
            name.text = "Lion's Coach";
            price.text = "$ 20000";
            if (PlayerPrefs.GetString("bus_4") == "locked")
            {
                lock_img.SetActive(true);
                yes_img.SetActive(false);


                buy_btn.interactable = true;

                status_btn.gameObject.SetActive(false);
                ply_btn.interactable = false;
            }
            else
            {
                if (PlayerPrefs.GetInt("Bus_in_use") == i) // current
                {
                    lock_img.SetActive(false);
                    yes_img.SetActive(true);
                    buy_btn.interactable = false;

                    status_btn.gameObject.SetActive(true);
                    status_btn.image.sprite = st_btn[1];
                    ply_btn.interactable = true;
                }
                else
                {
                    lock_img.SetActive(false);
                    yes_img.SetActive(false);
                    buy_btn.interactable = false;

                    status_btn.gameObject.SetActive(true);
                    status_btn.image.sprite = st_btn[0];
                    ply_btn.interactable = false;
                }
            }
        }
        if (i == 5)
        {
            name.text = "Nimbus";
            price.text = "$ 25000";
            if (PlayerPrefs.GetString("bus_5") == "locked")
            {
                lock_img.SetActive(true);
                yes_img.SetActive(false);

                buy_btn.interactable = true;

                status_btn.gameObject.SetActive(false);
                ply_btn.interactable = false;
            }
            else
            {
                if (PlayerPrefs.GetInt("Bus_in_use") == i) // current
                {
                    lock_img.SetActive(false);
                    yes_img.SetActive(true);
                    buy_btn.interactable = false;

                    status_btn.gameObject.SetActive(true);
                    status_btn.image.sprite = st_btn[1];
                    ply_btn.interactable = true;
                }
                else
                {
                    lock_img.SetActive(false);
                    yes_img.SetActive(false);
                    buy_btn.interactable = false;

                    status_btn.gameObject.SetActive(true);
                    status_btn.image.sprite = st_btn[0];
                    ply_btn.interactable = false;
                }
            }
        }
    }
    /// <summary>
    /// Checks the level gate and then the cash for the selected bus; bus 1 has no block here, so
    /// buying it does nothing but play the click.
    /// </summary>
    public void buy_now()
    {
        int bus = PlayerPrefs.GetInt("bus_selected");
        int lvl = PlayerPrefs.GetInt("level_selected");
        int money = PlayerPrefs.GetInt("cash");
        btn_click.Play();
        if (bus == 2)
        {
            // The level gate reads the stored level_selected value; the thresholds are 4, 8, 12
            // and 16 for buses 2 to 5.
            if (lvl < 4)
            {
                msg.text = "Reach Level 4 First !";
                buy_now_btn.interactable = false;
            }
            else
            {
                if (money < 5500)
                {
                    msg.text = "Not Enough Money to Buy !";
                    buy_now_btn.interactable = false;
                }
                else
                {
                    // Example: buying bus 3 with 13000 cash and level_selected 9 passes both
                    // tests, leaving 500 cash.
                    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 5500);
                    cash.text = "$" + PlayerPrefs.GetInt("cash").ToString();
                    msg.text = "Bus Purchased !";
                    PlayerPrefs.SetString("bus_2", "unlocked");
                    // The button stays disabled after success or failure until buy_close
                    // re-enables it, so each opening of the panel allows one attempt.
                    buy_now_btn.interactable = false;

                    // Redrawing with the bus now unlocked shows it as owned but not in use, since
                    // Bus_in_use is not changed here.
                    display(bus);
                }
            }
        }
        if (bus == 3)
        {
            if (lvl < 8)
            {
                msg.text = "Reach Level 8 First !";
                buy_now_btn.interactable = false;
            }
            else
            {
                if (money < 12500)
                {
                    msg.text = "Not Enough Money to Buy !";
                    buy_now_btn.interactable = false;
                }
                else
                {
                    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 12500);
                    cash.text = "$" + PlayerPrefs.GetInt("cash").ToString();
                    msg.text = "Bus Purchased !";
                    PlayerPrefs.SetString("bus_3", "unlocked");
                    buy_now_btn.interactable = false;

                    display(bus);
                }
            }
        }
        if (bus == 4)
        {
            if (lvl < 12)
            {
                msg.text = "Reach Level 12 First !";
                buy_now_btn.interactable = false;
            }
            else
            {
                if (money < 20000)
                {
                    msg.text = "Not Enough Money to Buy !";
                    buy_now_btn.interactable = false;
                }
                else
                {
                    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 20000);
                    cash.text = "$" + PlayerPrefs.GetInt("cash").ToString();
                    msg.text = "Bus Purchased !";
                    PlayerPrefs.SetString("bus_4", "unlocked");
                    buy_now_btn.interactable = false;

                    display(bus);
                }
            }
        }
        if (bus == 5)
        {
            if (lvl < 16)
            {
                msg.text = "Reach Level 16 First !";
                buy_now_btn.interactable = false;
            }
            else
            {
                if (money < 25000)
                {
                    msg.text = "Not Enough Money to Buy !";
                    buy_now_btn.interactable = false;
                }
                else
                {
                    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 25000);
                    cash.text = "$" + PlayerPrefs.GetInt("cash").ToString();
                    msg.text = "Bus Purchased !";
                    PlayerPrefs.SetString("bus_5", "unlocked");
                    buy_now_btn.interactable = false;

                    display(bus);
                }
            }
        }
    }
    /// <summary>
    /// Makes the shown bus the one in use, but only when its status sprite says it is owned and not
    /// in use.
    /// </summary>
    public void select_bus()
    {
        btn_click.Play();
        // The sprite comparison stands in for a state check: locked buses hide the status button
        // and the bus in use shows st_btn[1], so neither passes.
        if (status_btn.image.sprite == st_btn[0])
        {
            int bus = PlayerPrefs.GetInt("bus_selected");
            PlayerPrefs.SetInt("Bus_in_use", bus);
            display(bus);
        }

    }



    /// <summary>
    /// Adds the saved values of the keys for levels 1 to 20; a key never written reads as 0 and
    /// adds nothing.
    /// </summary>
    int count_stars()
    {
        int s = 0;
        s = s + PlayerPrefs.GetInt("ls_1");
        s = s + PlayerPrefs.GetInt("ls_2");
        s = s + PlayerPrefs.GetInt("ls_3");
        s = s + PlayerPrefs.GetInt("ls_4");
        s = s + PlayerPrefs.GetInt("ls_5");
        s = s + PlayerPrefs.GetInt("ls_6");
        s = s + PlayerPrefs.GetInt("ls_7");
        s = s + PlayerPrefs.GetInt("ls_8");
        s = s + PlayerPrefs.GetInt("ls_9");
        s = s + PlayerPrefs.GetInt("ls_10");
        s = s + PlayerPrefs.GetInt("ls_11");
        s = s + PlayerPrefs.GetInt("ls_12");
        s = s + PlayerPrefs.GetInt("ls_13");
        s = s + PlayerPrefs.GetInt("ls_14");
        s = s + PlayerPrefs.GetInt("ls_15");
        s = s + PlayerPrefs.GetInt("ls_16");
        s = s + PlayerPrefs.GetInt("ls_17");
        s = s + PlayerPrefs.GetInt("ls_18");
        s = s + PlayerPrefs.GetInt("ls_19");
        s = s + PlayerPrefs.GetInt("ls_20");
        return s;
    }

    /// <summary>
    /// Opens the Android share sheet with a plain-text subject and link; it relies on Android Java
    /// interop, so it works only in an Android build.
    /// </summary>
    IEnumerator ShareAndroidText()
    {
        // Waits until the end of the current frame before building the intent.
        yield return new WaitForEndOfFrame();

        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Impossible Tracks Bus Driving");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "https://play.google.com/store/apps/details?id=com.example.busgame");

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

        // Wrapping the send intent in a chooser titled "Share Via" lets the user pick the app, and
        // Unity's current activity starts it.
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
        currentActivity.Call("startActivity", jChooser);
    }

    public void ShareGame()
    {
        StartCoroutine(ShareAndroidText());
    }

    /// <summary>
    /// Requests an interstitial 0.5 s after the exit panel opens.
    /// </summary>
    IEnumerator m_delay()
    {
        yield return new WaitForSeconds(0.5f);
        AdsManager.defaultManager.ShowHeyzapInterstitial_unity();
    }

    /// <summary>
    /// Escape handler: after 0.5 s it finds the visible panel and steps back one level, or opens
    /// the exit panel from the main menu.
    /// </summary>
    IEnumerator my_delay()
    {
        yield return new WaitForSeconds(0.5f);
        // Result 1 means the main menu or none of the three panels, 2 the bus menu and 3 the level
        // menu; my_true handles 2 and 3.
        int i = my_check();
        if (i == 1)
        {
            all_false();
            Exit_Menu.SetActive(true);
            AdsManager.defaultManager.ShowHeyzapInterstitial_unity();
        }
        my_true(i);

        StartCoroutine(reset());
    }
    /// <summary>
    /// Re-arms the Escape key 0.5 s after the step back, about one second after the press.
    /// </summary>
    IEnumerator reset()
    {
        yield return new WaitForSeconds(0.5f);
        check = false;
    }
    /// <summary>
    /// Checked in a fixed order, so if several panels were active the first match wins.
    /// </summary>
    int my_check()
    {
        // Defaults to 1, so when the exit or loading panel is showing, Escape opens the exit panel
        // again.
        int i = 1;

        if (Main_Menu.activeInHierarchy)
            i = 1;
        else if (Bus_Menu.activeInHierarchy)
            i = 2;
        else if (Level_Menu.activeInHierarchy)
            i = 3;

        return i;
    }
    /// <summary>
    /// Bus menu goes back to the main menu and level menu to the bus menu; 1 is already handled by
    /// my_delay and is ignored here.
    /// </summary>
    void my_true(int i)
    {
        if (i == 2)
        {
            all_false();
            Main_Menu.SetActive(true);
        }
        else if (i == 3)
        {
            all_false();
            Bus_Menu.SetActive(true);
        }
    }
}
