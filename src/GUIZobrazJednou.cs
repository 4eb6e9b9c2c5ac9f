/*
 * Shows this object only until a PlayerPrefs key has been set to 1, and can pause the game while
 * it is shown. Start hides the object if the key is 1. Otherwise the object stays active and may
 * mark itself as shown, which also sets Time.timeScale to 0. Update then resumes time on any axis,
 * button or touch detected through KonfigurujJoysticky.
 */
using UnityEngine;

public class GUIZobrazJednou : MonoBehaviour {

    public string jmenoPlayerPrefs;
    public bool automatickyNastavByloZobrazeno = true;
    public bool zapauzuj;
    private KonfigurujJoysticky konfigJoy;


    void Start()
    {
        if (zapauzuj)
        {
            konfigJoy = FindObjectOfType<KonfigurujJoysticky>();
        }

        
        bool zobrazovat = false;

        // A missing key reads as 0, so the object appears on the first run.
        if (PlayerPrefs.GetInt(jmenoPlayerPrefs) == 1)
        {
            zobrazovat = false;
        }
        else
        {
            zobrazovat = true;
        }

        gameObject.SetActive(zobrazovat);

        if (automatickyNastavByloZobrazeno && zobrazovat)
        {
            NastavByloZobrazeno();
        }
    }

    public void NastavByloZobrazeno()
    {
        PlayerPrefs.SetInt(jmenoPlayerPrefs, 1);

        if (zapauzuj)
        {
            Time.timeScale = 0;
        }
    }

    void Update()
    {
        if (zapauzuj)
        {
            if (konfigJoy.TestStiskuKlavesy() || Input.touchCount > 0)
            {
                Time.timeScale = 1f;
            }
        }
    }
}
