/*
 * Draws an IMGUI slider whose rectangle comes from the transform, with the local position and
 * scale read as screen fractions. LateUpdate converts these into a pixel rect, and OnGUI then
 * sizes the skin's slider styles, runs the slider and labels it with the value and text. Because
 * of ExecuteInEditMode, it also draws in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class gui_slider : MonoBehaviour {

	/*GUI Slider с возможностью задать вертикальную или горизонтальную шкалу, 
	 * изменить размер, задать проц. содерж., включить тень шкалы и сам текст,
	 * курсор со своим спрайтом */

	[SerializeField] public int min;
	[SerializeField] public int max = 100;
	[SerializeField] public int value;
	[SerializeField] private bool proporce;
	[SerializeField] private bool center;
	[SerializeField] private bool draw_value = true;
	[SerializeField] private bool Shadow;
	[SerializeField] private bool shadow_slider;
	[SerializeField] private float shadow_size = 0.3f;
	[SerializeField] private bool vertical;
	[SerializeField] private float alpha = 1f;

	[SerializeField] private float font_size;
	[SerializeField] private int depth;

	[SerializeField] private Vector2 thumb_size = new Vector2 (1,1);
	[SerializeField] private Vector2 font_position;

	[SerializeField] private GUIStyle gui_style_text;
	[SerializeField] private GUISkin skin;

	public string text;

	Vector2 position;
	Vector2 size;

	Vector2 center_pos;
	Vector2 font_pos;

	float scale;

	Rect rect;

	void LateUpdate () {

		// The sum is integer arithmetic, so it is truncated before it is stored. For example, 1920
		// + 1080 gives 3000 / 3 = 1000.
		scale = (Screen.width + Screen.height) / 3;

		position = new Vector2 (Screen.width * transform.localPosition.x, Screen.height * transform.localPosition.y);

		if (proporce) {
			// Proportional mode scales both axes from the same base, so the shape does not depend
			// on the aspect ratio. With scale 1000 and localScale (0.5, 0.1), the slider is
			// 500×100.
			size = new Vector2 (scale  * transform.localScale.x, scale  * transform.localScale.y);
		} else {
			size = new Vector2 (Screen.width * transform.localScale.x, Screen.height * transform.localScale.y);
		}
			
		if (center) {
			// Shifting by half the size makes the transform position the centre of the slider
			// instead of its top-left corner.
			center_pos = -size / 2;
		} else {
			center_pos = Vector2.zero;
		}

		rect = new Rect (position.x  + center_pos.x, position.y + center_pos.y, size.x, size.y);
		font_pos = new Vector2 (size.x * font_position.x, size.y * font_position.y); 
	}
	
	void OnGUI () {

		GUI.depth = depth;

		GUI.skin = skin;

		if (vertical) {
			// These assignments change the style objects of the assigned skin, so the sizes also
			// apply to every other control that draws with that skin. The thumb length is 0.3 of
			// the slider length, multiplied by thumb_size.
			GUI.skin.verticalSlider.fixedWidth = rect.width;
			GUI.skin.verticalSliderThumb.fixedWidth = rect.width * thumb_size.x;
			GUI.skin.verticalSliderThumb.fixedHeight = rect.height * 0.3f * thumb_size.y;
		} else {
			GUI.skin.horizontalSlider.fixedHeight = rect.height;
			GUI.skin.horizontalSliderThumb.fixedHeight = rect.height * thumb_size.y;
			GUI.skin.horizontalSliderThumb.fixedWidth = rect.width * 0.3f * thumb_size.x;
		}

		// The shadow shift is small. At 3000 combined pixels with shadow_size 0.3, it is 0.45
		// pixels.
		float offset = (Screen.width + Screen.height) * 0.0005f * shadow_size;

		if (vertical) {
			// Casting to int truncates the slider's float, so the value only moves in whole steps.
			value = (int)GUI.VerticalSlider (new Rect (rect.position.x, rect.position.y, rect.width, rect.height), value, min, max);
		} else {
			value = (int)GUI.HorizontalSlider (new Rect (rect.position.x, rect.position.y, rect.width, rect.height), value, min, max);
		}

		value = Mathf.Clamp (value, min, max);

		GUI.color = Color.white;
		if (gui_style_text != null) {

			// With scale 1000 and font_size 0.5, this gives 1000 / 100 × 1.5 = 15.
			gui_style_text.fontSize = (int)(scale / 100 * (1 + font_size));

			string text_value = string.Empty;
			if (draw_value) {
				text_value = value + " ";
			}
				
			if (Shadow) {
				GUI.color = Color.black;
				// The black copy is drawn first, so the white label drawn next sits on top of it.
				GUI.Label (new Rect (rect.position.x + font_pos.x + offset, rect.position.y + font_pos.y + offset, rect.width, rect.height), text_value + text, gui_style_text);
			}

			GUI.color = Color.white;
			GUI.Label (new Rect (rect.position.x + font_pos.x, rect.position.y + font_pos.y, rect.width, rect.height), text_value + text, gui_style_text);
		}

	}
}
