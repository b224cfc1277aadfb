// Jobs 14-21, 23, 24 (settings, rate and go-pro dialogs, purchase, native ads, notifications, pause/resume,
// messages from other apps, layout helpers, SlikanjeSaKameru, Binder) and the rules they rest on.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Aplikacija;

public class SistemTestovi
{
    /// <summary>
    /// Continues from the app's current state: tap the camera button, report the permission, then
    /// wait one second for the switch.
    /// </summary>
    static Aplikacija UKameru(Aplikacija app) =>
        app.K("tap dugme_camera", "send Komunikacija ProsoPermisijuZaKameru", "wait 1");

    /// <summary>
    /// Writes a blank w x h PNG into the folder and returns its full path, for messages that carry
    /// a picture path.
    /// </summary>
    static string Png(string folder, string ime, int w, int h)
    {
        string put = Path.Combine(folder, ime);
        File.WriteAllBytes(put, new Texture2D(w, h).EncodeToPNG());
        return put;
    }

    /// <summary>
    /// Returns a pre-start action that backdates the first launch by sati hours and sets the saved
    /// launch count. The time is written with DateTime.ToString in the current culture.
    /// </summary>
    static Action PrviUlazak(double sati, int ulazi, bool rateovao = false) => () =>
    {
        PlayerPrefs.SetString("firstTimeEnterInApp", DateTime.Now.AddHours(-sati).ToString());
        PlayerPrefs.SetInt("broj_ulaza_u_app", ulazi);
        if (rateovao) PlayerPrefs.SetInt("Rateovao", 1);
    };

    /// <summary>
    /// Exact match against the recorded phone calls, arguments included.
    /// </summary>
    static bool Pozvan(string poziv) => Domacin.AndroidPozivi.Contains(poziv);

    // Job 14
    [Fact]
    public void Settings_Zvuk_Dijalozi_I_Pozivi_Telefona()
    {
        // Entering settings plays the button sound once. The log is then cleared for the later
        // check that no sound line appears after sound is off.
        var app = UKameru(new Aplikacija()).K("tap dugme_settings");
        Assert.True(Aktivan("HolderSettings"));
        Assert.False(Aktivan("HolderKamera"));
        Assert.True(app.Ispisao("Zvuk: Zvuk_dugme"));
        app.Ocisti();

        // Sound off writes sound_on = 0, mutes the AudioListener and shows the off icon.
        app.K("tap dugme_sound_Android");
        Assert.Equal(0, PlayerPrefs.GetInt("sound_on"));
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Aktivan("icon_sound_off_Android"));

        app.K("tap dugme_counter_timer");
        Assert.True(Aktivan("Dijalog_Timer"));
        // Three of the four timer-dialog buttons open https links; dugme_ok closes the dialog.
        app.K("tap dugme_za_licencu", "tap dugme_za_autora", "tap dugme_za_slicicu", "tap dugme_ok");
        Assert.Equal(3, app.Broj("OpenURL: https://"));
        Assert.False(Aktivan("Dijalog_Timer"));

        // Each settings button makes one phone call. Rating also stores Rateovao = 1.
        app.K("tap dugme_send_feedback_Android", "tap dugme_rate_this_app_Android", "tap dugme_more_apps_Android",
              "tap dugme_calldorado_settings", "tap dugme_like_us_on_fb");
        foreach (string p in new[] { "MailTo()", "Rate()", "MoreApps()", "CalldoradoSettings()", "LikeUsOnFacebook()" })
            Assert.True(Pozvan(p), p);
        Assert.Equal(1, PlayerPrefs.GetInt("Rateovao"));

        // Watermark dialog: OK closes it and checks the internet. The later VideoWatched message
        // stores the flag and hides the button.
        app.K("tap dugme_watchVideoToRemoveWatermark");
        Assert.True(Aktivan("WatchVideoToRemoveWatermarkDialog"));
        app.K("tap dugme_ok");
        Assert.False(Aktivan("WatchVideoToRemoveWatermarkDialog"));
        Assert.True(Pozvan("ProveriInternet()"));
        app.K("send KontrolaSettings VideoWatched");
        Assert.Equal(1, PlayerPrefs.GetInt("WatchedVideoToRemoveWatermark"));
        Assert.False(Aktivan("dugme_watchVideoToRemoveWatermark"));
        // With sound off, none of the taps above may play a sound.
        Assert.False(app.Ispisao("Zvuk:"));

        app.K("tap dugme_back");
        Assert.True(Aktivan("HolderKamera"));
        Assert.False(Aktivan("HolderSettings"));
    }

    // Job 15
    [Fact]
    public void Rate_Dijalozi_Na_Trecem_Ulasku_I_Go_Pro()
    {
        // 13 hours and 2 earlier launches make this start the third, so the first rate dialog
        // shows at once.
        var app = new Aplikacija(pre: PrviUlazak(13, 2));
        Assert.True(Aktivan("RateDijalog_1"));
        // OK on the first dialog opens the second. Rate() is called only on OK in the second.
        app.K("tap dugme_ok");
        Assert.False(Aktivan("RateDijalog_1"));
        Assert.True(Aktivan("RateDijalog2"));
        Assert.False(Pozvan("Rate()"));
        app.K("tap dugme_ok");
        Assert.False(Aktivan("RateDijalog2"));
        Assert.True(Pozvan("Rate()"));

        // The go-pro dialog's OK also calls Rate(), so two calls in all.
        UKameru(app).K("tap dugme_settings", "tap dugme_go_pro");
        Assert.True(Aktivan("Go_Pro_Dijalog"));
        app.K("tap dugme_ok_new");
        Assert.False(Aktivan("Go_Pro_Dijalog"));
        Assert.Equal(2, Domacin.AndroidPozivi.Count(p => p == "Rate()"));
    }

    // Rule: third launch and 12 hours after the first, unless already rated.
    [Theory]
    [InlineData(11, 2, false, false)]
    [InlineData(13, 2, true, false)]
    [InlineData(13, 1, false, false)]
    public void Rate_Dijalog_Uslovi_Ulaska_I_Vremena(double sati, int ulazi, bool rateovao, bool prikazan)
    {
        // Rows: 11 h is short of 12; an earlier rating blocks the dialog; 1 earlier launch makes
        // this only the second. Rateovao exists afterwards only where the dialog showed or it was
        // set before.
        new Aplikacija(pre: PrviUlazak(sati, ulazi, rateovao));
        Assert.Equal(prikazan, Aktivan("RateDijalog_1"));
        Assert.Equal(prikazan || rateovao, PlayerPrefs.HasKey("Rateovao"));
    }

    // Job 16
    [Fact]
    public void Kupovina_Ostaje_Neplacena_A_Kupljeno_Gasi_Poklone_I_Oglase()
    {
        var app = UKameru(new Aplikacija());
        string slika = Png(app.Podaci, "oglas.png", 8, 8);
        // The ad is held while the continue screen is up. It appears in the bubble panel 0.2 s
        // after the screen closes.
        app.K("ad Naslov|Telo|Instaliraj|" + slika, "send ContinueEkran ImaInterstitialPocetak nema", "wait 0.2");
        Assert.True(Aktivan("NativeAdPanel"));

        // The buy-or-watch dialog is opened by hand. Buy calls Kupi and closes the dialog, but
        // nothing counts as bought until Kupljeno arrives.
        GameObject kupi = Nadji<SlajderZaEfekte>("Slajder_za_efekte").DijalogBuyOrWatchVideo;
        kupi.SetActive(true);
        app.K("tap dugme_buy");
        Assert.True(app.Ispisao("Komunikacija.cs -> Kupi()"));
        Assert.False(kupi.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("kupljeno_pro", 0));

        // Gifts and the go-pro button are switched on first so the test can see Kupljeno reverse
        // them: child 0 shown, child 1 hidden, gifts and the ad panel off.
        foreach (GameObject p in kontrolaPokloncica.KP.pokloni) p.SetActive(true);
        Transform goPro = Nadji<Transform>("dugme_go_pro_sa_skriptom");
        goPro.gameObject.SendMessage("UkljuciGoProDugme");
        Komunikacija.Sistem.Kupljeno("");
        Assert.Equal(1, PlayerPrefs.GetInt("kupljeno_pro"));
        Assert.All(kontrolaPokloncica.KP.pokloni, p => Assert.False(p.activeSelf));
        Assert.True(goPro.GetChild(0).gameObject.activeSelf);
        Assert.False(goPro.GetChild(1).gameObject.activeSelf);
        Assert.False(Aktivan("NativeAdPanel"));
    }

    // Rule: once bought (the test's own Kupljeno), Continue asks no ad and no bubble ad shows when the screen closes.
    [Fact]
    public void Kupljeno_Zaustavlja_Reklame()
    {
        var app = new Aplikacija();
        // Kupljeno is called before the ad and the "ima" answer. Continue then closes the screen
        // without Reklame(3), and the loaded ad stays hidden.
        Komunikacija.Sistem.Kupljeno("");
        app.K("ad Naslov|Telo|Instaliraj|" + Png(app.Podaci, "oglas.png", 8, 8), "send Komunikacija ImaInterstitialPocetak ima",
            "tap ContinueDugme", "pause", "resume", "wait 0.2");
        Assert.False(Aktivan("ContinueEkran"));
        Assert.False(Pozvan("Reklame(3)"));
        Assert.False(Aktivan("NativeAdPanel"));
    }

    // Job 17
    [Fact]
    public void Nativni_Oglasi_Balon_Ponovni_Zahtev_I_Interstitial()
    {
        var app = new Aplikacija();
        string slika = Png(app.Podaci, "oglas.png", 40, 20);
        // "noad" reports a failed load. The request counter reads 0 right away and 2 after three
        // seconds, so new requests follow on a timer.
        app.K("noad");
        Assert.Equal(0, GoogleMobileAds.Api.OglasnaMreza.BrojZahteva);
        app.K("wait 3");
        Assert.Equal(2, GoogleMobileAds.Api.OglasnaMreza.BrojZahteva);

        // An ad loaded while the continue screen is up stays hidden until the screen closes.
        app.K("ad Naslov|Telo|Instaliraj|" + slika);
        Assert.False(Aktivan("NativeAdPanel"));
        app.K("send ContinueEkran ImaInterstitialPocetak nema", "wait 0.2");
        Assert.True(Aktivan("NativeAdPanel"));
        Assert.Equal("Naslov", Nadji<TextMesh>("nativeAd_headline").text);
        Assert.Equal("Telo", Nadji<TextMesh>("nativeAd_body").text);
        Assert.Equal("Instaliraj", Nadji<TextMesh>("nativeAd_cta").text);

        // The interstitial takes the same ad. It hides the bubble panel, fills the UI Text fields
        // and logs its registration.
        app.K("send Komunikacija PustiNativeInterstitial x");
        Assert.True(Aktivan("NativeInterstitialDijalog"));
        Assert.False(Aktivan("NativeAdPanel"));
        Assert.Equal("Naslov", Nadji<Text>("nativeAd_headline_tekst").text);
        Assert.Equal("Telo", Nadji<Text>("nativeAd_description_tekst").text);
        Assert.Equal("Instaliraj", Nadji<Text>("InstallDugme_tekst").text);
        Assert.True(app.Ispisao("PROSO REGISTRACIJU NATIVE INTERSTITIAL"));
        // The icon keeps the picture's size. The large image box depends on the shape: 923.4 x 461
        // for this 40x20 picture, 513 x 513 for the square one below.
        Assert.Equal(40, Nadji<Image>("nativeAd_icon_slika").sprite.texture.width);
        Assert.Equal(new Vector2(923.4f, 461), Nadji<RectTransform>("nativeAd_LargeImage_slika").sizeDelta);

        // Closing the interstitial sets the request counter to 1.
        app.K("tap NativeAd_Close");
        Assert.False(Aktivan("NativeInterstitialDijalog"));
        Assert.Equal(1, GoogleMobileAds.Api.OglasnaMreza.BrojZahteva);

        app.K("ad A|B|C|" + Png(app.Podaci, "oglas2.png", 10, 10), "send Komunikacija PustiNativeInterstitial x");
        Assert.Equal(10, Nadji<Image>("nativeAd_LargeImage_slika").sprite.texture.height);
        Assert.Equal(new Vector2(513, 513), Nadji<RectTransform>("nativeAd_LargeImage_slika").sizeDelta);
        // Install leaves the dialog up and closes it only after 0.5 s.
        app.K("tap InstallDugme");
        Assert.True(Aktivan("NativeInterstitialDijalog"));
        app.K("wait 0.5");
        Assert.False(Aktivan("NativeInterstitialDijalog"));
    }

    // Job 18
    [Fact]
    public void Notifikacije_Na_Jeziku_Zakazane_Pri_Pauzi_Otkazane_Pri_Nastavku()
    {
        var app = new Aplikacija(pre: () => PlayerPrefs.SetString("setovan_jezik", "Nemacki"));
        // The notification texts are the five root elements after the first fifteen in the German
        // resource file.
        var nemacki = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources/Lokalizacija/Nemacki.xml"))
            .Root.Elements().Skip(15).Take(5).Select(e => e.Value).ToList();
        // The calls are cleared first, so index 0 is the first call made on pause.
        Domacin.AndroidPozivi.Clear();
        app.K("pause");
        // Pause resets the id, then schedules three notifications: four calls, each text taken
        // from the German set.
        Assert.Equal("ResetujNotifID()", Domacin.AndroidPozivi[0]);
        Assert.Equal(4, Domacin.AndroidPozivi.Count);
        foreach (string p in Domacin.AndroidPozivi.Skip(1))
            Assert.Contains(Tekst(p), nemacki);
        app.K("resume");
        // Resume ends with cancelling all notifications.
        Assert.Equal("Otkazi_sve_notifikacije()", Domacin.AndroidPozivi.Last());
    }

    /// <summary>
    /// Cuts the text from a scheduling call. It starts at 20, the length of "Zakazi_notifikaciju(",
    /// and ends at the last ", " before the seconds argument.
    /// </summary>
    static string Tekst(string poziv) => poziv.Substring(20, poziv.LastIndexOf(", ") - 20);

    // Rule: three different texts; one day, then 21:00 on the Friday and the Saturday to come.
    [Fact]
    public void Notifikacije_Razliciti_Tekstovi_I_Vremena()
    {
        var app = new Aplikacija();
        for (int krug = 0; krug < 5; krug++)
        {
            Domacin.AndroidPozivi.Clear();
            // The time is taken before the pause, so the 5 s tolerance below covers the delay up
            // to scheduling.
            DateTime sada = DateTime.Now;
            app.K("pause", "resume");
            var z = Domacin.AndroidPozivi.Where(p => p.StartsWith("Zakazi_notifikaciju(")).ToList();
            Assert.Equal(3, z.Count);
            Assert.Equal(3, z.Select(Tekst).Distinct().Count());
            // The seconds are the last argument. Example: "..., 86400)" loses ")" and parses to
            // 86400.
            int[] s = z.Select(p => int.Parse(p.Substring(p.LastIndexOf(", ") + 2).TrimEnd(')'))).ToArray();
            Assert.Equal(86400, s[0]);
            // The first delay is one day. The next two grow, stay within nine days, and fall
            // within 5 s of 21:00 on a Friday and a Saturday. Each of five rounds needs three
            // different texts.
            Assert.True(s[0] < s[1] && s[1] < s[2] && s[2] <= 9 * 86400);
            var dani = s.Skip(1).Select(x => sada.AddSeconds(x)).ToList();
            Assert.All(dani, d => Assert.InRange((d - d.Date.AddHours(21)).Duration().TotalSeconds, 0, 5));
            Assert.Equal(new[] { DayOfWeek.Friday, DayOfWeek.Saturday }, dani.Select(d => d.DayOfWeek).OrderBy(d => d));
        }
    }

    // Job 19
    [Fact]
    public void Pauza_Brojanje_Za_Rate_I_Osvezavanje_Galerije()
    {
        var app = new Aplikacija(pre: PrviUlazak(13, 0));
        // broj_rate_a is 1 after start-up and no dialog shows. The resume raises it to 2, and with
        // 13 hours passed the first rate dialog opens then; dugme_no dismisses it.
        Assert.Equal(1, Komunikacija.broj_rate_a);
        Assert.False(Aktivan("RateDijalog_1"));
        app.K("pause", "resume");
        Assert.Equal(2, Komunikacija.broj_rate_a);
        Assert.True(Aktivan("RateDijalog_1"));
        app.K("tap dugme_no");

        UKameru(app).K("tap screenshot_dugme", "wait 2");
        Assert.True(Aktivan("Galerija"));
        // All photos are replaced by one 30x50 file. The resume reloads the gallery, so the helper
        // material shows that size.
        foreach (string f in app.Fotografije()) File.Delete(f);
        Png(Path.Combine(app.Podaci, "BlackAndWhiteCamera"), "Photo0999999999999.png", 30, 50);
        app.K("pause", "resume", "wait 0.5");
        Texture t = Nadji<kontrolaGalerije>("kontrola_share_menija").mat_slike_pom.mainTexture;
        Assert.Equal((30, 50), (t.width, t.height));
    }

    // Branches of the return from the picker without a pick: the new way back to the camera, the old one home;
    // neither counts as a launch for the rate dialog.
    [Theory]
    [InlineData("ima")]
    [InlineData("nema")]
    public void Povratak_Iz_Biraca_Bez_Slike(string novi)
    {
        var app = UKameru(new Aplikacija());
        Material slika = Nadji<kontrolaKamere>("HolderKamera").finalalnaSlikaMat;
        // The "ima" path also needs the gallery permission reported before the picker opens. In
        // both paths the camera stops while the picker is away.
        app.K("send Komunikacija UkljuciNoviPrelaz " + novi, "tap dugme_galerija_kamera", "wait 0.5");
        if (novi == "ima") app.K("send Komunikacija ProsoPermisijuZaGaleriju");
        Assert.False(((WebCamTexture)slika.mainTexture).isPlaying);
        Assert.True(Pozvan("OdaberiSliku()"));
        app.K("pause", "resume", "wait 1");
        // A return with no picture leaves broj_rate_a at 1. Only "ima" goes back to the camera and
        // restarts its texture.
        Assert.Equal(1, Komunikacija.broj_rate_a);
        Assert.Equal(novi == "ima", Aktivan("HolderKamera"));
        Assert.Equal(novi != "ima", Aktivan("PocetniEkran"));
        Assert.Equal(novi == "ima", ((WebCamTexture)slika.mainTexture).isPlaying);
    }

    // Job 20
    [Fact]
    public void Poruke_Drugih_Aplikacija()
    {
        var app = new Aplikacija();
        string slika = Png(app.Podaci, "slika.png", 40, 20);
        // A picture path from another app opens crop directly with that picture, skipping home.
        app.K("send Komunikacija IzIntentaNekeDrugeAplikacije " + slika);
        Assert.True(Aktivan("CropEkran"));
        Assert.False(Aktivan("PocetniEkran"));
        Texture t = Nadji<kontrolaCropEkran>("CropEkran").finalalnaSlikaMat.mainTexture;
        Assert.Equal((40, 20), (t.width, t.height));

        // PutanjaZadnjeSlike sets the last picture. The next camera entry shows it, 12x16, as the
        // slikaIzGalerije thumbnail.
        app.K("tap dugme_back", "send Komunikacija PutanjaZadnjeSlike " + Png(app.Podaci, "zadnja.png", 12, 16));
        UKameru(app);
        Assert.True(Aktivan("slikaIzGalerije"));
        t = Nadji<Renderer>("slikaIzGalerije").material.mainTexture;
        Assert.Equal((12, 16), (t.width, t.height));

        app.K("send Komunikacija StariRate");
        Assert.False(Podesavanja.novi_rate);
        app.K("send Komunikacija NoviRate");
        Assert.True(Podesavanja.novi_rate);

        // The calls are cleared so the exact order can be compared. Each first or second dialog
        // message makes one call, matched by camera or writeExternal.
        Domacin.AndroidPozivi.Clear();
        app.K("send Komunikacija PrikaziPrviDijalog camera", "send Komunikacija PrikaziPrviDijalog writeExternal",
              "send Komunikacija PrikaziDrugiDijalog camera", "send Komunikacija PrikaziDrugiDijalog writeExternal");
        Assert.Equal(new[] { "TraziPermisijuZaKameru()", "TraziPermisijuZaGaleriju()", "GoToSettingsKamera()", "GoToSettingsExternal()" },
                     Domacin.AndroidPozivi);
    }

    // Job 21
    [Theory]
    [InlineData(1080, 1920, false)]
    [InlineData(1080, 2220, true)]
    public void Raspored_Po_Odnosu_Ekrana_I_Fade_Efekti(int w, int h, bool s8)
    {
        var app = new Aplikacija(w, h);
        // Half the visible width in world units: orthographicSize is half the height, scaled by
        // w/h. The edge markers sit at ± that value.
        float pola = Camera.main.orthographicSize * w / h;
        Assert.Equal(-pola, Nadji<Transform>("ivica_levo").position.x, 3);
        Assert.Equal(pola, Nadji<Transform>("ivica_desno").position.x, 3);
        // 2220/1080 ≈ 2.06 uses bckS8; 1920/1080 ≈ 1.78 uses the standard background.
        Assert.Equal(s8, Aktivan("bckS8"));
        Assert.Equal(!s8, Aktivan("bckStandard"));

        app.K("send Komunikacija IzIntentaNekeDrugeAplikacije " + Png(app.Podaci, "s.png", 20, 20));
        var linija = Nadji<SpriteRenderer>("linija_0");
        // Crop grid lines start at alpha 0.6 and fade to 0 within a second.
        Assert.Equal(0.6f, linija.color.a, 3);
        app.K("wait 1");
        Assert.Equal(0f, linija.color.a, 3);

        // The next-effect tap shows the effect's number and name for about a second.
        UKameru(app.K("tap dugme_back")).K("wait 1.5", "tap dugme_sledeci_efekat");
        Assert.True(Aktivan("redni_broj_i_ime"));
        app.K("wait 1");
        Assert.False(Aktivan("redni_broj_i_ime"));
    }

    // Job 23
    [Fact]
    public void SlikanjeSaKameru_Uzivo_Prebacivanje_I_Jedna_Kamera()
    {
        var app = new Aplikacija();
        var sk = Nadji<SlikanjeSaKameru>("SlikanjeSaKameru");
        // The component starts Kamera 0 by itself. Switching stops that texture and plays Kamera
        // 1.
        var prva = (WebCamTexture)sk.Slika.mainTexture;
        Assert.True(prva.isPlaying);
        Assert.Equal("Kamera 0", sk.deviceName);

        app.K("tap SwitchCameraDugme");
        Assert.False(prva.isPlaying);
        Assert.True(((WebCamTexture)sk.Slika.mainTexture).isPlaying);
        Assert.Equal("Kamera 1", sk.deviceName);

        // With one device left, disabling and enabling the object makes it set up again. After 0.1
        // s the switch button is hidden and the single camera still plays.
        WebCamTexture.devices = WebCamTexture.devices.Take(1).ToArray();
        sk.gameObject.SetActive(false);
        sk.gameObject.SetActive(true);
        app.K("wait 0.1");
        Assert.False(Aktivan("SwitchCameraDugme"));
        Assert.True(((WebCamTexture)sk.Slika.mainTexture).isPlaying);
    }

    // Job 24
    [Fact]
    public void Binder_Bez_iOS_Ne_Radi_Nista()
    {
        var app = new Aplikacija();
        Domacin.AndroidPozivi.Clear();
        app.Ocisti();
        // Calls every public static method declared on Binder, with "x" for strings and
        // Activator.CreateInstance defaults for other types, for example 0 for an int. No phone
        // call and no log line may follow.
        foreach (MethodInfo m in typeof(Binder).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly))
            m.Invoke(null, m.GetParameters().Select(p => p.ParameterType == typeof(string) ? (object)"x" : Activator.CreateInstance(p.ParameterType)).ToArray());
        Assert.Empty(Domacin.AndroidPozivi);
        Assert.Empty(app.Ispisano);
    }
}
