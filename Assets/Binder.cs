using UnityEngine;
using System.Runtime.InteropServices;
public class Binder : MonoBehaviour
{
    [DllImport("__Internal")]
    private static extern void _OsveziNativeInterstitialAd(string appSignature);

    public static void OsveziNativeInterstitialAd(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _OsveziNativeInterstitialAd(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _OsveziNativeAd(string appSignature);

    public static void OsveziNativeAd(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _OsveziNativeAd(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _CheckInterstitialPocetak(string appSignature);

    public static void CheckInterstitialPocetak(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _CheckInterstitialPocetak(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _PozicijaNativeInterstitial(int pozX, int pozY, int width, int height, int sirinaEkrana, int visinaekrana);

    public static void PozicijaNativeInterstitial(int pozX, int pozY, int width, int height, int sirinaEkrana, int visinaekrana)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PozicijaNativeInterstitial(pozX, pozY, width, height, sirinaEkrana, visinaekrana);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _PozicijaBubble(int pozX, int pozY, int width, int height, int sirinaEkrana, int visinaekrana);

    public static void PozicijaBubble(int pozX, int pozY, int width, int height, int sirinaEkrana, int visinaekrana)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PozicijaBubble(pozX, pozY, width, height, sirinaEkrana, visinaekrana);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _SkloniOglas(string appSignature);

    public static void SkloniOglas(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _SkloniOglas(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _PrikaziOglas(string appSignature);

    public static void PrikaziOglas(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PrikaziOglas(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _KliknutCeoOglas(string appSignature);

    public static void KliknutCeoOglas(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _KliknutCeoOglas(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _KliknutoDugmeInstall(string appSignature);

    public static void KliknutoDugmeInstall(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _KliknutoDugmeInstall(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _SetNativeAdsPathForImages(string appSignature);

    public static void SetNativeAdsPathForImages(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _SetNativeAdsPathForImages(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _SetNativeAdsPathForImagesIco(string appSignature);

    public static void SetNativeAdsPathForImagesIco(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _SetNativeAdsPathForImagesIco(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _SetNativeAdsPathForImagesBig(string appSignature);

    public static void SetNativeAdsPathForImagesBig(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _SetNativeAdsPathForImagesBig(appSignature);
        }
#endif
    }
    [DllImport("__Internal")]
    private static extern void _VideoReklama(string appSignature);

    public static void VideoReklama(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _VideoReklama(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _ProveriDostupnostVideaPreDijaloga(string appSignature);

    public static void ProveriDostupnostVideaPreDijaloga(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ProveriDostupnostVideaPreDijaloga(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _ProveriDostupnostVidea(string appSignature);

    public static void ProveriDostupnostVidea(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ProveriDostupnostVidea(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _ProveriInternet(string appSignature);

    public static void ProveriInternet(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ProveriInternet(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _ShareujToUnlockDef(string appSignature);

    public static void ShareujToUnlockDef(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ShareujToUnlockDef(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _ShareujToUnlockVK(string appSignature);

    public static void ShareujToUnlockVK(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ShareujToUnlockVK(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _ShareujToUnlockTW(string appSignature);

    public static void ShareujToUnlockTW(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ShareujToUnlockTW(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _UgasiLoader(string appSignature);

    public static void UgasiLoader(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _UgasiLoader(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _UpaliLoader(string appSignature);

    public static void UpaliLoader(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _UpaliLoader(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _GetZadnjiFajlSrediIPosaljiPoruku(string appSignature);

    public static void GetZadnjiFajlSrediIPosaljiPoruku(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _GetZadnjiFajlSrediIPosaljiPoruku(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _TraziPermisijuZaGaleriju(string appSignature);

    public static void TraziPermisijuZaGaleriju(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _TraziPermisijuZaGaleriju(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _TraziPermisijuZaKameru(string appSignature);

    public static void TraziPermisijuZaKameru(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _TraziPermisijuZaKameru(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _TraziPredpermisijuZaGaleriju(string appSignature);

    public static void TraziPredpermisijuZaGaleriju(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _TraziPredpermisijuZaGaleriju(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _TraziPredpermisijuZaKameru(string appSignature);

    public static void TraziPredpermisijuZaKameru(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _TraziPredpermisijuZaKameru(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _SkloniBaner(string appSignature);

    public static void SkloniBaner(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _SkloniBaner(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _PrikaziBaner(string appSignature);

    public static void PrikaziBaner(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PrikaziBaner(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _PickImage(string appSignature);

    public static void PickImage(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PickImage(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _OtvoriMail(string mail);

    public static void OtvoriMail(string mail)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _OtvoriMail(mail);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _OtvoriLink(string link);

    public static void OtvoriLink(string link)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _OtvoriLink(link);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _Share_Photo (string putanjaSlike, string paket);

     public static void Share_Photo (string putanjaSlike, string paket)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _Share_Photo(putanjaSlike, paket);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _OsveziGaleriju(string appSignature);

    public static void OsveziGaleriju(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _OsveziGaleriju(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _Proveri_Net_za_Rate(string appSignature);

    public static void Proveri_Net_za_Rate(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _Proveri_Net_za_Rate(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _Rate(string appSignature);

    public static void Rate(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _Rate(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _Reklame(int pozicija);

    public static void Reklame(int pozicija)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _Reklame(pozicija);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _MoreApps(string appSignature);

    public static void MoreApps(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _MoreApps(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _RestorePurchase(string appSignature);

    public static void RestorePurchase(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _RestorePurchase(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _Kupi_Pro(string appSignature);

    public static void Kupi_Pro(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _Kupi_Pro(appSignature);
        }
#endif
    }

    [DllImport("__Internal")]
    private static extern void _Flurry_Event(string appSignature);

    public static void Flurry_Event(string appSignature)
    {
#if UNITY_IOS
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _Flurry_Event(appSignature);
        }
#endif
    }
}
