/*
 * Awake keeps the first instance as Instanca and destroys the GameObject of any later copy. The
 * static Pusti_Zvuk methods play zvuci at fixed indexes through that instance, so they need it
 * awake and four sources set.
 */
using UnityEngine;

namespace Zvuci
{
	public class mZvuci : MonoBehaviour
	{
		public static mZvuci Instanca;

		// 0 - dugme, 1 - okidac, 2 - izabran efekat, 3 - shuffle
		public AudioSource[] zvuci;

		void Awake()
		{
			if (Instanca == null)
			{
				Instanca = this;
			}
			else if (Instanca != this)
			{
				Destroy(gameObject);
			}
		}

		public static void Pusti_Zvuk_0() { Instanca.zvuci[0].Play(); }

		public static void Pusti_Zvuk_1() { Instanca.zvuci[1].Play(); }

		public static void Pusti_Zvuk_2() { Instanca.zvuci[2].Play(); }

		public static void Pusti_Zvuk_3() { Instanca.zvuci[3].Play(); }
	}
}
