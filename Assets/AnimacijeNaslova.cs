/*
 * Plays title slide animations on the child objects of one scene-wide instance. Awake keeps the
 * first instance in the static Anim and destroys the game object of any later duplicate.
 * Animiraj_Naslov turns a title value into a child index and an animation value into a clip name.
 * It then moves that child to its start position, activates it and plays the clip.
 * Zavrsavaj_Animacije deactivates every child.
 */
using UnityEngine;

public class AnimacijeNaslova : MonoBehaviour
{

	public enum Naslov{
		NaslovCrop = 0,
		NaslovGallery,
		NaslovPhoto,
		NaslovCamera
	}

	public enum Animacija{
		Na_Desno = 0,
		Na_Levo,
		S_Desna,
		S_Leva
	}

	public static AnimacijeNaslova Anim;

    void Awake()
    {
		if (Anim == null)
			Anim = this;
		else if (Anim != this)
			Destroy (gameObject);
    }

	/// <summary>
	/// Child order differs from enum order: NaslovCamera is child 1 and NaslovGallery is child 3.
	/// Reordering the children in the hierarchy must be matched here. A value with no case gives
	/// -1.
	/// </summary>
	private int VratiIndeksDeteta(Naslov param_naslov){
		int ret = -1;
		switch (param_naslov) {
		case Naslov.NaslovCrop: ret = 0; break; 
		case Naslov.NaslovCamera: ret = 1; break; 
		case Naslov.NaslovPhoto: ret = 2; break; 
		case Naslov.NaslovGallery: ret = 3; break; 
		}
		return ret;
	}

	private string VratiImeAnimacije(Animacija anim){
		string retVal = string.Empty;
		switch (anim) {
		case Animacija.Na_Desno: retVal = "naslov_na_desno"; break;
		case Animacija.Na_Levo: retVal = "naslov_na_levo"; break;
		case Animacija.S_Desna: retVal = "naslov_s_desna"; break;
		case Animacija.S_Leva: retVal = "naslov_s_leva"; break;
		}
		return retVal;
	}

	public void Animiraj_Naslov(Naslov naslov_za_animiranje,Animacija animacija_param)
    {
		int a = VratiIndeksDeteta (naslov_za_animiranje);
		// Each child restarts from local y 100 before its clip plays.
		transform.GetChild(a).localPosition = new Vector3 (0f, 100f, 0f);
		transform.GetChild (a).gameObject.SetActive (true);
		transform.GetChild (a).GetComponent<Animation>().Play(VratiImeAnimacije(animacija_param));
    }

    public void Zavrsavaj_Animacije()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }



}
