// Jobs 6 (photo, timer), 7 (effects), 8 (locked effect), 22 (screenshot key S) and the rules they rest on.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts the app through Aplikacija, which resets static fields and uses a fresh data
/// folder unless one is passed. The tests then drive the app with command strings and check scene
/// objects, PlayerPrefs, printed lines and written files.
/// </summary>
public class EfektiTestovi
{
    /// <summary>
    /// These steps run after every Kamera start: tap the camera button, send ProsoPermisijuZaKameru
    /// to Komunikacija, then wait 1.
    /// </summary>
    static readonly string[] UKameru = { "tap dugme_camera", "send Komunikacija ProsoPermisijuZaKameru", "wait 1" };

    /// <summary>
    /// pre runs before the app starts, with Application.persistentDataPath already set to the data
    /// folder, so any PlayerPrefs it writes are in place at start. Passing podaci reuses an earlier
    /// run's folder.
    /// </summary>
    static Aplikacija Kamera(int w = 1080, int h = 1920, string podaci = null, System.Action pre = null) =>
        new Aplikacija(w, h, podaci, pre).K(UKameru);

    // Effects 41 and 42 locked by video, as the app saved them (the build's lock array holds no locks by itself).
    static void Zakljucaj()
    {
        PlayerPrefs.SetInt("ZakljucaniArray", 1);
        PlayerPrefs.SetInt("OtkljucaniEffUpdate", 1);
        PlayerPrefsX.SetBoolArray("zakljucani_efekti_bool", Podesavanja.ZakljucaniEfektiVideoReklamom);
    }

    // Next from the first effect (33) to locked 41: 33 31 35 32 34 36 39 40 38 5 30 1 29 4 | 41.
    static void DoZakljucanog(Aplikacija app) => app.K(Enumerable.Repeat("tap dugme_sledeci_efekat", 14).ToArray());

    /// <summary>
    /// Holds the LUT number expected for effects 31..42, read at e - 31. Effect 33 gives
    /// LutPosle30[2] = 3, so LUT_3, while effect 5 gives LUT_4.
    /// </summary>
    static readonly int[] LutPosle30 = { 0, 2, 3, 4, 10, 12, 15, 17, 24, 26, 30, 31 };

    // Effect e (1..42) chosen: LUT, vignette (effects 1..30 have their own), name.
    static void Efekat(int e, string ime)
    {
        Assert.Equal(e, PlayerPrefs.GetInt("indeks_kliknutog_dugmeta"));
        kontrolaEfekata ke = Aplikacija.Nadji<kontrolaEfekata>("kontrola_efekata");
        AmplifyColorEffect lut = ke.kamera_sa_efektom.GetComponent<AmplifyColorEffect>();
        Assert.True(lut.enabled);
        Assert.Equal("LUT_" + (e <= 30 ? e - 1 : LutPosle30[e - 31]), lut.LutTexture.name);
        // Only vignette e - 1 may be on, so when e is past the last vignette, every vignette must
        // be off.
        for (int v = 0; v < ke.vinjete.Length; v++) Assert.Equal(v == e - 1, ke.vinjete[v].activeInHierarchy);
        Assert.Equal(ime, ke.redni_broj_i_ime.text);
    }

    static (int, int) Velicina(string png)
    {
        byte[] b = File.ReadAllBytes(png);
        // Reads big-endian 32-bit values. After the 8-byte PNG signature, the IHDR chunk's length
        // and type take 8 bytes, so the width sits at byte 16 and the height at byte 20.
        int Ceo(int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
        return (Ceo(16), Ceo(20));
    }

    static Texture2D Ucitaj(string png)
    {
        var t = new Texture2D(2, 2);
        t.LoadImage(File.ReadAllBytes(png));
        return t;
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Slikanje_Sa_I_Bez_Tajmera_Pise_Fotografiju_Kamere_Sa_Efektom(bool tajmer)
    {
        var app = Kamera();
        TextMesh odbrojavanje = Aplikacija.Nadji<kontrolaKamere>("HolderKamera").Text_Za_Timer.GetComponent<TextMesh>();
        if (tajmer)
        {
            // With the timer on, the countdown shows 3, 2, 1, one wait apart, and no photo exists
            // until it ends.
            app.K("tap dugme_timer", "tap screenshot_dugme");
            foreach (string broj in new[] { "3", "2", "1" })
            {
                Assert.Equal(broj, odbrojavanje.text);
                Assert.True(Aplikacija.Aktivan("Text_Za_Timer"));
                Assert.Empty(app.Fotografije());
                app.K("wait 1");
            }
        }
        else app.K("tap screenshot_dugme");
        app.K("wait 2");

        string foto = Assert.Single(app.Fotografije());
        Assert.Equal((1080, 1080), Velicina(foto));
        // A 1080x1920 screen gives a square 1080x1080 photo, and no Photo1 screenshot file is left
        // beside it.
        Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(foto), "Photo1*"));
        Assert.True(Aplikacija.Aktivan("Galerija"));
        Assert.False(Aplikacija.Aktivan("HolderKamera"));
        Assert.False(Aplikacija.Aktivan("Text_Za_Timer"));
        Assert.True(app.Ispisao("Zvuk: Zvuk_okidac"));

        // a screenshot that never appears: back to the live camera with its buttons, the loader off
        app.K("tap dugme_back");
        // Directories named like the next seconds' Photo1 screenshots make File.WriteAllBytes in
        // CaptureScreenshot fail, so no screenshot appears. After wait 9 the test expects the live
        // camera back.
        app.BlokirajSnimke();
        app.K("tap screenshot_dugme", "wait 9");
        Assert.True(Aplikacija.Aktivan("HolderKamera"));
        Assert.True(Aplikacija.Aktivan("dugme_settings") && Aplikacija.Aktivan("switch_kamera_dugme"));
        Assert.Equal("Android: UgasiLoader()", app.Ispisano.Last(l => l.Contains("Loader")));
    }

    [Fact]
    public void Efekti_Dugmici_Space_Prevlacenje_Traka_I_Shuffle()
    {
        var app = Kamera();
        Efekat(33, "TONAL");
        app.K("tap dugme_sledeci_efekat"); Efekat(31, "MONO");
        app.K("key Space"); Efekat(35, "HIPSTER");
        app.K("tap dugme_prethodni_efekat"); Efekat(31, "MONO");
        app.K("drag SlajderZaSliku -300 0"); Efekat(35, "HIPSTER");
        app.K("drag SlajderZaSliku 300 0"); Efekat(31, "MONO");
        app.K("tap Efekat_32", "wait 1"); Efekat(32, "GREY");

        Transform traka = GameObject.Find("Parent_za_dugmice").transform;
        float x = traka.localPosition.x;
        // A drag that starts on a strip button moves the strip and does not select that button,
        // because Slajder_I_Kliker turns a press moved past its click limit into a drag.
        app.K("drag Efekat_32 -300 0");
        Assert.True(traka.localPosition.x < x - 1f);
        Efekat(32, "GREY");
        app.K("drag Efekat_32 3000 0");
        // Far drags stop at the strip's clamp limits: -2.216 to the right and -1.2 * 42 + 3 =
        // -47.4 to the left.
        Assert.Equal(-2.216f, traka.localPosition.x, 3);
        app.K("drag Efekat_33 -90000 0");
        Assert.Equal(-1.2f * 42 + 3f, traka.localPosition.x, 3);
        Efekat(32, "GREY");

        app.Ocisti();
        // The flashlight button plays the shuffle sound and picks a different effect, whose name
        // is checked against Podesavanja's list at e - 1.
        app.K("tap dugme_flashlight");
        Assert.True(app.Ispisao("Zvuk: Zvuk_shuffle"));
        int e = PlayerPrefs.GetInt("indeks_kliknutog_dugmeta");
        Assert.NotEqual(32, e);
        Efekat(e, Podesavanja.imena_efekata_upper[e - 1]);
    }

    [Fact]
    public void Redosled_Efekata_Se_Vrti_Na_Krajevima_Trake()
    {
        var app = Kamera();
        Transform traka = GameObject.Find("Parent_za_dugmice").transform;
        Transform oznaka = GameObject.Find("Selektovan_efekat").transform;
        // Previous from the first effect (33) wraps to the last (23), putting the marker at 49.2
        // and the strip at its lowest limit. Next then wraps back to 33, with the marker at 0 and
        // the strip at its upper limit.
        app.K("tap dugme_prethodni_efekat", "wait 3");
        Efekat(23, "HELLENA");
        Assert.Equal(49.2f, oznaka.localPosition.x, 3);
        Assert.Equal(-1.2f * 42 + 3f, traka.localPosition.x, 3);
        app.K("tap dugme_sledeci_efekat", "wait 3");
        Efekat(33, "TONAL");
        Assert.Equal(0f, oznaka.localPosition.x, 3);
        Assert.Equal(-2.216f, traka.localPosition.x, 3);
    }

    [Fact]
    public void Zakljucan_Efekat_Net_Video_I_Share_Za_Otkljucavanje()
    {
        var app = Kamera(pre: Zakljucaj);
        GameObject[] katanci = Aplikacija.Nadji<SlajderZaEfekte>("Slajder_za_efekte").katancici;
        Assert.True(katanci[40].activeSelf && katanci[41].activeSelf);
        DoZakljucanog(app);
        // Reaching locked 41 first asks for the internet once and keeps effect 4 chosen. NemaNet
        // opens the no-network dialog, which OK closes, still on 4.
        Assert.Equal(1, app.Broj("Android: ProveriInternet()"));
        Efekat(4, "LOVE");
        app.K("send Slajder_za_efekte NemaNet");
        Assert.True(Aplikacija.Aktivan("DijalogNemaNet"));
        Efekat(4, "LOVE");
        app.K("tap dugme_ok");
        Assert.False(Aplikacija.Aktivan("DijalogNemaNet"));

        // On the second try with a network, the app checks the video's availability and shows the
        // video. Only the watched-video message selects 41 and clears its lock and padlock.
        app.K("tap dugme_sledeci_efekat", "send Slajder_za_efekte ImaNet");
        Assert.Equal(2, app.Broj("Android: ProveriInternet()"));
        Assert.True(app.Ispisao("Android: ProveriDostupnostVidea()"));
        app.K("send Slajder_za_efekte DostupanVideo");
        Assert.True(app.Ispisao("Android: VideoReklama()"));
        Efekat(4, "LOVE");
        app.K("send Slajder_za_efekte OgledanVideoPrebaciEfekat");
        Efekat(41, "INKWELL");
        Assert.False(Podesavanja.ZakljucaniEfekti[40] || katanci[40].activeSelf);

        // With no video available, the share dialog opens while effect 11 stays chosen. The
        // default share then unlocks and selects 42 and is saved in shareovaoDefault.
        app.K("tap dugme_sledeci_efekat", "tap dugme_sledeci_efekat", "send Slajder_za_efekte ImaNet", "send Slajder_za_efekte NedostupanVideo");
        Assert.True(Aplikacija.Aktivan("ShareDijalog"));
        Efekat(11, "INSTAB&W");
        app.K("tap dugme_ShareDef_1");
        Assert.True(app.Ispisao("Android: ShareujToUnlockDef("));
        app.K("send ShareDijalog ShareovaoDefaulToUnlock");
        Assert.False(Aplikacija.Aktivan("ShareDijalog"));
        Assert.Equal(1, PlayerPrefs.GetInt("shareovaoDefault"));
        Efekat(42, "BURNT");
        Assert.False(Podesavanja.ZakljucaniEfekti[41] || katanci[41].activeSelf);
    }

    [Theory]
    [InlineData("NedostupanVideo", true)]
    [InlineData("OgledanVideoPrebaciEfekat", false)]
    public void Privremeno_Otkljucan_Efekat_Je_Opet_Zakljucan_Pri_Sledecem_Pokretanju(string odgovor, bool opetZakljucan)
    {
        // The default share is marked as used, so an unavailable video opens no share dialog and
        // still selects 41.
        var app = Kamera(pre: () => { Zakljucaj(); PlayerPrefs.SetInt("shareovaoDefault", 1); });
        DoZakljucanog(app);
        app.K("send Slajder_za_efekte " + odgovor);
        Assert.False(Aplikacija.Aktivan("ShareDijalog"));
        Efekat(41, "INKWELL");

        // This is a second start on the same data folder. After an unavailable video, 41 is locked
        // again and the app opens on effect 1; after a watched video, 41 stays unlocked and
        // selected.
        var ponovo = Kamera(podaci: app.Podaci);
        Assert.Equal(opetZakljucan, Podesavanja.ZakljucaniEfekti[40]);
        Assert.Equal(opetZakljucan, Aplikacija.Nadji<SlajderZaEfekte>("Slajder_za_efekte").katancici[40].activeSelf);
        if (opetZakljucan) Efekat(1, "REDLIGHT");
        else
        {
            Efekat(41, "INKWELL");
            // the strip opens at the saved effect: the next slot (11) is in view at once
            ponovo.K("tap Efekat_11");
            Efekat(11, Podesavanja.imena_efekata_upper[10]);
        }
    }

    [Theory]
    [InlineData("2#com.twitter.android#com.vkontakte.android", "", 3, "Tw Vk Def")]
    [InlineData("1#com.twitter.android", "", 2, "Tw Def")]
    [InlineData("1#com.vkontakte.android", "", 2, "Vk Def")]
    [InlineData("2#com.twitter.android#com.vkontakte.android", "Default", 2, "Tw Vk")]
    [InlineData("2#com.twitter.android#com.vkontakte.android", "Default Twitter", 1, "Vk")]
    public void Share_Dijalog_Nudi_Samo_Neiskoriscene_Shareove(string instalirane, string podeljeno, int red, string dugmici)
    {
        // instalirane is a count followed by #-separated package names, and podeljeno lists the
        // shares already used. The offered buttons appear in row red, numbered by how many there
        // are: Twitter and VK installed with Default used leaves Tw and Vk in row 2.
        var app = Kamera(pre: () =>
        {
            Zakljucaj();
            foreach (string s in podeljeno.Split(' ', System.StringSplitOptions.RemoveEmptyEntries)) PlayerPrefs.SetInt("shareovao" + s, 1);
        });
        app.K("send Komunikacija Instalirane_Aplikacije_Za_Prvi_Red " + instalirane);
        DoZakljucanog(app);
        app.K("send Slajder_za_efekte NedostupanVideo");
        Assert.True(Aplikacija.Aktivan("ShareDijalog"));
        for (int n = 1; n <= 3; n++) Assert.Equal(n == red, Aplikacija.Aktivan("dugmeta_" + n));
        string[] ponudjeni = dugmici.Split(' ');
        foreach (string d in new[] { "Tw", "Vk", "Def" })
            Assert.Equal(ponudjeni.Contains(d), Aplikacija.Aktivan("dugme_Share" + d + "_" + red));
        foreach (string d in ponudjeni)
        {
            app.K("tap dugme_Share" + d + "_" + red);
            Assert.True(app.Ispisao("Android: ShareujToUnlock" + (d == "Def" ? d : d.ToUpper()) + "("));
        }
    }

    [Fact]
    public void Vodeni_Zig_Dole_Levo_Na_Fotografiji_Malog_Ekrana()
    {
        var app = Kamera(180, 320);
        app.K("tap screenshot_dugme", "wait 2");
        Texture2D foto = Ucitaj(Assert.Single(app.Fotografije()));
        // ScreenCapture here writes a single mid-grey, so red above 0.9 marks the watermark: a
        // 360x72 block in the bottom-left, with texture rows counted from the bottom.
        for (int x = 0; x < System.Math.Min(foto.width, 420); x++)
            for (int y = 0; y < 100; y++)
                Assert.Equal(x < 360 && y < 72, foto.GetPixel(x, y).r > 0.9f);
    }

    [Fact]
    public void Tipka_S_Pise_Snimak_Ekrana_Tri_Puta_Veci()
    {
        var app = new Aplikacija(180, 320).K("key S", "key S");
        string[] snimci = Directory.GetFiles(app.Podaci, "Screen*.png");
        // Each S press writes one Screen file in the data folder, with no colon in its name, at
        // three times the 180x320 screen.
        Assert.Equal(2, snimci.Length);
        Assert.DoesNotContain(':', Path.GetFileName(snimci[0]));
        Assert.Equal((540, 960), Velicina(snimci[0]));
    }
}
