/*
 * Plays a random clip from zvuk on the assigned audioSource. This happens on its own in Awake or
 * Start, depending on autoProvadeni, or whenever Proved is called.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class PrehrejNahodnyZvuk : MonoBehaviour {

	public AutoProvadeni autoProvadeni;
	public enum AutoProvadeni {Vypnuto, Awake, Start};

	public bool playOneShot;
	public float hlasitostOneShot = 1;
	public ulong zpozdeni = 0;
	public AudioClip [] zvuk;


	public AudioSource audioSource;

	void Awake () {
		if (autoProvadeni == AutoProvadeni.Awake) Proved ();
	}

	void Start () {
		if (autoProvadeni == AutoProvadeni.Start) Proved ();
	}

	public void Proved () {
		// The integer Random.Range leaves out the upper bound, so three clips give index 0, 1 or
		// 2.
		AudioClip nahodnyZvuk = zvuk [Random.Range (0, zvuk.Length)];

		if (playOneShot == true) {
			// A one-shot play leaves the source's clip unchanged and can overlap sounds that are
			// already playing. zpozdeni is ignored on this path.
			audioSource.PlayOneShot (nahodnyZvuk, hlasitostOneShot);
		} else {
			audioSource.clip = nahodnyZvuk;
			// The ulong Play overload takes its delay in samples, not in seconds.
			audioSource.Play (zpozdeni);
		}

	}
}
