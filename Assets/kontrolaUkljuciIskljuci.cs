using UnityEngine;

public class kontrolaUkljuciIskljuci : MonoBehaviour
{

	/// <summary>
	/// Assigned in the Inspector, since Unity serializes this public array.
	/// </summary>
	public GameObject[] ukljuceno_za_pocetni_ekran;

	// Use this for initialization
	void Start ()
	{
		
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}
