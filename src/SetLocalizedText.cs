/*
 * Fills the attached TextMeshProUGUI once, in Awake, with the string for StringID in the system
 * language. Literal backslash-n sequences become line breaks, and the chosen casing is applied.
 */
using UnityEngine;
using TMPro;
using System.Threading;
using UnityEngine.Windows;


public enum CASE_TYPE
{
    /// <summary>
    /// Values start at 1. UPPER_FIRST lowercases the text and then title-cases it with the current
    /// thread culture, so "HELLO world" becomes "Hello World".
    /// </summary>
    UPPER_FIRST = 1,
    LOWER,
    UPPER,
    UNFORMATTED,
}

public class SetLocalizedText : MonoBehaviour
{
    public string StringID;
    public CASE_TYPE caseType = CASE_TYPE.UPPER_FIRST;
    int lastLang;

    void Awake()
    {
        // Every instance calls init again with the system language name before reading its string.
        LocalizationManager.i.init(LocalizationManager.GetApplicationSystemLanguage().ToString());
        LocalizeText();
    }

    void Update()
    {
    }

    void LocalizeText()
    {
        if (caseType == CASE_TYPE.UPPER_FIRST)
            GetComponent<TextMeshProUGUI>().text = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(LocalizationManager.i.GetText(StringID).Replace("\\n", "\n").ToLower());
        else if (caseType == CASE_TYPE.UPPER)
            GetComponent<TextMeshProUGUI>().text = LocalizationManager.i.GetText(StringID).Replace("\\n", "\n").ToUpper();
        else if (caseType == CASE_TYPE.LOWER)
            GetComponent<TextMeshProUGUI>().text = LocalizationManager.i.GetText(StringID).Replace("\\n", "\n").ToLower();
        else
            GetComponent<TextMeshProUGUI>().text = LocalizationManager.i.GetText(StringID).Replace("\\n", "\n");
    }
}
