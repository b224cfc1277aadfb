// Stand-in for the Unity engine (UnityEngine) services and data holders: PlayerPrefs, Resources, Application, Debug, the Android bridge, renderers, text, animation, audio, attributes; not Unity's code, written from the scripts' calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    // Kept in <persistentDataPath>/PlayerPrefs.txt, one line per key: key<TAB>int|float|string<TAB>value (\t \n \r \\ escaped).
    public static class PlayerPrefs
    {
        static SortedDictionary<string, (string tip, string vrednost)> kes;
        static string kesPutanja;
        static string Putanja => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
        internal static void Zaboravi() => kes = null;

        static SortedDictionary<string, (string tip, string vrednost)> Sve()
        {
            if (kes != null && kesPutanja == Putanja) return kes;
            kes = new SortedDictionary<string, (string tip, string vrednost)>(StringComparer.Ordinal);
            kesPutanja = Putanja;
            if (File.Exists(kesPutanja))
                foreach (var red in File.ReadAllLines(kesPutanja))
                {
                    var d = red.Split('\t');
                    if (d.Length == 3) kes[Odvrati(d[0])] = (d[1], Odvrati(d[2]));
                }
            return kes;
        }

        static void Upisi()
        {
            var sb = new StringBuilder();
            foreach (var p in Sve()) sb.Append(Zastiti(p.Key)).Append('\t').Append(p.Value.tip).Append('\t').Append(Zastiti(p.Value.vrednost)).Append('\n');
            File.WriteAllText(kesPutanja, sb.ToString());
        }
        static string Zastiti(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Odvrati(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }

        static void Postavi(string key, string tip, string vrednost) { Sve()[key] = (tip, vrednost); Upisi(); }
        static string Procitaj(string key, string tip) => Sve().TryGetValue(key, out var v) && v.tip == tip ? v.vrednost : null;

        public static void SetInt(string key, int value) => Postavi(key, "int", value.ToString(CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Postavi(key, "string", value ?? "");
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) =>
            int.TryParse(Procitaj(key, "int"), NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Procitaj(key, "string") ?? defaultValue;
        public static bool HasKey(string key) => Sve().ContainsKey(key);
        public static void DeleteKey(string key) { if (Sve().Remove(key)) Upisi(); }
        /// <summary>
        /// Does nothing here, because every Set and DeleteKey in this stub already rewrites the
        /// file, whereas Unity's Save writes the pending changes to disk.
        /// </summary>
        public static void Save() { }
    }

    public class TextAsset : Object
    {
        public string text { get; }
        internal TextAsset(byte[] bytes) { text = Encoding.UTF8.GetString(bytes); }
        public override string ToString() => text;
    }

    public static class Resources
    {
        static readonly string[] nastavci = { ".xml", ".txt", ".json", ".bytes" };
        /// <summary>
        /// Finds only files with these text extensions under a Resources folder beside the program,
        /// and reads each as a UTF-8 TextAsset. Unity loads any asset type.
        /// </summary>
        public static Object Load(string path)
        {
            foreach (var n in nastavci)
            {
                var f = Path.Combine(AppContext.BaseDirectory, "Resources", path + n);
                if (File.Exists(f)) return new TextAsset(File.ReadAllBytes(f)) { name = Path.GetFileName(path) };
            }
            return null;
        }
        /// <summary>
        /// Unloads nothing in this stub, unlike Unity.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }

    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

    public static class Application
    {
        static string podaci = Path.Combine(Path.GetTempPath(), "UnityPodaci");
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(podaci); return podaci; }
            // Settable here to move the data folder; in Unity this property is read-only.
            set => podaci = value;
        }
        /// <summary>
        /// Always Android here, while Unity reports the platform it runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static int loadedLevel => 0;
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// OpenURL and Quit only print a line here; Unity opens the address and quits the player.
        /// </summary>
        public static void OpenURL(string url) => Domacin.Ispis("OpenURL: " + url);
        public static void Quit() => Domacin.Ispis("Quit");
    }

    public static class QualitySettings
    {
        public static int antiAliasing { get; set; }
    }

    public static class Debug
    {
        static string Tekst(object o) => o == null ? "Null" : Convert.ToString(o, CultureInfo.InvariantCulture);
        public static void Log(object message) => Domacin.Ispis(Tekst(message));
        public static void LogError(object message) => Domacin.Ispis(Tekst(message));
        public static void LogException(Exception exception) => Domacin.Ispis(exception.ToString());
    }

    // The phone's Java side stand-in: calls on the current activity are printed and kept; nothing answers.
    public class AndroidJavaObject : IDisposable
    {
        internal AndroidJavaObject() { }
        /// <summary>
        /// Records and prints the call instead of calling into Java, as Unity does.
        /// </summary>
        public void Call(string methodName, params object[] args)
        {
            var poziv = methodName + "(" + string.Join(", ", (args ?? new object[0]).Select(a => Convert.ToString(a, CultureInfo.InvariantCulture))) + ")";
            Domacin.AndroidPozivi.Add(poziv);
            Domacin.Ispis("Android: " + poziv);
        }
        public T GetStatic<T>(string fieldName) =>
            typeof(T) == typeof(AndroidJavaObject) && fieldName == "currentActivity" ? (T)(object)new AndroidJavaObject() : default;
        public void Dispose() { }
    }

    public sealed class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }
    public sealed class MeshRenderer : Renderer { }
    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public sealed class Font : Object
    {
        public Font(string name) { this.name = name; }
        // Plain and deterministic: every character is as wide as the size (14 when the size is 0).
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size)
        {
            info = new CharacterInfo { advance = size > 0 ? size : 14 };
            return true;
        }
    }
    public struct CharacterInfo
    {
        public int advance { get; set; }
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
        public float lineSpacing { get; set; } = 1f;
    }

    public sealed class Animator : Behaviour
    {
        public float speed { get; set; } = 1f;
        /// <summary>
        /// SetBool, Play and StopPlayback do nothing in this stub, while Unity's Animator drives
        /// its state machine with them.
        /// </summary>
        public void SetBool(string name, bool value) { }
        public void Play(string stateName, int layer, float normalizedTime) { }
        public void StopPlayback() { }

        // Host hook (contract): a looping clip of that length with one event that sends metod to this object.
        float duzina, vremeDogadjaja, vremeKlipa;
        string metod;
        public void PostaviKlip(float duzina, float vremeDogadjaja, string metod)
        {
            this.duzina = duzina; this.vremeDogadjaja = vremeDogadjaja; this.metod = metod; vremeKlipa = 0;
        }
        internal override void Ukljucen() => vremeKlipa = 0;
        internal void Tik(float dt)
        {
            if (metod == null || duzina <= 0) return;
            float pre = vremeKlipa;
            vremeKlipa += dt * speed;
            // Event times vremeDogadjaja + k*duzina (k >= 0) that fall in [pre, vremeKlipa).
            int od = Math.Max(0, (int)Math.Ceiling((pre - vremeDogadjaja) / duzina + 1e-6));
            int puta = (int)Math.Ceiling((vremeKlipa - vremeDogadjaja) / duzina + 1e-6) - od;
            for (int i = 0; i < puta && Radi(); i++) gameObject.SendMessage(metod);
            if (vremeKlipa >= duzina) vremeKlipa %= duzina;
        }
        bool Radi() => !unisten && enabled && gameObject.activeInHierarchy;
    }

    public sealed class Animation : Behaviour
    {
        /// <summary>
        /// Always returns true and plays nothing, unlike Unity.
        /// </summary>
        public bool Play(string animation) => true;
        public void Stop() { }
    }

    public sealed class AudioSource : Behaviour
    {
        /// <summary>
        /// Prints the object's name when the volume is above zero, instead of playing a sound as
        /// Unity does.
        /// </summary>
        public void Play()
        {
            if (AudioListener.volume > 0) Domacin.Ispis("Zvuk: " + gameObject.name);
        }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public sealed class ParticleSystem : Component
    {
        public Color startColor { get; set; } = Color.white;
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
}
