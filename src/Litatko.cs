/*
 * Controls the player craft. While the game runs, it bobs the craft up and down every frame. When
 * the craft is not active, it eases the x position toward a target that PosunLitatko shifts. When
 * it is active, it steers the animator and the engine sound from the joystick output. Any trigger
 * contact while active, or Escape, ends the game once: physics takes over, an explosion force is
 * applied and the engine is told.
 */
using UnityEngine;

public class Litatko : MonoBehaviour {

	public bool aktivni = false;
	public OvladaniJoystick touchJoystick;
	public Engine engine;

	[HideInInspector]
	public Transform tr;

	public float rychlostZataceni = 40;
	public float levitaceAmplituda = 1;
	public float levitaceRychlost = 4;

	public float rychlostNabehuAnimace = 2;
	/// <summary>
	/// These animator values follow the joystick at a capped rate of rychlostNabehuAnimace units
	/// per second.
	/// </summary>
	private float animaceStrana = 0;
	private float animaceVyska = 0;

	/// <summary>
	/// kamPosunout is the target x. animovanyPosun is the eased x actually applied while the craft
	/// is not active.
	/// </summary>
	private float kamPosunout;
	private float animovanyPosun;

	private Rigidbody rb;
	private AudioSource au;
	private Animator animator;

	void Awake () 
	{
		rb = GetComponent <Rigidbody>();
		au = GetComponent <AudioSource>();
		tr = transform;

		kamPosunout = tr.position.x;
		animovanyPosun = kamPosunout;

		animator = GetComponentInChildren <Animator>();
	}

	void Update () 
	{
		// The added offset per frame is a sine times deltaTime, so the height swings over a span
		// of 2*amplitude/speed. With 1 and 4 that is 0.5 units peak to peak.
		if (!engine.konecHry) tr.Translate (0, Mathf.Sin(Time.time * levitaceRychlost) * levitaceAmplituda * Time.deltaTime, 0);

		if (!aktivni) 
		{
			// The step factor is deltaTime*4, about 0.067 at 60 fps, so each frame closes roughly
			// 7% of the remaining gap.
			animovanyPosun = Mathf.Lerp(animovanyPosun, kamPosunout, Time.deltaTime*4);
			tr.position = new Vector3(animovanyPosun, tr.position.y, tr.position.z);
		} 
		else 
		{
			// animace otaceni hrdiny (pouzivam MoveTowards jelikoz rotace Animator.float (tween) byl prilis pomaly)
			animaceStrana = Mathf.MoveTowards(animaceStrana, touchJoystick.vysledekJoysticku.x, rychlostNabehuAnimace*Time.deltaTime);
			animaceVyska = Mathf.MoveTowards(animaceVyska, touchJoystick.vysledekJoysticku.y, rychlostNabehuAnimace*Time.deltaTime);

			animator.SetFloat("Strana", animaceStrana);
			animator.SetFloat("Vyska", animaceVyska);

			// The pitch is 0.8 at rest and rises by 0.8 for each full axis. For example, a full
			// sideways push gives 1.6.
			au.pitch = 0.8f + (Mathf.Abs(touchJoystick.vysledekJoysticku.x) + Mathf.Abs(touchJoystick.vysledekJoysticku.y))*0.8f;

			// debug klavesa ESC simulace vabrani
			if (Input.GetKeyDown(KeyCode.Escape)) UkonciHru();
		}

	}

	void OnTriggerEnter(Collider other) 
	{
		if (aktivni) {
			UkonciHru();
		}
	}

	/// <summary>
	/// Once engine.konecHry is set, further calls do nothing, so repeated hits do not add more
	/// force.
	/// </summary>
	private void UkonciHru () {
		if (!engine.konecHry) {
			rb.isKinematic = false;
			rb.useGravity = true;
			// The explosion has force 400 and radius 2 and is centred 2 units ahead on world z,
			// which pushes the craft backward.
			rb.AddExplosionForce (400f, tr.position + Vector3.forward * 2, 2);
			engine.KonecHry ();
		}
	}

	/// <summary>
	/// This subtracts posun from the target x, for example from 0 to -3 for a posun of 3. With
	/// animace false, the applied x jumps by the same amount, so there is no glide. The easing only
	/// runs while the craft is not active.
	/// </summary>
	public void PosunLitatko (int posun, bool animace) {
		kamPosunout -= posun;
		if (animace == false) animovanyPosun -= posun;
	}
}
