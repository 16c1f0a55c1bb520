/*
 * Shows the network log as a scrollable list of boxed labels. GUILayout lays them out inside an
 * area that follows this object's local position and scale relative to the screen. Update converts
 * those values to pixels and stores them in fields that OnGUI reads.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ClassGLS
{
	public string text;
	public string text_shadow;
	public Color color;
}

[ExecuteInEditMode]
public class gui_massage : MonoBehaviour {
	public List<ClassGLS> element = new List<ClassGLS>();
	[SerializeField] public sc_windows script_windows;
	[SerializeField] private Color32 color = Color.white;
	[SerializeField] private float alpha = 1f;
	[SerializeField] private int depth;
	[SerializeField] private float step;
	[SerializeField] private float font_size = 1f;
	[SerializeField] private float scroll_width = 0.1f;
	[SerializeField] private GUISkin skin_0;

	private Vector2 temp_position;
	private Vector2 temp_scale;

	void Update()
	{
		temp_position = new Vector2(Screen.width * transform.localPosition.x,
			Screen.height * transform.localPosition.y);
		temp_scale = new Vector2(Screen.width * transform.localScale.x,
			Screen.height * transform.localScale.y);
	}

	private Vector2 scroll;
	void OnGUI()
	{
		// Nothing is drawn unless element has entries and a skin is set, even though the rows come
		// from the log and not from element.
		if(element.Count > 0)
			if(skin_0)
			{
				GUI.depth = depth;
				Color temp_color = color;
				temp_color.a = alpha;
				// Integer division truncates: at 1280x720, 2000 / 3 / 100 gives 6, which is then
				// multiplied by 1 + font_size.
				skin_0.label.fontSize = (int)(((Screen.width + Screen.height) / 3 / 100) * (1 + font_size));
				GUI.skin = skin_0;
				GUI.skin.verticalScrollbar.fixedWidth = scroll_width * Screen.width;
				GUI.skin.verticalScrollbarThumb.fixedWidth = scroll_width * Screen.width;
				GUILayout.BeginArea(new Rect(temp_position.x,temp_position.y,temp_scale.x,temp_scale.y));

				GUILayout.BeginVertical();
				// scroll is kept in a field so the scroll position carries over between frames.
				scroll = GUILayout.BeginScrollView(scroll);

				GUI.color = temp_color;
				if(script_windows)
				{
					for(int i = 0; i < script_windows.script_network.log.Count; i++)
					{
						GUILayout.BeginHorizontal("Box");
						GUI.color = Color.white;
						GUILayout.Label(script_windows.script_network.log[i].text);
						GUI.color = temp_color;
						GUILayout.EndHorizontal();

						// The gap after each row is step as a fraction of the area's height.
						GUILayout.Space(step * temp_scale.y);
					}
				}

				GUILayout.EndScrollView();
				GUILayout.EndVertical();
				GUILayout.EndArea();
			}
	}
}
