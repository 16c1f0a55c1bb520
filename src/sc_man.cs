using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ClassScMan {
	public List<sc_man> man = new List<sc_man>();
}

public class sc_man : MonoBehaviour {
	public bool death;
	public sc_player_network player_info;

	public int armor;
	public int helmet;
	public int back_pack;

	public sc_weapon script_weapon;
}
