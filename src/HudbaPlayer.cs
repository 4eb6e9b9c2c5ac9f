using UnityEngine;

/// <summary>
/// Plays the game's music on its AudioSource from Start; ReklamaManager stops it for a reward video.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class HudbaPlayer : MonoBehaviour {

	private AudioSource au;

	void Awake () {
		au = GetComponent <AudioSource>();
	}

	void Start () {
		PustSkladbu ();
	}

	public void PustSkladbu () {
		au.Play ();
	}

	public void ZastavSkladbu () {
		au.Stop ();
	}
}
