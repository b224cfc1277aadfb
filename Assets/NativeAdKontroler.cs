/*
 * Shows and hides a native ad panel. Ukljuci copies the static title, body and call-to-action
 * strings, which must be filled beforehand, into the TextMesh fields, and puts
 * Komunikacija.Sistem's bubble texture on the icon. It then registers these objects with
 * Komunikacija.Sistem and sets aktivan. Iskljuci hides the panel and clears aktivan, and neither
 * method uses its string argument.
 */
using UnityEngine;

public class NativeAdKontroler : MonoBehaviour
{
	public static bool aktivan = false;
	public static bool ad_loaded = false;

	public static string title_text_str = string.Empty;
	public static string calltoaction_text_str = string.Empty;
	public static string ad_text_str = string.Empty;
	public static string ad_choises_url = string.Empty;

	public GameObject panel;
	public TextMesh title_text;
	public TextMesh ad_text;
	public TextMesh calltoaction_text;
	public Renderer ikonica;
	public GameObject adchoices_dugme;

	public void Ukljuci(string s)
	{
		panel.SetActive(true);

		title_text.text = title_text_str;
		ad_text.text = ad_text_str;
		calltoaction_text.text = calltoaction_text_str;
		ikonica.material.mainTexture = Komunikacija.Sistem.textureNativeBubble;

		Komunikacija.Sistem.RegisterAssetsNativeBubble(calltoaction_text.gameObject, ikonica.gameObject, title_text.gameObject, ad_text.gameObject, adchoices_dugme);

		aktivan = true;
	}

	public void Iskljuci(string s)
	{
		panel.SetActive(false);

		aktivan = false;
	}
}
