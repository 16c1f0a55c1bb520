/*
 * Shows the winner screen: Activate copies the winning team's country from script_network into
 * lab_country and builds a top-five player list, and OnGUI draws that list as rows in a scroll
 * view. The list is built only when Activate is called, so OnGUI shows nothing before then.
 */
using System.Collections.Generic;
using UnityEngine;

public class win_winner : MonoBehaviour
{
	[SerializeField]
	public sc_net_work script_network;

	[SerializeField]
	private gui_label lab_country;

	[SerializeField]
	private GUISkin skin_0;

	public List<sc_player_network> player_info = new List<sc_player_network>();

	public List<sc_player_network> player_info_temp = new List<sc_player_network>();

	private Vector2 scroll = Vector2.zero;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void Activate()
	{
		// team_winner picks a team within the current game mode, and that team's country value is
		// itself an index into script_network.country.
		ClassCountry country = this.script_network.country[this.script_network.game.game_mod[(int)this.script_network.type_mod].team[this.script_network.team_winner].country];
		this.lab_country.gui_style.normal.textColor = country.color;
		this.lab_country.text = country.country_name;
		this.lab_country.texture = country.flag;
		this.AddTops();
	}

	private void AddTops()
	{
		this.player_info.Clear();
		this.player_info_temp.Clear();
		for (int i = 0; i < this.script_network.player_info.Count; i++)
		{
			// This Unity object test drops entries that are null or destroyed, so only live
			// players are ranked.
			if (this.script_network.player_info[i])
			{
				this.player_info_temp.Add(this.script_network.player_info[i]);
			}
		}
		// Picks up to five players by repeated maximum of kills minus deaths, removing each pick;
		// with three live players the list holds three.
		for (int j = 0; j < 5; j++)
		{
			sc_player_network temp_best = null;
			int temp_best_score = -10000;
			for (int k = 0; k < this.player_info_temp.Count; k++)
			{
				int temp_score = this.player_info_temp[k].kills - this.player_info_temp[k].deaths;
				// Strict greater-than keeps the earliest player on a tie, and a score of -10000 or
				// lower is never picked.
				if (temp_score > temp_best_score)
				{
					temp_best_score = temp_score;
					temp_best = this.player_info_temp[k];
				}
			}
			if (temp_best != null)
			{
				this.player_info_temp.Remove(temp_best);
				this.player_info.Add(temp_best);
			}
		}
	}

	private void OnGUI()
	{
		float temp_width = Screen.width;
		float temp_height = Screen.height;
		// Integer division, so 1920x1080 gives 3000 / 70 = 42, and scrollbars 1920 / 30 = 64
		// pixels.
		int temp_font_size = (Screen.width + Screen.height) / 70;
		float temp_scroll_width = temp_width / 30f;
		// The list spans the middle half of the width, starts 40% down the screen and is half the
		// screen tall.
		GUILayout.BeginArea(new Rect(temp_width / 4f, temp_height / 2.5f, temp_width / 2f, temp_height * 0.5f));
		// These settings write into skin_0's own styles, which stay changed after this call.
		GUI.skin = this.skin_0;
		GUI.skin.label.fontSize = temp_font_size;
		GUI.skin.verticalScrollbar.fixedWidth = temp_scroll_width;
		GUI.skin.verticalScrollbarThumb.fixedWidth = temp_scroll_width;
		GUI.skin.horizontalScrollbar.fixedHeight = temp_scroll_width;
		GUI.skin.horizontalScrollbarThumb.fixedHeight = temp_scroll_width;
		GUILayout.BeginVertical();
		this.scroll = GUILayout.BeginScrollView(this.scroll);
		for (int i = 0; i < this.player_info.Count; i++)
		{
			sc_player_network temp_player = this.player_info[i];
			// A player destroyed since Activate is skipped but keeps its place number, since the
			// label uses i.
			if (temp_player)
			{
				GUILayout.BeginHorizontal("Box");
				GUI.color = Color.white;
				GUILayout.Label(i + 1 + ")");
				if (temp_player.admin)
				{
					GUI.color = Color.yellow;
					GUILayout.Label("[ADMIN]");
				}
				else if (!temp_player.player)
				{
					GUI.color = Color.cyan;
					GUILayout.Label("[BOT]");
				}
				else
				{
					GUILayout.Label("     ");
				}
				GUI.color = Color.white;
				GUILayout.Label(this.script_network.script_game.rank[temp_player.rank].image, GUILayout.Width(temp_height / 8f), GUILayout.Height(temp_height / 16f));
				GUI.color = Color.white;
				GUILayout.Label(temp_player.name);
				GUI.color = Color.green;
				GUILayout.Label(temp_player.money + " $");
				GUI.color = Color.blue;
				GUILayout.Label("kills - " + temp_player.kills);
				GUI.color = Color.red;
				GUILayout.Label("deaths - " + temp_player.deaths);
				GUI.color = Color.white;
				GUILayout.EndHorizontal();
			}
		}
		GUILayout.EndScrollView();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
}
