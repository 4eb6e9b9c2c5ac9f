/*
 * Compares a finished score with the stored best, updates the best-score label and saves any new
 * record. It returns true only when an earlier record existed and was beaten.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class NejlepsiSkoreManager : MonoBehaviour {
    
	public Text textNejlepsiSkore;
	public string encryptedPlayerPrefsSkore = "nejlepsiSkore";

	public string napisNejlepsiSkore = "BEST<br>";
	public string napisPadloNejlepsiSkore = "NEW BEST SCORE<br>";

	public bool PorovnejNejlepsiSkore (int skore) {

		var nejSkore = EncryptedPlayerPrefs.GetInt(encryptedPlayerPrefsSkore);
		
		// A stored 0 is treated as no record. The first score is saved, the label is cleared and
		// false is returned.
		if (nejSkore == 0) {
			textNejlepsiSkore.text = String.Empty;
			EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsSkore, skore);
		} else {
			// With a stored 120, a score of 150 shows "NEW BEST SCORE", saves 150 and returns
			// true. A score of 100, or an equal 120, shows "BEST" with 120 below it.
			if (skore > nejSkore) {
				textNejlepsiSkore.text = napisPadloNejlepsiSkore.Replace("<br>", "\n");
				EncryptedPlayerPrefs.SetInt(encryptedPlayerPrefsSkore, skore);

				return true;
			} else {
				textNejlepsiSkore.text = napisNejlepsiSkore.Replace("<br>", "\n") + nejSkore.ToString();
			}
		}

		return false;
	}
}
