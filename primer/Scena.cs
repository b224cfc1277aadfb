// Scena: the scene skeleton that Unity would load, built in code: every object the scripts wire, index or
// find by name, blank placeholders for the missing art, BoxColliders on buttons at distinct places.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Zvuci;

/// <summary>
/// Builds the whole object tree in code, wires every script field to its objects, turns on nine
/// roots and starts Domacin; all state is static and Napravi clears it first.
/// </summary>
public static class Scena
{
    /// <summary>
    /// Names the state command checks with GameObject.Find, printed in this order; NativeAdPanel
    /// and NativeInterstitialDijalog are children, not roots, and both start switched off.
    /// </summary>
    public static string[] Ekrani = {
        "ContinueEkran", "PocetniEkran", "HolderKamera", "HolderKameraZaSliku", "CropEkran", "Galerija",
        "HolderSettings", "RateDijalog_1", "RateDijalog2", "Go_Pro_Dijalog", "DijalogNemaNet", "ShareDijalog",
        "DijalogBuyOrWatchVideo", "WatchVideoToRemoveWatermarkDialog", "Dijalog_Timer", "NativeAdPanel",
        "NativeInterstitialDijalog" };

    // koreni scene, redom kojim su napravljeni (state ih obilazi)
    public static List<GameObject> Koreni = new List<GameObject>();
    /// <summary>
    /// Filled by each Natpis call and handed to Spisak_Tekstova as its tekstovi near the end of
    /// Napravi, so a label made after that hand-off would not be in it.
    /// </summary>
    static List<Spisak_Tekstova.Tekstovi> natpisi;
    /// <summary>
    /// The one font given to every TextMesh from Tekst, the timer text, the interstitial's UI Text
    /// and Spisak_Tekstova's Normalan.
    /// </summary>
    static Font normalanFont;

    /// <summary>
    /// Objects without a parent become roots: they start inactive and go into Koreni, so everything
    /// under them stays inactive in the hierarchy until something turns them on. Children are
    /// attached keeping the given position as a local one.
    /// </summary>
    static GameObject Objekat(string ime, Transform roditelj, float x = 0, float y = 0, float z = 0)
    {
        GameObject o = new GameObject(ime);
        if (roditelj == null) { o.SetActive(false); Koreni.Add(o); }
        else o.transform.SetParent(roditelj, false);
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// A button sits -0.1 on z from its parent, toward the cameras, with a box collider 0.2 deep
    /// and 1 x 0.6 units unless sized; Tacka aims at the center of that collider.
    /// </summary>
    static Transform Dugme(string ime, Transform roditelj, float x, float y, float sirina = 1f, float visina = 0.6f)
    {
        GameObject o = Objekat(ime, roditelj, x, y, -0.1f);
        o.AddComponent<BoxCollider>().size = new Vector3(sirina, visina, 0.2f);
        return o.transform;
    }

    /// <summary>
    /// Text sits at z -0.2, ahead of a button it is put under, and gets no collider, so it never
    /// takes a raycast hit from the button.
    /// </summary>
    static TextMesh Tekst(string ime, Transform roditelj, float x = 0, float y = 0)
    {
        GameObject o = Objekat(ime, roditelj, x, y, -0.2f);
        o.AddComponent<MeshRenderer>();
        TextMesh t = o.AddComponent<TextMesh>();
        t.font = normalanFont;
        return t;
    }

    /// <summary>
    /// A localizable label named natpis_ plus its index and registered with that index and the
    /// capital flag; one index may be used by several labels, e.g. 30 on four OK buttons, each with
    /// its own entry.
    /// </summary>
    static TextMesh Natpis(Transform roditelj, int redni_broj, float x = 0, float y = 0, bool capital = false)
    {
        TextMesh t = Tekst("natpis_" + redni_broj, roditelj, x, y);
        t.gameObject.AddComponent<TextSortingLayer>().NameOfSortingLayer = "Tekst";
        natpisi.Add(new Spisak_Tekstova.Tekstovi { transform_teksta = t.transform, redni_broj_u_xml_u = redni_broj, capitalCase = capital });
        return t;
    }

    /// <summary>
    /// A solid texture of one color; its name is what the state output prints for a LUT.
    /// </summary>
    static Texture2D Tekstura(string ime, int sirina, int visina, Color boja)
    {
        Texture2D t = new Texture2D(sirina, visina);
        Color[] pikseli = new Color[sirina * visina];
        for (int i = 0; i < pikseli.Length; i++) pikseli[i] = boja;
        t.SetPixels(pikseli);
        t.Apply();
        t.name = ime;
        return t;
    }

    /// <summary>
    /// Adds a renderer with its own new material and returns that material for a script field.
    /// </summary>
    static Material Materijal(GameObject o)
    {
        Renderer r = o.AddComponent<MeshRenderer>();
        r.material = new Material();
        return r.material;
    }

    /// <summary>
    /// A dialog is a root at z -8, in front of the screens at z 0; its buttons go four to a row at
    /// x -1.8 + 1.2*(i%4), y -1.5 - i/4. With five buttons, as in Dijalog_Timer, the first four sit
    /// at x -1.8, -0.6, 0.6, 1.8 and the fifth at x -1.8, y -2.5; spacing 1.2 exceeds the width 1,
    /// so none overlap.
    /// </summary>
    static GameObject Dijalog(string ime, params string[] dugmici)
    {
        GameObject d = Objekat(ime, null, 0, 0, -8f);
        for (int i = 0; i < dugmici.Length; i++) Dugme(dugmici[i], d.transform, -1.8f + 1.2f * (i % 4), -1.5f - 1f * (i / 4));
        return d;
    }

    /// <summary>
    /// Checks the object itself and then its children depth-first, returning the first match or
    /// null; several dialogs have a dugme_back, so the search stays inside one of them.
    /// </summary>
    static Transform Nadji(GameObject o, string ime)
    {
        foreach (Transform t in Svi(o.transform)) if (t.name == ime) return t;
        return null;
    }

    /// <summary>
    /// Pre-order walk: the node first, then each child's subtree in child order; it is lazy, so the
    /// tree is read as the caller iterates.
    /// </summary>
    public static IEnumerable<Transform> Svi(Transform t)
    {
        yield return t;
        for (int i = 0; i < t.childCount; i++) foreach (Transform d in Svi(t.GetChild(i))) yield return d;
    }

    /// <summary>
    /// An orthographic camera at z -10 from its parent with orthographicSize 5, so it sees y from
    /// -5 to 5 and, on the default 1080x1920 screen, x from -2.8125 to 2.8125 around its parent.
    /// Roots with their own camera sit 100 or more units apart on x, which keeps each camera to its
    /// own objects.
    /// </summary>
    static Camera Kamera(string ime, Transform roditelj, float x, bool glavna)
    {
        GameObject o = Objekat(ime, roditelj, x, 0, -10f);
        Camera k = o.AddComponent<Camera>();
        k.orthographic = true;
        k.orthographicSize = 5;
        if (glavna) o.tag = "MainCamera";
        return k;
    }

    public static void Napravi()
    {
        // Everything is reset first, so each Napravi builds a fresh tree with a new label list and
        // a new font.
        natpisi = new List<Spisak_Tekstova.Tekstovi>();
        Koreni.Clear();
        normalanFont = new Font("Normalan");

        // ---------------- kamere ----------------
        Camera glavna = Kamera("Main Camera", null, 0, true);
        // The effect rig sits at x 100, out of the main camera's view.
        GameObject efekti_rig = Objekat("EfektiRig", null, 100, 0, 0);
        Camera efekat_kamera = Kamera("kamera_sa_efektom", efekti_rig.transform, 0, false);
        efekat_kamera.gameObject.AddComponent<AmplifyColorEffect>();
        // The image plane is 1 unit in front of the effect camera and the vignette holder 0.5,
        // between the camera and the image.
        GameObject slika_prava = Objekat("SlikaPrava", efekat_kamera.transform, 0, 0, 1);
        Material slika_mat = Materijal(slika_prava);
        GameObject vinjete_roditelj = Objekat("Vinjete", efekat_kamera.transform, 0, 0, 0.5f);
        GameObject[] vinjete = new GameObject[30];
        // Thirty vignettes, each switched off, under a holder that is itself off; kontrolaEfekata
        // gets them as its vinjete.
        for (int i = 0; i < vinjete.Length; i++) (vinjete[i] = Objekat("Vinjeta_" + i, vinjete_roditelj.transform)).SetActive(false);
        vinjete_roditelj.SetActive(false);
        Texture[] filteri = new Texture[32];
        // Thirty-two 4x4 gray LUTs from black (LUT_0) to white (LUT_31), i/31 per channel; the
        // state output tells them apart only by name.
        for (int i = 0; i < filteri.Length; i++) filteri[i] = Tekstura("LUT_" + i, 4, 4, new Color(i / 31f, i / 31f, i / 31f, 1f));

        // ---------------- Komunikacija ----------------
        GameObject kom = Objekat("Komunikacija", null);
        // One root holds the app-wide scripts; Komunikacija's references are set near the end of
        // Napravi, once their targets exist.
        kom.AddComponent<Podesavanja>();
        Komunikacija komunikacija = kom.AddComponent<Komunikacija>();
        kom.AddComponent<Notifikacije>();
        Spisak_Tekstova spisak = kom.AddComponent<Spisak_Tekstova>();
        kom.AddComponent<ScreenShot>();
        kontrolaPokloncica pokloncici = kom.AddComponent<kontrolaPokloncica>();
        mZvuci zvuci = kom.AddComponent<mZvuci>();
        zvuci.zvuci = new AudioSource[4];
        string[] imena_zvukova = { "Zvuk_dugme", "Zvuk_okidac", "Zvuk_efekat", "Zvuk_shuffle" };
        // Four AudioSources on child objects, stored in zvuci in the fixed order of imena_zvukova.
        for (int i = 0; i < 4; i++) zvuci.zvuci[i] = Objekat(imena_zvukova[i], kom.transform).AddComponent<AudioSource>();
        spisak.Normalan = normalanFont;
        spisak.thaiFont = new Font("Thai");
        spisak.Ruski = new Font("Ruski");
        spisak.NormalanMat = new Material();
        spisak.ThaiMat = new Material();
        spisak.RuskiMat = new Material();
        // The text lists this scene does not fill are set to empty arrays rather than left null.
        spisak.textovi_koji_se_citaju_iz_statickih_stringova = new TextMesh[0];
        spisak.dodati_tekstovi_nelokalizovani = new TextMesh[0];
        spisak.specijalni_tekstovi = new Spisak_Tekstova.Specijalni_Tekstovi[0];

        // ---------------- naslovi ----------------
        GameObject naslovi = Objekat("AnimacijeNaslova", null, 0, 4.6f, 0);
        // Title holder at y 4.6, just under the top edge of a view that ends at 5.
        naslovi.AddComponent<AnimacijeNaslova>();
        // Paired by index with naslovi_ime: NaslovCrop gets text 27, NaslovCamera 0, NaslovPhoto
        // 28, NaslovGallery 1.
        int[] naslovi_tekst = { 27, 0, 28, 1 };
        string[] naslovi_ime = { "NaslovCrop", "NaslovCamera", "NaslovPhoto", "NaslovGallery" };
        for (int i = 0; i < 4; i++)
        {
            GameObject n = Objekat(naslovi_ime[i], naslovi.transform);
            n.AddComponent<Animation>();
            Natpis(n.transform, naslovi_tekst[i]);
        }

        // ---------------- dijalozi (pre ekrana: GameObject.Find ih nalazi prve) ----------------
        GameObject rate2 = Dijalog("RateDijalog2", "dugme_back", "dugme_ok", "dugme_no");
        kontrolaRateDijalog2 r2 = rate2.AddComponent<kontrolaRateDijalog2>();
        r2.dugme_back = Nadji(rate2, "dugme_back"); r2.dugme_ok = Nadji(rate2, "dugme_ok"); r2.dugme_no = Nadji(rate2, "dugme_no");
        // The dialog's title label sits at y 1 on the dialog; button labels are put under their
        // buttons.
        Natpis(rate2.transform, 14, 0, 1); Natpis(r2.dugme_ok, 20); Natpis(r2.dugme_no, 12);

        // Made after RateDijalog2 because kontrolaRateDijalog1 keeps a reference to it.
        GameObject rate1 = Dijalog("RateDijalog_1", "dugme_back", "dugme_ok", "dugme_maybe", "dugme_no");
        kontrolaRateDijalog1 r1 = rate1.AddComponent<kontrolaRateDijalog1>();
        r1.dugme_back = Nadji(rate1, "dugme_back"); r1.dugme_ok = Nadji(rate1, "dugme_ok");
        r1.dugme_maybe = Nadji(rate1, "dugme_maybe"); r1.dugme_no = Nadji(rate1, "dugme_no");
        r1.RateDijalog2 = rate2;
        Natpis(rate1.transform, 10, 0, 1); Natpis(r1.dugme_ok, 11); Natpis(r1.dugme_maybe, 13); Natpis(r1.dugme_no, 12);

        // Built by hand instead of with Dijalog: its buttons are split between two panels,
        // dijalog_1 and dijalog_2, which use the same three positions.
        GameObject go_pro = Objekat("Go_Pro_Dijalog", null, 0, 0, -8f);
        kontrolaGoProDijalog gp = go_pro.AddComponent<kontrolaGoProDijalog>();
        gp.dijalog_1 = Objekat("dijalog_1", go_pro.transform);
        gp.dijalog_2 = Objekat("dijalog_2", go_pro.transform);
        gp.dugme_back = Dugme("dugme_back", gp.dijalog_1.transform, -1.8f, -1.5f);
        gp.dugme_ok = Dugme("dugme_ok", gp.dijalog_1.transform, -0.6f, -1.5f);
        gp.dugme_no = Dugme("dugme_no", gp.dijalog_1.transform, 0.6f, -1.5f);
        gp.dugme_back_new = Dugme("dugme_back_new", gp.dijalog_2.transform, -1.8f, -1.5f);
        gp.dugme_ok_new = Dugme("dugme_ok_new", gp.dijalog_2.transform, -0.6f, -1.5f);
        gp.dugme_no_new = Dugme("dugme_no_new", gp.dijalog_2.transform, 0.6f, -1.5f);
        gp.text_15 = Natpis(gp.dijalog_2.transform, 31, 0, 1).transform;
        gp.text_remove_ads = Natpis(gp.dijalog_2.transform, 9, 0, 0.5f).transform;
        gp.slika_efekti = Objekat("slika_efekti", gp.dijalog_2.transform, 0, 2).transform;
        Natpis(gp.dugme_ok_new, 30); Natpis(gp.dugme_no_new, 12);

        GameObject nema_net = Dijalog("DijalogNemaNet", "dugme_back", "dugme_ok", "dugme_no");
        kontrolaNoInternetDijalog nn = nema_net.AddComponent<kontrolaNoInternetDijalog>();
        nn.dugme_back = Nadji(nema_net, "dugme_back"); nn.dugme_ok = Nadji(nema_net, "dugme_ok"); nn.dugme_no = Nadji(nema_net, "dugme_no");
        Natpis(nema_net.transform, 21, 0, 1); Natpis(nema_net.transform, 22, 0, 0.5f); Natpis(nn.dugme_ok, 30);

        // Three share rows, all at the dialog's origin, each with Tw, Vk and Def buttons at x
        // -1.5, 0 and 1.5; only the Def buttons get a label (24).
        GameObject share_dijalog = Dijalog("ShareDijalog", "dugme_back", "dugme_no");
        kontrolaShareToUnlockDijallog sd = share_dijalog.AddComponent<kontrolaShareToUnlockDijallog>();
        sd.dugme_back = Nadji(share_dijalog, "dugme_back"); sd.dugme_no = Nadji(share_dijalog, "dugme_no");
        sd.dugmeta_1 = Objekat("dugmeta_1", share_dijalog.transform).transform;
        sd.dugmeta_2 = Objekat("dugmeta_2", share_dijalog.transform).transform;
        sd.dugmeta_3 = Objekat("dugmeta_3", share_dijalog.transform).transform;
        sd.dugme_ShareTw_1 = Dugme("dugme_ShareTw_1", sd.dugmeta_1, -1.5f, 0); sd.dugme_ShareVk_1 = Dugme("dugme_ShareVk_1", sd.dugmeta_1, 0, 0); sd.dugme_ShareDef_1 = Dugme("dugme_ShareDef_1", sd.dugmeta_1, 1.5f, 0);
        sd.dugme_ShareTw_2 = Dugme("dugme_ShareTw_2", sd.dugmeta_2, -1.5f, 0); sd.dugme_ShareVk_2 = Dugme("dugme_ShareVk_2", sd.dugmeta_2, 0, 0); sd.dugme_ShareDef_2 = Dugme("dugme_ShareDef_2", sd.dugmeta_2, 1.5f, 0);
        sd.dugme_ShareTw_3 = Dugme("dugme_ShareTw_3", sd.dugmeta_3, -1.5f, 0); sd.dugme_ShareVk_3 = Dugme("dugme_ShareVk_3", sd.dugmeta_3, 0, 0); sd.dugme_ShareDef_3 = Dugme("dugme_ShareDef_3", sd.dugmeta_3, 1.5f, 0);
        Natpis(share_dijalog.transform, 23, 0, 1); Natpis(sd.dugme_ShareDef_1, 24); Natpis(sd.dugme_ShareDef_2, 24); Natpis(sd.dugme_ShareDef_3, 24);

        GameObject buy = Dijalog("DijalogBuyOrWatchVideo", "dugme_back", "dugme_buy", "dugme_watch");
        kontrolaBuyFullAppOrWatchVideoDijalog bw = buy.AddComponent<kontrolaBuyFullAppOrWatchVideoDijalog>();
        bw.dugme_back = Nadji(buy, "dugme_back"); bw.dugme_buy = Nadji(buy, "dugme_buy"); bw.dugme_watch = Nadji(buy, "dugme_watch");
        // The video icon lies two levels under dugme_watch, beneath a child named boje.
        Objekat("ikonica_video", Objekat("boje", bw.dugme_watch).transform).AddComponent<SpriteRenderer>();
        bw.bojaAktivnodugme = Color.white; bw.bojaNeaktivnodugme = Color.gray;
        Natpis(bw.dugme_buy, 31);

        GameObject watch = Dijalog("WatchVideoToRemoveWatermarkDialog", "dugme_back", "dugme_ok", "dugme_x");
        kontrolaWatchVideoToRemoveWatermarkDijalog wv = watch.AddComponent<kontrolaWatchVideoToRemoveWatermarkDijalog>();
        wv.dugme_back = Nadji(watch, "dugme_back"); wv.dugme_ok = Nadji(watch, "dugme_ok"); wv.dugme_x = Nadji(watch, "dugme_x");
        Natpis(watch.transform, 25, 0, 1); Natpis(wv.dugme_ok, 30);

        GameObject timer_dijalog = Dijalog("Dijalog_Timer", "dugme_back", "dugme_ok", "dugme_za_licencu", "dugme_za_autora", "dugme_za_slicicu");
        kontrolaTimerDijalog td = timer_dijalog.AddComponent<kontrolaTimerDijalog>();
        td.dugme_back = Nadji(timer_dijalog, "dugme_back"); td.dugme_ok = Nadji(timer_dijalog, "dugme_ok");
        td.dugme_za_licencu = Nadji(timer_dijalog, "dugme_za_licencu"); td.dugme_za_autora = Nadji(timer_dijalog, "dugme_za_autora");
        td.dugme_za_slicicu = Nadji(timer_dijalog, "dugme_za_slicicu");
        Natpis(timer_dijalog.transform, 26, 0, 1); Natpis(td.dugme_ok, 30);

        // ---------------- pocetni ekran ----------------
        GameObject pocetni = Objekat("PocetniEkran", null);
        // bckS8 and bckStandard must stay the first two children: MainScreenButtonsPatchS8 is
        // wired by child index 0 and 1 below.
        Objekat("bckS8", pocetni.transform, 0, 0, 1);
        Objekat("bckStandard", pocetni.transform, 0, 0, 1);
        // The three main buttons are 2 x 1.2 and 1.7 apart on y (1, -0.7, -2.4), leaving 0.5
        // between them.
        Transform dugme_camera = Dugme("dugme_camera", pocetni.transform, 0, 1f, 2f, 1.2f);
        Transform dugme_gallery = Dugme("dugme_gallery", pocetni.transform, 0, -0.7f, 2f, 1.2f);
        Transform dugme_more_apps = Dugme("dugme_more_apps", pocetni.transform, 0, -2.4f, 2f, 1.2f);
        GameObject kpe_obj = Objekat("kontrolaPocetniEkran", pocetni.transform);
        kontrolaPocetniEkran kpe = kpe_obj.AddComponent<kontrolaPocetniEkran>();
        kpe.dugme_camera = dugme_camera; kpe.dugme_gallery = dugme_gallery; kpe.dugme_more_apps = dugme_more_apps;
        kpe.RateDijalog_1 = rate1; kpe.PocetniEkran = pocetni;
        Natpis(dugme_camera, 0); Natpis(dugme_gallery, 1); Natpis(dugme_more_apps, 2);
        MainScreenButtonsPatchS8 patch = pocetni.AddComponent<MainScreenButtonsPatchS8>();
        patch.bckS8 = pocetni.transform.GetChild(0); patch.bckStandard = pocetni.transform.GetChild(1);
        pocetni.AddComponent<kontrolaUkljuciIskljuci>().ukljuceno_za_pocetni_ekran = new[] { dugme_camera.gameObject, dugme_gallery.gameObject, dugme_more_apps.gameObject };
        // The gift object has no collider; it goes with konkretno_dugme_pokloncic into
        // kontrolaPokloncica's pokloni.
        GameObject poklon_pocetni = Objekat("poklon", pocetni.transform, 2.2f, -4.3f);
        LevoDesno levo = Objekat("ivica_levo", pocetni.transform, 0, -4.6f).AddComponent<LevoDesno>();
        LevoDesno desno = Objekat("ivica_desno", pocetni.transform, 0, -4.6f).AddComponent<LevoDesno>();
        // Both edge objects start at (0, -4.6) and align against the main camera; only the right
        // one has desno set.
        levo.KameraUOdnosuNaKojuSePoravnava = glavna; desno.KameraUOdnosuNaKojuSePoravnava = glavna; desno.desno = true;
        GameObject cestice = Objekat("cestice", pocetni.transform, 0, 3.5f);
        cestice.AddComponent<MeshRenderer>();
        cestice.AddComponent<ParticleSystem>();
        ParticlesSortingLayers psl = cestice.AddComponent<ParticlesSortingLayers>();
        psl.ime_lejera = "Cestice"; psl.random_pocetna_boja = true;
        pocetni.AddComponent<PodesiPozicijuUIiPhoneX>();
        pocetni.AddComponent<PodesiPozicijuUIiPhoneXObjekata>();
        dugme_camera.gameObject.AddComponent<PodesiPozicijuBoxCollideriPhoneX>();
        dugme_gallery.gameObject.AddComponent<PodesiPozicijuTransformiPhoneX>();

        // ---------------- zajednicki interfejs kamere i slike ----------------
        GameObject interfejs = Objekat("Interfejs_Za_Slikanje", null);
        // One capture interface serves both the camera and the gallery-image flows, since it is in
        // both activation lists below.
        kontrolaInterfejsSlikanje ki = interfejs.AddComponent<kontrolaInterfejsSlikanje>();
        // Shutter at the bottom center with four okidac children; the row above holds switch,
        // timer and flashlight at x -2.2, 0 and 2.2, y -3.3.
        Transform screenshot_dugme = Dugme("screenshot_dugme", interfejs.transform, 0, -4.3f, 1.1f, 0.8f);
        for (int i = 0; i < 4; i++) Objekat("okidac_" + i, screenshot_dugme);
        Transform switch_dugme = Dugme("switch_kamera_dugme", interfejs.transform, -2.2f, -3.3f);
        Transform dugme_timer = Dugme("dugme_timer", interfejs.transform, 0, -3.3f);
        GameObject timer_ukljucen = Objekat("timer_ukljucen", dugme_timer);
        GameObject tekst_vreme = Objekat("tekst_vreme", timer_ukljucen.transform);
        tekst_vreme.AddComponent<kontrolaTekstVremeTajmera>();
        // The timer's time text is a TextMesh named vreme under tekst_vreme, which carries
        // kontrolaTekstVremeTajmera.
        Tekst("vreme", tekst_vreme.transform);
        Objekat("timer_iskljucen", dugme_timer);
        Transform dugme_flashlight = Dugme("dugme_flashlight", interfejs.transform, 2.2f, -3.3f);
        Objekat("shuffle_pritisnut", dugme_flashlight); Objekat("shuffle", dugme_flashlight);
        Transform dugme_galerija_kamera = Dugme("dugme_galerija_kamera", interfejs.transform, -2.1f, -4.3f);
        Objekat("ikonica_galerija", dugme_galerija_kamera); Objekat("ikonica_kamera", dugme_galerija_kamera);
        // slikaIzGalerije sits 0.3 in front of the gallery button with its own material, both
        // handed to PostaviZadnjuSlikuIzGalerije.
        GameObject slika_iz_galerije = Objekat("slikaIzGalerije", dugme_galerija_kamera, 0, 0, -0.3f);
        Material slika_iz_galerije_mat = Materijal(slika_iz_galerije);
        Transform dugme_go_pro = Dugme("dugme_go_pro_sa_skriptom", interfejs.transform, 2.1f, -4.3f);
        dugme_go_pro.gameObject.AddComponent<kontrolaDugmeGoPro>();
        Objekat("more_apps", dugme_go_pro); Objekat("go_pro", dugme_go_pro);
        // Settings and back sit in the top corners at x ±2.3, y 4.3; next and previous effect sit
        // on the sides at x ±2.4, y 1.5, 0.6 x 1 each.
        Transform dugme_settings = Dugme("dugme_settings", interfejs.transform, 2.3f, 4.3f, 0.7f, 0.7f);
        Transform back_dugme = Dugme("back_dugme", interfejs.transform, -2.3f, 4.3f, 0.7f, 0.6f);
        Transform sledeci = Dugme("dugme_sledeci_efekat", interfejs.transform, 2.4f, 1.5f, 0.6f, 1f);
        Transform prethodni = Dugme("dugme_prethodni_efekat", interfejs.transform, -2.4f, 1.5f, 0.6f, 1f);
        GameObject fade = Objekat("Fade_Ime_Efekta", interfejs.transform, 0, 3.6f);
        fade.AddComponent<FadeImeEfekta>();
        // The effect name exists twice, as TextMeshPro and as TextMesh under the same fade holder;
        // kontrolaEfekata gets both.
        TextMeshPro ime_tmpro = Objekat("redni_broj_i_ime_tmpro", fade.transform).AddComponent<TextMeshPro>();
        TextMesh ime_efekta = Tekst("redni_broj_i_ime", fade.transform);
        ime_efekta.gameObject.AddComponent<Animator>();
        // Has no collider; both camera controllers and kontrolaPokloncica get it by reference.
        GameObject konkretno_dugme_pokloncic = Objekat("konkretno_dugme_pokloncic", interfejs.transform, 1.2f, 4.3f);
        ki.dugme_za_slikanje = screenshot_dugme; ki.dugme_switch_camera = switch_dugme; ki.dugme_tajmer = dugme_timer;
        ki.dugme_go_pro = dugme_go_pro; ki.dugme_galerija = dugme_galerija_kamera; ki.dugme_blic = dugme_flashlight;
        ki.dugme_settings = dugme_settings; ki.FadeImeEfekta = fade.transform;
        pokloncici.pokloni = new[] { poklon_pocetni, konkretno_dugme_pokloncic };
        PostaviZadnjuSlikuIzGalerije zadnja = interfejs.AddComponent<PostaviZadnjuSlikuIzGalerije>();
        zadnja.slikaIzGalerije = slika_iz_galerije; zadnja.finalalnaSlikaMat = slika_iz_galerije_mat;

        // The swipe area over the image: a 3.5 x 4 collider centered at y 1.5, so it spans x -1.75
        // to 1.75 and stays clear of the side effect buttons at x 2.1 to 2.7 (±2.4 with width
        // 0.6).
        GameObject swipe = Objekat("SlajderZaSliku", null, 0, 1.5f, 0);
        swipe.AddComponent<BoxCollider>().size = new Vector3(3.5f, 4f, 0.2f);
        SlajderZaSliku szs = swipe.AddComponent<SlajderZaSliku>();
        szs.KameraZaRayCast = glavna;

        // A 20 x 20 collider at z -9, nearer the main camera at -10 than any dialog (-8) or screen
        // and wider than the view; while this root is on, every raycast from the main camera hits
        // it first and Tacka reports anything else there as Not visible.
        GameObject kolajder = Objekat("Kolajder", null, 0, 0, -9f);
        kolajder.AddComponent<BoxCollider>().size = new Vector3(20f, 20f, 0.1f);

        // ---------------- efekti i traka ----------------
        GameObject kontrola_efekata = Objekat("kontrola_efekata", null);
        kontrolaEfekata ke = kontrola_efekata.AddComponent<kontrolaEfekata>();
        GameObject slajder = Objekat("Slajder_za_efekte", null);
        SlajderZaEfekte sze = slajder.AddComponent<SlajderZaEfekte>();
        GameObject traka = Objekat("Parent_za_dugmice", slajder.transform);
        // The private niz_pozicija_efekata is read by reflection right after this AddComponent, so
        // it must already be filled then; if the field is renamed, GetField returns null and the
        // read throws.
        kontrolerPoredjajEfekte poredjaj = traka.AddComponent<kontrolerPoredjajEfekte>();
        // kao u sacuvanoj sceni: svako dugme vec stoji na mestu koje mu kontrolerPoredjajEfekte daje
        Vector3[] mesta = (Vector3[])typeof(kontrolerPoredjajEfekte)
            .GetField("niz_pozicija_efekata", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(poredjaj);
        GameObject kliker = Objekat("Slajder_I_Kliker", slajder.transform);
        Slajder_I_Kliker sik = kliker.AddComponent<Slajder_I_Kliker>();
        sik.ObjSaSkriptom = slajder.transform; sik.Parent_za_dugmice = traka.transform; sik.KameraZaRayCast = glavna;
        // Labels are sized to ukupan_broj_efekata but padlocks to a fixed 90, so the effect count
        // must not exceed 90.
        sze.tekstovi_ispod_efekata = new TextMesh[Podesavanja.ukupan_broj_efekata];
        sze.katancici = new GameObject[90];
        for (int i = 0; i < Podesavanja.ukupan_broj_efekata; i++)
        {
            Transform d = Dugme("Efekat_" + (i + 1), traka.transform, 0, 0, 1.1f, 1.1f);
            // VratiIndeksEfekta is taken as 1-based here: a returned 1 picks mesta[0].
            d.localPosition = mesta[poredjaj.VratiIndeksEfekta(i) - 1];
            // Each effect button gets a name label 0.7 below it and a padlock child, both stored
            // in the slider at the effect's index.
            sze.tekstovi_ispod_efekata[i] = Tekst("ime", d, 0, -0.7f);
            sze.katancici[i] = Objekat("katancic", d);
        }
        GameObject selektovan = Objekat("Selektovan_efekat", traka.transform, 0, -0.416f, -0.3f);
        GameObject visak = Objekat("katancici_visak", slajder.transform, 0, -50f);
        // Padlock slots beyond the effect count hang under a holder at y -50, far outside the ±5
        // view, so all 90 exist and each gets a SpriteRenderer.
        for (int i = Podesavanja.ukupan_broj_efekata; i < 90; i++) sze.katancici[i] = Objekat("katancic", visak.transform);
        foreach (GameObject k in sze.katancici) k.AddComponent<SpriteRenderer>();
        // The two padlock sprites are 8x8 white textures pivoted at their center.
        sze.katancic_za_video = Sprite.Create(Tekstura("katancic_za_video", 8, 8, Color.white), new Rect(0, 0, 8, 8), new Vector2(0.5f, 0.5f));
        sze.katancic_za_pare = Sprite.Create(Tekstura("katancic_za_pare", 8, 8, Color.white), new Rect(0, 0, 8, 8), new Vector2(0.5f, 0.5f));
        sze.kontrola_efekata = kontrola_efekata.transform; sze.Selektovan_efekat = selektovan.transform;
        sze.Parent_za_dugmice = traka.transform; sze.Fade_Ime_Efekta = fade.transform; sze.skripta_za_slajder = kliker.transform;
        sze.DijalogBuyOrWatchVideo = buy; sze.DijalogNemaNet = nema_net; sze.ShareDijalog = share_dijalog;
        sd.SlajderZaEfekte = slajder.transform; bw.SlajderZaEfekte = slajder.transform;
        ke.kamera_sa_efektom = efekat_kamera.gameObject; ke.dugme_sledeci_efekat = sledeci; ke.dugme_prethodni_efekat = prethodni;
        ke.redni_broj_i_ime = ime_efekta; ke.redni_broj_i_ime_tmpro = ime_tmpro; ke.Slajder_i_kliker = slajder.transform;
        ke.filteri = filteri; ke.vinjete = vinjete;
        szs.ObjSaSkriptom = kontrola_efekata.transform;

        // ---------------- tajmer ----------------
        GameObject text_za_timer = Objekat("Text_Za_Timer", null, 0, 1.5f, -8f);
        // Timer text in front of the screens at z -8, y 1.5; its Animator is created disabled and
        // given a clip through PostaviKlip.
        text_za_timer.AddComponent<MeshRenderer>();
        text_za_timer.AddComponent<TextMesh>().font = normalanFont;
        Animator animator_timer = text_za_timer.AddComponent<Animator>();
        animator_timer.enabled = false;
        animator_timer.PostaviKlip(1f, 1f, "PromeniTekst");

        // ---------------- share ekran ----------------
        GameObject galerija = Objekat("Galerija", null);
        // The gallery controller lives on kontrola_share_menija, which Komunikacija also gets.
        GameObject ksm = Objekat("kontrola_share_menija", galerija.transform);
        kontrolaGalerije kg = ksm.AddComponent<kontrolaGalerije>();
        // Gallery navigation and corner buttons reuse the capture interface's positions.
        kg.dugme_sledeca_slika = Dugme("dugme_sledeca_slika", galerija.transform, 2.4f, 1.5f, 0.6f, 1f);
        kg.dugme_prethodna_slika = Dugme("dugme_prethodna_slika", galerija.transform, -2.4f, 1.5f, 0.6f, 1f);
        kg.dugme_back = Dugme("dugme_back", galerija.transform, -2.3f, 4.3f, 0.7f, 0.6f);
        kg.dugme_home = Dugme("dugme_home", galerija.transform, 2.3f, 4.3f, 0.7f, 0.6f);
        kg.kontrola_efekata = kontrola_efekata.transform;
        // Two white watermark textures, 400x80 and 1200x240, both 5:1.
        kg.watermark = Tekstura("watermark", 400, 80, Color.white);
        kg.watermarkFull = Tekstura("watermarkFull", 1200, 240, Color.white);
        GameObject slika_sve = Objekat("Slika_Sve", galerija.transform, 0, 1.5f, 1);
        slika_sve.AddComponent<Animation>();
        kg.mat_slike = Materijal(slika_sve);
        // Local x 100 puts this copy of the picture at the effect rig's x, outside the main
        // camera's view; slika_pom and tabla_pom both sit at its origin.
        GameObject slika_sve_pom = Objekat("Slika_Sve_pom", galerija.transform, 100, 0, -4.5f);
        slika_sve_pom.AddComponent<Animation>();
        kg.slika_pom = Objekat("slika_pom", slika_sve_pom.transform);
        kg.mat_slike_pom = Materijal(kg.slika_pom);
        kg.tabla_pom = Objekat("tabla_pom", slika_sve_pom.transform);
        kg.Slika_Sve = slika_sve.transform; kg.Slika_Sve_pom = slika_sve_pom.transform;
        kg.Parent_slike_za_rezoluciju_10_16_i_uze = Objekat("Parent_slike_za_rezoluciju_10_16_i_uze", galerija.transform);
        kg.Parent_slike_za_rezoluciju_10_15_i_sire = Objekat("Parent_slike_za_rezoluciju_10_15_i_sire", galerija.transform);
        Objekat("vinjeta_preko_slike", galerija.transform).AddComponent<kontrolaEfekataPrekoSlike>();
        kg.PocetniEkran = pocetni;
        GameObject meni = Objekat("kontrolaShareMenija", galerija.transform, 0, -2.5f, 0);
        kontrolaShareMenija sm = meni.AddComponent<kontrolaShareMenija>();
        // Five menu variants, one per aspect ratio, under one holder; index m maps to 9:16, 9:15,
        // 10:16, 10:15 and 3:4 in that order, as assigned below.
        sm.Meniji_po_aspect_ratioU = new GameObject[5];
        GameObject[][] prvi = new GameObject[5][], drugi = new GameObject[5][];
        for (int m = 0; m < 5; m++)
        {
            GameObject odnos = Objekat("Meni_" + m, meni.transform);
            sm.Meniji_po_aspect_ratioU[m] = odnos;
            prvi[m] = new GameObject[4]; drugi[m] = new GameObject[5];
            for (int v = 0; v < 4; v++)
            {
                // First-row variant v has v+1 buttons named PrviRed_<v+1>_dugme_<b+1> at x -2 +
                // 1.3*b; the four-button variant puts them at -2, -0.7, 0.6 and 1.9, and width 1.1
                // leaves 0.2 between them.
                prvi[m][v] = Objekat("PrviRed_" + (v + 1), odnos.transform);
                for (int b = 0; b <= v; b++) Dugme("PrviRed_" + (v + 1) + "_dugme_" + (b + 1), prvi[m][v].transform, -2f + 1.3f * b, 0, 1.1f, 1f);
            }
            GameObject drugi_red = Objekat("DrugiRed", odnos.transform, 0, -1.2f);
            drugi_red.AddComponent<kontrolaShareMenijaDrugiRed>();
            // Second-row variants are empty objects.
            for (int v = 0; v < 5; v++) drugi[m][v] = Objekat("DrugiRed_" + (v + 1), drugi_red.transform);
            GameObject treci_red = Objekat("TreciRed", odnos.transform, 0, -2f);
            treci_red.AddComponent<kontrolaShareMenijaTreciRed>();
            // Third row: one 5-wide more-apps button carrying three icon sprites.
            Transform more = Dugme("TreciRed_more_apps", treci_red.transform, 0, 0, 5f, 0.6f);
            GameObject ikonice = Objekat("ikonice", more);
            for (int i = 0; i < 3; i++) Objekat("ikonica_" + i, ikonice.transform).AddComponent<SpriteRenderer>();
        }
        sm.Varijante_Za_Prvi_Red_9_16 = prvi[0]; sm.Varijante_Za_Prvi_Red_9_15 = prvi[1]; sm.Varijante_Za_Prvi_Red_10_16 = prvi[2];
        sm.Varijante_Za_Prvi_Red_10_15 = prvi[3]; sm.Varijante_Za_Prvi_Red_3_4 = prvi[4];
        sm.Varijante_Za_Drugi_Red_9_16 = drugi[0]; sm.Varijante_Za_Drugi_Red_9_15 = drugi[1]; sm.Varijante_Za_Drugi_Red_10_16 = drugi[2];
        sm.Varijante_Za_Drugi_Red_10_15 = drugi[3]; sm.Varijante_Za_Drugi_Red_3_4 = drugi[4];
        // No row sprites: empty arrays rather than null.
        sm.sprajtovi_prvi_red = new GameObject[0]; sm.sprajtovi_drugi_red = new GameObject[0];

        // ---------------- kamera i slika iz galerije ----------------
        GameObject naslov_static = Objekat("Za_Animaciju_Naslova", null, 0, 4.6f, 0);
        // Za_Animaciju_Naslova, just above, is a second title holder at the same y 4.6 as
        // AnimacijeNaslova, given to crop, gallery and both camera controllers.
        GameObject holder_kamera = Objekat("HolderKamera", null);
        kontrolaKamere kk = holder_kamera.AddComponent<kontrolaKamere>();
        GameObject holder_slika = Objekat("HolderKameraZaSliku", null);
        kontrolaKamereZaSlikuIzGalerijeUredjaja kzs = holder_slika.AddComponent<kontrolaKamereZaSlikuIzGalerijeUredjaja>();
        // Added here rather than with the timer text because it needs holder_kamera, created just
        // above.
        text_za_timer.AddComponent<SkriptaZaMenjanjeTekstaZaTajmer>().kontrolaKamere = holder_kamera.transform;

        // ---------------- crop ----------------
        GameObject crop = Objekat("CropEkran", null);
        kontrolaCropEkran kc = crop.AddComponent<kontrolaCropEkran>();
        kc.skripta_kontrola_efekata = kontrola_efekata.transform;
        kc.Za_Animaciju_Naslova = naslov_static;
        // The crop grid sits 0.5 in front of the image area with four line sprites.
        kc.grid = Objekat("grid", crop.transform, 0, 1.5f, -0.5f);
        kc.grid.AddComponent<kontrolaGrida>();
        for (int i = 0; i < 4; i++) Objekat("linija_" + i, kc.grid.transform).AddComponent<SpriteRenderer>();
        kc.dugme_back = Dugme("dugme_back", crop.transform, -2.3f, 4.3f, 0.7f, 0.6f);
        kc.dugme_crop = Dugme("dugme_crop", crop.transform, 0, -4.3f, 1.1f, 0.8f);
        Objekat("crop", kc.dugme_crop); Objekat("crop_pritisnut", kc.dugme_crop);
        // The image collider covers 5.4 x 5.5 centered at y 1.5, spanning x -2.7 to 2.7 and y
        // -1.25 to 4.25, inside the 5.625-wide default view.
        kc.kolajder_za_sliku = Dugme("kolajder_za_sliku", crop.transform, 0, 1.5f, 5.4f, 5.5f);
        kc.temp_parent = Objekat("temp_parent", crop.transform).transform;
        kc.skripta_pocetni_ekran = kpe_obj.transform;
        kc.finalalnaSlikaMat = slika_mat; kc.SlikaPrava = slika_prava.transform; kc.KameraSaEfektima = efekat_kamera;
        GameObject zoom = Objekat("ZoomDugmici", crop.transform);
        zoom.AddComponent<ZoomButtonPos>();
        // Both zoom buttons start at the ZoomDugmici origin, which carries ZoomButtonPos.
        kc.dugme_zoom_in = Dugme("dugme_zoom_in", zoom.transform, 0, 0, 0.7f, 0.7f);
        kc.dugme_zoom_out = Dugme("dugme_zoom_out", zoom.transform, 0, 0, 0.7f, 0.7f);

        // ---------------- settings ----------------
        GameObject holder_settings = Objekat("HolderSettings", null);
        GameObject ks_obj = Objekat("KontrolaSettings", holder_settings.transform);
        kontrolaSettings ks = ks_obj.AddComponent<kontrolaSettings>();
        // Android and iOS panels are siblings under the holder, built at overlapping y positions;
        // kontrolaSettings holds both.
        ks.SettingsAndroid = Objekat("SettingsAndroid", holder_settings.transform);
        ks.SettingsiOS = Objekat("SettingsiOS", holder_settings.transform);
        Transform a = ks.SettingsAndroid.transform, ios = ks.SettingsiOS.transform;
        Natpis(a, 3, 0, 4.3f);
        ks.dugme_back = Dugme("dugme_back", a, -2.3f, 4.3f, 0.7f, 0.6f);
        ks.dugme_go_pro = Dugme("dugme_go_pro", a, 0, 3.2f, 4f, 0.6f);
        // Android rows are 4 x 0.6 and 0.8 apart from y 3.2 down, leaving 0.2 between rows.
        ks.dugme_sound_Android = Dugme("dugme_sound_Android", a, 0, 2.4f, 4f, 0.6f);
        ks.icon_sound_on_Android = Objekat("icon_sound_on_Android", ks.dugme_sound_Android);
        ks.icon_sound_off_Android = Objekat("icon_sound_off_Android", ks.dugme_sound_Android);
        ks.dugme_counter_timer = Dugme("dugme_counter_timer", a, 0, 1.6f, 4f, 0.6f);
        ks.dugme_send_feedback_Android = Dugme("dugme_send_feedback_Android", a, 0, 0.8f, 4f, 0.6f);
        ks.dugme_rate_this_app_Android = Dugme("dugme_rate_this_app_Android", a, 0, 0, 4f, 0.6f);
        ks.dugme_more_apps_Android = Dugme("dugme_more_apps_Android", a, 0, -0.8f, 4f, 0.6f);
        ks.dugme_calldorado_settings = Dugme("dugme_calldorado_settings", a, 0, -1.6f, 4f, 0.6f);
        // The watermark rows hang under red_watermark at y 0.015, so they land at y -2.385 and
        // -3.185.
        GameObject red_watermark = Objekat("red_watermark", a, 0, 0.015f);
        ks.dugme_like_us_on_fb = Dugme("dugme_like_us_on_fb", red_watermark.transform, 0, -2.4f, 4f, 0.6f);
        ks.dugme_watchVideoToRemoveWatermark = Dugme("dugme_watchVideoToRemoveWatermark", red_watermark.transform, 0, -3.2f, 4f, 0.6f);
        Natpis(ks.dugme_go_pro, 31); Natpis(ks.dugme_sound_Android, 4); Natpis(ks.dugme_counter_timer, 26);
        Natpis(ks.dugme_send_feedback_Android, 5); Natpis(ks.dugme_rate_this_app_Android, 6); Natpis(ks.dugme_more_apps_Android, 2);
        Natpis(ks.dugme_calldorado_settings, 8); Natpis(ks.dugme_like_us_on_fb, 7); Natpis(ks.dugme_watchVideoToRemoveWatermark, 9);
        // iOS buttons reuse the Android y positions and carry no labels.
        ks.dugme_send_feedback = Dugme("dugme_send_feedback", ios, 0, 0.8f, 4f, 0.6f);
        ks.dugme_rate_this_app = Dugme("dugme_rate_this_app", ios, 0, 0, 4f, 0.6f);
        ks.dugme_more_apps = Dugme("dugme_more_apps", ios, 0, -0.8f, 4f, 0.6f);
        ks.dugme_sound = Dugme("dugme_sound", ios, 0, 2.4f, 4f, 0.6f);
        ks.dugme_restore_purchase = Dugme("dugme_restore_purchase", ios, 0, -1.6f, 4f, 0.6f);
        ks.icon_sound_on = Objekat("icon_sound_on", ks.dugme_sound);
        ks.icon_sound_off = Objekat("icon_sound_off", ks.dugme_sound);
        ks.Go_Pro_Dijalog = go_pro; ks.DijalogNemaNet = nema_net;
        ks.WatchVideoToRemoveWatermarkDialog = watch; ks.Dijalog_Timer = timer_dijalog;
        ks.kontrolerKamere = holder_kamera; ks.kontrolerKamereZaSlikuIzGalerije = holder_slika;

        // ---------------- povezivanje kamere i slike ----------------
        GameObject[] za_kameru = { holder_kamera, interfejs, kontrola_efekata, slajder, swipe };
        // Two activation lists that differ only in their first holder; the same array objects go
        // to kontrolaPocetniEkran, kontrolaGalerije and kontrolaSettings, so a change to one array
        // is seen by all three.
        GameObject[] za_galeriju = { holder_slika, interfejs, kontrola_efekata, slajder, swipe };
        kpe.objekti_koji_se_ukljucuju_za_kameru = za_kameru;
        kpe.objekti_koji_se_ukljucuju_za_galeriju = za_galeriju;
        kpe.objekti_koji_se_ukljucuju_za_crop = new[] { crop };
        kg.objekti_koji_treba_da_se_ukljuce_ulaz_iz_kamere = za_kameru; kg.objekti_koji_treba_da_se_ukljuce_ulaz_iz_galerije_uredjaja = za_galeriju;
        ks.objekti_koji_treba_da_se_ukljuce_ulaz_iz_kamere = za_kameru; ks.objekti_koji_treba_da_se_ukljuce_ulaz_iz_galerije_uredjaja = za_galeriju;
        kg.kontrolerKamere = holder_kamera; kg.kontrolerKamereZaSlikuIzGalerije = holder_slika;
        kg.Za_Animaciju_Naslova = naslov_static; ke.Galerija = galerija;
        zadnja.camera_ekran = holder_kamera;

        // The camera and gallery-image controllers are wired to largely the same objects; only
        // kontrolaKamere gets the timer button and timer text, and only the gallery-image one a
        // Loader.
        kk.finalalnaSlikaMat = slika_mat; kk.SlikaPrava = slika_prava.transform; kk.KameraSaEfektima = efekat_kamera;
        kk.Za_Animaciju_Naslova = naslov_static; kk.Galerija = galerija; kk.HolderSettings = holder_settings;
        kk.konkretno_dugme_pokloncic = konkretno_dugme_pokloncic.transform; kk.redni_broj_i_ime = ime_efekta;
        kk.switch_kamera_dugme = switch_dugme; kk.screenshot_dugme = screenshot_dugme; kk.back_dugme = back_dugme;
        kk.pocetniEkran = pocetni; kk.dugme_galerija_kamera = dugme_galerija_kamera; kk.skripta_pocetni_ekran = kpe_obj.transform;
        kk.dugme_flashlight = dugme_flashlight; kk.dugme_timer = dugme_timer; kk.dugme_settings = dugme_settings; kk.dugme_go_pro = dugme_go_pro;
        kk.Text_Za_Timer = text_za_timer; kk.Kolajder = kolajder; kk.Interfejs_Za_Slikanje = interfejs.transform;
        kk.kontrola_efekata = kontrola_efekata; kk.Go_Pro_Dijalog = go_pro;

        kzs.finalalnaSlikaMat = slika_mat; kzs.SlikaPrava = slika_prava.transform; kzs.KameraSaEfektima = efekat_kamera;
        kzs.Za_Animaciju_Naslova = naslov_static; kzs.Galerija = galerija; kzs.HolderSettings = holder_settings;
        kzs.redni_broj_i_ime = ime_efekta; kzs.konkretno_dugme_pokloncic = konkretno_dugme_pokloncic.transform;
        kzs.switch_kamera_dugme = switch_dugme; kzs.screenshot_dugme = screenshot_dugme; kzs.back_dugme = back_dugme;
        kzs.pocetniEkran = pocetni; kzs.dugme_galerija_kamera = dugme_galerija_kamera; kzs.skripta_pocetni_ekran = kpe_obj.transform;
        kzs.dugme_settings = dugme_settings; kzs.dugme_go_pro = dugme_go_pro; kzs.dugme_flashlight = dugme_flashlight;
        kzs.Kolajder = kolajder; kzs.Interfejs_Za_Slikanje = interfejs.transform; kzs.kontrola_efekata = kontrola_efekata;
        kzs.Loader = Objekat("Loader", holder_slika.transform); kzs.Go_Pro_Dijalog = go_pro;

        // ---------------- continue ekran ----------------
        GameObject cont = Objekat("ContinueEkran", null, 0, 0, -6f);
        // Continue screen root at z -6, in front of the screens and behind the dialogs.
        kontrolaContinueEkran kce = cont.AddComponent<kontrolaContinueEkran>();
        // The continue button and the loader share the spot at y -3.5.
        kce.ContinueDugme = Dugme("ContinueDugme", cont.transform, 0, -3.5f, 3f, 0.8f).gameObject;
        Tekst("text_continue_Nelokalizovano", kce.ContinueDugme.transform);
        kce.LoaderCeo = Objekat("LoaderCeo", cont.transform, 0, -3.5f);
        Objekat("loader_ikonica", kce.LoaderCeo.transform).AddComponent<OkreciSe>();
        // Made with new GameObject and a RectTransform instead of Objekat, which adds none;
        // SetParent with false keeps the local placement.
        GameObject platno = new GameObject("Canvas_Loader", typeof(RectTransform));
        platno.transform.SetParent(kce.LoaderCeo.transform, false);
        platno.AddComponent<Canvas>();
        GameObject bar = new GameObject("loaderBar", typeof(RectTransform));
        bar.transform.SetParent(platno.transform, false);
        kce.loaderBar = bar.AddComponent<Image>();

        // ---------------- native ad (bubble) ----------------
        GameObject native_ad = Objekat("NativeAd", null, 0, -4.6f, -7f);
        // Native ad bubble at the bottom (y -4.6) and z -7; the panel is switched off on its own,
        // so it stays hidden when the root is turned on at the end.
        NativeAdKontroler nak = native_ad.AddComponent<NativeAdKontroler>();
        nak.panel = Objekat("NativeAdPanel", native_ad.transform);
        nak.panel.SetActive(false);
        nak.title_text = Tekst("nativeAd_headline", nak.panel.transform, -0.5f, 0.15f);
        nak.ad_text = Tekst("nativeAd_body", nak.panel.transform, -0.5f, -0.15f);
        nak.calltoaction_text = Tekst("nativeAd_cta", nak.panel.transform, 1.8f, 0);
        // The icon's renderer gets its own material.
        nak.ikonica = Objekat("nativeAd_icon", nak.panel.transform, -2.2f, 0).AddComponent<MeshRenderer>();
        nak.ikonica.material = new Material();
        nak.adchoices_dugme = Objekat("adchoicesDugme", nak.panel.transform, 2.6f, 0.3f);

        // ---------------- native interstitial ----------------
        GameObject ni = Objekat("NativeInterstitial", null, 200, 0, 0);
        // Native interstitial root at x 200 with its own camera, far outside the other cameras'
        // views; its dialog starts off.
        NativeInterstitialController nic = ni.AddComponent<NativeInterstitialController>();
        nic.HudCamera = Kamera("NativeInterstitialKamera", ni.transform, 0, false);
        GameObject ni_dijalog = Objekat("NativeInterstitialDijalog", ni.transform);
        ni_dijalog.SetActive(false);
        nic.dijalozi = new[] { ni_dijalog };
        // The close button fits the view's corner: x 2.5 ± 0.2 and y 4.75 ± 0.15 stay within
        // ±2.8125 and ±5.
        Dugme("NativeAd_Close", ni_dijalog.transform, 2.5f, 4.75f, 0.4f, 0.3f);
        nic.adchoicesDugme = Objekat("adchoicesDugme", ni_dijalog.transform, 2.5f, 4.4f);
        // platno u pikselima (1 jedinica = 100 piksela), kao world-space Canvas
        GameObject ni_platno = new GameObject("Canvas", typeof(RectTransform));
        ni_platno.transform.SetParent(ni_dijalog.transform, false);
        ni_platno.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        ni_platno.AddComponent<Canvas>();
        // Positions and sizes are in canvas pixels: (0, 150) on the 0.01-scaled canvas is 1.5
        // units above the dialog's origin.
        nic.titleTXT = UiElement<Text>("nativeAd_headline_tekst", ni_platno.transform, 0, 150, 400, 50);
        nic.titleTXT.font = normalanFont;
        nic.descriptionTXT = UiElement<Text>("nativeAd_description_tekst", ni_platno.transform, 0, 80, 400, 50);
        nic.descriptionTXT.font = normalanFont;
        nic.slikaNative = UiElement<Image>("nativeAd_icon_slika", ni_platno.transform, -200, 150, 80, 80);
        nic.slikaBigNative = UiElement<Image>("nativeAd_LargeImage_slika", ni_platno.transform, 0, -100, 500, 280);
        nic.ctaButton = UiElement<Image>("InstallDugme_slika", ni_platno.transform, 0, 280, 200, 50);
        // The call-to-action image and its text share one rectangle.
        nic.callToActionTXT = UiElement<Text>("InstallDugme_tekst", ni_platno.transform, 0, 280, 200, 50);
        nic.callToActionTXT.font = normalanFont;
        // The install hit box is pushed to z -50 (0.5 units toward the camera), ahead of the other
        // elements at -10, and its 200 x 50 x 20 collider comes to 2 x 0.5 x 0.2 units after
        // scaling.
        GameObject install = UiElement<BoxCollider>("InstallDugme", ni_platno.transform, 0, 280, 200, 50).gameObject;
        install.transform.localPosition = new Vector3(0, 280, -50);
        install.GetComponent<BoxCollider>().size = new Vector3(200, 50, 20);
        install.AddComponent<BoxColiderSizeFitter>();

        // ---------------- SlikanjeSaKameru ----------------
        GameObject ssk = Objekat("SlikanjeSaKameru", null, -100, 0, 0);
        // Another camera rig at x -100; its SwitchCameraDugme at y 4.8 reaches up to 4.95, just
        // inside the top edge.
        SlikanjeSaKameru sk = ssk.AddComponent<SlikanjeSaKameru>();
        sk.HudCamera = Kamera("HudCamera", ssk.transform, 0, false);
        sk.switchCameraDugme = Dugme("SwitchCameraDugme", ssk.transform, 0, 4.8f, 0.6f, 0.3f).gameObject;
        // A second object named SlikaPrava, separate from the effect rig's; finalnaSlikaGame at z
        // 4 lies 1 unit nearer the camera than it.
        sk.SlikaPrava = Objekat("SlikaPrava", ssk.transform, 0, 0, 5);
        sk.Slika = Materijal(sk.SlikaPrava);
        sk.finalnaSlikaGame = Objekat("finalnaSlikaGame", ssk.transform, 0, 0, 4);
        sk.finalalnaSlikaMat = Materijal(sk.finalnaSlikaGame);

        // ---------------- Komunikacija i tekstovi ----------------
        komunikacija.kontrola_share_menija = ksm.transform;
        // Komunikacija is wired last among the scripts, after the share menu, the rate dialog and
        // the main screen exist.
        komunikacija.RateDijalog_1 = rate1;
        komunikacija.PocetniEkran = pocetni;
        komunikacija.HolderKamera = holder_kamera;
        komunikacija.kontrolaPocetniEkran = kpe_obj;
        // Must follow every Natpis call; the list is copied into an array here.
        spisak.tekstovi = natpisi.ToArray();

        // ---------------- paljenje ----------------
        foreach (GameObject o in new[] { glavna.gameObject, efekti_rig, kom, naslovi, ni, native_ad, pocetni, cont, ssk }) o.SetActive(true);
        // Only nine roots are turned on above; dialogs, the camera and gallery holders, crop,
        // settings, Galerija, the capture interface, slider, swipe area, Kolajder and the timer
        // text stay off at start. Domacin is started only once the tree is complete.
        Domacin.Pokreni();
    }

    /// <summary>
    /// A UI element with its own RectTransform at local z -10, toward the camera, sized by
    /// sizeDelta in parent units; the requested component is added and returned.
    /// </summary>
    static T UiElement<T>(string ime, Transform roditelj, float x, float y, float sirina, float visina) where T : Component
    {
        GameObject o = new GameObject(ime, typeof(RectTransform));
        o.transform.SetParent(roditelj, false);
        o.transform.localPosition = new Vector3(x, y, -10f);
        o.GetComponent<RectTransform>().sizeDelta = new Vector2(sirina, visina);
        return o.AddComponent<T>();
    }
}
