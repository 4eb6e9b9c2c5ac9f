/*
 * Hides this object, or shows a list of other objects, depending on conditions ticked in the
 * inspector. The conditions cover missing internet, platform and controller flags from
 * KonfigurujJoystickyNastaveni, Everyplay support, and stored PlayerPrefs values. Proved checks
 * each ticked condition in turn, and several can apply in one call. For most of them, a met
 * condition deactivates this object when zobrazGameObject is empty and otherwise activates every
 * listed object. Proved runs in Awake or Start according to autoProvadeni, or whenever it is
 * called directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUISchovejKdyz : MonoBehaviour {

    /// <summary>
    /// With Vypnuto, Proved runs only when called from outside; Awake and Start run it at that
    /// stage of the object's startup.
    /// </summary>
    public enum AutoProvadeni {Vypnuto, Awake, Start}
    public AutoProvadeni autoProvadeni;
    /// <summary>
    /// An empty array means this object is hidden; a non-empty array means these objects are
    /// activated instead and this one is left alone. Proved reads its Length in nearly every
    /// branch.
    /// </summary>
    public GameObject[] zobrazGameObject;
    //Neni internet
    public bool neniInternet;
    public bool deaktivujKdyzNeniInternet;
    //Je to iphone
    public bool jeToIphone;
    //Je to Android
    public bool jeToAndroid;
    //Je to Windows Phone
    public bool jeToWindowsPhone;
    //Je to WebGL
    public bool jeToWebGL;
    //Je to WebPlayer
    public bool jeToWebPlayer;
    //Android TV nalezen
    public bool jeToAndroidTV;
    //Ma to nVidia Shield
    public bool mamShield;
    //Nemá a tedy mám joystick
    public bool nemamShield;
    //Mam gamepad, chci vypnout tlacitko z canvasu
    public bool mamGamepad;
    public bool nemamGamepad;
    //pokud není everyplay enabled
    public bool kdyzNeniPodporaEveryplay;
    public bool deaktivujKdyzNeniPodporaEveryplay;
    //Prepinac
    public enum TypPromenne {Int, Float}
    public TypPromenne typPromenne;
    public bool encryptedPlayerPrefs;
    public bool schovejKdyzJeNula;
    public string schovejKdyzJeNulaPromenna;
    public bool schovejKdyzNeniJedna;
    public string schovejKdyzNeniJednaPromenna;
    public bool schovejKdyzJeJedna;
    public string schovejKdyzJeJednaPromenna;
    [HideInInspector]
    public bool provedeneno;

    void Awake()
    {
        //pokud je to v awake, ale uz je zapnute vynuceni ovladani, tak zmen na start, aby se new stihl
        if (mamGamepad || nemamGamepad || jeToAndroidTV || mamShield || nemamShield)
        {
            // The controller and Android TV checks read static flags that
            // KonfigurujJoystickyNastaveni fills in its Awake. Moving Proved to Start lets those
            // scene Awakes run first.
            if (autoProvadeni == AutoProvadeni.Awake)
            {
                autoProvadeni = AutoProvadeni.Start;
            }
        }

        if (autoProvadeni == AutoProvadeni.Awake)
        {
            Proved();
        }
    }

    void Start()
    {
        if (autoProvadeni == AutoProvadeni.Start)
        {
            Proved();
        }
    }

    public void Proved()
    {
        // Application.internetReachability reports only whether a network route is available, not
        // whether a server answers.
        if (neniInternet && Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (zobrazGameObject.Length == 0)
            {
                gameObject.SetActive (false);
            }
            else
            { 
                foreach (GameObject objekt in zobrazGameObject)
                {
                    objekt.SetActive(true);
                }
            }
        }

        // Needs a Selectable component on this object. It acts only when no list is given, so with
        // a list only the activation above happens.
        if (deaktivujKdyzNeniInternet && Application.internetReachability == NetworkReachability.NotReachable && zobrazGameObject.Length == 0)
        {
            GetComponent<Selectable>().interactable = false;
        }


        if (jeToIphone)
        {

        }


        // Acts whenever the flag is ticked; no platform test is made here.
        if (jeToAndroid)
        {
            if (zobrazGameObject.Length == 0)
            {
                gameObject.SetActive(false);
            }
            else
            {
                foreach (GameObject objekt in zobrazGameObject)
                {
                    objekt.SetActive(true);
                }
            }
        }


        if (jeToWindowsPhone)
        {

        }


        if (jeToWebGL)
        {

        }


        if (jeToWebPlayer)
        {

        }

        if (jeToAndroidTV)
        {
            // Reads the flag copied from the inspector in KonfigurujJoystickyNastaveni.Awake.
            if (KonfigurujJoystickyNastaveni._androidTV)
            {
                if (zobrazGameObject.Length == 0)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    foreach (GameObject objekt in zobrazGameObject)
                    {
                        objekt.SetActive(true);
                    }
                }
            }
        }

        if (mamShield)
        {
            // shield is set when a connected joystick's name contains the substring checked in
            // KonfigurujJoystickyNastaveni.
            if (KonfigurujJoystickyNastaveni.shield)
            {
                if (zobrazGameObject.Length == 0)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    foreach (GameObject objekt in zobrazGameObject)
                    {
                        objekt.SetActive(true);
                    }
                }

            }

        }


        // The reverse of the check above: acts when no joystick with that name was found.
        if (nemamShield)
        {
            if (!KonfigurujJoystickyNastaveni.shield)
            {
                if (zobrazGameObject.Length == 0)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    foreach (GameObject objekt in zobrazGameObject)
                    {
                        objekt.SetActive(true);
                    }
                }

            }

        }


        if (mamGamepad)
        {
            if (KonfigurujJoystickyNastaveni.gamepad)
            {
                if (zobrazGameObject.Length == 0)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    foreach (GameObject objekt in zobrazGameObject)
                    {
                        objekt.SetActive(true);
                    }
                }

            }

        }

        // Acts when gamepad is false. Android TV mode and the VynutGamepad debug option both set
        // gamepad, so either one keeps this branch from running.
        if (nemamGamepad)
        {
            if (!KonfigurujJoystickyNastaveni.gamepad)
            {
                if (zobrazGameObject.Length == 0)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    foreach (GameObject objekt in zobrazGameObject)
                    {
                        objekt.SetActive(true);
                    }
                }

            }

        }

		//podivej se jestli vsechno funguje
		if (kdyzNeniPodporaEveryplay && !Everyplay.IsSupported() && zobrazGameObject.Length == 0)
        {
            // Missing Everyplay support only hides this object. The list is not used here, so with
            // a non-empty list nothing happens.
            gameObject.SetActive(false);
        } 
		
		//podivej se jestli vsechno funguje
		if (deaktivujKdyzNeniPodporaEveryplay && !Everyplay.IsSupported() && zobrazGameObject.Length == 0)
        {
            // Leaves the object visible but makes its Selectable non-interactable. Like the branch
            // above, it needs an empty list.
            GetComponent<Selectable>().interactable = false;
        } 


        //Pokud je promenna int rovna 0 ---------------------------------------------------
        if (schovejKdyzJeNula)
        {
            if (encryptedPlayerPrefs)
            {
                if (typPromenne == TypPromenne.Int)
                {
                    if (EncryptedPlayerPrefs.GetInt(schovejKdyzJeNulaPromenna) == 0)
                    {
                        if (zobrazGameObject.Length == 0)
                        {
                            gameObject.SetActive(false);
                        }
                        else
                        {
                            foreach (GameObject objekt in zobrazGameObject)
                            {
                                objekt.SetActive(true);
                            }
                        }
                    }
                }
                else
                {
                    // Float values count as zero when Mathf.Approximately finds them equal to 0
                    // within its small tolerance.
                    if (Mathf.Approximately(EncryptedPlayerPrefs.GetFloat(schovejKdyzJeNulaPromenna),0f))
                    {
                        if (zobrazGameObject.Length == 0)
                        {
                            gameObject.SetActive(false);
                        }
                        else
                        {
                            foreach (GameObject objekt in zobrazGameObject)
                            {
                                objekt.SetActive(true);
                            }
                        }
                    }
                }

            }
            else
            {
                if (typPromenne == TypPromenne.Int)
                {
                    // PlayerPrefs.GetInt returns 0 for a missing key, so a key that was never
                    // saved also triggers this branch.
                    if (PlayerPrefs.GetInt(schovejKdyzJeNulaPromenna) == 0)
                    {
                        if (zobrazGameObject.Length == 0)
                        {
                            gameObject.SetActive(false);
                        }
                        else
                        {
                            foreach (GameObject objekt in zobrazGameObject)
                            {
                                objekt.SetActive(true);
                            }
                        }
                    }
                }
                else
                {
                    // typPromenne chooses between int and float storage; only this zero check uses
                    // it.
                    if (Mathf.Approximately(PlayerPrefs.GetFloat(schovejKdyzJeNulaPromenna),0f))
                    {
                        if (zobrazGameObject.Length == 0)
                        {
                            gameObject.SetActive(false);
                        }
                        else
                        {
                            foreach (GameObject objekt in zobrazGameObject)
                            {
                                objekt.SetActive(true);
                            }
                        }
                    }
                }

            }

        }

        //Pokud je promenna int different od 1 ---------------------------------------------------
        if (schovejKdyzNeniJedna)
        {
            if (encryptedPlayerPrefs)
            {
                // This check and the one for value 1 always read an int, whatever typPromenne
                // says. They only hide this object, so with a non-empty list they do nothing.
                if (EncryptedPlayerPrefs.GetInt(schovejKdyzNeniJednaPromenna) != 1)
                {
                    if (zobrazGameObject.Length == 0)
                    {
                        gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // A missing key reads as 0, which is not 1, so the object stays hidden until the
                // key is saved as 1.
                if (PlayerPrefs.GetInt(schovejKdyzNeniJednaPromenna) != 1)
                {
                    if (zobrazGameObject.Length == 0)
                    {
                        gameObject.SetActive(false);
                    }
                }
            }

        }

		//Pokud je promenna int je jedna ---------------------------------------------------
		if (schovejKdyzJeJedna)
        {
            if (encryptedPlayerPrefs)
            {
                if (EncryptedPlayerPrefs.GetInt(schovejKdyzJeJednaPromenna) == 1)
                {
                    if (zobrazGameObject.Length == 0)
                    {
                        gameObject.SetActive(false);
                    }

                }
            }
            else
            {
                // The opposite of the check above: hides the object once the key has been saved as
                // 1.
                if (PlayerPrefs.GetInt(schovejKdyzJeJednaPromenna) == 1)
                {
                    if (zobrazGameObject.Length == 0)
                    {
                        gameObject.SetActive(false);
                    }
                }
            }
        }
        

        // Set even when no condition applied; it marks only that Proved has run.
        provedeneno = true;
    }


}
