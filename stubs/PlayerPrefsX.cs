// Stand-in for PlayerPrefsX (bool arrays over PlayerPrefs): a small working replacement, kept as readable text such as "0110"; not its code, written from the scripts' calls.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool SetBoolArray(string key, bool[] niz)
    {
        PlayerPrefs.SetString(key, new string(niz.Select(b => b ? '1' : '0').ToArray()));
        return true;
    }

    public static bool[] GetBoolArray(string key) =>
        PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key).Select(c => c == '1').ToArray() : new bool[0];

    public static bool[] GetBoolArray(string key, bool podrazumevano, int duzina) =>
        PlayerPrefs.HasKey(key) ? GetBoolArray(key) : Enumerable.Repeat(podrazumevano, duzina).ToArray();
}
