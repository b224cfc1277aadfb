/*
 * Keeps one shared instance and hides every gift object whenever it wakes or is enabled.
 */
using UnityEngine;

public class kontrolaPokloncica : MonoBehaviour {

	public static kontrolaPokloncica KP;

	public GameObject[] pokloni;

	void Awake()
	{
		if (KP == null) 
		{
			KP = this;
		} 
		else if(KP != this)
		{
			// Destroy takes effect later, so the duplicate still runs IskljuciPoklone below.
			Destroy(this.gameObject);
		}

		IskljuciPoklone ();
	}

	void OnEnable()
	{
		IskljuciPoklone ();
	}

	public void IskljuciPoklone()
	{
		for (int i = 0; i < pokloni.Length; i++) 
		{
			pokloni[i].SetActive(false);
		}
	}

	public void IskljuciPokloneString(string s)
	{
		IskljuciPoklone ();
	}
}
