/*
 * Turns keyboard axes or a touch drag into vysledekJoysticku, a vector that other scripts read.
 * Update chooses the input source from KonfigurujJoystickyNastaveni and sets a target vector plus
 * the nastavJoystick and vratJoystick flags. AnimaceJoysticku then eases the output toward that
 * target, or back to zero, and moves the knob graphic to match. In static mode the drag is
 * measured from the centre of the background. In dynamic mode it is measured from where the finger
 * first lands. Only the finger that started the drag is followed until it lifts.
 */
using UnityEngine;
using UnityEngine.UI;

public class OvladaniJoystick : MonoBehaviour {
	
	[Header ("Nastaveni")]
	[Tooltip ("Joystick funguje jenom v oblasti uGUI prvku (RawImage), musim na nem pouzit InitializePotentialDrag()")]
	public bool omezJoystickNaOblast = false;
	public TypJoysticku typJoysticku;
	public enum TypJoysticku {Dynamicky, Staticky, Tapaci};
	public RozsahTyp rozsahTyp;
	public enum RozsahTyp {Pixely, Procenta};
	public float rozsahJoysticku = 100;
	/// <summary>
	/// The drag radius in pixels, set in Start and used both to clamp and to normalise. For
	/// example, Procenta with the default 100 on a 1080-pixel-wide screen gives 1080*1*0.5 = 540.
	/// </summary>
	private float rozsahJoystickuPrepocteny;
	
	[Header ("Vysledek")]
	[Tooltip ("Bude se packa posouvat k vysledku postupne?")]
	public bool vysledekAnimujPacku = false;
	public float vysledekJoystickuRychlost = 10;
	public float vysledekJoystickuRychlostVraceni = 10;
	[Tooltip ("Nacitam pak od jinud [-1..1]")]
	public Vector2 vysledekJoysticku;
	private Vector2 hledanyVysledekJoysticku;
	
	[Header ("Grafika")]
	public RectTransform joystickStatickyPodklad;
	public RectTransform joystickDynamickyZacatek;
	public RectTransform joystickPacka;
	private bool touchBeganInit = false;
	private bool nastavJoystick = false;
	private bool vratJoystick = false;
	private Vector2 zacatekDoteku;
	private Vector2 soucasnyDotek;
	
	/// <summary>
	/// Holds -1 until the first Began touch, then the id of the finger being followed.
	/// </summary>
	private int fingerId = -1; 
	private bool jsemVoblastiJoysticku = false;
	
	/// <summary>
	/// This must be called from the UI area when omezJoystickNaOblast is true. It lets touches
	/// through until the followed finger lifts.
	/// </summary>
	public void InitializePotentialDrag () {
		jsemVoblastiJoysticku = true;
	}
	
	void Start () {		
		if (typJoysticku == TypJoysticku.Staticky) {			
			if (joystickStatickyPodklad == null) {
				Debug.Log ("<color=green>Pro staticky joystick je potreba podklad</color>");
				return;
			}
			
			// The static centre is the screen position of the background, and the knob starts
			// there.
			zacatekDoteku = new Vector2(joystickStatickyPodklad.position.x, joystickStatickyPodklad.position.y);
			if (joystickPacka != null) joystickPacka.position = zacatekDoteku;
			if (joystickDynamickyZacatek != null) joystickDynamickyZacatek.gameObject.SetActive(false);
			
		} else if (typJoysticku == TypJoysticku.Dynamicky) {
			// The dynamic graphics are hidden by scaling them to zero until a touch places them.
			if (joystickDynamickyZacatek != null) joystickDynamickyZacatek.localScale = Vector3.zero;
			if (joystickPacka != null) joystickPacka.localScale = Vector3.zero;
			if (joystickStatickyPodklad != null) joystickStatickyPodklad.gameObject.SetActive(false);
			
		}
		
		// prepocti rozsah joysticku v procentech na USEKU
		if (rozsahTyp == RozsahTyp.Procenta) {
			// prepocet je Screen.width * USEK * 0.5f jelikoz rozsahJoysticku je range v obe strany
			// proto je to *0.5
			rozsahJoystickuPrepocteny = Screen.width * (rozsahJoysticku / 100) * 0.5f;
			
		} else {
			rozsahJoystickuPrepocteny = rozsahJoysticku;
		}	
	}

	void Update () {
		if (KonfigurujJoystickyNastaveni.klavesoveOvladani) {
			

			// Keyboard axes are used as they are, without clamping or dividing by the range, so a
			// diagonal can reach a length of about 1.41.
			hledanyVysledekJoysticku = new Vector2(Input.GetAxis ("Horizontal"), Input.GetAxis ("Vertical"));

			if (hledanyVysledekJoysticku.magnitude > 0) {
				nastavJoystick = true;
				vratJoystick = false;
			} else {
				nastavJoystick = false;
				vratJoystick = true;
			}
			
			
		} else if (KonfigurujJoystickyNastaveni.dotykoveOvladani) {
			
			// pokud trida je v oblasi joysticku nebo je omeJoystickNaOblast tak zpracovav
			if (jsemVoblastiJoysticku || omezJoystickNaOblast == false) {
				
				foreach (Touch touch in Input.touches) {
					
					if (touch.phase == TouchPhase.Began) {
						vratJoystick = false;
						nastavJoystick = true;

						// A static joystick reacts to the first tap right away. A dynamic one only
						// sets its anchor, so the first touch gives a zero target.
						if (typJoysticku == TypJoysticku.Staticky) {
							NastavCilovouHodnotu(touch);						
						} else if (typJoysticku == TypJoysticku.Dynamicky && touchBeganInit == false) {
							zacatekDoteku = touch.position;
							soucasnyDotek = zacatekDoteku;
							hledanyVysledekJoysticku = Vector2.zero;

							if (joystickDynamickyZacatek != null) {
								joystickDynamickyZacatek.localScale = Vector3.one;
								joystickDynamickyZacatek.position = new Vector3(zacatekDoteku.x, zacatekDoteku.y, 0);
							}
							if (joystickPacka != null) {
								joystickPacka.localScale = Vector3.one;
								joystickPacka.position = new Vector3(zacatekDoteku.x, zacatekDoteku.y, 0);
							}
						
						}
						if (touchBeganInit == false) {
							fingerId = touch.fingerId;		
							
							touchBeganInit = true;
						}
					}
					
	
					// Only moves of the followed finger update the target.
					if (touch.phase == TouchPhase.Moved && fingerId == touch.fingerId) {
						
						NastavCilovouHodnotu(touch);
					}
					
					// The target is not cleared here. Clearing nastavJoystick is enough, because
					// AnimaceJoysticku then eases the output back to zero.
					if ((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && fingerId == touch.fingerId) {
						
						nastavJoystick = false;
						vratJoystick = true;
						touchBeganInit = false;
						jsemVoblastiJoysticku = false;
					}
				}
			} 
		} 
		
		
		
		AnimaceJoysticku();
		
	}
	
	
	private void NastavCilovouHodnotu (Touch touch) {
		soucasnyDotek = touch.position;
		// For example, with the anchor at (500,300) and range 540, a touch at (600,300) gives
		// (0.185,0). A touch at (1200,300) is 700 pixels out, is clamped to 540, and gives (1,0).
		hledanyVysledekJoysticku = soucasnyDotek - zacatekDoteku;
		
		// omezim rozmezi hledaneho vysledku [-1..1]
		hledanyVysledekJoysticku = Vector2.ClampMagnitude(hledanyVysledekJoysticku, rozsahJoystickuPrepocteny);
		hledanyVysledekJoysticku = hledanyVysledekJoysticku / rozsahJoystickuPrepocteny;			
	}
	
	private void AnimaceJoysticku () {
		
		if (nastavJoystick) {
			
			// The Lerp factor is deltaTime*speed, so a speed of 10 at 60 fps closes about 1/6 of
			// the gap each frame. Because Lerp clamps the factor to 1, very slow frames snap
			// straight to the target.
			vysledekJoysticku = Vector2.Lerp(vysledekJoysticku, hledanyVysledekJoysticku, Time.deltaTime * vysledekJoystickuRychlost);
			
			if (joystickPacka != null) {
				if (vysledekAnimujPacku) {
					// The knob eases toward the finger, and its offset from the anchor is then
					// limited to the range radius.
					joystickPacka.position = Vector2.ClampMagnitude(Vector2.Lerp(joystickPacka.position, soucasnyDotek, Time.deltaTime * vysledekJoystickuRychlost) - zacatekDoteku, rozsahJoystickuPrepocteny) + zacatekDoteku;
				} else {
					joystickPacka.position = Vector2.ClampMagnitude(soucasnyDotek - zacatekDoteku, rozsahJoystickuPrepocteny) + zacatekDoteku;
				}
			}
			
				
			
		} else if (vratJoystick) {			

			vysledekJoysticku = Vector2.Lerp(vysledekJoysticku, Vector2.zero, Time.deltaTime * vysledekJoystickuRychlostVraceni);
			// The knob drifts back toward the anchor at the same rate as the output.
			if (joystickPacka != null) joystickPacka.position = Vector3.Lerp (joystickPacka.position, zacatekDoteku, Time.deltaTime * vysledekJoystickuRychlostVraceni);
						
			
			// kontrola jestli jsme ohnuti, jelikoz lerpuji deltaTime * const tak to nemuze nikdy dosahnout opravdove nuly
			if (vysledekJoysticku.magnitude < 0.001f) {
				// The dynamic graphics are hidden only when the output has settled. Clearing
				// vratJoystick stops further updates until new input arrives.
				if (typJoysticku == TypJoysticku.Dynamicky) {
					
					if (joystickDynamickyZacatek != null) joystickDynamickyZacatek.localScale = Vector3.zero;
					if (joystickPacka != null) joystickPacka.localScale = Vector3.zero;
				}
				// vynuluj joystick
				vysledekJoysticku = Vector2.zero;
				vratJoystick = false;
			}
		}
	}
}
