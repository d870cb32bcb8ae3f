/*
 * Sets up one level tile on the level-select menu, where ID is the zero-based level index shown as
 * ID+1. Start registers the tile with MenuController, shows a badge from the saved best time and
 * marks odd levels with an upgrade arrow. The first Update locks the tile unless the previous
 * level has a saved time within its target. A click moves MenuController's marker to this level
 * and records it as selected.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class MenuButtons : MonoBehaviour
{
    MenuController control;
    public int ID;
    int i;
    // Start is called before the first frame update
    void Start()
    {
        this.gameObject.transform.GetChild(1).gameObject.SetActive(false);
        this.gameObject.transform.GetChild(2).gameObject.SetActive(false);

        this.gameObject.transform.GetChild(1).transform.DOScale(1.5f, 0);

        control = GameObject.Find("GM").GetComponent<MenuController>();

        this.gameObject.transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().text = ((ID+1).ToString());
        control.levels.Add(this);

        //Getting best time and checking if it in time, if it is - signing it with check mark
        if (PlayerPrefs.GetFloat(ID.ToString()+"time") != 0) {
            this.gameObject.transform.GetChild(1).gameObject.SetActive(true);
            // A saved time equal to the target counts as good, matching
            // GameController.GameFinished.
            if (PlayerPrefs.GetFloat(ID.ToString() + "time") > control.requiredTimes[ID])
            {
                this.gameObject.transform.GetChild(1).gameObject.GetComponent<Image>().sprite = control.badTime;
            }
            else {
                this.gameObject.transform.GetChild(1).gameObject.GetComponent<Image>().sprite = control.goodTime;
            }
        }

        // Odd levels are the ones that award an upgrade point when passed.
        if(ID % 2 == 1){
            this.gameObject.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = control.upgradeArrow;
            this.gameObject.transform.GetChild(2).gameObject.SetActive(true);
            this.gameObject.transform.GetChild(2).transform.DOScale(0.7f, 0);
            this.gameObject.transform.GetChild(2).transform.DOLocalMove(new Vector3(43f, -47f, 0f), 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The counter makes this block run once, on the first Update.
        if (i == 0) {
            i++;
            if (ID != 0) { 
                if (PlayerPrefs.GetFloat((ID - 1).ToString() + "time") == 0 || PlayerPrefs.GetFloat((ID - 1).ToString() + "time") > control.requiredTimes[ID - 1])
                {
                    this.gameObject.GetComponent<Image>().sprite = control.levelUnavailable;
                    this.gameObject.GetComponent<Button>().enabled = false;
                }
            }
        }
    }


    public void OnClick(){

        control.audioManager.Play(control.audioManager.Button);

        // Stops a marker move still running so two never animate at once.
        if (control.cursorMove != null)
        {
            control.StopCoroutine(control.cursorMove);
        }
        control.cursorMove = control.StartCoroutine(control.SetMarkerTo(ID));
        control.currLevelSelected = ID;
    }
}
