/*
 * Holds the app's shared static state: screen mode, aspect-ratio class, world-space screen
 * corners, settings toggles, share-button slots, effect names and per-effect lock flags. Awake
 * reads the sound, notification and widget toggles from PlayerPrefs, writing defaults on first
 * run, then classifies the screen shape and converts the screen corners to world space through the
 * main camera. It finishes by loading the effect lock flags. The lock array is saved through
 * PlayerPrefsX under one key, and any effect flagged as temporarily unlocked is locked again on
 * load.
 */
using UnityEngine;

public class Podesavanja : MonoBehaviour 
{

	public enum StanjeAplikacije {UlazUAplikaciju, Kamera, SlikaIzGalerije, ShareGalerija,Settings};
	public static StanjeAplikacije trenutnoStanjeAplikacije;


	/// <summary>
	/// Screen classes used by Awake, which picks one by comparing height divided by width against
	/// thresholds.
	/// </summary>
	public enum AspecRatio{_9_16, _9_15, _10_16, _10_15, _3_4};
	public static AspecRatio myAspectRatio;

	/// <summary>
	/// Awake sets this to true on every run, whatever the device.
	/// </summary>
	public static bool telefon=false;
	public static int varijanta_aspect_ratia=1;

	/// <summary>
	/// These four corners are filled by Awake from the main camera. Only the bottom-left and
	/// top-right are converted directly; the other two combine their x and y values.
	/// </summary>
	public static Vector3 Donje_Levo_Cose=new Vector3(0,0,0);
	public static Vector3 Gornje_Desno_Cose=new Vector3(0,0,0);
	
	public static Vector3 Gornje_Levo_Cose=new Vector3(0,0,0);
	public static Vector3 Donje_Desno_Cose=new Vector3(0,0,0);
	

	public static bool sound_on=true;


	public static bool notifications_on=true;


	public static bool widget_on=false;


	public static bool timerONOFF=false;


	public static int timer=3;


	public static bool flashlightONOFF=false;

	#region--Promenljive-u-vezi-sa-slikom-i-ekranima---------------------------------------------------------------------------------------------------------------------
	public enum UlazUGaleriju { ulazIzSlikanjaKamere ,ulazIzGalerijeUredjaja }; 
	public static UlazUGaleriju myUlazUGaleriju;

	/// <summary>
	/// Uses the same enum type as myUlazUGaleriju.
	/// </summary>
	public static UlazUGaleriju myUlazUSettings;


	public enum Prelazi_Iz_Ekrana_U_Ekran {iz_pocetnog_u_kameru , 
											iz_kamere_u_pocetni,
											iz_pocetnog_u_intent,
											iz_intenta_u_pocetni,
											iz_kamere_u_intent,
											iz_intenta_u_kameru,
											iz_intenta_u_crop,
											iz_cropa_u_intent,
											iz_cropa_u_kameru_za_sliku,
											iz_kamere_za_sliku_u_crop,
											iz_kamere_za_sliku_u_share,
											iz_share_a_u_kameru_za_sliku,
											iz_kamere_u_share ,
											iz_share_a_u_kameru,
											iz_kamere_za_sliku_u_kameru,
											iz_kamere_za_sliku_u_settings,
											iz_settings_a_u_kameru_za_sliku,
											iz_kamere_u_settings,
											iz_settingsa_u_kameru,
											iz_share_a_u_pocetni};



	public static Prelazi_Iz_Ekrana_U_Ekran trenutni_prelaz;
	
	public static int share_varijanta_prvi_red=3;
	public static int share_varijanta_drugi_red=3+2;

	/// <summary>
	/// Kinds of button for the first share row; the four Dugme_Prvi_Red_ slots below each hold one
	/// of these.
	/// </summary>
	public enum Vrsta_Dugmeta_Prvi_Red{Save, 
										Instagram, 
										Facebook, 
										Twitter, 
										Weibo, 
										Wechat, 
										VK, 
										OK, 
										DefaultShare,
										none};

	/// <summary>
	/// Kinds of button for the second share row, held by the five Dugme_Drugi_red_ slots below.
	/// </summary>
	public enum Vrsta_Dugmeta_Drugi_red{ima_facebook_mess, 
										ima_viber, 
										ima_dropbox, 
										ima_skype, 
										ima_gtalk, 
										ima_whatsapp, 
										ima_gappsplus,
										ima_tumblr,
										ima_line,
										ima_tencent,
										ima_gappsmessenger,
										ima_kakaotalk,
										ima_kik,
										ima_snapchat,
										ima_lineconference,
										ima_bbm,
										ima_sgiggle,
										ima_chopchat,
										ima_renren,
										ima_tencentWB,
										ima_tencent_mobileqq,
										default_dugme};


	
	public static Vrsta_Dugmeta_Prvi_Red Dugme_Prvi_Red_1;
	public static Vrsta_Dugmeta_Prvi_Red Dugme_Prvi_Red_2;
	public static Vrsta_Dugmeta_Prvi_Red Dugme_Prvi_Red_3;
	public static Vrsta_Dugmeta_Prvi_Red Dugme_Prvi_Red_4;

	public static Vrsta_Dugmeta_Drugi_red Dugme_Drugi_red_1;
	public static Vrsta_Dugmeta_Drugi_red Dugme_Drugi_red_2;
	public static Vrsta_Dugmeta_Drugi_red Dugme_Drugi_red_3;
	public static Vrsta_Dugmeta_Drugi_red Dugme_Drugi_red_4;
	public static Vrsta_Dugmeta_Drugi_red Dugme_Drugi_red_5;

	#endregion

	#region--Sekcija-efekata-------------------------------------------------------------------------------------------------------------------------------------------
	public static int indeks_efekta=0;

	public static int ukupan_broj_efekata=42;


	public static bool pocetak_kamere=true;

	public static bool novi_rate=true;
	
	public static bool iz_kamere_u_galeriju_novo=false;
	
	public static string ime_foldera="/BlackAndWhiteCamera";
	
	public static Vector3 skala_slike_koef=new Vector3(1,1,1);


	/// <summary>
	/// Display names indexed by effect number; imena_efekata_upper holds the same 60 entries in the
	/// same order, so one index gives the same effect in both.
	/// </summary>
	public static string[] imena_efekata=new string[] {
														"RedLight",		//0
														"Romantic",		//1
														"SunBeam",		//2
														"Love",	 		//3	
														"Vintage", 		//4	
														"Retro",		//5	
														"CookieJam", 	//6
														"PinkLight", 	//7	
														"Red&Green",	//8	
														"Stained", 		//9	
														"InstaB&W", 	//10
														"ColorFrame", 	//11
														"Doppelganger", //12
														"July", 		//13
														"Glow", 		//14
														"OldFilm", 		//15
														"Rainbow", 		//16
														"Orange", 		//17
														"Broken", 		//18
														"BulletHoles", 	//19
														"Transit", 		//20
														"Solar", 		//21
														"Hellena", 		//22
														"Dreamy",		//23
														"Fairyland",	//24
														"SilentMovie",	//25	
														"Noir",			//26
														"Clein",		//27
														"Ink",			//28	
														"Haze",			//29	
														"Mono",			//30
														"Grey",			//31
														"Tonal",		//32
														"POP",			//33
														"Hipster",		//34
														"Nighty",		//35
														"B&WSepia",		//36
														"Sepia",		//37
														"Paparazzi",	//38
														"Milky",		//39
														"Inkwell",		//40
														"Burnt",		//41
														"Sutro",		//42
														"ime 44",		//43
														"ime 45",		//44
														"ime 46",		//45
														"ime 47",		//46
														"ime 48",		//47
														"ime 49",		//48
														"ime 50",		//49
														"ime 51",		//50
														"ime 52",		//51
														"ime 53",		//52
														"ime 54",		//53
														"ime 55",		//54
														"ime 56",		//55
														"ime 57",		//56
														"ime 58",		//57
														"ime 59",		//58	
														"ime 60",		//59	
														
	};
	
	
	public static string[] imena_efekata_upper=new string[] {
														"REDLIGHT",		//0
														"ROMANTIC",		//1
														"SUNBEAM",		//2
														"LOVE",	 		//3	
														"VINTAGE", 		//4	
														"RETRO",		//5	
														"COOKIEJAM", 	//6
														"PINKLIGHT", 	//7	
														"RED&GREEN",	//8	
														"STAINED", 		//9	
														"INSTAB&W", 	//10
														"COLORFRAME", 	//11
														"DOPPELGANGER", //12
														"JULY", 		//13
														"GLOW", 		//14
														"OLDFILM", 		//15
														"RAINBOW", 		//16
														"ORANGE", 		//17
														"BROKEN", 		//18
														"BULLETHOLES", 	//19
														"TRANSIT", 		//20
														"SOLAR", 		//21
														"HELLENA", 		//22
														"DREAMY",		//23
														"FAIRYLAND",	//24
														"SILENTMOVIE",	//25	
														"NOIR",			//26
														"CLEIN",		//27
														"INK",			//28	
														"HAZE",			//29	
														"MONO",			//30
														"GREY",			//31
														"TONAL",		//32
														"POP",			//33
														"HIPSTER",		//34
														"NIGHTY",		//35
														"B&WSEPIA",		//36
														"SEPIA",		//37
														"PAPARAZZI",	//38
														"MILKY",		//39
														"INKWELL",		//40
														"BURNT",		//41
														"SUTRO",		//42
														"IME 44",		//43
														"IME 45",		//44
														"IME 46",		//45
														"IME 47",		//46
														"IME 48",		//47
														"IME 49",		//48
														"IME 50",		//49
														"IME 51",		//50
														"IME 52",		//51
														"IME 53",		//52
														"IME 54",		//53
														"IME 55",		//54
														"IME 56",		//55
														"IME 57",		//56
														"IME 58",		//57
														"IME 59",		//58	
														"IME 60",		//59
														
	};
	
	/// <summary>
	/// One lock flag per effect slot, 90 in all, all false until LoadujZakljucaneEfekte replaces
	/// the array with the saved copy. Indexes passed to OtkljucajEfekat and ZakljucajEfekat must be
	/// within this length.
	/// </summary>
	public static bool[] ZakljucaniEfekti=new bool[90];




	/// <summary>
	/// Ninety flags, row by row in tens; only entries 40 and 41 are true.
	/// </summary>
	public static bool[] ZakljucaniEfektiVideoReklamom=new bool[] {false,false,false,false,false,false,false,false,false,false,
																   false,false,false,false,false,false,false,false,false,false,
																   false,false,false,false,false,false,false,false,false,false,
																   false,false,false,false,false,false,false,false,false,false,
																   true ,true ,false,false,false,false,false,false,false,false,
																   false,false,false,false,false,false,false,false,false,false,
																   false,false,false,false,false,false,false,false,false,false,
																   false,false,false,false,false,false,false,false,false,false,
																   false,false,false,false,false,false,false,false,false,false};

	#endregion

	#region--Perzistencija-------------------------------------------------------------------------------------------------------------------------------------------
	
	/// <summary>
	/// Called at the end of Awake so lock state is ready once the settings are loaded.
	/// </summary>
	public static void ProveriZakljucanostEfekata()
	{
		LoadujZakljucaneEfekte();
	}

	/// <summary>
	/// Every change saves the whole array at once, so the saved copy always matches memory after a
	/// single lock or unlock.
	/// </summary>
	public static void OtkljucajEfekat(int index)
	{
		ZakljucaniEfekti[index]=false;
		
		ZapamtiZakljucaneEfekte();
	}
	
	
	public static void ZakljucajEfekat(int index)
	{
		ZakljucaniEfekti[index]=true;
		ZapamtiZakljucaneEfekte();
	}
	
	public static void ZapamtiZakljucaneEfekte()
	{
		PlayerPrefsX.SetBoolArray("zakljucani_efekti_bool",ZakljucaniEfekti);
	}
	
	/// <summary>
	/// Loads the lock flags, with a one-time reset. It then locks again every effect left in the
	/// temporarily unlocked list and clears that list.
	/// </summary>
	public static void LoadujZakljucaneEfekte()
	{
		// When an old save exists without the OtkljucaniEffUpdate marker, the marker is set and
		// the old save flag is removed. The next block then treats the device as new and
		// overwrites the stored array with the in-memory flags. The marker keeps this reset from
		// repeating.
		if(PlayerPrefs.HasKey("ZakljucaniArray") && !PlayerPrefs.HasKey("OtkljucaniEffUpdate"))
		{
			PlayerPrefs.SetInt("OtkljucaniEffUpdate", 1);
			PlayerPrefs.DeleteKey("ZakljucaniArray");
		}
		
		// On first run, or right after the reset above, the current in-memory flags become the
		// saved copy. Otherwise the saved copy replaces them, read with the current length and
		// false as the fallback values.
		if(PlayerPrefs.HasKey("ZakljucaniArray")==false)
		{ 
			
			PlayerPrefs.SetInt("ZakljucaniArray",1);
			PlayerPrefsX.SetBoolArray("zakljucani_efekti_bool",ZakljucaniEfekti);
		}
		else
		{
			ZakljucaniEfekti=PlayerPrefsX.GetBoolArray("zakljucani_efekti_bool",false,ZakljucaniEfekti.Length);
		}
		
		
		
		// Entries set here mark effects that were unlocked only for the time being; every one
		// found is locked again below.
		bool[] pomocni_niz=PlayerPrefsX.GetBoolArray("privremenoOtkljucani",false,ZakljucaniEfekti.Length);
		
		for(int MyIndex=0;MyIndex<pomocni_niz.Length;MyIndex++)
		{
			if(pomocni_niz[MyIndex])
			{
				pomocni_niz[MyIndex]=false;
				
				// ZakljucajEfekat saves the full lock array on each call, so several flagged
				// entries cause several writes.
				ZakljucajEfekat(MyIndex);
				
				// The stored button index is compared after subtracting one. For example, a stored
				// 5 matches effect 4, and it is then reset to 1 when effect 4 is locked again.
				if(MyIndex==(PlayerPrefs.GetInt("indeks_kliknutog_dugmeta")-1) )
				{
					PlayerPrefs.SetInt("indeks_kliknutog_dugmeta", 1) ;
					
				}
				
			}
			
			
		}
		
		// Writes the list back with every handled entry cleared, so the same effects are not
		// locked again on the next load.
		PlayerPrefsX.SetBoolArray("privremenoOtkljucani",pomocni_niz);
		
		
	}
	#endregion--Perzistencija-------------------------------------------------------------------------------------------------------------------------------------------


	#region--Dodatne-promenljive-------------------------------------------------------------------------------------------------------------------------------------------
	public static bool ima_twitter=false;
	public static bool ima_vk=false;
	#endregion


	void Awake()
	{

		Application.targetFrameRate =300;

		// Each toggle follows the same pattern: a missing key is written with its default,
		// otherwise 1 means on and any other value means off.
		if(PlayerPrefs.HasKey("sound_on")==false)
		{
			PlayerPrefs.SetInt("sound_on",1);
			sound_on=true;
		}
		else
		{
			if(PlayerPrefs.GetInt("sound_on",1)==1)
			{
				sound_on=true;
			}
			else
			{
				sound_on=false;
			}
		}


		// Sound is applied globally through the listener volume, so a stored 0 mutes all audio
		// from the start.
		if(sound_on==true)
		{
			AudioListener.volume = 1;
		}
		else
		{
			AudioListener.volume = 0;
		}


		if(PlayerPrefs.HasKey("notifications_on")==false)
		{
			PlayerPrefs.SetInt("notifications_on",1);
			notifications_on=true;
		}
		else
		{
			if(PlayerPrefs.GetInt("notifications_on",1)==1)
			{
				notifications_on=true;
			}
			else
			{
				notifications_on=false;
			}
		}


		if(PlayerPrefs.HasKey("widget_on")==false)
		{
			// The widget defaults to off, unlike sound and notifications. Because the key is
			// written here, the fallback of 1 in the read below only applies if the key is
			// missing.
			PlayerPrefs.SetInt("widget_on",0);
			widget_on=false;
		}
		else
		{
			if(PlayerPrefs.GetInt("widget_on",1)==1)
			{			
				
				widget_on=true;
				
			}
			else
			{
				
				widget_on=false;

			}
		}

		
		telefon=true;

		// Height over width, so a portrait 1080x1920 screen gives 1.777 and lands in _9_16,
		// 800x1280 gives 1.6 and lands in _10_16, and 768x1024 gives 1.333 and falls to _3_4. Any
		// landscape screen gives less than 1 and also falls to _3_4.
		float aspect_ratio=(float)Screen.height/Screen.width;

		if(aspect_ratio>1.71f)
		{
			myAspectRatio=AspecRatio._9_16;
		}
		else if(aspect_ratio>1.61f)
		{
			myAspectRatio=AspecRatio._9_15;
		}
		else if(aspect_ratio>1.51f)
		{
			myAspectRatio=AspecRatio._10_16;
		}
		else if(aspect_ratio>1.41f)
		{
			myAspectRatio=AspecRatio._10_15;
		}
		else
		{
			myAspectRatio=AspecRatio._3_4;
		}

		#region--Postavljanje-uglova-------------------------------------------------------------------------------------------------------------------------------------------
		// Needs a camera tagged main in the scene; the conversions use depth 0.
		Donje_Levo_Cose=Camera.main.ScreenToWorldPoint(new Vector3(0,0,0));
		Gornje_Desno_Cose=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,0));


		// Only x and y are assigned, so the z of these two derived corners stays at its initial 0.
		Gornje_Levo_Cose.x=Donje_Levo_Cose.x;
		Gornje_Levo_Cose.y=Gornje_Desno_Cose.y;

		Donje_Desno_Cose.x=Gornje_Desno_Cose.x;
		Donje_Desno_Cose.y=Donje_Levo_Cose.y;
		#endregion--Postavljanje-uglova-------------------------------------------------------------------------------------------------------------------------------------------

		ProveriZakljucanostEfekata();
	}

}
