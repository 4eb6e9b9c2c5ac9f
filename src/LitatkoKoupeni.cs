/*
 * Decides whether a craft is owned and shows a lock icon over it when it is not. In gamepad or
 * shield setups every craft counts as owned and no icon is made. Otherwise ownership comes from an
 * encrypted pref keyed by the GameObject's name. A locked craft gets a lock icon under the UI
 * parent, and Update keeps that icon at the craft's screen position.
 */
using UnityEngine;

public class LitatkoKoupeni : MonoBehaviour {
	
	public bool ziskano = false;
	[HideInInspector]
	public string klicLitatka;
	private Transform tr;
	
	private RectTransform instacovanyZamek;
	
	private IngameUI ingameui;
	
	void Start () {
		ingameui = GameObject.FindWithTag("Engine").GetComponent <IngameUI>();
        if (KonfigurujJoystickyNastaveni.gamepad || KonfigurujJoystickyNastaveni.shield) {
            ziskano = true;
        }
        else
        {
            NastavTlacitkoZiskani();
        }
	}
	
	/// <summary>
	/// This is public and can be called again. It first destroys any existing lock icon, so there
	/// is never more than one. ziskano is never set back to false here, so once it is true the
	/// craft stays owned.
	/// </summary>
	public void NastavTlacitkoZiskani () {
		if (instacovanyZamek != null) {
			Destroy (instacovanyZamek.gameObject);
		}
		
		// The ownership key is the object's name, so renaming the object changes which stored
		// value it reads.
		klicLitatka = gameObject.name;
		// pokud mam PlayerPrefs ulozeno
		
		if (EncryptedPlayerPrefs.GetInt(klicLitatka) == 1) {
			ziskano = true;
		}
		
		if (ziskano == false) {
			tr = transform;
			
			instacovanyZamek = Instantiate(ingameui.zamekIkonka);
		    instacovanyZamek.SetParent(ingameui.parentZamku);
		    // The scale is reset to one after SetParent, so the parent's scale does not shrink or
		    // enlarge the icon.
		    instacovanyZamek.localScale = Vector3.one;
			
			NastavPoziciZamku ();
		}
	}
	
	private void NastavPoziciZamku () {
		if (instacovanyZamek != null) {
			// The craft's world position is projected to screen pixels, and that point is given to
			// the icon.
			instacovanyZamek.position = Camera.main.WorldToScreenPoint (tr.position);
		}	
	}
	
	void Update () {
		NastavPoziciZamku ();
	}
}
