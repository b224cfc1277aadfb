using UnityEngine;
using Xunit;

public class Start
{
    [Fact]
    public void Pocetak_Pocetni_Ekran_Na_Engleskom()
    {
        var app = new Aplikacija();
        Assert.True(Aplikacija.Aktivan("PocetniEkran"));
        Assert.True(Aplikacija.Aktivan("ContinueEkran"));
        Assert.False(Aplikacija.Aktivan("HolderKamera"));
        Assert.Equal("Camera", Aplikacija.Nadji<Transform>("dugme_camera").GetChild(0).GetComponent<TextMesh>().text);
        Assert.Equal(Podesavanja.AspecRatio._9_16, Podesavanja.myAspectRatio);
        Assert.Equal(1, PlayerPrefs.GetInt("broj_ulaza_u_app"));
        Assert.Equal(2, GoogleMobileAds.Api.OglasnaMreza.BrojZahteva);
        Assert.True(System.IO.Directory.Exists(app.Podaci + "/BlackAndWhiteCamera"));
    }
}
