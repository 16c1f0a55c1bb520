using UnityEngine;

[System.Serializable]
public class ClassVehiclePlace {
	public sc_man man;
}

public class sc_vehicle : MonoBehaviour {
	// Seat 0 is the driver's.
	public ClassVehiclePlace[] place;

	public int health;
	public int health_max;

	public void DestroyVehicle(){
		Destroy (gameObject);
	}
}
