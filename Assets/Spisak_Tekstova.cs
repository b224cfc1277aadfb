/*
 * Localizes scene text. It loads an XML file named after a language from Resources/Lokalizacija
 * and treats each child of the document's first node as one entry, made of text plus four numeric
 * attributes. Each configured Standardan_3d_Text entry picks its row by index and gets a
 * language-specific font and material, its text, and scale, x position and line spacing from that
 * row. Base positions and scales are captured on the first call only, so later language changes
 * scale from the originals instead of compounding. Start restores the saved language or English,
 * the J and K keys cycle through every language, and each change copies entries 15–19 into the
 * static list that Notifikacije draws its reminder texts from.
 */
using UnityEngine;
using System.Xml;
using System;
using System.Globalization;
using ArabicSupport;


public class Spisak_Tekstova : MonoBehaviour 
{
	
	[System.Serializable]
	public class Tekstovi
	{
		public enum Tip_teksta {Standardan_3d_Text,Easy_Font};

		[HideInInspector]
		public float offset_x;

		[HideInInspector]
		public float offset_y;

		public string opis_teksta = string.Empty;

		[HideInInspector]
		public float velicina_teksta_tj_skala=1;

		[HideInInspector]
		public float line_break=1;

	 
		public Tip_teksta Tip_doticnog_teksta;

		public Vector3 osnovna_skala_=new Vector3(1,1,1);

		[HideInInspector]
		public Vector3 osnovna_pozicija=new Vector3(0,0,0);

		public Transform transform_teksta;

		/// <summary>
		/// Zero-based index of this text's entry among the XML document's first node's children.
		/// </summary>
		public int redni_broj_u_xml_u;

		/// <summary>
		/// When set, the text is lowercased and then its first character is uppercased, so "HELLO
		/// WORLD" becomes "Hello world".
		/// </summary>
		public bool capitalCase;

	}
	
	[System.Serializable]
	public class Specijalni_Tekstovi
	{
		
		public string opis_teksta = string.Empty;

		public Transform transform_teksta;

		public int[] redni_brojevi_u_xml_u;

		[HideInInspector]
		public float[] velicina_teksta_tj_skala;

		[HideInInspector]
		public float[] offset_x;

		[HideInInspector]
		public float[] offset_y;

		[HideInInspector]
		public float[] line_break;

		[HideInInspector]
		public Vector3[] osnovna_skala_;

		[HideInInspector]
		public Vector3[] osnovna_pozicija;

	}

	public Tekstovi[] tekstovi;

	public Specijalni_Tekstovi[] specijalni_tekstovi;


	/// <summary>
	/// Current position in jezici for the J and K key cycling; it starts at 0.
	/// </summary>
	int brojac;

	/// <summary>
	/// Once true, Promeni_Jezik stops reading base positions and scales from the transforms, so the
	/// values it has already applied are never taken as the new base.
	/// </summary>
	bool setovane_osnovne_pozicije_i_skale;


	public Font Normalan;
	public Font thaiFont;
	public Material NormalanMat;
	public Material ThaiMat;
	public Font Ruski;
	public Material RuskiMat;




	public TextMesh[] textovi_koji_se_citaju_iz_statickih_stringova;

	public TextMesh[] dodati_tekstovi_nelokalizovani;

	/// <summary>
	/// Promeni_Jezik overwrites all five entries with XML entries 15–19, and Notifikacije picks
	/// three different ones from this list at random.
	/// </summary>
	public static string[] niz_tekstova_za_notifikacije=new string[] {"15","16","17","18","19" };

	/// <summary>
	/// Display names for the first 18 entries of jezici, in the same order.
	/// </summary>
	public static string[] ImenaJezika = new string[] {	"ENGLISH",
														"FRANÇAIS", 
														"ESPAÑOL",
														"PУССКИЙ",
														"PORTUGUÊS",
														"DEUTSCH",
														"ITALIANO",
														"العربية",
														"INDONESIA",
														"MELAYU",
														"ภาษาไทย",
														"TÜRK",
														"POLSKI",
														"NEDERLANDS",
														"DANSKE",
														"VIỆT",
														"SRPSKI",
														"HRVATSKI"};
	
	/// <summary>
	/// Internal language names, which are also the resource file names loaded from Lokalizacija; 26
	/// entries.
	/// </summary>
	string[] jezici=new string [] {	"Engleski" 		//0
								, 	"Francuski" 	//1
								, 	"Spanski" 		//2
								, 	"Ruski" 		//3
								, 	"Portugalski" 	//4
								, 	"Nemacki" 		//5
								, 	"Italijanski"	//6
								, 	"Arapski"		//7
								, 	"Indonezanski" 	//8
								, 	"Malajski"  	//9
								, 	"Tajlandski"  	//10
								, 	"Turski" 		//11
								, 	"Poljski" 		//12
								, 	"Holandski" 	//13
								, 	"Danski" 		//14
								, 	"Vijetnamski" 	//15
								, 	"Srpski" 		//16
								, 	"Hrvatski" 		//17
								,	"Rumunski"  	//18
								,	"Ceski"     	//19
								,	"Koreanski"		//20
								,	"Madjarski"	 	//21
								,	"Kineski"		//22
								,	"Svedski"		//23
								,	"Japanski"		//24
								,	"Norveski"		//25
								};
	


	void Start () 
	{
		// Promeni_Jezik saves setovan_jezik, so after the first run Start always takes the path
		// below.
		if(PlayerPrefs.HasKey ("setovan_jezik")==false)
		{
			Promeni_Jezik("Engleski");

			PlayerPrefs.SetInt ("setovan_indeks_jezik_a", 0);

			return;
		}

		Promeni_Jezik(PlayerPrefs.GetString ("setovan_jezik"));
			
	}



	/// <summary>
	/// J steps forward and K steps back through jezici, wrapping at both ends. For example, K at
	/// index 0 goes to 25.
	/// </summary>
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.J))
		{
			brojac++;

			if(brojac>(jezici.Length-1))
			{
				brojac=0;
			}

			Promeni_Jezik(jezici[brojac]);
		}


		if(Input.GetKeyUp(KeyCode.K))
		{
			brojac--;

			if(brojac<0)
			{
				brojac=(jezici.Length-1);
			}
			
			Promeni_Jezik(jezici[brojac]);
		}
	}



	/// <summary>
	/// The index must lie within jezici; the index is saved before the language is applied.
	/// </summary>
	public void Promeni_Jezik_Po_Indeksu(int indeks)
	{
		PlayerPrefs.SetInt ("setovan_indeks_jezik_a", indeks);
		Promeni_Jezik(jezici[indeks]);
	}

	public void PromeniJezikECL(string ime_jezika)
	{
		// Runs only once per device because of the jezik_eclipse marker, which is set before the
		// lookup. For example, "Srpski" selects index 16, and a name not in jezici selects index
		// 0, English.
		if(PlayerPrefs.HasKey("jezik_eclipse")==false)
		{
			bool pronadjen=false;

			PlayerPrefs.SetInt("jezik_eclipse",1);

			for(int index_rb=0;index_rb<jezici.Length;index_rb++)
			{
			
				if(jezici[index_rb]==ime_jezika)
				{
					Promeni_Jezik_Po_Indeksu(index_rb);

					pronadjen=true;
					break;
				}
				
			}

			if(pronadjen==false)
			{
				Promeni_Jezik_Po_Indeksu(0);
			}


		}



	}

	public void Promeni_Jezik(string ime_jezika)
	{
		// Saved before loading, so a name with no matching resource is still stored. XmlTextAsset
		// is then null and the ToString call below throws.
		PlayerPrefs.SetString("setovan_jezik",ime_jezika);

		Debug.Log ("Jezik je : "+ime_jezika);

		TextAsset XmlTextAsset= Resources.Load("Lokalizacija/"+ime_jezika) as TextAsset;

		
		XmlDocument xmlDoc  = new System.Xml.XmlDocument();
		// With no resolver, the parser does not fetch any external DTD or entity the file refers
		// to.
		xmlDoc.XmlResolver = null;

		xmlDoc.LoadXml (XmlTextAsset.ToString());


		
		XmlNode nodes=xmlDoc.FirstChild;
		
		string[] tekst=new string[xmlDoc.FirstChild.ChildNodes.Count];
		
		float[] skala_teksta=new float[xmlDoc.FirstChild.ChildNodes.Count];
		
		float[] x_offset=new float[xmlDoc.FirstChild.ChildNodes.Count];
		
		float[] y_offset=new float[xmlDoc.FirstChild.ChildNodes.Count];
		
		float[] linija=new float[xmlDoc.FirstChild.ChildNodes.Count];




		// The loop condition includes the flag, so positions are read only on the first call,
		// together with the scales below.
		for(int z=0;z<tekstovi.Length && setovane_osnovne_pozicije_i_skale==false;z++)
		{
			tekstovi[z].osnovna_pozicija=tekstovi[z].transform_teksta.localPosition;
		}


		if(setovane_osnovne_pozicije_i_skale==false)
		{
			for(int zz=0;zz<tekstovi.Length;zz++)
			{
				tekstovi[zz].osnovna_skala_=tekstovi[zz].transform_teksta.localScale;
			}

			setovane_osnovne_pozicije_i_skale=true;
		}



		for(int index=0;index<tekst.Length;index++)
		{
			tekst[index]=nodes.ChildNodes[index].InnerText;
			
			// Attributes are read by position, not by name, so each entry must list scale, x
			// offset, y offset and line spacing in that order. The invariant culture makes "0.9"
			// parse the same way on devices whose locale uses a decimal comma.
			skala_teksta[index]=float.Parse(nodes.ChildNodes[index].Attributes[0].Value, CultureInfo.InvariantCulture);
			x_offset[index]=float.Parse(nodes.ChildNodes[index].Attributes[1].Value, CultureInfo.InvariantCulture);
			y_offset[index]=float.Parse(nodes.ChildNodes[index].Attributes[2].Value, CultureInfo.InvariantCulture);
			linija[index]=float.Parse(nodes.ChildNodes[index].Attributes[3].Value, CultureInfo.InvariantCulture);


			
		}



		for (int index_for=0; index_for<tekstovi.Length; index_for ++) 
		{
			if(tekstovi[index_for].Tip_doticnog_teksta==Spisak_Tekstova.Tekstovi.Tip_teksta.Standardan_3d_Text )
			{
				// Thai uses its own font, Ruski and Grcki share the Ruski font, and every other
				// language uses the normal font; each font is paired with its material.
				if(ime_jezika=="Tajlandski")
				{
					tekstovi[index_for].transform_teksta.GetComponent<TextMesh>().font=thaiFont;
					tekstovi[index_for].transform_teksta.GetComponent<TextMesh>().GetComponent<Renderer>().material=ThaiMat;
				}
				else 	if(ime_jezika=="Ruski"||ime_jezika=="Grcki"  )
				{
					tekstovi[index_for].transform_teksta.GetComponent<TextMesh>().font=Ruski;
					tekstovi[index_for].transform_teksta.GetComponent<TextMesh>().GetComponent<Renderer>().material=RuskiMat;
				}
				else
				{
					tekstovi[index_for].transform_teksta.GetComponent<TextMesh>().font=Normalan;
					tekstovi[index_for].transform_teksta.GetComponent<TextMesh>().GetComponent<Renderer>().material=NormalanMat;
				}
				
				
				if(tekstovi[index_for].capitalCase==true)
				{
					string text = tekst[tekstovi[index_for].redni_broj_u_xml_u].ToLower();

					tekstovi[index_for].transform_teksta.GetComponent<TextMesh>().text =text.Substring(0, 1).ToUpper() + text.Substring(1);
				}
				else
				{
					tekstovi[index_for].transform_teksta.GetComponent<TextMesh>().text =tekst[tekstovi[index_for].redni_broj_u_xml_u];
				}
				
				
				tekstovi[index_for].velicina_teksta_tj_skala=skala_teksta[tekstovi[index_for].redni_broj_u_xml_u];
				
				tekstovi[index_for].offset_x=x_offset[tekstovi[index_for].redni_broj_u_xml_u];
				
				tekstovi[index_for].offset_y=y_offset[tekstovi[index_for].redni_broj_u_xml_u];
				
				tekstovi[index_for].line_break=linija[tekstovi[index_for].redni_broj_u_xml_u];
				
				
				
				// Multiplies the captured base scale by the entry's factor, so a base of (1,1,1)
				// with factor 0.8 gives (0.8,0.8,0.8) however often the language changes.
				tekstovi[index_for].transform_teksta.localScale=new Vector3(tekstovi[index_for].osnovna_skala_.x*tekstovi[index_for].velicina_teksta_tj_skala,tekstovi[index_for].osnovna_skala_.y*tekstovi[index_for].velicina_teksta_tj_skala,tekstovi[index_for].osnovna_skala_.z*tekstovi[index_for].velicina_teksta_tj_skala);
				
				
				// Only the x offset is added to the captured base; y and z keep their base values.
				tekstovi[index_for].transform_teksta.localPosition=new Vector3(tekstovi[index_for].osnovna_pozicija.x+(tekstovi[index_for].offset_x),tekstovi[index_for].osnovna_pozicija.y,tekstovi[index_for].osnovna_pozicija.z);


				tekstovi[index_for].transform_teksta.GetComponent<TextMesh>().lineSpacing=tekstovi[index_for].line_break;

				if(ime_jezika=="Arapski")
				{
					// Runs last, on the text already set and capitalized.
					tekstovi[index_for].transform_teksta.GetComponent<TextMesh>().text=ArabicFixer.Fix(tekstovi[index_for].transform_teksta.GetComponent<TextMesh>().text);
				}

			
			}
			
		}
		
		


		
		// These meshes get only a font and material swap, and only in scene index 1; their text is
		// not set here.
		if (Application.loadedLevel == 1) 
		{
			if(ime_jezika=="Tajlandski")
			{
				for(int i=0;i<textovi_koji_se_citaju_iz_statickih_stringova.Length;i++)
				{
					textovi_koji_se_citaju_iz_statickih_stringova[i].font=thaiFont;
					textovi_koji_se_citaju_iz_statickih_stringova[i].GetComponent<Renderer>().material=ThaiMat;
				}
			}
			else if(ime_jezika=="Ruski"||ime_jezika=="Grcki")
			{
				for(int i=0;i<textovi_koji_se_citaju_iz_statickih_stringova.Length;i++)
				{
					textovi_koji_se_citaju_iz_statickih_stringova[i].font=Ruski;
					textovi_koji_se_citaju_iz_statickih_stringova[i].GetComponent<Renderer>().material=RuskiMat;
				}
			}
			else
			{
				for(int i=0;i<textovi_koji_se_citaju_iz_statickih_stringova.Length;i++)
				{
					textovi_koji_se_citaju_iz_statickih_stringova[i].font=Normalan;
					textovi_koji_se_citaju_iz_statickih_stringova[i].GetComponent<Renderer>().material=NormalanMat;
				}
			}

		}

		
		
		// The XML file must have at least 20 entries, or reading entry 19 goes past the end of
		// tekst.
		int[] redni_brojevi_notifikacija=new int[5]{15,16,17,18,19};
		
		for(int index_za_notifikacije=0;index_za_notifikacije<redni_brojevi_notifikacija.Length;index_za_notifikacije++)
		{
			niz_tekstova_za_notifikacije[index_za_notifikacije]=tekst[redni_brojevi_notifikacija[index_za_notifikacije]];
		}
		
	}



}
