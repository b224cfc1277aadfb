/*
 * On each enable, puts the particle renderer on the named sorting layer and order. When
 * random_pocetna_boja is set, it also picks one of seven fixed start colours.
 */
using UnityEngine;

public class ParticlesSortingLayers : MonoBehaviour {
	public string ime_lejera;
	public int rb_u_lejeru;
	public bool random_pocetna_boja;

	void OnEnable () {
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = ime_lejera;
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = rb_u_lejeru;
		if(random_pocetna_boja){
			Color[] boje = new Color[]{Color.red, Color.cyan, Color.yellow, Color.blue, Color.green, Color.magenta, Color.white};
			// The int overload of Random.Range excludes the upper bound, so indices 0 to 6 can all
			// be picked.
			GetComponent<ParticleSystem>().startColor = boje[Random.Range(0, boje.Length)];
		}
	}
}
