// Stand-in for the Unity engine's platform services: PlayerPrefs in a file, Resources from the
// program's folder, JsonUtility, Application, Debug, Java calls (which fail off Android) and media
// components with no device behind them. Only what the scripts and the example call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Kept in the file that PLAYERPREFS names, else playerprefs.txt beside the program;
    /// every change is written at once.</summary>
    public static class PlayerPrefs
    {
        static string loadedFrom;
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        static Dictionary<string, string> Values
        {
            get
            {
                if (loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values.Clear();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                            values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                }
                return values;
            }
        }

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");

        static void Set(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "=" + p.Value));
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;
        public static float GetFloat(string key) => Values.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0;
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));
    }

    public class TextAsset : Object
    {
        public byte[] bytes;
        public string text => Encoding.UTF8.GetString(bytes);
    }

    public static class Resources
    {
        /// <summary>The file Resources/path, with any extension, in the program's folder.</summary>
        public static Object Load(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(file) };
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish,
        Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        /// <summary>The language of the machine's culture (LANG), Unknown where SystemLanguage lacks it.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo c = CultureInfo.CurrentUICulture;
                while (!c.IsNeutralCulture && !c.Parent.Equals(CultureInfo.InvariantCulture)) c = c.Parent;
                return Enum.TryParse(c.EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown;
            }
        }

        /// <summary>The host ends the program.</summary>
        public static void Quit() => Engine.quit = true;
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    /// <summary>Writes to Player.log beside the program, not to the screen.</summary>
    public static class Debug
    {
        static StreamWriter file;

        public static void Log(object message)
        {
            file ??= new StreamWriter(Path.Combine(AppContext.BaseDirectory, "Player.log")) { AutoFlush = true };
            file.WriteLine(message);
        }
    }

    public class AndroidJavaObject
    {
        public T Call<T>(string method, params object[] args) => throw new NotSupportedException();
        public T CallStatic<T>(string method, params object[] args) => throw new NotSupportedException();
        public T GetStatic<T>(string field) => throw new NotSupportedException();
    }

    /// <summary>Java is there only on Android; everywhere else making one throws, as in the engine.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) => throw new Exception("Java classes are only available on Android: " + className);
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        /// <summary>The looping clip; the host reports it on while the volume is above 0.</summary>
        public AudioClip clip;

        /// <summary>No sound device: a clip played above volume 0 is logged for the host.</summary>
        public void PlayOneShot(AudioClip clip)
        {
            if (volume > 0) Engine.log.Add("sound " + clip.name);
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>The triggers set and not yet consumed; no animation runs here.</summary>
        public readonly HashSet<string> triggers = new HashSet<string>();
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class ParticleSystem : Component
    {
        public class EmissionModule
        {
            public float rateOverTime;
        }
        public EmissionModule emission = new EmissionModule();
    }

    public class Camera : Behaviour { }
}
