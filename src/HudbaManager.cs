using UnityEngine;

public class HudbaManager : MonoBehaviour {

	// Sets the music going again through the scene's HudbaPlayer.
	public void NastavHudbu () {
		FindObjectOfType<HudbaPlayer>().PustSkladbu ();
	}
}
