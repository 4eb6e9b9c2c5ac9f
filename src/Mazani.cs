/*
 * Destroys every object whose collider enters, stays in or leaves this trigger, so anything
 * touching it is removed at the first of these callbacks.
 */
using UnityEngine;

public class Mazani : MonoBehaviour {
    
	void OnTriggerEnter(Collider other) 
	{
		Destroy (other.gameObject);
	}

	void OnTriggerExit (Collider other) {
		Destroy (other.gameObject);
	}

	void OnTriggerStay(Collider other) {
		Destroy (other.gameObject);
	}
}
