using UnityEngine;

// The soldier's network part; previews go without it.
public class sc_man_network : MonoBehaviour {
}
