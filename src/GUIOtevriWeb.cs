/*
 * Opens a store page and, when schovejPoOtevreni is set, hides its own button from then on. The
 * webAndroid string is both the opened URL and the PlayerPrefs key that records the opening; Awake
 * and OtevriWeb both check that key.
 */
using UnityEngine;

public class GUIOtevriWeb : MonoBehaviour {

    public bool schovejPoOtevreni;
    public string webPlayer = "https://www.studio-web.example";
    public string webAndroid = "https://play.google.com/store/apps/details?id=com.QuarilinGames.TrabieVsZombies";
    public string webIphone = "https://itunes.apple.com/us/app/trabi-vs-zombies-apocalypse/id943354411?mt=8";

    private void Awake()
    {
        SchovejTlacitko();
    }

    private void SchovejTlacitko()
    {
        if (schovejPoOtevreni)
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so the button stays visible until
            // OtevriWeb has stored 1.
            if (PlayerPrefs.GetInt(webAndroid) == 1)
            {
                gameObject.SetActive(false);
            }
        }
    }

    public void OtevriWeb()
    {
        Application.OpenURL(webAndroid);
        PlayerPrefs.SetInt(webAndroid, 1);
        print("Oteviram: "+webAndroid);
        SchovejTlacitko();
    }

}
