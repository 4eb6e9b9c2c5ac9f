/*
 * Switches graphics between a high and a low quality mode and remembers the choice in the
 * "grafika" PlayerPrefs key. Start first runs the one-time shield override, then caches the
 * quality level names. It sets the toggle from the stored value and only then opens the guard and
 * applies the setting once. NastavKvalitu is the single place where post effects, the quality
 * level and the stored value change together.
 */
using UnityEngine;
using UnityEngine.UI;

public class KvalitaManager : MonoBehaviour {
    
	/// <summary>
	/// Post effect components that are turned on in HQ mode and off in LQ mode.
	/// </summary>
	public MonoBehaviour [] efekty;

	public Toggle hqToggle;

	private string [] nazvyKvalit;
    
	public string HqObecnyPreset = "HQ iPhone";
	public string HqAndroidPreset = "HQ Android";

	/// <summary>
	/// Stays false until Start has filled nazvyKvalit. Until then NastavKvalitu does nothing,
	/// including a call that may arrive while the toggle value is being set in Start.
	/// </summary>
	private bool muzuNastavit = false;

	public DebugVynucenyHq debugVynucenyHq;
	public enum DebugVynucenyHq {Vypnuto, HqObecny, HqAndroid};

	void Start ()
	{
		// This has to run before "grafika" is read below, so the forced value is what the toggle
		// picks up.
		ShieldNaMaximum();

		nazvyKvalit = QualitySettings.names;

		if (PlayerPrefs.GetInt ("grafika") == 1) {
			hqToggle.isOn = true;
		} else {
			hqToggle.isOn = false;
		}

		muzuNastavit = true;
		NastavKvalitu ();
		
	}

	public void NastavKvalitu () {

		if (muzuNastavit) {

			if (hqToggle.isOn) {
				// zapni posteffects
				foreach (MonoBehaviour efekt in efekty) {
					efekt.enabled = true;
				}
				// najdi "HQ mobile" preset
				string hledanePresety = HqAndroidPreset;
				// Only HqObecny changes the search target; both Vypnuto and HqAndroid look for
				// HqAndroidPreset.
				if (debugVynucenyHq == DebugVynucenyHq.HqObecny) hledanePresety = HqObecnyPreset;
				// If no level name matches, the quality level stays as it was, but the effects are
				// still on and 1 is still saved.
				for (int i = 0; i < nazvyKvalit.Length; i++) {

					if (nazvyKvalit[i] == hledanePresety) {

						QualitySettings.SetQualityLevel (i, false);
						print ("Nastavuji " + hledanePresety);
						break;
					}
				}
				PlayerPrefs.SetInt ("grafika", 1);

			} else {
				// vypni posteffects
				foreach (MonoBehaviour efekt in efekty) {
					efekt.enabled = false;
				}

				// Low quality always means quality level index 0.
				QualitySettings.SetQualityLevel (0, false);

				PlayerPrefs.SetInt ("grafika", 0);
				print ("Nastavuji LQ");
			}
		}
	}

	private void ShieldNaMaximum () {
		// The "shieldNastaven" key makes this a one-time override. After it has run once, whatever
		// "grafika" holds later is left alone.
		if (KonfigurujJoystickyNastaveni.shield && PlayerPrefs.GetInt ("shieldNastaven") != 1) {

			PlayerPrefs.SetInt ("grafika", 1);
			PlayerPrefs.SetInt ("shieldNastaven", 1);
		}
	}
}
