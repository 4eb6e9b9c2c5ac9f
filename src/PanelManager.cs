/*
 * Shows exactly one named panel from panely and deactivates all the others, either right away or
 * after a delay. Each request cancels any switch still waiting, so the last request wins.
 */
using UnityEngine;
using System.Collections;

public class PanelManager : MonoBehaviour {

	public string prvniPanel;
	public GameObject [] panely;

	void Awake () {
		ZobrazPanel (prvniPanel);
	}

	public void ZobrazPanel (string jakyPanel) {
		ZobrazPanel (jakyPanel, 0);
			
	}

	public void ZobrazPanel (string jakyPanel, float zaJakDlouhoZobrazit) {
		// For example, a request with a 2-second delay followed by an immediate one shows the
		// second panel, and the delayed one never applies.
		StopAllCoroutines();
		StartCoroutine(Zobraz(jakyPanel, zaJakDlouhoZobrazit));
	}

	IEnumerator Zobraz (string jakyPanel, float zaJakDlouhoZobrazit) {
		// Even with a zero delay, the switch happens after this yield and not inside the calling
		// method.
		yield return new WaitForSeconds (zaJakDlouhoZobrazit);	
		
		foreach (GameObject panel in panely) {
			// If no name matches, every panel is turned off. Every panel whose name matches is
			// turned on.
			if (panel.name == jakyPanel) {
				panel.SetActive(true);
			} else {
				panel.SetActive(false);
			}
		}
	}
}
