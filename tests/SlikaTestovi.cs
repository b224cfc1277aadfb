// Jobs 9-13: picture from the phone, crop, photo of the picked picture, share screen, share menu;
// rules: crop bounds (Proveri_Polozaj_i_Skalu) and the first row from Instalirane_Aplikacije_Za_Prvi_Red.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using V = Podesavanja.Vrsta_Dugmeta_Prvi_Red;

public class SlikaTestovi
{
    // A w x h PNG written into the data folder, as the phone's picker would hand it over.
    static string Slika(Aplikacija app, string ime, int w, int h)
    {
        string putanja = Path.Combine(app.Podaci, ime);
        File.WriteAllBytes(putanja, new Texture2D(w, h).EncodeToPNG());
        return putanja;
    }

    /// <summary>
    /// The 2x2 size is only a start. LoadImage resizes the texture to the file.
    /// </summary>
    static Texture2D Ucitaj(string putanja)
    {
        var t = new Texture2D(2, 2);
        t.LoadImage(File.ReadAllBytes(putanja));
        return t;
    }

    // Home -> gallery -> a 200x100 picture picked -> crop screen.
    static Aplikacija UCrop(Aplikacija app = null)
    {
        // Reuses a given app so its state carries into the crop screen.
        app ??= new Aplikacija();
        return app.K("tap dugme_gallery", "send Komunikacija ProsoPermisijuZaGaleriju",
            "send Komunikacija ZapamtiPutanju " + Slika(app, "izabrana.png", 200, 100), "wait 1");
    }

    // Home -> camera -> photo -> share screen.
    static Aplikacija UShare(Aplikacija app) =>
        app.K("tap dugme_camera", "send Komunikacija ProsoPermisijuZaKameru", "wait 1", "tap screenshot_dugme", "wait 2");

    static Transform SlikaPrava => Aplikacija.Nadji<kontrolaCropEkran>("CropEkran").SlikaPrava;

    static void Skala(float x, float y) { Assert.Equal(x, SlikaPrava.localScale.x, 3); Assert.Equal(y, SlikaPrava.localScale.y, 3); }

    // Job 9: gallery button -> permission -> picker; back without a pick -> home; a pick -> crop with the picture.
    [Fact]
    public void Slika_Sa_Telefona_Otvara_Crop_A_Bez_Izbora_Ostaje_Pocetni()
    {
        var app = new Aplikacija().K("tap dugme_gallery");
        Assert.True(app.Ispisao("Android: TraziPermisijuZaGaleriju()"));
        // The picker opens only after the permission message, never on the tap itself.
        Assert.False(app.Ispisao("Android: OdaberiSliku()"));
        app.K("send Komunikacija ProsoPermisijuZaGaleriju", "wait 1");
        Assert.Equal(1, app.Broj("Android: OdaberiSliku()"));

        app.K("pause", "resume", "wait 1");
        Assert.True(Aplikacija.Aktivan("PocetniEkran"));
        Assert.False(Aplikacija.Aktivan("CropEkran"));

        app.K("send Komunikacija ZapamtiPutanju " + Slika(app, "izabrana.png", 200, 100), "wait 1");
        Assert.True(Aplikacija.Aktivan("CropEkran"));
        Assert.False(Aplikacija.Aktivan("PocetniEkran"));
        Texture slika = Aplikacija.Nadji<kontrolaCropEkran>("CropEkran").finalalnaSlikaMat.mainTexture;
        Assert.Equal((200, 100), (slika.width, slika.height));
        // A 200x100 picture fills 10 units of width and keeps its 2:1 shape, giving 10 by 5.
        Skala(10, 5);
    }

    // Job 10: back asks the picker again; zoom by keys and buttons, drag within bounds, pinch, grid, crop.
    [Fact]
    public void Crop_Povratak_Zum_Prevlacenje_Stipanje_I_Isecanje()
    {
        var app = UCrop();
        Assert.True(Aplikacija.Aktivan("grid"));
        // Cleared so the check below sees only the picker call caused by back.
        app.Ocisti();
        app.K("tap dugme_back");
        Assert.True(app.Ispisao("Android: OdaberiSliku()"));
        Assert.False(Aplikacija.Aktivan("CropEkran"));
        Assert.True(Aplikacija.Aktivan("PocetniEkran"));

        // Z doubles to 20x10, the top zoom, so only zoom-out stays visible.
        UCrop(app).K("key Z");
        Skala(20, 10);
        Assert.True(Aplikacija.Aktivan("dugme_zoom_out"));
        Assert.False(Aplikacija.Aktivan("dugme_zoom_in"));
        app.K("drag kolajder_za_sliku 300 0");
        // A 300-pixel drag moves the picture 300/192, about 1.56 units.
        Assert.Equal(300f / 192f, SlikaPrava.localPosition.x, 2);
        app.K("drag kolajder_za_sliku 2000 300");
        // An oversized drag is clamped to (20 - 10) / 2 = 5 on x and (10 - 10) / 2 = 0 on y.
        Assert.Equal(5f, SlikaPrava.localPosition.x, 3);
        Assert.Equal(0f, SlikaPrava.localPosition.y, 3);
        app.K("key X");
        Skala(10, 5);
        // Zooming back to the minimum also resets the position to 0.
        Assert.Equal(0f, SlikaPrava.localPosition.x, 3);
        app.K("tap dugme_zoom_in");
        Skala(20, 10);
        app.K("tap dugme_zoom_out");
        Skala(10, 5);

        app.K("pinch kolajder_za_sliku 300");
        Assert.True(SlikaPrava.localScale.x > 11f);
        // A pinch keeps the 2:1 shape.
        Assert.Equal(2f, SlikaPrava.localScale.x / SlikaPrava.localScale.y, 3);

        app.K("tap dugme_crop");
        Assert.True(Aplikacija.Aktivan("HolderKameraZaSliku"));
        Assert.False(Aplikacija.Aktivan("CropEkran"));
        Assert.False(Aplikacija.Aktivan("grid"));
    }

    // Rule: Proveri_Polozaj_i_Skalu (key Space): a scale at or below the picture's minimum (10x5) snaps back to it;
    // the position is clamped to (scale - 10) / 2 on each axis, 0 when the scale is not above 10.
    [Theory]
    [InlineData(8f, 4f, 3f, 3f, 10f, 5f, 0f, 0f)]
    [InlineData(30f, 5f, 4f, 1f, 10f, 5f, 0f, 0f)]
    [InlineData(20f, 10f, 7f, -2f, 20f, 10f, 5f, 0f)]
    [InlineData(30f, 16f, -20f, 9f, 30f, 16f, -10f, 3f)]
    [InlineData(14f, 12f, 1f, -0.5f, 14f, 12f, 1f, -0.5f)]
    public void Crop_Granice_Skale_I_Polozaja(float sx, float sy, float x, float y, float osx, float osy, float ox, float oy)
    {
        var app = UCrop();
        SlikaPrava.localScale = new Vector3(sx, sy, 1);
        SlikaPrava.localPosition = new Vector3(x, y, 1);
        app.K("key Space");
        // For example, 30x16 with the picture at (-20, 9) is clamped to (-10, 3), because (30 -
        // 10) / 2 = 10 and (16 - 10) / 2 = 3. A y scale of 5 snaps both axes back, even with an x
        // scale of 30.
        Skala(osx, osy);
        Assert.Equal(ox, SlikaPrava.localPosition.x, 3);
        Assert.Equal(oy, SlikaPrava.localPosition.y, 3);
        // The clamp leaves z as it was.
        Assert.Equal(1f, SlikaPrava.localPosition.z, 3);
    }

    // Job 11: the shutter on the picture screen writes the picture's part of the screen, shows ads unless bought,
    // then opens the share screen.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Fotografija_Izabrane_Slike_Reklame_Osim_Kupljeno(bool kupljeno)
    {
        var app = UCrop().K("tap dugme_crop");
        // Set after the picture screen opens. The purchase is read when the shutter is pressed.
        if (kupljeno) PlayerPrefs.SetInt("kupljeno_pro", 1);
        app.K("tap screenshot_dugme", "wait 2");
        Assert.Equal(!kupljeno, app.Ispisao("Android: Reklame(2)"));
        string[] foto = app.Fotografije();
        Assert.Single(foto);
        Texture2D t = Ucitaj(foto[0]);
        // Only the picture's part of the screen is written: 1080x540, the same 2:1 as the 200x100
        // picture.
        Assert.Equal((1080, 540), (t.width, t.height));
        Assert.True(Aplikacija.Aktivan("Galerija"));
        Assert.False(Aplikacija.Aktivan("HolderKameraZaSliku"));

        // a screenshot that never appears: the screen is usable again, the loader off, no ad flag left for a resume
        app.K("tap dugme_back");
        app.BlokirajSnimke();
        // Six seconds is enough for the app to give up waiting on the blocked screenshot.
        app.K("tap screenshot_dugme", "wait 6");
        Assert.True(Aplikacija.Aktivan("dugme_settings"));
        Assert.Equal("Android: UgasiLoader()", app.Ispisano.Last(l => l.Contains("Loader")));
        app.Ocisti();
        app.K("pause", "resume", "wait 1");
        // Nothing left over from the failed shot shows a loader on resume.
        Assert.False(app.Ispisao("Loader"));
    }

    // Job 11 branches: from the picture screen, back -> crop, camera button -> camera screen, settings -> settings.
    [Theory]
    [InlineData("back_dugme", "CropEkran")]
    [InlineData("dugme_galerija_kamera", "HolderKamera")]
    [InlineData("dugme_settings", "HolderSettings")]
    public void Ekran_Slike_Dugmici(string dugme, string ekran)
    {
        var app = UCrop().K("tap dugme_crop", "tap " + dugme, "wait 1");
        Assert.True(Aplikacija.Aktivan(ekran));
        // Settings is not required to hide the picture screen.
        if (ekran != "HolderSettings") Assert.False(Aplikacija.Aktivan("HolderKameraZaSliku"));
    }

    // Job 12: the new photo shown and saved to the phone's gallery, watermarked unless removed, banner after the
    // title animation and off on leaving; back -> camera; next/prev between two photos; home.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Share_Ekran_Fotografija_Vodeni_Znak_Listanje(bool bez_znaka)
    {
        var app = new Aplikacija();
        // Set before the shot, so the watermark is skipped on this photo.
        if (bez_znaka) PlayerPrefs.SetInt("WatchedVideoToRemoveWatermark", 1);
        UShare(app);
        string foto = Assert.Single(app.Fotografije());
        var kg = Aplikacija.Nadji<kontrolaGalerije>("kontrola_share_menija");
        Assert.Equal((1080, 1080), (kg.mat_slike.mainTexture.width, kg.mat_slike.mainTexture.height));
        // The gallery refresh carries the photo's full path.
        Assert.True(app.Ispisao("Android: OsveziGaleriju(" + foto + ")"));
        Color ugao = Ucitaj(foto).GetPixel(5, 5);
        // Compared to one decimal: red is 1 with the watermark and 0.5 without.
        Assert.Equal(bez_znaka ? 0.5f : 1f, ugao.r, 1);
        Assert.True(app.Ispisao("Android: PrikaziBaner( aaa )"));
        Assert.False(app.Ispisao("Android: SkloniBaner"));

        app.K("tap dugme_back");
        Assert.True(Aplikacija.Aktivan("HolderKamera"));
        Assert.False(Aplikacija.Aktivan("Galerija"));
        Assert.True(app.Ispisao("Android: SkloniBaner( aaa )"));

        // two photos: the older one written by hand (a second shot in the same second would reuse the name)
        File.Delete(foto);
        // An older stamp in the name, so this file sorts after the new shot.
        Slika(app, "BlackAndWhiteCamera/Photo0200101000000.png", 64, 32);
        app.K("tap screenshot_dugme", "wait 2");
        Assert.Equal(2, app.Fotografije().Length);
        int prva = kg.mat_slike.mainTexture.width;
        Assert.Equal(1080, prva); // the newest photo first
        app.K("tap dugme_sledeca_slika", "wait 1");
        Assert.NotEqual(prva, kg.mat_slike.mainTexture.width);
        app.K("tap dugme_prethodna_slika", "wait 1");
        Assert.Equal(prva, kg.mat_slike.mainTexture.width);

        // the photos gone while away: the screen comes back without one, and a save asks nothing
        foreach (string f in app.Fotografije()) File.Delete(f);
        app.Ocisti();
        // A save with no photo left must neither throw nor refresh the gallery.
        app.K("pause", "resume", "wait 1", "tap PrviRed_3_dugme_1");
        Assert.False(app.Ispisao("Exception"));
        Assert.False(app.Ispisao("OsveziGaleriju"));

        app.Ocisti();
        app.K("tap dugme_home");
        Assert.True(Aplikacija.Aktivan("PocetniEkran"));
        Assert.False(Aplikacija.Aktivan("Galerija"));
        Assert.True(app.Ispisao("Android: SkloniBaner( aaa )"));
    }

    // Job 13: the first row from the installed apps (three buttons: two apps and the default share), or three save
    // buttons without the message; the third row -> more apps; the second row stays off.
    [Theory]
    [InlineData("2#com.instagram.android#com.facebook.katana",
        "Share_uj_sliku({0}, com.instagram.android)", "Share_uj_sliku({0}, com.facebook.katana)", "Share_uj_sliku({0}, )")]
    [InlineData("", "OsveziGaleriju({0})", "OsveziGaleriju({0})", "OsveziGaleriju({0})")]
    public void Share_Meni_Prvi_Red_Po_Instaliranim_Aplikacijama(string poruka, string d1, string d2, string d3)
    {
        var app = new Aplikacija();
        // Sent before reaching the share screen, so the first row is built from it.
        if (poruka != "") app.K("send Komunikacija Instalirane_Aplikacije_Za_Prvi_Red " + poruka);
        UShare(app);
        string foto = Assert.Single(app.Fotografije());
        Assert.True(Aplikacija.Aktivan("PrviRed_3"));
        Assert.False(Aplikacija.Aktivan("PrviRed_2") || Aplikacija.Aktivan("PrviRed_4"));
        for (int i = 1; i <= 5; i++) Assert.False(Aplikacija.Aktivan("DrugiRed_" + i));

        string[] ocekivano = { d1, d2, d3 };
        for (int i = 0; i < 3; i++)
        {
            app.Ocisti();
            app.K("tap PrviRed_3_dugme_" + (i + 1));
            // Each tap logs exactly one call, with the photo path put in for {0}.
            Assert.Equal(1, app.Broj("Android: " + string.Format(ocekivano[i], foto)));
        }
        app.Ocisti();
        app.K("tap TreciRed_more_apps");
        Assert.True(app.Ispisao("Android: MoreApps()"));
    }

    // Rule: Instalirane_Aplikacije_Za_Prvi_Red keeps the order, reads at most three packages (four entries with the
    // count; the variant is capped at 4), puts the default share after them and notes Twitter and VK.
    [Theory]
    [InlineData("0", 1, V.DefaultShare, V.Save, V.Save, V.Save, false, false)]
    [InlineData("2#com.facebook.katana#com.twitter.android", 3, V.Facebook, V.Twitter, V.DefaultShare, V.Save, true, false)]
    [InlineData("3#com.vkontakte.android#com.sina.weibo#com.tencent.mm", 4, V.VK, V.Weibo, V.Wechat, V.DefaultShare, false, true)]
    [InlineData("5#com.instagram.android#ru.ok.android#com.twitter.android#com.sina.weibo#com.tencent.mm", 4,
        V.Instagram, V.OK, V.Twitter, V.DefaultShare, true, false)]
    public void Prvi_Red_Iz_Instaliranih_Aplikacija(string poruka, int varijanta, V d1, V d2, V d3, V d4, bool tw, bool vk)
    {
        // The message is the count, then package names joined by '#'. The variant is packages read
        // plus one: "0" gives 1, and five packages are read as three, giving 4.
        new Aplikacija().K("send Komunikacija Instalirane_Aplikacije_Za_Prvi_Red " + poruka);
        Assert.Equal(varijanta, Podesavanja.share_varijanta_prvi_red);
        Assert.Equal(new[] { d1, d2, d3, d4 },
            new[] { Podesavanja.Dugme_Prvi_Red_1, Podesavanja.Dugme_Prvi_Red_2, Podesavanja.Dugme_Prvi_Red_3, Podesavanja.Dugme_Prvi_Red_4 });
        Assert.Equal((tw, vk), (Podesavanja.ima_twitter, Podesavanja.ima_vk));
    }
}
