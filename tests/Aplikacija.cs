// Starts the app for one test as primer does (Program.Pokreni + Scena), in a fresh data folder, with the
// project's static fields back at their start values (a new process in the real app), and keeps what it prints.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Aplikacija
{
    static Dictionary<FieldInfo, object> pocetno;
    public readonly List<string> Ispisano = new List<string>();
    public readonly string Podaci;

    public Aplikacija(int sirina = 1080, int visina = 1920, string podaci = null, Action pre = null)
    {
        // The first instance records every static field once, and each later instance restores
        // them from that record.
        if (pocetno == null)
        {
            pocetno = new Dictionary<FieldInfo, object>();
            foreach (Type t in typeof(Komunikacija).Assembly.GetTypes())
            {
                // Class constructors run first, so the record holds initialised values, not
                // defaults.
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral && !f.IsInitOnly) pocetno[f] = Kopija(f.GetValue(null));
            }
        }
        // Each restore hands out a fresh array copy, so a test writing into a static array leaves
        // the record unchanged.
        foreach (var p in pocetno) p.Key.SetValue(null, Kopija(p.Value));
        OglasnaMreza.Resetuj();
        Podaci = podaci ?? Directory.CreateTempSubdirectory("bw-test-").FullName;
        Domacin.Ispis = Ispisano.Add;
        // pre runs before Program.Pokreni, so what it saves is already there at startup.
        if (pre != null) { Application.persistentDataPath = Podaci; pre(); }
        Program.Pokreni(Podaci, sirina, visina);
    }

    static object Kopija(object o) => o is Array a ? a.Clone() : o;

    public Aplikacija K(params string[] komande)
    {
        foreach (string k in komande) Program.Komanda(k);
        return this;
    }

    public bool Ispisao(string deo) => Ispisano.Any(l => l.Contains(deo));

    public int Broj(string deo) => Ispisano.Count(l => l.Contains(deo));

    public static bool Aktivan(string ime) => GameObject.Find(ime) != null;

    public static T Nadji<T>(string ime) where T : Component => GameObject.Find(ime).GetComponent<T>();

    public string[] Fotografije() => Directory.GetFiles(Path.Combine(Podaci, "BlackAndWhiteCamera"), "Photo0*.png");

    public void Ocisti() => Ispisano.Clear();

    // The shutter's screenshots of the next seconds can't be written: folders hold their names.
    public void BlokirajSnimke()
    {
        // File names carry the time to the second (yyMMddHHmmss), so four folders cover shots
        // taken in the next four seconds.
        for (int s = 0; s < 4; s++)
            Directory.CreateDirectory(Path.Combine(Podaci, "BlackAndWhiteCamera", "Photo1" + DateTime.UtcNow.AddSeconds(s).ToString("yyMMddHHmmss") + ".png"));
    }
}
