/*
 * Runs a level's timer, pause menu and finish screen. Awake fills the per-level target times and
 * leaves play paused; once gamePaused is cleared, Update adds frame time to milis and displays it,
 * and it freezes the timer and mutes the move loop whenever play is paused or ended. GameFinished
 * compares milis with the target for PlayerPrefs "levelToLoad" and saves marker position, upgrade
 * points and best time. Load is a coroutine that other components also start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using DG.Tweening;
using TMPro;

public class GameController : MonoBehaviour
{
    public Animator anim;

    TimeSpan ts = TimeSpan.FromMilliseconds(0);
    /// <summary>
    /// Elapsed play time in milliseconds.
    /// </summary>
    public double milis;

    public TextMeshProUGUI yourTime;

    public Image pauseBg;
    public GameObject pause;

    public Sprite musicon, musicOff, soundOff, soundOn;

    public bool gamePaused;
    public bool gameEnded;
    public GameObject finishScreen, wrongSide;
    public TextMeshProUGUI levelCompleted;
    /// <summary>
    /// Target time in milliseconds for each level index 0 to 49.
    /// </summary>
    public List<float> requiredTimes;
    public TextMeshProUGUI yourTimeFinish, bestTime;
    public GameObject nextButton, Onboarding;
    public AudioManager audioManager;
    public ParticleSystem ps;
    System.Random rnd = new System.Random();
    public bool CameraShake;
    public Camera mainCam;
    public TextMeshProUGUI onboardingLevel;

    void Awake() {
        PlayerPrefs.SetInt("fromGame", 1);
        CameraShake = false;

        var em = ps.emission;
        // System.Random.Next excludes its upper bound, so the rate is 50 to 199.
        em.rateOverTime = rnd.Next(50, 200);

        onboardingLevel.text = LocalizationManager.i.GetText("Level").ToUpper() + " " + (PlayerPrefs.GetInt("levelToLoad") + 1).ToString();

        // vSync is turned off so that targetFrameRate takes effect.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;

        //Setting required times
        requiredTimes = new List<float> { 27574f, 27673f, 28004f, 26103f, 28948f, 27535f, 27258f, 27716f, 27689f, 32982f,
            27526f, 27943f, 28898f, 28730f, 28029f, 27026f, 28137f, 28572f, 27870f, 28596f,
            27585f, 27918f, 29873f, 27550f, 31793f, 27525f, 28840f, 29483f, 30295f, 27570f,
            29669f, 29794f, 34106f, 33351f, 32218f, 33602f, 28909f, 27643f, 28873f, 29127f,
            28884f, 28910f, 29718f, 30190f, 28558f, 30933f, 43820f, 34643f, 30990f, 39331f};

        // Adds 7000 ms to all 50 entries; for level 0 the target becomes 27574 + 7000 = 34574 ms,
        // shown as 00:34:574.
        for (int i = 0; i <= 49; i++)
        {
            requiredTimes[i] += 7000f;
        }

        // Cleared by HidePause or by the steering and tutorial buttons in GameButtons.
        gamePaused = true;
        gameEnded = false;
        StartCoroutine(cameraShake());
    }

    /// <summary>
    /// Polls CameraShake every 0.01 s; while it is true, each pass moves the camera from the origin
    /// through (20,-20), (0,-20), (0,0), (-20,20), (0,20), (-20,20), 0.03 s apart, then snaps x and
    /// y back to 0, so the camera's resting local position must be the origin.
    /// </summary>
    public IEnumerator cameraShake() {
        while (true) {
            while (!CameraShake) {
                
                yield return new WaitForSeconds(0.01f);
            }

            mainCam.transform.localPosition = new Vector3(mainCam.transform.localPosition.x + 20, mainCam.transform.localPosition.y - 20, mainCam.transform.localPosition.z);
            yield return new WaitForSeconds(0.03f);
            mainCam.transform.localPosition = new Vector3(mainCam.transform.localPosition.x - 20, mainCam.transform.localPosition.y, mainCam.transform.localPosition.z);
            yield return new WaitForSeconds(0.03f);
            mainCam.transform.localPosition = new Vector3(mainCam.transform.localPosition.x, mainCam.transform.localPosition.y + 20, mainCam.transform.localPosition.z);
            yield return new WaitForSeconds(0.03f);
            mainCam.transform.localPosition = new Vector3(mainCam.transform.localPosition.x - 20, mainCam.transform.localPosition.y + 20, mainCam.transform.localPosition.z);
            yield return new WaitForSeconds(0.03f);
            mainCam.transform.localPosition = new Vector3(mainCam.transform.localPosition.x + 20, mainCam.transform.localPosition.y, mainCam.transform.localPosition.z);
            yield return new WaitForSeconds(0.03f);
            mainCam.transform.localPosition = new Vector3(mainCam.transform.localPosition.x - 20, mainCam.transform.localPosition.y, mainCam.transform.localPosition.z);
            yield return new WaitForSeconds(0.03f);
            mainCam.transform.localPosition = new Vector3(0, 0, mainCam.transform.localPosition.z);
        }
    }

    void OnApplicationPause(bool pause)
    {
        // Opens the pause menu only while a level is running.
        if (!gamePaused)
        {
            if (!gameEnded)
            {
                ShowPause();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            if (!gameEnded) {
                if (!gamePaused)
                {
                    ShowPause();
                }
                else if (gamePaused)
                {
                    HidePause();
                }
            }
        }

        // The overlay is disabled only when its alpha is exactly 0, where HidePause's fade ends,
        // so it stays visible during the fade.
        if (pauseBg.color.a == 0)
        {
            pauseBg.gameObject.SetActive(false);
        }
        else {
            pauseBg.gameObject.SetActive(true);
        }

        // Returning early keeps milis frozen and the move loop muted while paused or after the
        // finish.
        if (gamePaused || gameEnded)
        {
            audioManager.StopMoveLoop();
            return;
        }
        audioManager.playMoveLoop();

        milis += Time.deltaTime * 1000;
        ts = TimeSpan.FromMilliseconds(milis);
        // E.g. milis 83456 is shown as 01:23:456.
        yourTime.text = String.Format("{0:D2}:{1:D2}:{2:D3}", ts.Minutes, ts.Seconds, ts.Milliseconds);
    }

    public void GameFinished()
    {
        audioManager.Play(audioManager.Win_Result);
        levelCompleted.text = LocalizationManager.i.GetText("Level").ToUpper() + " " + (PlayerPrefs.GetInt("levelToLoad") + 1).ToString();
        gameEnded = true;
        pauseBg.DOFade(0.7f, 0.6f);
        // The marker starts at the played level and moves one further only on a pass that isn't on
        // the last level (49).
        PlayerPrefs.SetInt("currentMarkerPos", PlayerPrefs.GetInt("levelToLoad"));
        finishScreen.transform.DOLocalMove(new Vector3(0, 0, 0), 0.4f);


        TimeSpan timerequired = TimeSpan.FromMilliseconds(requiredTimes[PlayerPrefs.GetInt("levelToLoad")]);
        // The bestTime label shows the level's target time.
        bestTime.text = String.Format("{0:D2}:{1:D2}:{2:D3}", timerequired.Minutes, timerequired.Seconds, timerequired.Milliseconds);


        TimeSpan finishTime = TimeSpan.FromMilliseconds(milis);
        yourTimeFinish.text = String.Format("{0:D2}:{1:D2}:{2:D3}", finishTime.Minutes, finishTime.Seconds, finishTime.Milliseconds);

        //Next level if milis are good, current pos++
        if (timerequired.TotalMilliseconds < finishTime.TotalMilliseconds)
        {
            // Reached only when the finish is slower than the target, e.g. 35000 ms against 34574
            // ms; an equal time passes.
            yourTimeFinish.color = Color.red;
            nextButton.GetComponent<Image>().DOFade(0.4f, 0f);
            nextButton.GetComponent<Button>().enabled = false;
            nextButton.transform.GetChild(0).gameObject.GetComponent<Image>().DOFade(0.4f, 0f);
        }
        else {
            if (PlayerPrefs.GetInt("levelToLoad") != 49)
            {
                PlayerPrefs.SetInt("currentMarkerPos", PlayerPrefs.GetInt("currentMarkerPos") + 1);
            }
            // Odd level indexes award one upgrade point, only once each, remembered under a key
            // such as "UpgradeGot3".
            if (PlayerPrefs.GetInt("levelToLoad") % 2 == 1 && PlayerPrefs.GetInt("UpgradeGot" + PlayerPrefs.GetInt("levelToLoad")) != 1)
            {
                PlayerPrefs.SetInt("UpgradePoints", PlayerPrefs.GetInt("UpgradePoints")+1);
                PlayerPrefs.SetInt("UpgradeGot" + PlayerPrefs.GetInt("levelToLoad"), 1);
            }
        }

        //Check if any bests are made
        if (milis < PlayerPrefs.GetFloat(PlayerPrefs.GetInt("levelToLoad") + "time") || PlayerPrefs.GetFloat(PlayerPrefs.GetInt("levelToLoad") + "time") == 0) {
            // A saved 0 means no best yet, so the first finish is stored whether or not it passed;
            // later ones only if faster. Key example: "3time".
            PlayerPrefs.SetFloat(PlayerPrefs.GetInt("levelToLoad") + "time", (float)milis);
        }

        if (PlayerPrefs.GetInt("levelToLoad") == 49)
        {
            nextButton.GetComponent<Image>().DOFade(0.4f, 0f);
            nextButton.GetComponent<Button>().enabled = false;
            nextButton.transform.GetChild(0).gameObject.GetComponent<Image>().DOFade(0.4f, 0f);
        }
    }

    public IEnumerator WrongSide() {
        wrongSide.transform.DOScale(1, 0.4f);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine(Load(1));
    }

    public void ShowPause() {
        gamePaused = true;
        pauseBg.DOFade(0.7f, 0.6f);
        pause.transform.DOScale(1f, 0.6f);
    }
    public void HidePause()
    {
        gamePaused = false;
        pauseBg.DOFade(0, 0.6f);
        pause.transform.DOScale(0f, 0.6f);
    }

    /// <summary>
    /// Fires the "load" animator trigger, waits 0.5 s, then loads the scene by build index.
    /// </summary>
    public IEnumerator Load(int index) {
        anim.SetTrigger("load");
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(index);
    }
}
