/*
 * Draws a scoreboard for the teams of the current game mode, read each frame from script_network.
 * Update turns the screen-relative anchor and size into pixels, and OnGUI lays the teams out from
 * that anchor. Teams alternate between the right and left sides, so each side keeps its own
 * running offset. Each team gets a score box followed by one flag tile per control point it holds.
 */
using UnityEngine;

public class gui_score : MonoBehaviour {
	public sc_net_work script_network;

	[SerializeField] Vector2 position;
	[SerializeField] float size;
	[SerializeField] float font_size = 1;

	[SerializeField] Texture2D tex_score;
	[SerializeField] Texture2D tex_point_controll;

	[SerializeField] GUIStyle gui_style_text;

	Vector2 temp_position;
	float temp_size;
	float temp_pos_left;
	float temp_pos_right;

	bool rigt_left;

	void Start () {
	}
	
	void Update () {
		temp_position = new Vector2 (Screen.width * position.x, Screen.height * position.y);
		// The size is scaled by the sum of the screen dimensions. For example, at 1920x1080 with
		// size 0.2 this gives 3000 × 0.2 × 0.1 = 60 pixels.
		temp_size = (Screen.width + Screen.height) * size * 0.1f;

		if (script_network && script_network.game.game_mod [(int)script_network.type_mod].team.Length > 2) {
			// With more than two teams each side holds several teams, so the boxes shrink to make
			// room.
			temp_size /= 1.5f;
		}
	}

	void OnGUI(){
		if (script_network) { 
			// The running offsets are reset on every OnGUI call, because Unity calls OnGUI several
			// times per frame for different events.
			temp_pos_left = 0;
			temp_pos_right = 0;
			rigt_left = false;

			for (int i = 0; i < script_network.game.game_mod [(int)script_network.type_mod].team.Length; i++) {
				// The flag flips on every team, so even-indexed teams go right of the anchor and
				// odd-indexed go left.
				rigt_left = !rigt_left;

				ClassGameTeam team = script_network.game.game_mod [(int)script_network.type_mod].team [i];
				// team.country is an index into the network script's country array.
				ClassCountry country = script_network.country [team.country];

				GUI.color = Color.white;
				if (tex_score) {
					if (rigt_left) {
						GUI.DrawTexture (new Rect (temp_position.x + temp_pos_right, temp_position.y, temp_size * 2, temp_size), tex_score);
					} else {
						GUI.DrawTexture (new Rect (temp_position.x - temp_pos_left - temp_size * 2, temp_position.y, temp_size * 2, temp_size), tex_score);
					}
				}

				if (gui_style_text != null) {
					
					// With temp_size 60 and font_size 1, the font size is 60 / 10 × 2 = 12.
					gui_style_text.fontSize = (int)(temp_size / 10 * (1 + font_size));
					GUI.color = team.color;
					if (rigt_left) {
						GUI.Label (new Rect (temp_position.x + temp_pos_right, temp_position.y, temp_size * 2, temp_size), team.score.ToString(), gui_style_text);
					} else {
						GUI.Label (new Rect (temp_position.x - temp_pos_left - temp_size * 2, temp_position.y, temp_size * 2, temp_size), team.score.ToString(), gui_style_text);
					}
				}

				if (rigt_left) {
					temp_pos_right += temp_size * 2f;
				} else {
					// The score box is 2 × temp_size wide. The offset moves past it so that the
					// point tiles start right after it.
					temp_pos_left += temp_size * 2f;
				}

				// A flag is inset by a sixth of the tile on each side. With a 60-pixel tile that
				// leaves a 40×40 flag inside a 10-pixel border.
				float offset = temp_size / 6f;

				for (int r = 0; r < team.controll_points; r++) {
					GUI.color = Color.white;
					if (rigt_left) {
						GUI.DrawTexture (new Rect (temp_position.x + temp_pos_right + temp_size * r + offset, temp_position.y + offset, temp_size - offset * 2, temp_size - offset * 2), country.flag);
					} else {
						// On the left side, tile r sits one tile further left for each step in r.
						// This makes the point row grow outward from the score box toward the
						// screen edge.
						GUI.DrawTexture (new Rect (temp_position.x - temp_pos_left - temp_size - temp_size * r + offset, temp_position.y + offset, temp_size - offset * 2, temp_size - offset * 2), country.flag);
					}

					// The flag is drawn untinted, and then the point frame is drawn over it in the
					// team colour.
					GUI.color = team.color;
					if (rigt_left) {
						GUI.DrawTexture (new Rect (temp_position.x + temp_pos_right + temp_size * r, temp_position.y, temp_size, temp_size), tex_point_controll);
					} else {
						GUI.DrawTexture (new Rect (temp_position.x - temp_pos_left - temp_size - temp_size * r, temp_position.y, temp_size, temp_size), tex_point_controll);
					}
				}

				if (rigt_left) {
					temp_pos_right += temp_size * team.controll_points;
				} else {
					temp_pos_left += temp_size * team.controll_points;
				}
			}
		}
	}
}
