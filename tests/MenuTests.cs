/*
 * Drives the main menu through Game.Start and scripted Run commands (click, wait, key), then
 * inspects PlayerPrefs, found objects, sprites and the returned shown text. Tests that need a
 * returning player seed PlayerPrefs such as FirstStart before starting. The tests cover
 * first-launch defaults, coming back from a level, Escape handling across the screens, the sound
 * and music switches, spending upgrade points, unlocking levels and counting medals, and the fade
 * before a level loads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Returns the child transform at the given index. If no object has that name, GameObject.Find
    /// returns null and the .transform access throws.
    /// </summary>
    static Transform Child(string name, int child) => GameObject.Find(name).transform.GetChild(child);

    [Fact]
    public void FirstLaunchWritesDefaultsAndShowsTheWelcomeScreen()
    {
        string shown = Game.Start();
        // A first launch stores 1 for each of these flags, and the upgrade and marker keys only
        // need to exist.
        foreach (string key in new[] { "FirstStart", "Music", "Sound" })
            Assert.Equal(1, PlayerPrefs.GetInt(key));
        foreach (string key in new[] { "Carving", "Speed", "Stability", "UpgradePoints", "currentMarkerPos" })
            Assert.True(PlayerPrefs.HasKey(key));
        Assert.Contains("PlayLabel: PLAY", shown);
        Assert.Contains("DescLabel: Ski down the mountain", shown);
        Assert.Contains("NameOfMountain: Bald Mountain", shown);
    }

    [Fact]
    public void ComingBackFromALevelSkipsWelcomeAndOpensOnTheSavedMountain()
    {
        PlayerPrefs.SetInt("FirstStart", 1);
        PlayerPrefs.SetInt("fromGame", 1);
        PlayerPrefs.SetInt("currentMarkerPos", 27);
        Game.Start();
        // Marker positions are zero-based, so the stored 27 opens on the mountain holding level
        // 28.
        Assert.Contains("Number28: 28", Run("wait 1"));
        Assert.Null(GameObject.Find("WelcomeParent"));
        // fromGame is cleared once it has been used, so the next plain launch shows the welcome
        // screen again.
        Assert.Equal(0, PlayerPrefs.GetInt("fromGame"));
        Assert.Equal("Matterhorn", Text("NameOfMountain"));
        Assert.Equal(0, GameObject.Find("LevelMap").transform.localPosition.x);
    }

    [Fact]
    public void WelcomeScreenClosesReopensAndEscapeQuitsOnIt()
    {
        Game.Start();
        Run("click CloseWelcome", "wait 1");
        Assert.Null(GameObject.Find("CloseWelcome"));
        Run("click OpenWelcome", "wait 1");
        Assert.NotNull(GameObject.Find("CloseWelcome"));
        // Escape quits only when no other screen is open above the welcome screen.
        Run("key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void EscapeClosesTheUpgradeScreenThenGoesBackToWelcome()
    {
        Game.Start();
        // Escape closes the top screen first, moving the upgrade screen back to x -1300. A second
        // Escape returns to the welcome screen instead of quitting.
        Run("click CloseWelcome", "click OpenUpgrades", "wait 1", "key Escape", "wait 1");
        Assert.Equal(-1300, GameObject.Find("UpgradeScreen").transform.localPosition.x);
        Assert.Null(GameObject.Find("CloseWelcome"));
        Run("key Escape", "wait 1");
        Assert.NotNull(GameObject.Find("CloseWelcome"));
        Assert.False(Engine.quit);
    }

    [Fact]
    public void AboutOpensAndCloses()
    {
        Game.Start();
        Assert.Contains("AboutText: A small skiing game", Run("click OpenAbout", "wait 1"));
        Run("click CloseAbout", "wait 1");
        Assert.Null(GameObject.Find("AboutText"));
        Run("click OpenAbout", "wait 1", "key Escape", "wait 1");
        Assert.Null(GameObject.Find("AboutText"));
        Assert.False(Engine.quit);
    }

    [Fact]
    public void SoundAndMusicSwitchesFlipTheSwitchTheIconAndTheSources()
    {
        Game.Start();
        Assert.Contains("music off", Run("click Music"));
        Assert.Equal("musicOff", Child("Music", 0).GetComponent<Image>().sprite.name);
        // Clicking Sound writes 0 to the Sound pref, and after that ordinary button clicks play
        // nothing.
        Assert.Contains("sound Button", Run("click Sound"));
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.DoesNotContain("sound", Run("click OpenUpgrades"));

        Run("click Play", "wait 1", "click Pause");
        // The pause menu's Sound icon reflects the saved off state set earlier on the main menu.
        Assert.Equal("soundOff", Child("Sound", 0).GetComponent<Image>().sprite.name);
        Assert.Contains("sound Button", Run("click Sound", "click Pause"));
        Assert.Equal("soundOn", Child("Sound", 0).GetComponent<Image>().sprite.name);
        Assert.Contains("music on", Run("click Music"));
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
    }

    [Fact]
    public void UpgradesSpendPointsAndResetRefundsThem()
    {
        PlayerPrefs.SetInt("FirstStart", 1);
        PlayerPrefs.SetInt("UpgradePoints", 2);
        Game.Start();
        // With spare points, the OpenUpgrades button is scaled above 1 once the wait has passed.
        Run("click CloseWelcome", "wait 1.3");
        Assert.True(GameObject.Find("OpenUpgrades").transform.localScale.x > 1);
        Run("click OpenUpgrades", "wait 1");
        // Each Add click spends one point, so the 2 seeded points go to 0 after one carving and
        // one speed upgrade.
        Assert.Contains("CarvingValue: 1/10", Run("click AddCarving"));
        Assert.Contains("SpeedValue: 1/10", Run("click AddSpeed", "wait 1"));
        Assert.Equal("0", Text("UpgradePoints"));
        Assert.Equal(1, Child("CarvingFill", 0).GetComponent<Image>().color.a);
        // Reset refunds every spent point (back to 2), zeroes the values and clears the fill
        // alpha.
        Run("click ResetUpgrades", "wait 1");
        Assert.Equal("2", Text("UpgradePoints"));
        Assert.Equal("0/10", Text("SpeedValue"));
        Assert.Equal(0, Child("CarvingFill", 0).GetComponent<Image>().color.a);
        Run("click CloseUpgrades", "wait 1");
        Assert.Equal(-1300, GameObject.Find("UpgradeScreen").transform.localPosition.x);
    }

    [Fact]
    public void AnUpgradeNeedsAFreePointAndStopsAtTen()
    {
        PlayerPrefs.SetInt("FirstStart", 1);
        PlayerPrefs.SetInt("Carving", 10);
        PlayerPrefs.SetInt("UpgradePoints", 1);
        Game.Start();
        // Carving is already at 10, so the click keeps it at 10. The single point stays unspent
        // and goes to the first AddStability; the second click has no point left.
        Run("click CloseWelcome", "click OpenUpgrades", "wait 1", "click AddCarving");
        Assert.Equal(10, PlayerPrefs.GetInt("Carving"));
        Run("click AddStability", "click AddStability");
        Assert.Equal(1, PlayerPrefs.GetInt("Stability"));
        Assert.Equal(0, PlayerPrefs.GetInt("UpgradePoints"));
    }

    [Fact]
    public void LevelMapMarksTimesLocksLevelsAndWalksTheMarker()
    {
        PlayerPrefs.SetInt("FirstStart", 1);
        PlayerPrefs.SetFloat("0time", 30000);
        PlayerPrefs.SetFloat("1time", 40000);
        Assert.Contains("Number10: 10", Game.Start());
        Run("click CloseWelcome", "wait 1");
        // Level1's 30000 earns goodTime and Level2's 40000 gets badTime. Level3 has no time, so
        // its badge is hidden and its button is disabled.
        Assert.Equal("goodTime", Child("Level1", 1).GetComponent<Image>().sprite.name);
        Assert.Equal("badTime", Child("Level2", 1).GetComponent<Image>().sprite.name);
        Assert.False(Child("Level3", 1).gameObject.activeSelf);
        Assert.True(Child("Level2", 2).gameObject.activeSelf);
        Assert.False(Child("Level3", 2).gameObject.activeSelf);
        Assert.False(Find<Button>("Level3").enabled);

        // Clicking the disabled Level3 leaves the marker on Level2, stored as zero-based position
        // 1.
        string shown = Run("click Level2", "wait 0.5", "click Level3", "wait 0.5");
        Assert.Equal(1, PlayerPrefs.GetInt("currentMarkerPos"));
        Assert.Equal(GameObject.Find("Level2").transform.position.x, GameObject.Find("Marker").transform.position.x);
        Assert.Contains("RequiredTime: 00:34:673", shown);
        // The stored 40000 is shown as 00:40:000.
        Assert.Contains("YourTime: 00:40:000", shown);
    }

    [Fact]
    public void AtExactlyTheRequiredTimeTheNextLevelOpensButNoMedalCounts()
    {
        PlayerPrefs.SetInt("FirstStart", 1);
        PlayerPrefs.SetFloat("0time", 34574);
        PlayerPrefs.SetFloat("1time", 20000);
        Game.Start();
        Run("wait 0.1");
        // A stored time of 34574 still unlocks Level2 and shows goodTime on Level1, yet the
        // mountain counts only one medal.
        Assert.True(Find<Button>("Level2").enabled);
        Assert.Equal("goodTime", Child("Level1", 1).GetComponent<Image>().sprite.name);
        Assert.Equal("1/10", Text("NoOfMedals"));
    }

    [Fact]
    public void MapMovesOverFiveMountainsWithTheirMedals()
    {
        PlayerPrefs.SetInt("FirstStart", 1);
        PlayerPrefs.SetFloat("12time", 30000);
        Game.Start();
        // Level index 12 belongs to the second mountain, which shows its numbers from 11 and the
        // 1/10 medal count from that time.
        string shown = Run("click CloseWelcome", "click MapRight", "wait 1");
        Assert.Contains("NameOfMountain: Mount Fuji", shown);
        Assert.Contains("NoOfMedals: 1/10", shown);
        Assert.Contains("Number11: 11", shown);
        // From the second mountain, four right clicks still end on Andes, and one left click lands
        // on Mont Blanc with no medals.
        Run("click MapRight", "click MapRight", "click MapRight", "click MapRight");
        Assert.Equal("Andes", Text("NameOfMountain"));
        Run("click MapLeft");
        Assert.Equal("Mont Blanc", Text("NameOfMountain"));
        Assert.Equal("0/10", Text("NoOfMedals"));
    }

    [Fact]
    public void PlayStoresTheChosenLevelFadesAndLoadsIt()
    {
        PlayerPrefs.SetInt("FirstStart", 1);
        PlayerPrefs.SetFloat("0time", 30000);
        Game.Start();
        Run("click CloseWelcome", "click Level2");
        // Play only sets the load trigger at first. The scene loads after the 0.5 s wait, with
        // levelToLoad holding the zero-based index 1 for LEVEL 2.
        Assert.DoesNotContain("scene 1", Run("click Play"));
        Assert.Contains("load", Find<Animator>("GM").triggers);
        string shown = Run("wait 0.5");
        Assert.Contains("scene 1", shown);
        Assert.Contains("OnboardingLevel: LEVEL 2", shown);
        Assert.Equal(1, PlayerPrefs.GetInt("levelToLoad"));
    }
}
