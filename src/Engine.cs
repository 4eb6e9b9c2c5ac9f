using UnityEngine;

/// <summary>
/// The state of one game. KonecHry ends it; Litatko reads konecHry to stop its bobbing and to
/// ignore a second crash.
/// </summary>
public class Engine : MonoBehaviour {

	public bool konecHry = false;

	public void KonecHry () {
		konecHry = true;
		print ("Konec hry");
	}
}
