using UnityEngine;

// Sets a model up as a soldier; run from Comander.
public class sc_man_comp : MonoBehaviour {
	public void Create(){
		if (!GetComponent<sc_man> ()) {
			gameObject.AddComponent<sc_man> ();
		}
		if (!GetComponent<sc_weapon> ()) {
			gameObject.AddComponent<sc_weapon> ();
		}
		GetComponent<sc_man> ().script_weapon = GetComponent<sc_weapon> ();
		if (!GetComponent<Rigidbody> ()) {
			gameObject.AddComponent<Rigidbody> ();
		}
		if (!GetComponent<PhotonView> ()) {
			gameObject.AddComponent<PhotonView> ();
		}
		if (!GetComponent<sc_man_network> ()) {
			gameObject.AddComponent<sc_man_network> ();
		}
	}
}
