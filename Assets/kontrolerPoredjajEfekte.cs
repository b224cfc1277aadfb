/*
 * Lays out the effect thumbnails, which are the children of this object, in a shuffled
 * left-to-right order, and translates between a child's index and its place in that order.
 * maper_mesta lists child indices in display order, and Awake moves the child in entry i to slot i
 * of a row spaced 1.2 units along x at z -0.2. The lookup methods scan that table, and the
 * neighbour lookups wrap at both ends, so stepping forward or back cycles through all 42 entries.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class kontrolerPoredjajEfekte : MonoBehaviour {


	/// <summary>
	/// Ninety evenly spaced slots; only the first 42 are used, because Awake stops at the length of
	/// maper_mesta.
	/// </summary>
	private Vector3[] niz_pozicija_efekata = new Vector3[] {
		
		new Vector3(0f, 0f, -0.2f),
		new Vector3(1.2f, 0f, -0.2f),
		new Vector3(2.4f, 0f, -0.2f),
		new Vector3(3.6f, 0f, -0.2f),
		new Vector3(4.8f, 0f, -0.2f),
		new Vector3(6f, 0f, -0.2f),
		new Vector3(7.2f, 0f, -0.2f),
		new Vector3(8.4f, 0f, -0.2f),
		new Vector3(9.6f, 0f, -0.2f),
		new Vector3(10.8f, 0f, -0.2f),
		new Vector3(12f, 0f, -0.2f),
		new Vector3(13.2f, 0f, -0.2f),
		new Vector3(14.4f, 0f, -0.2f),
		new Vector3(15.6f, 0f, -0.2f),
		new Vector3(16.8f, 0f, -0.2f),
		new Vector3(18f, 0f, -0.2f),
		new Vector3(19.2f, 0f, -0.2f),
		new Vector3(20.4f, 0f, -0.2f),
		new Vector3(21.6f, 0f, -0.2f),
		new Vector3(22.8f, 0f, -0.2f),
		new Vector3(24f, 0f, -0.2f),
		new Vector3(25.2f, 0f, -0.2f),
		new Vector3(26.4f, 0f, -0.2f),
		new Vector3(27.6f, 0f, -0.2f),
		new Vector3(28.8f, 0f, -0.2f),
		new Vector3(30f, 0f, -0.2f),
		new Vector3(31.2f, 0f, -0.2f),
		new Vector3(32.4f, 0f, -0.2f),
		new Vector3(33.6f, 0f, -0.2f),
		new Vector3(34.8f, 0f, -0.2f),

		new Vector3(36f, 0f, -0.2f),
		new Vector3(37.2f, 0f, -0.2f),
		new Vector3(38.4f, 0f, -0.2f),
		new Vector3(39.6f, 0f, -0.2f),
		new Vector3(40.8f, 0f, -0.2f),
		new Vector3(42f, 0f, -0.2f),
		new Vector3(43.2f, 0f, -0.2f),
		new Vector3(44.4f, 0f, -0.2f),
		new Vector3(45.6f, 0f, -0.2f),
		new Vector3(46.8f, 0f, -0.2f),

		new Vector3(48f, 0f, -0.2f),
		new Vector3(49.2f, 0f, -0.2f),
		new Vector3(50.4f, 0f, -0.2f),
		new Vector3(51.6f, 0f, -0.2f),
		new Vector3(52.8f, 0f, -0.2f),
		new Vector3(54f, 0f, -0.2f),
		new Vector3(55.2f, 0f, -0.2f),
		new Vector3(56.4f, 0f, -0.2f),
		new Vector3(57.6f, 0f, -0.2f),
		new Vector3(58.8f, 0f, -0.2f),

		new Vector3(60f, 0f, -0.2f),
		new Vector3(61.2f, 0f, -0.2f),
		new Vector3(62.4f, 0f, -0.2f),
		new Vector3(63.6f, 0f, -0.2f),
		new Vector3(64.8f, 0f, -0.2f),
		new Vector3(66f, 0f, -0.2f),
		new Vector3(67.2f, 0f, -0.2f),
		new Vector3(68.4f, 0f, -0.2f),
		new Vector3(69.6f, 0f, -0.2f),
		new Vector3(70.8f, 0f, -0.2f),

		new Vector3(72f, 0f, -0.2f),
		new Vector3(73.2f, 0f, -0.2f),
		new Vector3(74.4f, 0f, -0.2f),
		new Vector3(75.6f, 0f, -0.2f),
		new Vector3(76.8f, 0f, -0.2f),
		new Vector3(78f, 0f, -0.2f),
		new Vector3(79.2f, 0f, -0.2f),
		new Vector3(80.4f, 0f, -0.2f),
		new Vector3(81.6f, 0f, -0.2f),
		new Vector3(82.8f, 0f, -0.2f),

		new Vector3(84f, 0f, -0.2f),
		new Vector3(85.2f, 0f, -0.2f),
		new Vector3(86.4f, 0f, -0.2f),
		new Vector3(87.6f, 0f, -0.2f),
		new Vector3(88.8f, 0f, -0.2f),
		new Vector3(90f, 0f, -0.2f),
		new Vector3(91.2f, 0f, -0.2f),
		new Vector3(92.4f, 0f, -0.2f),
		new Vector3(93.6f, 0f, -0.2f),
		new Vector3(94.8f, 0f, -0.2f),

		new Vector3(96f, 0f, -0.2f),
		new Vector3(97.2f, 0f, -0.2f),
		new Vector3(98.4f, 0f, -0.2f),
		new Vector3(99.6f, 0f, -0.2f),
		new Vector3(100.8f, 0f, -0.2f),
		new Vector3(102f, 0f, -0.2f),
		new Vector3(103.2f, 0f, -0.2f),
		new Vector3(104.4f, 0f, -0.2f),
		new Vector3(105.6f, 0f, -0.2f),
		new Vector3(106.8f, 0f, -0.2f)

	};
		

		/// <summary>
		/// Display order: entry i is the child index placed in slot i, so child 32 goes to x 0 and
		/// child 30 to x 1.2. Awake needs at least 42 children, since indices up to 41 appear.
		/// </summary>
		private int[] maper_mesta = new int[] {
			32, 30, 34, 31, 33, 35, 38, 39, 37, 4, 29, 0, 28, 3, 40, 10, 41, 26, 1, 15, 5, 9, 36, 27, 2, 25, 6, 18, 7, 24, 23, 13, 19, 12, 21, 14, 17, 11, 20, 8, 16, 22

		}; 

		


		// Use this for initialization
		void Awake () {
			for (int i = 0; i < maper_mesta.Length; i++) {
				transform.GetChild (maper_mesta[i]).localPosition = niz_pozicija_efekata [i];
			}
		}

		/// <summary>
		/// Returns the 1-based display slot of a child index: 30 sits in entry 1, so the result is
		/// 2. An index absent from the table leaves ret at 0 and yields 1, the same as for the
		/// first entry.
		/// </summary>
		public int VratiIndeksEfekta(int indeks){
			int ret = 0;
			for (int i=0; i<maper_mesta.Length; i++) {
				if(indeks == maper_mesta[i]){
					ret = i;
					break;
				}
			}

			ret = ret + 1;
			return ret;
		}


		/// <summary>
		/// Returns the next child index in display order plus one, not a slot number. For 30 the
		/// next entry is 34, giving 35; the last entry, 22, wraps to 32, giving 33. An absent index
		/// gives 1.
		/// </summary>
		public int VratiSledeciIndeks(int indeks){
			int ret = 0;
			for (int i=0; i<maper_mesta.Length; i++) {
				if(indeks == maper_mesta[i]){
					if (i < maper_mesta.Length - 1) {
						ret = maper_mesta[i+1];
					} else {
						ret = maper_mesta[0];
					}
					break;
				}
			}

			ret = ret + 1;
			return ret;
		}


		/// <summary>
		/// Works the same way in reverse: for 32, at entry 0, it wraps to the last entry, 22, and
		/// returns 23.
		/// </summary>
		public int VratiPrethodniIndeks(int indeks){
			int ret = 0;
			for (int i=0; i<maper_mesta.Length; i++) {
				if(indeks == maper_mesta[i]){
					if (i > 0) {
						ret = maper_mesta[i-1];
					} else {
						ret = maper_mesta[maper_mesta.Length-1];
					}
					break;
				}
			}

			ret = ret + 1;
			return ret;
		}


		/// <summary>
		/// Returns the child index shown in the first slot plus one, which is 33 with this table.
		/// </summary>
		public int VratiPrviIndeks(){
			int ret = 0;
		
			ret = maper_mesta[0];

			ret = ret + 1;
			return ret;
		}


		// Update is called once per frame
		void Update () {
			
		}
}
