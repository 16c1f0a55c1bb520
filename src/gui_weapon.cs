/*
 * Lays out the weapons in the list as a ring of clickable slots around the transform's
 * screen-fraction position. Each slot shows a frame, the weapon image and bullets/clips text. The
 * selected slot is enlarged and highlighted. Clicking a slot plays a sound, stores its index in
 * select_num and sets selected. Reset empties the ring.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class gui_weapon : MonoBehaviour {

	[SerializeField] sc_windows script_windows;

	[SerializeField] int index;
	[SerializeField] bool shadow;
	[SerializeField] Vector2 text_pos;

	[SerializeField] float slot_size = 0.1f;
	[SerializeField] float slot_step = 0.2f;
	[SerializeField] float font_size = 1;
	[SerializeField] float shadow_size = 0.3f;

	[SerializeField] Texture2D texture;
	[SerializeField] Texture2D texture_select;
	[SerializeField] AudioClip sound;

	[SerializeField] bool select = true;

	[SerializeField] GUIStyle gui_style_text;

	public List<ClassWeapon> weapon = new List<ClassWeapon>();

	public bool selected;
	public int select_num;

	void Awake() {
	}

	void Update () {

	}

	public void Reset () {
		weapon.Clear ();
		select_num = 0;
	}

	void OnGUI(){
		if (!script_windows) {
			return;
		}

		float offset = (Screen.width + Screen.height) * 0.0005f * shadow_size;

		float scale = (Screen.width + Screen.height) / 3;
		float slot = scale * slot_size; 

		if (weapon.Count > 8) {
			// Past eight weapons the slots shrink in proportion. For example, 17 weapons divide
			// the slot size by 2.
			slot /= weapon.Count / 8.5f;
		}

		Vector2 center = new Vector2 (Screen.width * transform.localPosition.x, Screen.height * transform.localPosition.y);
		Vector2 textp = new Vector2 (Screen.width * text_pos.x, Screen.width * text_pos.y) * 0.1f;
		for (int i = 0; i < weapon.Count; i++) {

			float angle = 360f / weapon.Count;
			// Clamping here means select_num is only corrected while at least one weapon exists.
			if (select_num >= weapon.Count) {
				select_num = weapon.Count - 1;
			}

			float step = slot * weapon.Count;
			if (weapon.Count == 2 || weapon.Count == 3) {
				step *= 1.5f;
			}
			// The radius grows with the weapon count. With slot 100, four weapons and slot_step
			// 0.2, it is 0.2 × 400 = 80 pixels. Weapon 0 is at angle 0, so it sits straight below
			// the centre, because GUI y points down.
			float pos_x = slot_step  * step * Mathf.Sin (angle * i * Mathf.Deg2Rad);
			float pos_y = slot_step  * step * Mathf.Cos (angle * i * Mathf.Deg2Rad);

			float size_s = 1;

			if (i == select_num) {
				size_s = 1.3f;
			}

			Vector2 pos = new Vector2 (-(slot * size_s) / 2 + center.x + pos_x, -(slot * size_s) / 2 + center.y + pos_y);

			GUI.color = Color.clear;
			// The button is drawn fully transparent, so it only catches clicks and the textures
			// drawn after it give the visible look.
			bool b = GUI.Button (new Rect (pos.x, pos.y, slot * size_s, slot * size_s), string.Empty);
			GUI.color = Color.white;

			if (texture) {
				GUI.DrawTexture (new Rect (pos.x, pos.y, slot * size_s, slot * size_s), texture);
			}

			if (weapon [i].image) {
				GUI.DrawTexture (new Rect (pos.x, pos.y + (slot / 2) * size_s / 2, slot * size_s, (slot / 2) * size_s), weapon [i].image);
			}

			if (gui_style_text != null) {

				// Integer division: 3000 / 3 / 100 = 10, and with font_size 1 this gives 20.
				gui_style_text.fontSize = (int)((Screen.width + Screen.height) / 3 / 100 * (1 + font_size));

				string text = weapon [i].bullets + "/" + weapon [i].clips;
			
				if (shadow) {
					GUI.color = Color.black;
					GUI.Label (new Rect (pos.x + textp.x + offset, pos.y + textp.y + offset, slot * size_s, slot * size_s), text, gui_style_text);
				}

				GUI.color = Color.white;
				GUI.Label (new Rect (pos.x + textp.x, pos.y + textp.y, slot * size_s, slot * size_s), text, gui_style_text);
				
					// The highlight and the click handling are nested inside the text-style check,
					// so neither of them runs without gui_style_text.
					if (select) {
						if (i == select_num) {
							if (texture_select) {
								GUI.DrawTexture (new Rect (pos.x, pos.y, slot * size_s, slot * size_s), texture_select);
							}
						}

						if (b) {
							if (GetComponent<AudioSource>()) {
								GetComponent<AudioSource>().Play();
							} else if (sound) {
								AudioSource.PlayClipAtPoint (sound, transform.position, 1);
							}

							select_num = i;	
							// Nothing in this class sets selected back to false.
							selected = true;
						}
					}
			}
		}
	}
}
