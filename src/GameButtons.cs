/*
 * Handles the in-game UI buttons; each instance picks its action by the ID set in the Inspector
 * (see the table below). Awake looks up the movement component on "Player" and the GameController
 * on "GM", so both objects must exist in the scene. Steering buttons 0 and 1 work as
 * press-and-hold: onClick raises a turn flag and onRelease clears it, and a press while onboarding
 * is shown also hides it and unpauses play. Other IDs play the click sound, then toggle saved
 * settings, open or close the pause menu, or load a scene through GameController.Load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

/*
    ID 0 - Left
    ID 1 - Right
    ID 2 - From pause to in-game
    ID 3 - From Game to Menu
    ID 4 - Next button
    ID 5 - Sound toggle
    ID 6 - Music toggle
    ID 7 - From lvl to menu
    ID 8 - Pause show
    ID 9 - Replay button
    ID 10 - Close tutorial
 */

public class GameButtons : MonoBehaviour
{



    /// <summary>
    /// Chooses the case in onClick and onRelease; an ID without a case only plays the click sound.
    /// </summary>
    public int ID;
    PlayerMovementControl movementControl;

    GameController control;


    void Awake()
    {
        movementControl = GameObject.Find("Player").GetComponent<PlayerMovementControl>();
        control = GameObject.Find("GM").GetComponent<GameController>();


        // Toggle icons keep their scene sprite for the on state; only the off state is applied
        // here, read from PlayerPrefs.
        if (ID == 5)
        {
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = control.soundOff;
            }
        }

        if (ID == 6)
        {
            if (PlayerPrefs.GetInt("Music") == 0)
            {
                this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = control.musicOff;
            }
        }
    }

    public void onClick()
    {
        // Steering buttons make no click sound; every other ID does.
        if (ID != 0 && ID != 1)
        {
            control.audioManager.Play(control.audioManager.Button);
        }

        switch (ID)
        {
            case 0:
                // GameController starts play paused, so a steer while onboarding is shown both
                // hides the panel and starts the timer.
                movementControl.turnLeft = true;
                if (control.Onboarding.activeSelf)
                {
                    control.gamePaused = false;
                    control.Onboarding.SetActive(false);

                }
                break;

            case 1:
                movementControl.turnRight = true;
                if (control.Onboarding.activeSelf) {
                    control.gamePaused = false;
                    control.Onboarding.SetActive(false);

                }
                break;

            case 2:
                control.HidePause();
                break;

            case 3:
                control.HidePause();
                break;

            case 4:

                StartCoroutine(control.Load(1));

                break;

            case 5:
                // Any stored value other than 1, including an unset key that reads 0, switches the
                // setting on.
                if (PlayerPrefs.GetInt("Sound") == 1)
                {
                    PlayerPrefs.SetInt("Sound", 0);
                    this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = control.soundOff;
                }
                else
                {
                    PlayerPrefs.SetInt("Sound", 1);
                    this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = control.soundOn;
                }
                break;

            case 6:
                if (PlayerPrefs.GetInt("Music") == 1)
                {
                    PlayerPrefs.SetInt("Music", 0);
                    this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = control.musicOff;
                }
                else
                {
                    PlayerPrefs.SetInt("Music", 1);
                    this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = control.musicon;
                }
                break;

            case 7:

                StartCoroutine(control.Load(0));

                break;
            case 8:

                control.ShowPause();

                break;

            case 9:
                // Advances levelToLoad by one before loading scene 1, whereas ID 4 loads it with
                // levelToLoad unchanged.
                PlayerPrefs.SetInt("levelToLoad", PlayerPrefs.GetInt("levelToLoad") + 1);
                StartCoroutine(control.Load(1));
                break;

            case 10:
                control.gamePaused = false;
                control.Onboarding.SetActive(false);
                break;
        }
    }

    public void onRelease()
    {
        switch (ID)
        {
            case 0:
                movementControl.turnLeft = false;
                break;

            case 1:
                movementControl.turnRight = false;
                break;
        }
    }
}
