/*
 * Checks that UI labels follow CurrentUICulture and each label's casing rule. German is shown for
 * de-DE, an unsupported culture falls back to English, and an unknown id returns an empty string.
 */
using System.Globalization;
using TMPro;
using UnityEngine;
using Xunit;

public class LocalizationTests : GameTest
{
    [Fact]
    public void LabelsShowInTheMachinesLanguage()
    {
        // The culture is set before Game.Start, and the German labels are then checked in the text
        // that Game.Start returns.
        CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
        string shown = Game.Start();
        Assert.Contains("PlayLabel: SPIELEN", shown);
        Assert.Contains("SettingsLabel: EINSTELLUNGEN", shown);
    }

    [Fact]
    public void AnUnknownLanguageFallsBackToEnglishAndAnUnknownIdGivesNothing()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
        Assert.Contains("PlayLabel: PLAY", Game.Start());
        // An id with no entry yields an empty string rather than an exception or the id itself.
        Assert.Equal("", LocalizationManager.i.GetText("NoSuchId"));
    }

    [Fact]
    public void EachCaseTypeShapesTheText()
    {
        Game.Start();
        // Each label shows a different shaping of its text: title case, lower case, upper case,
        // and a multi-line description split by a newline.
        Assert.Equal("Carving", Find<TextMeshProUGUI>("CarvingLabel").text);
        Assert.Equal("best time", Find<TextMeshProUGUI>("BestTimeLabel").text);
        Assert.Equal("UPGRADE", Find<TextMeshProUGUI>("UpgradeLabel").text);
        Assert.StartsWith("Ski down the mountain against the clock.\nBeat", Find<TextMeshProUGUI>("DescLabel").text);
    }
}
