// The host: builds the scene (Scena), then plays the phone's part from commands on standard input, one a
// line, with frames between them. dotnet run --project primer [--screen WxH] [--data DIR]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.Domacin;

/// <summary>
/// Keeps one run's state in podaci and poznati, both set up by Pokreni; Main calls Pokreni once and
/// then Komanda for each input line, and each of them ends with NoviFajlovi, so the output shows
/// which files every step wrote.
/// </summary>
public static class Program
{
    static string podaci;
    /// <summary>
    /// Full path to (length, last write time in UTC) as NoviFajlovi last saw that file.
    /// </summary>
    static readonly Dictionary<string, (long, DateTime)> poznati = new();

    static int Main(string[] args)
    {
        int sirina = 1080, visina = 1920;
        podaci = Path.Combine(Path.GetTempPath(), "bw-kamera-podaci");
        for (int i = 0; i < args.Length; i++)
        {
            // Takes the value after --screen and splits it at 'x' after lowercasing, so 720X1280
            // also works; wh stays null for any other argument.
            string[] wh = args[i] == "--screen" && i + 1 < args.Length ? args[++i].ToLowerInvariant().Split('x') : null;
            if (wh?.Length == 2 && int.TryParse(wh[0], out sirina) && int.TryParse(wh[1], out visina) && sirina > 0 && visina > 0) continue;
            if (args[i] == "--data" && i + 1 < args.Length) { podaci = args[++i]; continue; }
            // An unknown argument, a flag without its value, or a --screen value that is not two
            // positive integers ends here with exit code 2 before any scene is built, e.g. 720x
            // splits into "720" and "" and the empty part fails to parse.
            Console.Error.WriteLine("Usage: primer [--screen WxH] [--data DIR] < commands");
            return 2;
        }
        Pokreni(podaci, sirina, visina);

        string linija;
        while ((linija = Console.In.ReadLine()) != null)
        {
            linija = linija.Trim();
            if (linija.Length == 0 || linija.StartsWith("#")) continue;
            if (!Komanda(linija)) break;
        }
        return 0;
    }

    // Starts the app on a screen of that size with that data folder (persistentDataPath).
    public static void Pokreni(string folder, int sirina, int visina)
    {
        // Made absolute once, so every File: line and every key in poznati uses a full path.
        podaci = Path.GetFullPath(folder);
        Directory.CreateDirectory(podaci);
        Application.persistentDataPath = podaci;
        Domacin.Resetuj();
        Screen.width = sirina; Screen.height = visina;
        poznati.Clear();
        // Records the files already in the folder without printing them, so only files the app
        // writes from here on are reported.
        NoviFajlovi(false);
        Scena.Napravi();
        // Five frames let the new scene start; files written meanwhile are printed by the next
        // call.
        Frejmovi(5);
        NoviFajlovi();
    }

    // Runs one command (echoed as "> ..."), then 3 frames, then prints new files; false on quit.
    public static bool Komanda(string linija)
    {
        Ispis("> " + linija);
        string[] d = linija.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        string ime = d.Length > 1 ? d[1] : "";
        // A bad number (FormatException from Broj) prints a usage line, I/O and data errors print
        // only their message, anything else the full exception; the run goes on either way.
        try
        {
            switch (d[0])
            {
                case "quit": return false;
                case "tap": Prevuci(ime, 0, 0, false); break;
                case "drag": Prevuci(ime, Broj(d, 2), Broj(d, 3), true); break;
                case "pinch": Stipni(ime, Broj(d, 2)); break;
                case "key": Tipka(ime); break;
                case "send": Posalji(linija); break;
                case "ad":
                    // Fields after "ad " are separated by '|'; Deo trims one or gives "" when it
                    // is missing, so "ad a|b" yields a, b, "", "". The fourth, when given, is an
                    // image path that must exist.
                    string[] o = (linija.Length > 3 ? linija.Substring(3).Trim() : "").Split('|');
                    string Deo(int i) => i < o.Length ? o[i].Trim() : "";
                    if (Deo(3) != "" && !File.Exists(Deo(3))) { Ispis("No such image: " + Deo(3)); break; }
                    // Read before Odgovori, so the message shows the count as it stood before
                    // answering.
                    int n = OglasnaMreza.BrojZahteva;
                    OglasnaMreza.Odgovori(Deo(0), Deo(1), Deo(2), Deo(3));
                    Ispis("Ad requests answered: " + n);
                    break;
                case "noad":
                    Ispis("Ad requests failed: " + OglasnaMreza.BrojZahteva);
                    OglasnaMreza.Odbij("No fill");
                    break;
                // Seconds become whole frames of Domacin.Korak each, rounded up; the 1e-4 keeps
                // float error from adding a frame to an exact multiple, e.g. with a 0.1 s step 0.5
                // gives 5 frames and 0.51 gives 6. Zero or less gives no frames.
                case "wait": Frejmovi((int)Math.Ceiling(Broj(d, 1) / Domacin.Korak - 1e-4)); break;
                case "pause": Domacin.Pauza(true); break;
                case "resume": Domacin.Pauza(false); break;
                case "state":
                    Ispis("Active: " + string.Join(", ", Scena.Ekrani.Where(e => GameObject.Find(e) != null)));
                    Prikaz();
                    break;
                default: Ispis("Unknown command: " + linija); break;
            }
        }
        catch (FormatException) { Ispis("Usage: drag NAME DX DY | pinch NAME PIXELS | wait SECONDS"); }
        catch (Exception e) { Ispis("Error: " + (e is IOException || e is InvalidDataException ? e.Message : e.ToString())); }
        // Every command but quit, failed ones too, ends with three frames and a listing of new or
        // changed files.
        Frejmovi(3);
        NoviFajlovi();
        return true;
    }

    /// <summary>
    /// Invariant culture, so 1.5 parses under any locale; a missing argument parses "" and throws
    /// FormatException, which Komanda turns into the usage line.
    /// </summary>
    static float Broj(string[] d, int i) =>
        float.Parse(i < d.Length ? d[i] : "", NumberStyles.Float, CultureInfo.InvariantCulture);

    static void Frejmovi(int n) { for (int i = 0; i < n; i++) Frejm(); }

    // The screen point from which a camera's ray hits the collider of the active object NAME first.
    static Vector2? Tacka(string ime)
    {
        GameObject go = GameObject.Find(ime);
        BoxCollider kol = go == null ? null : go.GetComponent<BoxCollider>();
        if (kol == null || !kol.enabled) { Ispis("No such button: " + ime); return null; }
        // The aim point is the collider's center in world space, tried against each usable camera
        // in Camera.allCameras order; the first camera that sees it wins.
        Vector3 centar = go.transform.TransformPoint(kol.center);
        foreach (Camera k in Kamere())
        {
            if (k == null || !k.enabled || !k.gameObject.activeInHierarchy) continue;
            if (!UVidu(k, centar)) continue;
            Vector3 t = k.WorldToScreenPoint(centar);
            // Depth is dropped so the ray starts at the screen point; the camera counts only if
            // the first collider hit belongs to this object, so a nearer collider covering it
            // fails this camera, and when all fail the name is reported Not visible.
            t.z = 0;
            RaycastHit pogodak;
            if (Physics.Raycast(k.ScreenPointToRay(t), out pogodak) && pogodak.transform == go.transform)
                return new Vector2(t.x, t.y);
        }
        Ispis("Not visible: " + ime);
        return null;
    }

    static bool UVidu(Camera k, Vector3 tacka)
    {
        Vector3 t = k.WorldToScreenPoint(tacka);
        Rect r = k.pixelRect;
        // Inclusive on all four edges; the depth of the projected point is ignored.
        return t.x >= r.x && t.y >= r.y && t.x <= r.x + r.width && t.y <= r.y + r.height;
    }

    // What the screen shows: each active label in an enabled camera's view (name, text, font), the effect
    // camera's LUT and vignette, the camera device that plays.
    static void Prikaz()
    {
        Camera[] kamere = Kamere().Where(k => k != null && k.enabled && k.gameObject.activeInHierarchy).ToArray();
        var uredjaji = new List<string>();
        // Roots in creation order, each walked depth-first with parents before children, so output
        // order follows the scene tree.
        foreach (GameObject koren in Scena.Koreni)
        foreach (Transform t in Scena.Svi(koren.transform))
        {
            if (!t.gameObject.activeInHierarchy) continue;
            // Text source: a TextMesh first, then an enabled UI Text, then an enabled TextMeshPro,
            // whose font is not reported; an object with none of them shows no label.
            TextMesh tm = t.GetComponent<TextMesh>();
            Text ui = t.GetComponent<Text>();
            TMPro.TextMeshPro tmp = t.GetComponent<TMPro.TextMeshPro>();
            Renderer r = t.GetComponent<Renderer>();
            (string tekst, Font font) = tm != null ? (tm.text, tm.font)
                : ui != null && ui.enabled ? (ui.text, ui.font) : tmp != null && tmp.enabled ? (tmp.text, null) : (null, null);
            if (!string.IsNullOrEmpty(tekst) && kamere.Any(k => UVidu(k, t.position)))
                Ispis("Label: " + t.name + " \"" + tekst + "\"" + (font != null ? " (" + font.name + ")" : ""));
            // A playing WebCamTexture as the main texture is listed as device name plus the root
            // it is under, each distinct string once.
            string uredjaj = r?.material?.mainTexture is WebCamTexture w && w.isPlaying ? w.deviceName + " (" + koren.name + ")" : null;
            if (uredjaj != null && !uredjaji.Contains(uredjaj)) uredjaji.Add(uredjaj);
        }
        GameObject efekat = GameObject.Find("kamera_sa_efektom");
        AmplifyColorEffect lut = efekat == null ? null : efekat.GetComponent<AmplifyColorEffect>();
        if (lut != null && lut.enabled)
        {
            Ispis("LUT: " + (lut.LutTexture != null ? lut.LutTexture.name : "none"));
            GameObject vinjete = GameObject.Find("Vinjete");
            // Skip(1) drops Vinjete itself, which Svi yields first; the first active vignette in
            // tree order is named.
            var vinjeta = vinjete == null ? null : Scena.Svi(vinjete.transform).Skip(1).FirstOrDefault(v => v.gameObject.activeInHierarchy);
            Ispis("Vignette: " + (vinjeta != null ? vinjeta.name : "none"));
        }
        Ispis("Camera: " + (uredjaji.Count > 0 ? string.Join(", ", uredjaji) : "none"));
    }

    // Every enabled camera: the main one, the effect camera and the HUD cameras.
    static Camera[] Kamere() => Camera.allCameras;

    static Touch Prst(int id, Vector2 mesto, Vector2 pomak, TouchPhase faza) =>
        new Touch { fingerId = id, position = mesto, deltaPosition = pomak, phase = faza };

    // tap: finger down, up next frame; drag: down, 6 moves to point + (dx, dy), up.
    static void Prevuci(string ime, float dx, float dy, bool vuci)
    {
        Vector2? t = Tacka(ime);
        if (t == null) return;
        Vector2 p = t.Value, korak = new Vector2(dx / 6f, dy / 6f);
        // A tap is Began then Ended at one point over two frames; a drag puts six Moved frames
        // between them, eight in all.
        Dodiri(Prst(0, p, Vector2.zero, TouchPhase.Began)); Frejm();
        for (int i = 1; vuci && i <= 6; i++)
        {
            // Recomputed from the start point each time, so the end is exactly start plus (dx,
            // dy): drag X 60 0 moves to +10, +20 ... +60, each touch reporting a delta of 10.
            p = t.Value + new Vector2(dx * i / 6f, dy * i / 6f);
            Dodiri(Prst(0, p, korak, TouchPhase.Moved)); Frejm();
        }
        Dodiri(Prst(0, p, Vector2.zero, TouchPhase.Ended)); Frejm();
    }

    // Two fingers at the point +- 100 px; their distance grows by PIXELS over 6 moves.
    static void Stipni(string ime, float piksela)
    {
        Vector2? t = Tacka(ime);
        if (t == null) return;
        Vector2 c = t.Value, pola = new Vector2(100, 0), korak = new Vector2(piksela / 12, 0);
        Dodiri(Prst(0, c - pola, Vector2.zero, TouchPhase.Began), Prst(1, c + pola, Vector2.zero, TouchPhase.Began));
        Frejm();
        for (int i = 1; i <= 6; i++)
        {
            // Half the spacing after move i is 100 + PIXELS*i/12, so the spacing grows from 200 by
            // PIXELS in all: pinch X 120 ends 320 apart, each finger reporting 10 px per move in
            // opposite directions.
            pola = new Vector2(100 + piksela * i / 12, 0);
            Dodiri(Prst(0, c - pola, -korak, TouchPhase.Moved), Prst(1, c + pola, korak, TouchPhase.Moved));
            Frejm();
        }
        Dodiri(Prst(0, c - pola, Vector2.zero, TouchPhase.Ended), Prst(1, c + pola, Vector2.zero, TouchPhase.Ended));
        Frejm();
    }

    static void Tipka(string ime)
    {
        if (ime.Length == 1 && char.IsDigit(ime[0])) ime = "Alpha" + ime;
        KeyCode k;
        // Case-insensitive; a leading digit is refused because Enum.TryParse also accepts numbers,
        // and IsDefined refuses other values with no named member, such as -1.
        if (ime == "" || char.IsDigit(ime[0]) || !Enum.TryParse(ime, true, out k) || !Enum.IsDefined(k)) { Ispis("Unknown key: " + ime); return; }
        Domacin.Taster(k);
        Frejm();
    }

    // send OBJECT METHOD [TEXT]: what the phone's Java side sends with UnitySendMessage.
    static void Posalji(string linija)
    {
        // At most four parts, so TEXT keeps its inner spaces: send O M a b passes "a b", and no
        // TEXT passes an empty string.
        string[] d = linija.Split((char[])null, 4, StringSplitOptions.RemoveEmptyEntries);
        if (d.Length < 3) { Ispis("Usage: send OBJECT METHOD [TEXT]"); return; }
        string metod = d[2], tekst = d.Length > 3 ? d[3] : "";
        // Calls to Kupljeno are refused here and never reach the scene.
        if (metod == "Kupljeno") { Ispis("Refused: the store answers unpaid (Kupljeno)"); return; }
        GameObject go = GameObject.Find(d[1]);
        if (go == null) { Ispis("No object: " + d[1]); return; }
        go.SendMessage(metod, tekst);
    }

    // Prints the files under the data folder that are new or changed since the last call.
    static void NoviFajlovi(bool pisi = true)
    {
        // Sorted by ordinal path so the listing order is stable; PlayerPrefs.txt is skipped in any
        // subfolder.
        foreach (string f in Directory.EnumerateFiles(podaci, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
        {
            if (Path.GetFileName(f) == "PlayerPrefs.txt") continue;
            var info = new FileInfo(f);
            var oznaka = (info.Length, info.LastWriteTimeUtc);
            // New files and files whose length or write time changed get their pair stored and are
            // reported; with pisi false only the store is updated.
            if (poznati.TryGetValue(f, out var stara) && stara == oznaka) continue;
            poznati[f] = oznaka;
            if (pisi) Ispis("File: " + f + Velicina(f));
        }
    }

    static string Velicina(string f)
    {
        var b = new byte[24];
        // Fewer than 24 bytes, or a start that is not a PNG signature (0x89, 'P'), gives no size
        // suffix.
        using (var s = File.OpenRead(f))
            if (s.ReadAtLeast(b, 24, false) < 24 || b[0] != 0x89 || b[1] != 'P') return "";
        // Big-endian read; PNG keeps width at byte 16 and height at byte 20, so bytes 00 00 04 38
        // read as 1080.
        int Ceo(int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
        return " (" + Ceo(16) + "x" + Ceo(20) + ")";
    }
}
