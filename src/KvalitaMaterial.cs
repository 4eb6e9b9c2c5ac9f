/*
 * On Start, puts the low-quality material on the renderer when the stored "grafika" value is 0,
 * and a missing key also reads as 0.
 */
using UnityEngine;

public class KvalitaMaterial : MonoBehaviour {

	public Material materialLQ;
	public MeshRenderer meshRenderer;

	void Start () {
		if (PlayerPrefs.GetInt ("grafika") == 0) {
			meshRenderer.material = materialLQ;
		}
	}

}
