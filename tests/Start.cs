using UnityEngine;
using Xunit;

public class Start
{
    /// <summary>
    /// A fresh launch shows the start and continue screens, hides the camera holder, uses English
    /// labels and a 9:16 aspect ratio, and counts one launch.
    /// </summary>
    [Fact]
    public void Pocetak_Pocetni_Ekran_Na_Engleskom()
    {
        // Constructing the app runs its startup; the checks below read the static state it leaves.
        var app = new Aplikacija();
        Assert.True(Aplikacija.Aktivan("PocetniEkran"));
        Assert.True(Aplikacija.Aktivan("ContinueEkran"));
        Assert.False(Aplikacija.Aktivan("HolderKamera"));
        Assert.Equal("Camera", Aplikacija.Nadji<Transform>("dugme_camera").GetChild(0).GetComponent<TextMesh>().text);
        Assert.Equal(Podesavanja.AspecRatio._9_16, Podesavanja.myAspectRatio);
        Assert.Equal(1, PlayerPrefs.GetInt("broj_ulaza_u_app"));
        Assert.Equal(2, GoogleMobileAds.Api.OglasnaMreza.BrojZahteva);
        Assert.True(System.IO.Directory.Exists(app.Podaci + "/BlackAndWhiteCamera"));
        // With a half-height of 5 at 9:16, the half-width is 5 × 9 / 16 = 2.8125, so top-left is
        // (-2.8125, 5) and bottom-right is (2.8125, -5).
        Assert.Equal(new Vector2(-2.8125f, 5f), (Vector2)Podesavanja.Gornje_Levo_Cose);
        Assert.Equal(new Vector2(2.8125f, -5f), (Vector2)Podesavanja.Donje_Desno_Cose);
    }

    // A later start restores from prefs: sound off, the chosen language, effect locks; counts the launch.
    [Fact]
    public void Ponovni_Start_Vraca_Podesavanja()
    {
        // The language is switched to Nemacki by a sent command, so the second run must restore it
        // from prefs.
        var prvi = new Aplikacija().K("send Komunikacija PromeniJezikECL Nemacki");
        PlayerPrefs.SetInt("sound_on", 0);
        PlayerPrefs.SetInt("OtkljucaniEffUpdate", 1);
        bool[] zakljucani = new bool[90];
        // Only slot 4 of 90 is locked, so slot 5 checks that unset slots stay unlocked.
        zakljucani[4] = true;
        PlayerPrefsX.SetBoolArray("zakljucani_efekti_bool", zakljucani);

        // Reusing the first run's data folder makes this a relaunch over the same data.
        new Aplikacija(podaci: prvi.Podaci);
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(Podesavanja.sound_on);
        Assert.Equal("Galerie", Aplikacija.Nadji<Transform>("dugme_gallery").GetChild(0).GetComponent<TextMesh>().text);
        Assert.True(Podesavanja.ZakljucaniEfekti[4]);
        Assert.False(Podesavanja.ZakljucaniEfekti[5]);
        // One launch is counted by each of the two constructions.
        Assert.Equal(2, PlayerPrefs.GetInt("broj_ulaza_u_app"));
    }
}
