using UnityEngine;

public class sc_area : MonoBehaviour {
	// The team that spawns here; -1 for nobody.
	public int team;
}
