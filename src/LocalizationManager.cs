/*
 * Loads the UI strings for seven languages from an XML text resource and returns the one for the
 * current language by id. The shared instance is created on first use of i, but init must run
 * before GetText, since init creates the lookup table, fills it through initStrings and maps a
 * language name such as "German" to its code.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;

public class LocalizationManager
{
    public static LocalizationManager instance;

    /// <summary>
    /// Creates the shared instance on first access; the constructor fills only the name-to-code
    /// map.
    /// </summary>
    public static LocalizationManager i
    {
        get {
            if (instance == null) {
                instance = new LocalizationManager();
            }
            return instance;
        }
    }

    string[] languages = { "en", "de", "fr", "es", "pt", "it", "ru" };

    private Dictionary<string, Dictionary<string, string>> localizedContent;
    Dictionary<string, string> unityLanguages = new Dictionary<string, string>();

    string _currentLanguage = "en";

    /// <summary>
    /// A missing id or language gives an empty string instead of an exception.
    /// </summary>
    public string GetText(string ID) {
        Debug.Log(_currentLanguage);
        try
        {
            return localizedContent[_currentLanguage][ID];
        }
        catch (KeyNotFoundException )
        {
            return "";
        }      
    }



    public LocalizationManager() {
        unityLanguages.Add("English", "en");
        unityLanguages.Add("German", "de");
        unityLanguages.Add("French", "fr");
        unityLanguages.Add("Spanish", "es");
        unityLanguages.Add("Portuguese", "pt");
        unityLanguages.Add("Italian", "it");
        unityLanguages.Add("Russian", "ru");
        // Slovak has no strings of its own and falls back to English.
        unityLanguages.Add("Slovak", "en");
    }

    public void initStrings() {
        XmlSerializer serializer = new XmlSerializer(typeof(XMLLocalizedStringContainer));
        Stream stream = new MemoryStream((Resources.Load("localized_texts/LStrings") as TextAsset).bytes, false);
        XMLLocalizedStringContainer lStrContainer = serializer.Deserialize(stream) as XMLLocalizedStringContainer;
        stream.Close();

        for (int l = 0; l < languages.Length; l++)
        {
            Dictionary<string, string> langDict = new Dictionary<string, string>();
            string language = languages[l];


            for (int i = 0; i < lStrContainer.xmlLocalizedStringNodes.Count; i++)
            {
                // Each node has one field per language code, read by reflection, e.g. field "de"
                // for German.
                string text = (string)lStrContainer.xmlLocalizedStringNodes[i].GetType().GetField(language).GetValue(lStrContainer.xmlLocalizedStringNodes[i]);

                // Ids must be unique in the resource, since Dictionary.Add throws on a duplicate.
                langDict.Add(lStrContainer.xmlLocalizedStringNodes[i].id, text);

            }

            localizedContent.Add(language, langDict);

        }
    }


    /// <summary>
    /// Asks the Android default locale for its language name in English and parses it as a
    /// SystemLanguage, e.g. "German" becomes SystemLanguage.German. If the Java calls throw, it
    /// returns Application.systemLanguage; a name with no matching enum value gives Unknown.
    /// </summary>
    public static SystemLanguage GetApplicationSystemLanguage()
    {
        string str = "English";
        SystemLanguage systemLanguage;
        try
        {
            AndroidJavaClass localeClass = new AndroidJavaClass("java/util/Locale");
            AndroidJavaObject defaultLocale = localeClass.CallStatic<AndroidJavaObject>("getDefault");
            AndroidJavaObject USLocale = localeClass.GetStatic<AndroidJavaObject>("US");
            str = defaultLocale.Call<string>("getDisplayLanguage", new object[]
                                                {
                                                    USLocale
                                                });
        }
        catch
        {
            return Application.systemLanguage;
        }
        try
        {
            systemLanguage = (SystemLanguage)System.Enum.Parse(typeof(SystemLanguage), str);
        }
        catch
        {
            systemLanguage = SystemLanguage.Unknown;
        }
        return systemLanguage;
    }

    public void init(string currentLanguage) {


        // Replaced on every call, so a repeated init starts from an empty table.
        localizedContent = new Dictionary<string, Dictionary<string, string>>();
        initStrings();
        string langCode = "";

        // Any name missing from the map falls back to English.
        if (unityLanguages.TryGetValue(currentLanguage, out langCode))
        {
            _currentLanguage = langCode;
        }
        else
        {
            _currentLanguage = "en";
        }


    }
}
