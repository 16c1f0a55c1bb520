using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the winning team's country and flag, and up to five players ranked by kills minus deaths.
/// </summary>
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
		// Resolves the winning team for the current game mode to its country entry; team_winner
		// must already be set or the indexing fails.
		ClassCountry country = this.script_network.country[this.script_network.game.game_mod[(int)this.script_network.type_mod].team[this.script_network.team_winner].country];
		this.lab_country.gui_style.normal.textColor = country.color;
		this.lab_country.text = country.country_name;
		this.lab_country.texture = country.flag;
		this.AddTops();
	}

	private void AddTops()
	{
		// Both lists are rebuilt on every call, so activating twice does not duplicate entries.
		this.player_info.Clear();
		this.player_info_temp.Clear();
		for (int i = 0; i < this.script_network.player_info.Count; i++)
		{
			// Unity's overloaded bool test skips null and destroyed player objects.
			if (this.script_network.player_info[i])
			{
				this.player_info_temp.Add(this.script_network.player_info[i]);
			}
		}
		// Selection sort of at most five picks; with fewer than five valid players the list stays
		// shorter.
		for (int j = 0; j < 5; j++)
		{
			sc_player_network sc_player_network = null;
			// Players with a score at or below -10000 are never picked. Ties keep the earlier
			// player because the comparison is strict.
			int num = -10000;
			for (int k = 0; k < this.player_info_temp.Count; k++)
			{
				int num2 = this.player_info_temp[k].kills - this.player_info_temp[k].deaths;
				if (num2 > num)
				{
					num = num2;
					sc_player_network = this.player_info_temp[k];
				}
			}
			if (sc_player_network != null)
			{
				// Removing the pick from the temp list stops the same player being chosen again in
				// a later pass.
				this.player_info_temp.Remove(sc_player_network);
				this.player_info.Add(sc_player_network);
			}
		}
	}

	private void OnGUI()
	{
		float num = (float)Screen.width;
		float num2 = (float)Screen.height;
		// Font size follows screen size, for example 1920x1080 gives 3000 / 70 = 42 (integer
		// division).
		int num3 = (Screen.width + Screen.height) / 70;
		float num4 = num / 30f;
		float fixedHeight = num2 / 10f;
		// The table takes the middle half of the width and starts 40% down the screen.
		GUILayout.BeginArea(new Rect(num / 4f, num2 / 2.5f, num / 2f, num2 * 0.5f));
		GUI.skin = this.skin_0;
		GUI.skin.label.fontSize = num3;
		GUI.skin.verticalScrollbar.fixedWidth = num4;
		GUI.skin.verticalScrollbarThumb.fixedWidth = num4;
		GUI.skin.horizontalScrollbar.fixedHeight = num4;
		GUI.skin.horizontalScrollbarThumb.fixedHeight = num4;
		GUILayout.BeginVertical(new GUILayoutOption[0]);
		this.scroll = GUILayout.BeginScrollView(this.scroll, new GUILayoutOption[0]);
		for (int i = 0; i < this.player_info.Count; i++)
		{
			sc_player_network sc_player_network = this.player_info[i];
			// A player destroyed after AddTops is skipped, but the rank number still counts it.
			if (sc_player_network)
			{
				GUILayout.BeginHorizontal("Box", new GUILayoutOption[0]);
				GUI.color = Color.white;
				GUILayout.Label(i + 1 + ")", new GUILayoutOption[0]);
				if (sc_player_network.admin)
				{
					GUI.color = Color.yellow;
					GUILayout.Label("[ADMIN]", new GUILayoutOption[0]);
				}
				else if (!sc_player_network.player)
				{
					GUI.color = Color.cyan;
					GUILayout.Label("[BOT]", new GUILayoutOption[0]);
				}
				else
				{
					GUILayout.Label("     ", new GUILayoutOption[0]);
				}
				GUI.color = Color.white;
				// rank must be a valid index into the rank table or drawing throws.
				GUILayout.Label(this.script_network.script_game.rank[sc_player_network.rank].image, new GUILayoutOption[]
				{
					GUILayout.Width(num2 / 8f),
					GUILayout.Height(num2 / 16f)
				});
				GUI.color = Color.white;
				GUILayout.Label(sc_player_network.name, new GUILayoutOption[0]);
				GUI.color = Color.green;
				GUILayout.Label(sc_player_network.money + " $", new GUILayoutOption[0]);
				GUI.color = Color.blue;
				GUILayout.Label("kills - " + sc_player_network.kills, new GUILayoutOption[0]);
				GUI.color = Color.red;
				GUILayout.Label("deaths - " + sc_player_network.deaths, new GUILayoutOption[0]);
				GUI.color = Color.white;
				GUILayout.EndHorizontal();
			}
		}
		GUILayout.EndScrollView();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
}
