using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ClassCPVehicle {
	public int type;
	public int timer;

	public Transform spawn_point;

	public sc_vehicle vehicle;
	public sc_vehicle_collider script_collider;
}

public class sc_controll_point : MonoBehaviour {
	/// <summary>
	/// Capture progress kept between 0 and 100; it picks the bar texture and sets the flag height
	/// in Update.
	/// </summary>
	public float procent;

	/// <summary>
	/// A value of -1 means neutral; old_team holds the last team applied, so SetTeam runs once per
	/// change.
	/// </summary>
	public int current_team;
	public int attack_team;
	public int old_team;

	public bool attack;
	
	[SerializeField]
	private MeshRenderer icon_bar;
	[SerializeField]
	private MeshRenderer icon_bar_back;
	[SerializeField]
	private MeshRenderer icon_flag;

	[SerializeField]
	private MeshRenderer flag_renderer;
	[SerializeField]
	private Transform flag;
	[SerializeField]
	private Texture2D white_flag;

	public ClassCPVehicle[] vehicle_place;

	public sc_area[] spawn_area;

	public int distance = 10;
	/// <summary>
	/// One entry per team, indexed by team number; FindMans uses player_info.team directly as the
	/// index, so the list must be sized before the first search.
	/// </summary>
	public List<ClassScMan> near_mans = new List<ClassScMan>();

	public sc_game script_game;
	public sc_net_work script_net_work;

	private float timer_find_mans;

	private float timer_spawn_vehicle;
	private float timer_spawn_vehicle_max;

	private float timer_respawn_vehicle;
	private float timer_respawn_vehicle_max;

	void Start(){
		timer_spawn_vehicle_max = Random.Range (3.0f, 5.0f);
		timer_respawn_vehicle_max = Random.Range (10.0f, 12.0f);
		for (int a = 0; a < script_net_work.game.game_mod [(int)script_net_work.type_mod].team.Length; a++) {
			near_mans.Add (new ClassScMan ());
		}
	}

	void Update () {
		// Only the master client, or an offline game, simulates capture and vehicles; other
		// clients get procent and the teams through OnPhotonSerializeView.
		if(PhotonNetwork.isMasterClient || !script_game.multiplayer){
			timer_find_mans += Time.deltaTime;
			if(timer_find_mans > 5.0f){
				FindMans();
				timer_find_mans = 0.0f;
			}
			
			if(current_team >= 0 && script_net_work.vehicles){
				timer_spawn_vehicle += Time.deltaTime;
				if(timer_spawn_vehicle > timer_spawn_vehicle_max){
					SpawnVehicle();
					timer_spawn_vehicle = 0.0f;
					timer_spawn_vehicle_max = Random.Range (3.0f, 5.0f);
				}

				timer_respawn_vehicle += Time.deltaTime;
				if(timer_respawn_vehicle > timer_respawn_vehicle_max){
					ReSpawnVehicle();
					timer_respawn_vehicle = 0.0f;
					timer_respawn_vehicle_max = Random.Range (10.0f, 12.0f);
				}
			}

			// Progress moves by men divided by 50 each frame. For example, 3 men at a neutral
			// point take 0.06 per frame, so from 100 it reaches 0 after about 1667 frames and the
			// point goes to the strongest team.
			if(attack){
				float teamNull = 0;
				int teamMax = 0;
				int teamAttack = 0;
				attack_team = -1;
				for(int a = 0; a < near_mans.Count; a++){
					// Strict greater-than keeps the earlier team on ties; if no other team has
					// men, attack_team stays -1 and teamAttack stays 0.
					if(near_mans[a].man.Count > teamMax && a != current_team){
						teamMax = near_mans[a].man.Count;
						teamAttack = a;
						attack_team = a;
					}

					if(current_team == -1){
						teamNull += near_mans[a].man.Count;
					}
				}

				if(current_team == -1){
					procent -= teamNull / 50.0f;
					if(procent <= 0.0f){
						current_team = teamAttack;
					}
				}else{
					// Defenders at least equal to the strongest attackers refill the bar;
					// otherwise the attackers drain it and take the point at zero.
					if(near_mans[current_team].man.Count >= near_mans[teamAttack].man.Count){
						if(procent < 100.0f){
							procent += near_mans[current_team].man.Count / 50.0f;
						}
					}else{
						if(procent > 0.0f){
							procent -= near_mans[teamAttack].man.Count / 50.0f;
						}
						if(procent <= 0.0f){
							current_team = teamAttack;
						}
					}
				}

				if(procent < 0.0f){
					procent = 0.0f;
				}
				if(procent > 100.0f){
					procent = 100.0f;
				}
			}
		}

		if(current_team != old_team){
			SetTeam();
		}
		
		// At 100 the index is 100 / 4.16 = 24, so the bar texture array needs at least 25 entries.
		icon_bar.material.mainTexture = script_game.tex_controll_point_bar[(int)(procent / 4.16f)];
		if(current_team == -1){
			icon_bar.material.color = Color.white;
		}else{
			icon_bar.material.color = script_net_work.game.game_mod[(int)script_net_work.type_mod].team[current_team].color;
		}
		if(attack_team == -1){
			icon_bar_back.material.color = Color.white;
		}else{
			icon_bar_back.material.color = script_net_work.game.game_mod[(int)script_net_work.type_mod].team[attack_team].color;
		}
		// The flag rises from 0 to 8 units as progress goes from 0 to 100.
		flag.localPosition = new Vector3(0, procent / 12.5f, 0);
	}

	/// <summary>
	/// Rebuilds the per-team lists from living men with player_info inside distance, and marks the
	/// point contested if any such man is from another team or progress is below 100.
	/// </summary>
	void FindMans(){
		attack = false;
		for (int a = 0; a < near_mans.Count; a++){
			near_mans[a].man.Clear();
		}

		float distanceTemp = 0;
		sc_man manTemp = null;

		for (int a = 0; a < script_game.man.Count; a++){
			manTemp = script_game.man[a];
			if(manTemp && !manTemp.death && manTemp.player_info){
				distanceTemp = Vector3.Distance(transform.position, manTemp.transform.position);
				if(distanceTemp < distance){
					near_mans[manTemp.player_info.team].man.Add(manTemp);
					if(manTemp.player_info.team != current_team || procent < 100.0f){
						attack = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Shows the white flag when neutral, else the team's country flag, then lets the network and
	/// game scripts recount the points.
	/// </summary>
	void SetTeam(){
		old_team = current_team;
		var textureTemp = white_flag;
		if(current_team >= 0){
			textureTemp = script_net_work.country [script_net_work.game.game_mod [(int)script_net_work.type_mod].team [current_team].country].flag;
		}
		flag_renderer.material.mainTexture = textureTemp;
		icon_flag.material.mainTexture = textureTemp;
		
		script_net_work.CalculateControllPoints ();
		script_game.SetControllPoint (this);
	}

	/// <summary>
	/// Works in two passes: an empty slot asks SpawnVehicleOnEmpty for a placeholder, and a later
	/// call adopts the placeholder's vehicle and destroys the placeholder. It reads
	/// team[current_team], so it is only called while the point is owned.
	/// </summary>
	void SpawnVehicle(){
		ClassCPVehicle vehicleTemp;
		for (int a = 0; a < vehicle_place.Length; a++) {
			vehicleTemp = vehicle_place[a];
			if (!vehicleTemp.vehicle && !vehicleTemp.script_collider) {
				vehicleTemp.script_collider = script_net_work.SpawnVehicleOnEmpty (script_net_work.country [script_net_work.game.game_mod [(int)script_net_work.type_mod].team [current_team].country].vehicle [vehicleTemp.type], vehicleTemp.spawn_point);
			}
			
			if (vehicleTemp.script_collider && vehicleTemp.script_collider.vehicle) {
				vehicleTemp.vehicle = vehicleTemp.script_collider.vehicle;
				Destroy(vehicleTemp.script_collider.gameObject);
			}
		}
	}

	/// <summary>
	/// Runs every 10 to 12 seconds; a vehicle with no man in place 0 and more than 10 units from
	/// its spawn is moved back with full health on the sixth such check in a row, roughly a minute.
	/// </summary>
	void ReSpawnVehicle(){
		ClassCPVehicle vehicleTemp;
		for (int a = 0; a < vehicle_place.Length; a++) {
			vehicleTemp = vehicle_place[a];
			if (vehicleTemp.vehicle && !vehicleTemp.vehicle.place [0].man) {
				float distanceTemp = Vector3.Distance (vehicleTemp.vehicle.transform.position, vehicleTemp.spawn_point.position);
				if(distanceTemp > 10.0f){
					vehicleTemp.timer++;
					if(vehicleTemp.timer > 5){
						vehicleTemp.vehicle.transform.position = vehicleTemp.spawn_point.position;
						vehicleTemp.vehicle.transform.eulerAngles = vehicleTemp.spawn_point.eulerAngles;
						vehicleTemp.vehicle.health = vehicleTemp.vehicle.health_max;
						vehicleTemp.timer = 0;
					}
				}else{
					vehicleTemp.timer = 0;
				}
			}else{
				vehicleTemp.timer = 0;
			}
		}
	}

	/// <summary>
	/// Leaves the point neutral at full progress and destroys its vehicles after a random 2 to 5
	/// second delay.
	/// </summary>
	public void Reset(){
		procent = 100.0f;
		current_team = -1;
		attack_team = -1;
		attack = false;
		Invoke ("DestroyVehicles", Random.Range (2.0f, 5.0f));
	}
	void DestroyVehicles(){
		for(int a = 0; a < vehicle_place.Length; a++){
			if(vehicle_place[a].vehicle){
				vehicle_place[a].vehicle.DestroyVehicle();
			}
		}
	}

	/// <summary>
	/// Values are written and read in the same order; received progress is ignored if NaN and
	/// clamped, and team indices outside -1 to team count minus 1 are dropped.
	/// </summary>
	void OnPhotonSerializeView (PhotonStream stream, PhotonMessageInfo info){
		if(stream.isWriting){
			stream.SendNext(procent);
			stream.SendNext(current_team);
			stream.SendNext(attack_team);
		}else{
			float procentTemp = (float)stream.ReceiveNext();
			int currentTeamTemp = (int)stream.ReceiveNext();
			int attackTeamTemp = (int)stream.ReceiveNext();
			if(!float.IsNaN(procentTemp)){
				procent = Mathf.Clamp(procentTemp, 0.0f, 100.0f);
			}
			int teamCount = script_net_work.game.game_mod[(int)script_net_work.type_mod].team.Length;
			if(currentTeamTemp >= -1 && currentTeamTemp < teamCount){
				current_team = currentTeamTemp;
			}
			if(attackTeamTemp >= -1 && attackTeamTemp < teamCount){
				attack_team = attackTeamTemp;
			}
		}
	}
}
