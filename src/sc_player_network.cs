using UnityEngine;

// One player of the game; its name is its object's.
public class sc_player_network : MonoBehaviour {
	public int team;
	public int kills;
	public int deaths;
	public int rank;
	public int money;
	public bool admin;
	public bool player;
}
