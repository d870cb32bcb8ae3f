/*
 * Drives a main menu: a welcome panel, a five-page mountain level map with a marker over the
 * selected level, an about panel and an upgrade panel, animated with DOTween and backed by
 * PlayerPrefs. Awake reads the saved marker position, slides the map to the page holding that
 * level and seeds default preferences on the first launch. Update runs every frame: it answers
 * Escape according to menuPhase, places the marker above the level button whose index is stored in
 * "currentMarkerPos", and refreshes the required-time, best-time and upgrade-point labels. Each
 * panel is switched on or off by whether its image alpha is zero.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
public class MenuController : MonoBehaviour
{
    /// <summary>
    /// Local x positions of the map for pages 0 to 4; page n sits at 2160 - 1080 * n, so page 2 is
    /// centred at 0.
    /// </summary>
    private List<int> mapPositions = new List<int>();

    /// <summary>
    /// 0 is the welcome screen, 1 the level map, 2 the upgrade screen and 3 the about screen;
    /// Update uses it to choose what Escape does.
    /// </summary>
    public int menuPhase;

    public GameObject welcomeScreen;
    public Image welcomeScreenParent;
    public float welcomeScreenHomePos;

    public GameObject aboutScreen;
    public GameObject backButton;
    public Image aboutScreenParent;

    public Sprite musicOn, musicOff, soundOff, soundOn;
    public Sprite levelAvailable;
    public Sprite levelUnavailable;

    public GameObject carvingFill, speedFill, stabilityFill;
    public Image UpgradeScreen;
    public TextMeshProUGUI carving, speed, stability, upgradePoints;

    public int currentMap;
    public GameObject levelMap;
    public GameObject marker;
    public TextMeshProUGUI NoOfMedals;
    public TextMeshProUGUI NameOfMountain;
    public TextMeshProUGUI requierdTime;
    public TextMeshProUGUI yourTime;
    public List<float> requiredTimes;

    public int currLevelSelected;
    DateTime dt;
    public Animator anim;
    public Sprite badTime, goodTime, upgradeArrow;

    public AudioManager audioManager;
    public Image upgradeBG;
    public TextMeshProUGUI onboardingLevel;
    public GameObject upgradeButton;

    public List<MenuButtons> levels = new List<MenuButtons>();

    public Coroutine cursorMove;

    private void Awake()
    {
        // A value of 1 skips the welcome panel; it is cleared at once so the next launch shows the
        // panel again.
        if (PlayerPrefs.GetInt("fromGame") == 1)
        {
            HideWelcomeScreen();
        }

        PlayerPrefs.SetInt("fromGame", 0);
        LocalizationManager.i.init(LocalizationManager.GetApplicationSystemLanguage().ToString());

        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;

        // Durations in milliseconds, one per level index 0 to 49, read by index in UpdateMapText
        // and Update.
        requiredTimes = new List<float>() {
            27574,27673,28004,26103,28948,
            27535,27258,27716,27689,32982,
            27526,27943,28898,28730,28029,
            27026,28137,28572,27870,28596,
            27585,27918,29873,27550,31793,
            27525,28840,29483,30295,27570,
            29669,29794,34106,33351,32218,
            33602,28909,27643,28873,29127,
            28884,28910,29718,30190,28558,
            30933,43820,34643,30990,39331 
        };

        // Adds 7000 ms to each of the 50 entries, e.g. 27574 becomes 34574, which Update shows as
        // 00:34:574.
        for (int i = 0; i <= 49; i++)
        {
            requiredTimes[i] += 7000;
        }

        PlayerPrefs.SetInt("levelToLoad", PlayerPrefs.GetInt("currentMarkerPos"));
        currLevelSelected = PlayerPrefs.GetInt("currentMarkerPos");



        mapPositions.Add(2160);
        mapPositions.Add(1080);
        mapPositions.Add(0);
        mapPositions.Add(-1080);
        mapPositions.Add(-2160);

        // Each MoveRight advances one page from the current value of currentMap, so level 25 takes
        // two steps and lands on page 2 at x = 0.
        if (currLevelSelected >= 40)
        {
            MoveRight(); MoveRight(); MoveRight(); MoveRight();
        }
        else if (currLevelSelected >= 30)
        {
            MoveRight(); MoveRight(); MoveRight();
        }
        else if (currLevelSelected >= 20)
        {
            MoveRight(); MoveRight();
        }
        else if (currLevelSelected >= 10)
        {
            MoveRight();
        }

        // Runs after the map move above; on a first launch the marker key is absent, GetInt
        // returns 0 and the map stays on the first page.
        if (!PlayerPrefs.HasKey("FirstStart"))
        {
            PlayerPrefs.SetInt("currentMarkerPos", 0);
            PlayerPrefs.SetInt("FirstStart", 1);
            PlayerPrefs.SetInt("Music", 1);
            PlayerPrefs.SetInt("Sound", 1);
            PlayerPrefs.SetInt("Carving", 0);
            PlayerPrefs.SetInt("Speed", 0);
            PlayerPrefs.SetInt("Stability", 0);
            PlayerPrefs.SetInt("UpgradePoints", 0);
        }
        SetFillBars();
    }

    private void Start()
    {
        StartCoroutine(buttonPop());
        // Sorting by ID makes list index equal to level number, which Update relies on when it
        // indexes levels with "currentMarkerPos".
        levels = levels.OrderBy(x => x.ID).ToList();
        UpdateMapText(currentMap);
    }

    /// <summary>
    /// Loops for the object's lifetime: while upgrade points remain it pulses the button up and
    /// back in 0.8 s and then pauses 2 s; otherwise it polls every 0.05 s.
    /// </summary>
    public IEnumerator buttonPop()
    {
        yield return new WaitForSeconds(1);
        while (true)
        {
            if (PlayerPrefs.GetInt("UpgradePoints") > 0)
            {
                upgradeButton.transform.DOScale(1.15f, 0.4f);
                yield return new WaitForSeconds(0.4f);

                upgradeButton.transform.DOScale(1f, 0.4f);
                yield return new WaitForSeconds(0.4f);

                yield return new WaitForSeconds(2f);
            }
            else
                yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// Moves the stored marker position one level per 0.07 s until it reaches index, e.g. from 3 to
    /// 6 in three steps of about 0.21 s in all. Update reads the same key each frame, so the marker
    /// visibly passes over the levels between.
    /// </summary>
    public IEnumerator SetMarkerTo(int index)
    {
        while (PlayerPrefs.GetInt("currentMarkerPos") != index)
        {
            if (PlayerPrefs.GetInt("currentMarkerPos") < index)
            {
                PlayerPrefs.SetInt("currentMarkerPos", PlayerPrefs.GetInt("currentMarkerPos") + 1);
                yield return new WaitForSeconds(0.07f);
            }
            else
            {
                PlayerPrefs.SetInt("currentMarkerPos", PlayerPrefs.GetInt("currentMarkerPos") - 1);
                yield return new WaitForSeconds(0.07f);
            }
        }
    }
    /// <summary>
    /// Fades in the first N child images of each bar, where N is the stored stat; each bar object
    /// needs at least N children, and the text shows N out of 10.
    /// </summary>
    public void SetFillBars()
    {
        for (int i = 0; i < PlayerPrefs.GetInt("Carving"); i++)
        {
            carvingFill.transform.GetChild(i).GetComponent<Image>().DOFade(1, 0.5f);
        }
        for (int i = 0; i < PlayerPrefs.GetInt("Speed"); i++)
        {
            speedFill.transform.GetChild(i).GetComponent<Image>().DOFade(1, 0.5f);
        }
        for (int i = 0; i < PlayerPrefs.GetInt("Stability"); i++)
        {
            stabilityFill.transform.GetChild(i).GetComponent<Image>().DOFade(1, 0.5f);
        }
        speed.text = PlayerPrefs.GetInt("Speed").ToString() + "/10";
        carving.text = PlayerPrefs.GetInt("Carving").ToString() + "/10";
        stability.text = PlayerPrefs.GetInt("Stability").ToString() + "/10";
    }


    /// <summary>
    /// Fades out the first ten children of every bar, but the labels still show the stored values,
    /// so SetFillBars must run again to match bars to text.
    /// </summary>
    public void ResetFillBars()
    {
        for (int i = 0; i < 10; i++)
        {
            carvingFill.transform.GetChild(i).GetComponent<Image>().DOFade(0, 0.5f);
        }
        for (int i = 0; i < 10; i++)
        {
            speedFill.transform.GetChild(i).GetComponent<Image>().DOFade(0, 0.5f);
        }
        for (int i = 0; i < 10; i++)
        {
            stabilityFill.transform.GetChild(i).GetComponent<Image>().DOFade(0, 0.5f);
        }
        speed.text = PlayerPrefs.GetInt("Speed").ToString() + "/10";
        carving.text = PlayerPrefs.GetInt("Carving").ToString() + "/10";
        stability.text = PlayerPrefs.GetInt("Stability").ToString() + "/10";
    }
    public void HideWelcomeScreen()
    {
        menuPhase = 1;
        // The y position is recorded before the move, so ShowWelcomeScreen can return there; if
        // Show runs first it uses the field's existing value.
        welcomeScreenHomePos = welcomeScreen.transform.position.y;
        welcomeScreen.transform.DOMoveY(-1200, 0.6f);
        welcomeScreenParent.DOFade(0, 0.6f);
    }
    public void ShowWelcomeScreen()
    {
        menuPhase = 0;
        welcomeScreen.transform.DOMoveY(welcomeScreenHomePos, 0.6f);
        welcomeScreen.transform.parent.GetComponent<Image>().DOFade(1, 0.6f);
    }
    public void ShowAboutScreen()
    {
        menuPhase = 3;

        // Keeps the current x and moves only y to 0, while the backdrop fades to 0.7 alpha rather
        // than fully opaque.
        aboutScreen.transform.DOLocalMove(new Vector3(aboutScreen.transform.localPosition.x, 0), 0.6f);
        aboutScreenParent.DOFade(0.7f, 0.6f);

        backButton.transform.DOLocalMove(new Vector3(-495, backButton.transform.localPosition.y), 0.6f);
    }
    public void HideAboutScreen()
    {
        menuPhase = 0;
        // Hides by world y and moves the back button to x = -1000, whereas the show path uses
        // local positions.
        aboutScreen.transform.DOMoveY(-3000, 0.6f);
        aboutScreenParent.DOFade(0, 0.6f);

        backButton.transform.DOLocalMove(new Vector3(-1000, backButton.transform.localPosition.y), 0.6f);
    }

    /// <summary>
    /// Phase 2 is the upgrade screen's own, so Escape hides it; the about screen has phase 3.
    /// </summary>
    public void ShowUpgradeScreen()
    {
        menuPhase = 2;
        UpgradeScreen.transform.DOLocalMove(new Vector3(0, 0, 0), 0.4f);
    }
    public void HideUpgradeScreen()
    {
        // Returns to phase 1, so a second Escape brings back the welcome screen rather than
        // quitting.
        UpgradeScreen.transform.DOLocalMove(new Vector3(-1300, 0, 0), 0.4f);
        menuPhase = 1;
    }

    /// <summary>
    /// Stops at page 4, the last entry of mapPositions, so the list index stays in range.
    /// </summary>
    public void MoveRight()
    {
        if (currentMap == 4) return;
        currentMap = currentMap + 1;
        levelMap.transform.DOLocalMove(new Vector3(mapPositions[currentMap], levelMap.transform.localPosition.y), 0.7f);
        UpdateMapText(currentMap);

    }
    public void UpdateMapText(int index)
    {
        // Switches on currentMap to set the mountain name and count medals for its ten levels. A
        // level earns a medal when its saved "<index>time" value is non-zero and below
        // requiredTimes at that index; a zero value counts as no run.
        switch (currentMap)
        {
            case 0:
                {
                    NameOfMountain.text = "Bald Mountain";
                    int medals = 0;
                    for (int i = 0; i < 10; i++)
                    {
                        if (PlayerPrefs.GetFloat(i.ToString() + "time") != 0 && PlayerPrefs.GetFloat(i.ToString() + "time") < requiredTimes[i])
                        {
                            medals++;
                        }
                    }
                    NoOfMedals.text = medals.ToString() + "/10";
                    break;
                }
            case 1:
                {
                    NameOfMountain.text = "Mount Fuji";
                    int medals = 0;
                    for (int i = 10; i < 20; i++)
                    {
                        if (PlayerPrefs.GetFloat(i.ToString() + "time") != 0 && PlayerPrefs.GetFloat(i.ToString() + "time") < requiredTimes[i])
                        {
                            medals++;
                        }
                    }
                    NoOfMedals.text = medals.ToString() + "/10";

                    break;
                }
            case 2:
                {
                    NameOfMountain.text = "Matterhorn";
                    int medals = 0;
                    for (int i = 20; i < 30; i++)
                    {
                        if (PlayerPrefs.GetFloat(i.ToString() + "time") != 0 && PlayerPrefs.GetFloat(i.ToString() + "time") < requiredTimes[i])
                        {
                            medals++;
                        }
                    }
                    NoOfMedals.text = medals.ToString() + "/10";
                    break;
                }
            case 3:
                {
                    int medals = 0;
                    for (int i = 30; i < 40; i++)
                    {
                        if (PlayerPrefs.GetFloat(i.ToString() + "time") != 0 && PlayerPrefs.GetFloat(i.ToString() + "time") < requiredTimes[i])
                        {
                            medals++;
                        }
                    }
                    NoOfMedals.text = medals.ToString() + "/10";
                    NameOfMountain.text = "Mont Blanc";
                    break;
                }
            case 4:
                {
                    NameOfMountain.text = "Andes";
                    int medals = 0;
                    for (int i = 40; i < 50; i++)
                    {
                        if (PlayerPrefs.GetFloat(i.ToString() + "time") != 0 && PlayerPrefs.GetFloat(i.ToString() + "time") < requiredTimes[i])
                        {
                            medals++;
                        }
                    }
                    NoOfMedals.text = medals.ToString() + "/10";
                    break;
                }
        }

    }

    public void MoveLeft()
    {
        // Stops at page 0 so mapPositions is never indexed below zero.
        if (currentMap == 0) return;
        currentMap = currentMap - 1;
        levelMap.transform.DOLocalMove(new Vector3(mapPositions[currentMap], levelMap.transform.localPosition.y), 0.7f);
        UpdateMapText(currentMap);
    }


    /// <summary>
    /// Triggers the "load" animation and waits 0.5 s for it before loading the scene by build
    /// index.
    /// </summary>
    public IEnumerator Load(int index)
    {
        anim.SetTrigger("load");
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(index);
    }
    public int target = 60;
    private void Update()
    {
        // The list is re-sorted every frame, keeping index and ID aligned even if entries are
        // added after Start.
        levels = levels.OrderBy(x => x.ID).ToList();
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            switch (menuPhase)
            {
                case (0):
                    {
                        Application.Quit();
                        break;
                    }
                case (1):
                    {
                        ShowWelcomeScreen();
                        break;
                    }
                case (2):
                    {
                        HideUpgradeScreen();
                        break;
                    }
                case (3):
                    {
                        HideAboutScreen();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
        Debug.Log(PlayerPrefs.GetInt("currentMarkerPos"));
        // Puts the marker 0.45 world units above the selected level's button; the stored position
        // must be a valid index into levels.
        marker.transform.position = new Vector3(
            levels[PlayerPrefs.GetInt("currentMarkerPos")].gameObject.transform.position.x,
            levels[PlayerPrefs.GetInt("currentMarkerPos")].gameObject.transform.position.y + 0.45f);

        TimeSpan ts;

        // TimeSpan splits the milliseconds into fields; only minutes, seconds and milliseconds are
        // printed, so hours are not shown.
        ts = TimeSpan.FromMilliseconds(requiredTimes[currLevelSelected]);
        requierdTime.text = string.Format("{0:D2}:{1:D2}:{2:D3}", ts.Minutes, ts.Seconds, ts.Milliseconds);

        upgradePoints.text = PlayerPrefs.GetInt("UpgradePoints").ToString();

        // An unplayed level has no saved time, GetFloat returns 0 and the label reads 00:00:000.
        ts = TimeSpan.FromMilliseconds(PlayerPrefs.GetFloat(currLevelSelected.ToString() + "time"));
        yourTime.text = string.Format("{0:D2}:{1:D2}:{2:D3}", ts.Minutes, ts.Seconds, ts.Milliseconds);

        // Each panel's active state follows its image alpha, so a panel faded fully out is
        // deactivated and comes back once its alpha is above zero.
        if (welcomeScreenParent.color.a == 0)
        {
            welcomeScreenParent.gameObject.SetActive(false);
        }
        else
        {
            welcomeScreenParent.gameObject.SetActive(true);
        }
        if (aboutScreenParent.color.a == 0)
        {
            aboutScreenParent.gameObject.SetActive(false);
        }
        else
        {
            aboutScreenParent.gameObject.SetActive(true);
        }
        if (UpgradeScreen.color.a == 0)
        {
            UpgradeScreen.gameObject.SetActive(false);
        }
        else
        {
            UpgradeScreen.gameObject.SetActive(true);
        }
    }
}
