using UnityEngine;

public class sc_menu_new : MonoBehaviour {
	public ClassRank[] rank;
}
