using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game as the example does, with a fresh PlayerPrefs file and English
/// as the machine's language, and drives it with the example's commands.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
        CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("en-US");
    }

    protected static string Run(params string[] commands) => string.Concat(commands.Select(Game.Run));

    protected static T Find<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();

    protected static string Text(string name) => Find<TMPro.TextMeshProUGUI>(name).text;

    /// <summary>A player who has started before, with the marker on level, presses Play.</summary>
    protected static string Level(int level)
    {
        foreach (string key in new[] { "FirstStart", "Sound", "Music" })
            PlayerPrefs.SetInt(key, 1);
        PlayerPrefs.SetInt("currentMarkerPos", level);
        Game.Start();
        return Run("click Play", "wait 1");
    }

    protected static PlayerMovementControl Skier => Find<PlayerMovementControl>("Player");
    protected static GameController Control => Find<GameController>("GM");

    /// <summary>Puts the skier straight above a course piece.</summary>
    protected static void Above(Transform piece, float distance) =>
        Skier.transform.position = piece.position + new Vector3(0, distance);
}
