/*
 * Handles the level-select menu buttons; each instance picks its action by its Inspector ID (see
 * the table below). Every click plays the button sound, then opens or closes a MenuController
 * screen, toggles the saved Sound or Music setting, spends or refunds upgrade points, moves the
 * level marker, or starts the level. Skill levels, free points and spent points are all kept in
 * PlayerPrefs, and MenuController redraws the fill bars after each skill change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

/*
    ID   0 - Close welcome
    ID   1 - Open About
    ID   2 - Sound toggle
    ID   3 - Music toggle
    ID   4 - Open welcome
    ID   5 - Close About
    ID   6 - Close upgradeScreen
    ID   7 - Add Carving
    ID   8 - Add Speed
    ID   9 - Add Stability
    ID  10 - Open upgradeScreen
    ID  11 - Reset upgrade skills
    ID  12 - Move marker left (only when current unlocked level = some third level)
    ID  13 - Move marker right (same)
    ID  14 - Start from marker pos
*/
public class MenuButtonsUI : MonoBehaviour
{
    MenuController control;
    public int ID;

    // Start is called before the first frame update
    void Start()
    {

        control = GameObject.Find("GM").GetComponent<MenuController>();

        // Toggle icons keep their scene sprite for the on state; only the off state is applied
        // here.
        if (ID == 2)
        {
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = control.soundOff;
            }
        }

        if (ID == 3)
        {
            if (PlayerPrefs.GetInt("Music") == 0)
            {
                this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = control.musicOff;
            }
        }
    }
    

    public void OnClick()
    {
        control.audioManager.Play(control.audioManager.Button);
        // An ID without a case only plays the click sound.
        switch (ID) {
            case 0:
                control.HideWelcomeScreen();
                break;
            case 1:
                control.ShowAboutScreen();
                break;
            case 2:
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
            case 3:
                if (PlayerPrefs.GetInt("Music") == 1)
                {
                    PlayerPrefs.SetInt("Music", 0);
                    this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = control.musicOff;
                }
                else
                {
                    PlayerPrefs.SetInt("Music", 1);
                    this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = control.musicOn;
                }
                break;
            case 4:
                control.ShowWelcomeScreen();
                break;
            case 5:
                control.HideAboutScreen();
                break;
            case 6:
                control.HideUpgradeScreen();
                break;
            case 7:
                // Each skill is capped at 10 and needs at least one free point; SetFillBars runs
                // even when nothing was bought.
                if (PlayerPrefs.GetInt("Carving") < 10 && PlayerPrefs.GetInt("UpgradePoints") != 0) {
                    PlayerPrefs.SetInt("Carving", PlayerPrefs.GetInt("Carving")+1);
                    PlayerPrefs.SetInt("UpgradePoints", PlayerPrefs.GetInt("UpgradePoints") - 1);
                    // Spent points are counted so that reset (ID 11) can give them back.
                    PlayerPrefs.SetInt("UpgradePointsSpent", PlayerPrefs.GetInt("UpgradePointsSpent") + 1);
                }
                control.SetFillBars();
                break;

            case 8:
                // Same cap and point rule as Carving.
                if (PlayerPrefs.GetInt("Speed") < 10 && PlayerPrefs.GetInt("UpgradePoints") != 0)
                {
                    PlayerPrefs.SetInt("Speed", PlayerPrefs.GetInt("Speed")+1);
                    PlayerPrefs.SetInt("UpgradePoints", PlayerPrefs.GetInt("UpgradePoints") - 1);
                    PlayerPrefs.SetInt("UpgradePointsSpent", PlayerPrefs.GetInt("UpgradePointsSpent") + 1);
                }
                control.SetFillBars();
                break;

            case 9:
                // Same cap and point rule as Carving.
                if (PlayerPrefs.GetInt("Stability") < 10 && PlayerPrefs.GetInt("UpgradePoints") != 0)
                {
                    PlayerPrefs.SetInt("Stability", PlayerPrefs.GetInt("Stability")+1);
                    PlayerPrefs.SetInt("UpgradePoints", PlayerPrefs.GetInt("UpgradePoints") - 1);
                    PlayerPrefs.SetInt("UpgradePointsSpent", PlayerPrefs.GetInt("UpgradePointsSpent") + 1);
                }
                control.SetFillBars();
                break;

            case 10:
                control.ShowUpgradeScreen();
                break;

            case 11:
                PlayerPrefs.SetInt("Carving", 0);
                PlayerPrefs.SetInt("Speed", 0);
                PlayerPrefs.SetInt("Stability", 0);
                // Refunds every spent point, e.g. 1 free plus 4 spent gives 5 free, after all
                // three skills drop to 0.
                PlayerPrefs.SetInt("UpgradePoints", PlayerPrefs.GetInt("UpgradePoints") + PlayerPrefs.GetInt("UpgradePointsSpent"));
                PlayerPrefs.SetInt("UpgradePointsSpent", 0);
                control.ResetFillBars();
                break;

            case 12:
                control.MoveLeft();
                break;

            case 13:
                control.MoveRight();
                break;

            case 14:
                // The level from the last tile click in MenuButtons.OnClick is saved as
                // levelToLoad, which GameController reads, before scene 1 is loaded.
                PlayerPrefs.SetInt("levelToLoad", control.currLevelSelected);
                StartCoroutine(control.Load(1));
                break;



        }
    }
}
