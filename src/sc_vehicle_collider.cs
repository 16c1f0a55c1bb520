using UnityEngine;

// Stands on an empty vehicle place and makes the vehicle once nothing stands there.
public class sc_vehicle_collider : MonoBehaviour {
	public sc_vehicle vehicle;
	public Transform prefab;

	public float distance = 5;

	void Update(){
		if (vehicle) {
			return;
		}
		sc_vehicle[] vehicles = FindObjectsOfType<sc_vehicle> ();
		for (int a = 0; a < vehicles.Length; a++) {
			if (Vector3.Distance (vehicles [a].transform.position, transform.position) < distance) {
				return;
			}
		}
		vehicle = Instantiate (prefab, transform.position, transform.rotation).GetComponent<sc_vehicle> ();
	}
}
