using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ClassGame {
	public ClassGameMod[] game_mod;
}

[System.Serializable]
public class ClassGameMod {
	public ClassGameTeam[] team;
}

[System.Serializable]
public class ClassGameTeam {
	public int country;
	public Color color = Color.white;
	public int score;
	public int controll_points;
}

[System.Serializable]
public class ClassCountry {
	public string country_name;
	public Texture2D flag;
	public Color color = Color.white;
	// Indexes of man_res, the models of this country.
	public int[] man;
	// One weapon list per shop window 0-3.
	public ClassArrayInt[] weapon;
	public int[] armor;
	public int[] helmet;
	public int[] inventory;
	public int backpack;
	// Vehicle prefabs, by ClassCPVehicle.type.
	public Transform[] vehicle;
}

[System.Serializable]
public class ClassArrayInt {
	public int[] value;
}

[System.Serializable]
public class ClassManRes {
	public string name;
	public Transform transform;
}

[System.Serializable]
public class ClassPlayerInfo {
	public int team;
	public ClassPlayerInfoWeapon[] weapon = new ClassPlayerInfoWeapon[3];
	public int[] grenade;
	public int armor;
	public int armor_health;
	public int helmet;
	public int helmet_health;
	public int backpack;
	public int[] inventory;
}

[System.Serializable]
public class ClassPlayerInfoWeapon {
	public int weapon;
	public int clips;
}

public class sc_net_work : MonoBehaviour {
	public enum EnumMod { XProMod, CSMod };
	public EnumMod type_mod;

	public ClassGame game;
	public ClassCountry[] country;

	// The message log, drawn by gui_massage.
	public List<ClassGLS> log = new List<ClassGLS>();

	public bool vehicles;

	public int money;
	public int money_plus;
	public int rank;
	public int rank_score;
	public int team_winner;

	public int current_man;
	public ClassCountry current_country;
	public ClassManRes[] man_res;

	public ClassPlayerInfo player_current_info;
	public sc_player_network my_player_info;
	public List<sc_player_network> player_info = new List<sc_player_network>();

	public sc_windows script_windows;
	public sc_game script_game;

	public bool CheckMoney(int _price, bool _message){
		if (money >= _price) {
			return true;
		}
		if (_message) {
			script_windows.OpenWindowHelp (0, 1, null); // not enough money
		}
		return false;
	}

	public void AddMoney(int _money, int _score, bool _message, bool _limit, int _max){
		money += _money;
		rank_score += _score;
		if (_limit) {
			money = Mathf.Clamp (money, 0, _max);
		}
		if (_message) {
			ClassGLS messageTemp = new ClassGLS ();
			messageTemp.text = _money + " $";
			messageTemp.color = Color.white;
			log.Add (messageTemp);
		}
	}

	// An empty loadout of the same sizes; the team stays.
	public void ResetPlayerInfo(){
		ClassPlayerInfo infoTemp = new ClassPlayerInfo ();
		infoTemp.team = player_current_info.team;
		infoTemp.weapon = new ClassPlayerInfoWeapon[player_current_info.weapon.Length];
		for (int a = 0; a < infoTemp.weapon.Length; a++) {
			infoTemp.weapon [a] = new ClassPlayerInfoWeapon ();
		}
		infoTemp.grenade = new int[player_current_info.grenade.Length];
		infoTemp.inventory = new int[player_current_info.inventory.Length];
		player_current_info = infoTemp;
	}

	public void SpawnMe(bool _random, int _area){
		// The model is loaded from Resources on first use and cached, as CreateMan does.
		if (!man_res [current_man].transform) {
			man_res [current_man].transform = Resources.Load (man_res [current_man].name, typeof(Transform)) as Transform;
		}
		List<sc_area> areas = new List<sc_area> ();
		foreach (sc_area areaTemp in FindObjectsOfType<sc_area> ()) {
			if (areaTemp.team == player_current_info.team) {
				areas.Add (areaTemp);
			}
		}
		if (_random) {
			_area = Random.Range (0, areas.Count);
		}
		Transform man = Instantiate (man_res [current_man].transform, areas [_area].transform.position, areas [_area].transform.rotation);
		sc_man script_man = man.GetComponent<sc_man> ();
		script_man.armor = player_current_info.armor;
		script_man.helmet = player_current_info.helmet;
		script_man.back_pack = player_current_info.backpack;
		for (int a = 0; a < player_current_info.weapon.Length; a++) {
			if (player_current_info.weapon [a].weapon > 0) {
				script_man.script_weapon.AddWeapon (player_current_info.weapon [a].weapon, -1, player_current_info.weapon [a].clips);
			}
		}
		script_man.player_info = my_player_info;
		script_game.man.Add (script_man);
	}

	public void CalculateControllPoints(){
		ClassGameTeam[] teams = game.game_mod [(int)type_mod].team;
		for (int a = 0; a < teams.Length; a++) {
			teams [a].controll_points = 0;
		}
		foreach (sc_controll_point point in FindObjectsOfType<sc_controll_point> ()) {
			if (point.current_team >= 0) {
				teams [point.current_team].controll_points++;
			}
		}
	}

	// A placeholder at _place that makes the vehicle once the place is free.
	public sc_vehicle_collider SpawnVehicleOnEmpty(Transform _vehicle, Transform _place){
		GameObject placeTemp = new GameObject ("vehicle_collider");
		placeTemp.transform.position = _place.position;
		placeTemp.transform.rotation = _place.rotation;
		sc_vehicle_collider script_collider = placeTemp.AddComponent<sc_vehicle_collider> ();
		script_collider.prefab = _vehicle;
		return script_collider;
	}
}
