// Jobs 2-5 (language, continue screen, home -> camera, camera screen) and the rules they rest on:
// aspect-ratio classes, the timer cycle, the continue screen's answer.
using System.Linq;
using UnityEngine;
using Xunit;

public class EkraniTestovi
{
    /// <summary>
    /// Finds the button by name and returns the TextMesh on its first child, where the label sits.
    /// </summary>
    static TextMesh Natpis(string dugme) => Aplikacija.Nadji<Transform>(dugme).GetChild(0).GetComponent<TextMesh>();

    /// <summary>
    /// Starts a fresh app and goes straight to the camera screen. A "nema" answer closes the
    /// continue screen, the granted camera permission opens the camera without a tap, and the
    /// one-second wait lets the switch finish.
    /// </summary>
    static Aplikacija UKameri() =>
        new Aplikacija().K("send ContinueEkran ImaInterstitialPocetak nema", "send Komunikacija ProsoPermisijuZaKameru", "wait 1");

    // Job 2: the phone's language once at first run, J/K cycle with wrap, Russian and Thai fonts, Arabic shaping.
    [Fact]
    public void Jezik_Sa_Telefona_Pa_Tasteri_J_K()
    {
        // The phone reports German on first run. The label is translated, and the index stored for
        // it is 5.
        var app = new Aplikacija().K("send Komunikacija PromeniJezikECL Nemacki");
        Spisak_Tekstova spisak = Aplikacija.Nadji<Spisak_Tekstova>("Komunikacija");
        Assert.Equal("Galerie", Natpis("dugme_gallery").text);
        Assert.Equal(5, PlayerPrefs.GetInt("setovan_indeks_jezik_a"));

        // A second report from the phone is ignored and the label stays German, so the phone's
        // language is taken only once.
        app.K("send Komunikacija PromeniJezikECL Engleski");
        Assert.Equal("Galerie", Natpis("dugme_gallery").text);

        // Each key press moves one step through the language list. The press counts below land on
        // fixed languages, so reordering the list changes what these steps reach.
        app.K("key K");
        Assert.Equal("Galleri", Natpis("dugme_gallery").text);
        app.K("key J", "key J", "key J", "key J");
        Assert.Equal("Галерея", Natpis("dugme_gallery").text);
        Assert.Same(spisak.Ruski, Natpis("dugme_gallery").font);
        // Russian also narrows the more-apps label to 0.8 on x.
        Assert.Equal(0.8f, Natpis("dugme_more_apps").transform.localScale.x, 3);

        // Arabic is shaped before display. The label differs from the plain string, every
        // character falls in U+FE70–U+FEFF, and the normal font comes back.
        app.K("key J", "key J", "key J", "key J");
        string arapski = Natpis("dugme_gallery").text;
        Assert.NotEqual("المعرض", arapski);
        Assert.All(arapski, c => Assert.InRange(c, '\uFE70', '\uFEFF'));
        Assert.Same(spisak.Normalan, Natpis("dugme_gallery").font);

        // Thai needs both its own font and its own material on the renderer. The language name,
        // not only its index, is saved under setovan_jezik.
        app.K("key J", "key J", "key J");
        Assert.Equal("แกลเลอรี", Natpis("dugme_gallery").text);
        Assert.Same(spisak.thaiFont, Natpis("dugme_gallery").font);
        Assert.Same(spisak.ThaiMat, Natpis("dugme_gallery").GetComponent<Renderer>().material);
        Assert.Equal("Tajlandski", PlayerPrefs.GetString("setovan_jezik"));
    }

    // Job 3: the loader runs 5 s, then asks the phone once; "ima" shows Continue; Continue -> Reklame(3);
    // a resume closes the screen only after Continue.
    [Fact]
    public void Continue_Ekran_Loader_Pa_Reklama()
    {
        // At 4 seconds the phone has not been asked yet. The question goes out in the fifth
        // second, exactly once.
        var app = new Aplikacija().K("wait 4");
        GameObject ekran = GameObject.Find("ContinueEkran");
        Assert.False(app.Ispisao("Android: CheckInterstitialPocetak()"));
        app.K("wait 1");
        Assert.Equal(1, app.Broj("Android: CheckInterstitialPocetak()"));
        // The loader bar's right offset reads -200 at the moment the question is sent.
        Assert.Equal(-200f, Aplikacija.Nadji<UnityEngine.UI.Image>("loaderBar").rectTransform.offsetMax.x);

        // A pause and resume before Continue leaves the screen open. The "ima" answer swaps the
        // whole loader for the Continue button.
        app.K("send Komunikacija ImaInterstitialPocetak ima", "pause", "resume");
        Assert.True(Aplikacija.Aktivan("ContinueDugme"));
        Assert.False(Aplikacija.Aktivan("LoaderCeo"));

        // Continue asks for Reklame(3) but keeps the screen up. Only a later resume plus a
        // one-second wait closes it, and no second question is sent.
        app.K("tap ContinueDugme");
        Assert.True(app.Ispisao("Android: Reklame(3)"));
        Assert.True(Aplikacija.Aktivan("ContinueEkran"));
        app.K("pause", "resume", "wait 1");
        Assert.False(Aplikacija.Aktivan("ContinueEkran"));
        Assert.Equal(1, app.Broj("Android: CheckInterstitialPocetak()"));

        // shown again: the loader again, for its full time
        ekran.SetActive(true);
        // Reactivating the screen restarts the loader from zero. After 4 s the loader is still
        // shown and the count is unchanged, and the fifth second sends the second question.
        app.K("wait 4");
        Assert.True(Aplikacija.Aktivan("LoaderCeo"));
        Assert.False(Aplikacija.Aktivan("ContinueDugme"));
        Assert.Equal(1, app.Broj("Android: CheckInterstitialPocetak()"));
        app.K("wait 1");
        Assert.Equal(2, app.Broj("Android: CheckInterstitialPocetak()"));
    }

    // Rule: any answer but "ima" closes the continue screen; with pro bought it closes at once, no ad asked.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Continue_Ekran_Nema_Oglasa_Zatvara(bool kupljeno)
    {
        // The pre action runs before start-up, so with kupljeno_pro set no answer is sent and the
        // screen must already be closed.
        var app = new Aplikacija(pre: kupljeno ? () => PlayerPrefs.SetInt("kupljeno_pro", 1) : null);
        if (!kupljeno) app.K("send Komunikacija ImaInterstitialPocetak nema");
        Assert.False(Aplikacija.Aktivan("ContinueEkran"));
        Assert.True(Aplikacija.Aktivan("PocetniEkran"));
        // Six seconds outlast the 5 s loader, showing that no question to the phone was left
        // scheduled.
        app.K("wait 6");
        Assert.False(app.Ispisao("Android: CheckInterstitialPocetak()"));
    }

    // Job 4: the first tap passes the pre-permission and asks the phone; its answer opens the camera,
    // which starts the front device.
    [Fact]
    public void Pocetni_Ekran_Do_Kamere_Preko_Permisija()
    {
        // On a fresh install the first tap passes the pre-permission step and stores
        // predpermisija_za_kameru = 1. It asks the phone once, and home stays up until the answer.
        var app = new Aplikacija().K("send ContinueEkran ImaInterstitialPocetak nema", "tap dugme_camera");
        Assert.Equal(1, app.Broj("Android: TraziPermisijuZaKameru()"));
        Assert.Equal(1, PlayerPrefs.GetInt("predpermisija_za_kameru"));
        Assert.True(Aplikacija.Aktivan("PocetniEkran"));
        Assert.False(Aplikacija.Aktivan("HolderKamera"));

        // The answer plus a one-second wait swaps home for the camera holder and its shooting
        // interface, and saves permisija_za_kameru_ = 1.
        app.K("send Komunikacija ProsoPermisijuZaKameru", "wait 1");
        Assert.False(Aplikacija.Aktivan("PocetniEkran"));
        Assert.True(Aplikacija.Aktivan("HolderKamera"));
        Assert.True(Aplikacija.Aktivan("Interfejs_Za_Slikanje"));
        Assert.Equal(1, PlayerPrefs.GetInt("permisija_za_kameru_"));
        // The front device is Kamera 1. Its texture plays on finalalnaSlikaMat, and the picture is
        // mirrored, so its x scale is negative.
        kontrolaKamere kk = Aplikacija.Nadji<kontrolaKamere>("HolderKamera");
        Assert.Equal("Kamera 1", kk.deviceName);
        var tekstura = Assert.IsType<WebCamTexture>(kk.finalalnaSlikaMat.mainTexture);
        Assert.Equal("Kamera 1", tekstura.deviceName);
        Assert.True(tekstura.isPlaying);
        Assert.True(kk.SlikaPrava.localScale.x < 0);
    }

    // Job 5: switch to the back camera, go pro -> more apps, back button and Escape to home, settings.
    [Fact]
    public void Ekran_Kamere_Dugmici()
    {
        // Switching picks Kamera 0, starts a new playing texture and drops the mirror, so the x
        // scale is positive.
        var app = UKameri().K("tap switch_kamera_dugme", "wait 1");
        kontrolaKamere kk = Aplikacija.Nadji<kontrolaKamere>("HolderKamera");
        var tekstura = Assert.IsType<WebCamTexture>(kk.finalalnaSlikaMat.mainTexture);
        Assert.Equal("Kamera 0", kk.deviceName);
        Assert.Equal("Kamera 0", tekstura.deviceName);
        Assert.True(tekstura.isPlaying);
        Assert.True(kk.SlikaPrava.localScale.x > 0);

        app.K("tap dugme_go_pro_sa_skriptom");
        Assert.True(app.Ispisao("Android: MoreApps()"));

        // Back stops the texture, so the device is released when leaving the screen.
        app.K("tap back_dugme");
        Assert.True(Aplikacija.Aktivan("PocetniEkran"));
        Assert.False(Aplikacija.Aktivan("HolderKamera"));
        Assert.False(tekstura.isPlaying);

        // Reopening the camera keeps the last chosen device.
        app.K("send Komunikacija ProsoPermisijuZaKameru", "wait 1");
        Assert.Equal("Kamera 0", kk.deviceName);
        // Escape on the camera screen goes home and does not quit.
        app.K("key Escape");
        Assert.True(Aplikacija.Aktivan("PocetniEkran"));
        Assert.False(Aplikacija.Aktivan("HolderKamera"));
        Assert.False(app.Ispisao("Quit"));

        // Opening settings also stops the camera texture.
        app.K("send Komunikacija ProsoPermisijuZaKameru", "wait 1", "tap dugme_settings");
        Assert.True(Aplikacija.Aktivan("HolderSettings"));
        Assert.False(((WebCamTexture)kk.finalalnaSlikaMat.mainTexture).isPlaying);

        // a phone without a camera: the camera screen still goes back home
        app = new Aplikacija();
        // The list is emptied after the new app starts but before the camera opens, so the camera
        // screen is entered with no device at all.
        WebCamTexture.devices = new WebCamDevice[0];
        app.K("send ContinueEkran ImaInterstitialPocetak nema", "send Komunikacija ProsoPermisijuZaKameru", "wait 1", "tap back_dugme");
        Assert.True(Aplikacija.Aktivan("PocetniEkran"));
        Assert.False(Aplikacija.Aktivan("HolderKamera"));
    }

    // Rule: the timer button cycles off -> 3 -> 6 -> 9 -> off, shown on dugme_timer.
    [Fact]
    public void Tajmer_Krug_3_6_9_Iskljucen()
    {
        var app = UKameri();
        Assert.True(Aplikacija.Aktivan("timer_iskljucen"));
        // Each tap advances one step. Example: the second tap sets timer = 6, writes "6s" into
        // vreme and hides the off icon.
        foreach (int s in new[] { 3, 6, 9 })
        {
            app.K("tap dugme_timer");
            Assert.True(Podesavanja.timerONOFF);
            Assert.Equal(s, Podesavanja.timer);
            Assert.Equal(s + "s", Aplikacija.Nadji<TextMesh>("vreme").text);
            Assert.False(Aplikacija.Aktivan("timer_iskljucen"));
        }
        // The fourth tap switches off and shows only the off icon. Every tap plays the button
        // sound, four in all.
        app.K("tap dugme_timer");
        Assert.False(Podesavanja.timerONOFF);
        Assert.True(Aplikacija.Aktivan("timer_iskljucen"));
        Assert.False(Aplikacija.Aktivan("timer_ukljucen"));
        Assert.Equal(4, app.Broj("Zvuk: Zvuk_dugme"));
    }

    // Rule: height/width above 1.71, 1.61, 1.51, 1.41 gives 9:16, 9:15, 10:16, 10:15; the rest is 3:4.
    [Theory]
    [InlineData(1000, 1711, Podesavanja.AspecRatio._9_16)]
    [InlineData(1000, 1710, Podesavanja.AspecRatio._9_15)]
    [InlineData(1000, 1611, Podesavanja.AspecRatio._9_15)]
    [InlineData(1000, 1610, Podesavanja.AspecRatio._10_16)]
    [InlineData(1000, 1511, Podesavanja.AspecRatio._10_16)]
    [InlineData(1000, 1510, Podesavanja.AspecRatio._10_15)]
    [InlineData(1000, 1411, Podesavanja.AspecRatio._10_15)]
    [InlineData(1000, 1410, Podesavanja.AspecRatio._3_4)]
    public void Odnos_Ekrana_Na_Granicama(int sirina, int visina, Podesavanja.AspecRatio ocekivan)
    {
        // The constructor alone sets the screen size and picks the class. Example: 1711/1000 =
        // 1.711 is above 1.71, giving 9:16, while 1710/1000 = 1.71 is not above it and falls to
        // 9:15. Each pair of rows brackets one threshold.
        new Aplikacija(sirina, visina);
        Assert.Equal(ocekivan, Podesavanja.myAspectRatio);
    }
}
