// Ad service stand-in for GoogleMobileAds.Api (the Google Mobile Ads Unity plug-in before 6.0): not Google's code, written from Komunikacija's calls.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        // The stand-in has nothing to start.
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            /// <summary>
            /// The device id is dropped and Build returns an empty request, unlike the plug-in,
            /// whose builder keeps the test devices in the request it builds.
            /// </summary>
            public Builder AddTestDevice(string deviceId) { return this; }

            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdLoader
    {
        public event EventHandler<UnifiedNativeAdEventArgs> OnUnifiedNativeAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        private AdLoader() { }

        // Leaves the request pending until the host answers it (OglasnaMreza.Odgovori / Odbij).
        public void LoadAd(AdRequest request) { OglasnaMreza.Dodaj(this); }

        internal void Ucitan(UnifiedNativeAd oglas)
        {
            OnUnifiedNativeAdLoaded?.Invoke(this, new UnifiedNativeAdEventArgs { nativeAd = oglas });
        }

        internal void Neuspeh(string poruka)
        {
            OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = poruka });
        }

        public class Builder
        {
            /// <summary>
            /// The ad unit id is ignored and ForUnifiedNativeAd changes nothing, unlike the
            /// plug-in's builder, which keeps both for the loader it builds.
            /// </summary>
            public Builder(string adUnitId) { }

            public Builder ForUnifiedNativeAd() { return this; }

            public AdLoader Build() { return new AdLoader(); }
        }
    }

    public class UnifiedNativeAd
    {
        private readonly string naslov, tekst, poziv;
        private readonly Texture2D slika;

        internal UnifiedNativeAd(string naslov, string tekst, string poziv, Texture2D slika)
        {
            this.naslov = naslov; this.tekst = tekst; this.poziv = poziv; this.slika = slika;
        }

        public string GetHeadlineText() { return naslov; }
        public string GetBodyText() { return tekst; }
        public string GetCallToActionText() { return poziv; }
        public Texture2D GetIconTexture() { return slika; }

        /// <summary>
        /// Gives the icon texture as the only image, unlike the plug-in, whose images are the ad's
        /// own image assets.
        /// </summary>
        public List<Texture2D> GetImageTextures()
        {
            List<Texture2D> slike = new List<Texture2D>();
            if (slika != null) slike.Add(slika);
            return slike;
        }

        public void Destroy() { }

        // Registration: the stand-in accepts whatever it is given.
        public bool RegisterCallToActionGameObject(GameObject gameObject) { return true; }
        public bool RegisterIconImageGameObject(GameObject gameObject) { return true; }
        public bool RegisterHeadlineTextGameObject(GameObject gameObject) { return true; }
        public bool RegisterBodyTextGameObject(GameObject gameObject) { return true; }
        public bool RegisterAdChoicesLogoGameObject(GameObject gameObject) { return true; }
        public int RegisterImageGameObjects(List<GameObject> gameObjects) { return gameObjects == null ? 0 : gameObjects.Count; }
    }

    public class UnifiedNativeAdEventArgs : EventArgs
    {
        public UnifiedNativeAd nativeAd { get; set; }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    // Host hooks (own code): the host or a test answers the pending requests.
    public static class OglasnaMreza
    {
        private static readonly List<AdLoader> naCekanju = new List<AdLoader>();

        public static int BrojZahteva { get { return naCekanju.Count; } }

        internal static void Dodaj(AdLoader loader) { naCekanju.Add(loader); }

        // Answers every pending request with its own ad. Requests made by the handlers stay pending.
        public static void Odgovori(string naslov, string tekst, string poziv, string putanjaSlike)
        {
            byte[] bajtovi = string.IsNullOrEmpty(putanjaSlike) ? null : File.ReadAllBytes(putanjaSlike);
            List<AdLoader> zahtevi = new List<AdLoader>(naCekanju);
            List<UnifiedNativeAd> oglasi = new List<UnifiedNativeAd>();
            foreach (AdLoader loader in zahtevi)
            {
                Texture2D slika = null;
                if (bajtovi != null)
                {
                    slika = new Texture2D(2, 2);
                    if (!slika.LoadImage(bajtovi))
                        throw new InvalidDataException("OglasnaMreza: not a PNG/JPG image: " + putanjaSlike);
                }
                oglasi.Add(new UnifiedNativeAd(naslov, tekst, poziv, slika));
            }
            naCekanju.Clear();
            for (int i = 0; i < zahtevi.Count; i++) zahtevi[i].Ucitan(oglasi[i]);
        }

        // Fails every pending request with that message.
        public static void Odbij(string poruka)
        {
            List<AdLoader> zahtevi = new List<AdLoader>(naCekanju);
            naCekanju.Clear();
            foreach (AdLoader loader in zahtevi) loader.Neuspeh(poruka);
        }

        public static void Resetuj() { naCekanju.Clear(); }
    }
}
