/*
 * Places a touch button on screen from its transform, reading localPosition as a fraction of
 * screen size and localScale as a fraction of either the screen or a shared scale. LateUpdate
 * rebuilds the rectangle and the touch flags each frame, and OnGUI draws the button and its label
 * into the rectangle from the latest LateUpdate.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class gui_button : MonoBehaviour
{
	[SerializeField]
	private bool proporce;

	[SerializeField]
	private bool center;

	[SerializeField]
	private bool Shadow;

	[SerializeField]
	private float font_size;

	[SerializeField]
	private Vector2 font_pos;

	[SerializeField]
	private float shadow_size = 0.3f;

	[SerializeField]
	private GUIStyle gui_style;

	[SerializeField]
	private GUIStyle gui_style_text;

	public string text;

	[HideInInspector]
	public bool pressed;

	[HideInInspector]
	public bool down_pressed;

	[HideInInspector]
	public bool button_pressed;

	private Vector2 position;

	private Vector2 size;

	private Vector2 center_pos;

	private float scale;

	private Rect rect;

	private void LateUpdate()
	{
		// Both touch flags hold only for a frame in which a touch lies inside the rectangle;
		// button_pressed comes from GUI.Button in OnGUI instead.
		this.pressed = false;
		this.down_pressed = false;
		// Integer division before the float assignment, for example (1920 + 1080) / 3 = 1000.
		this.scale = (Screen.width + Screen.height) / 3;
		this.position = new Vector2(Screen.width * base.transform.localPosition.x, Screen.height * base.transform.localPosition.y);
		// With proporce both sides use scale, so localScale (0.2, 0.1) on 1920x1080 gives 200x100;
		// otherwise it gives 384x108 from screen width and height.
		if (this.proporce)
		{
			this.size = new Vector2(this.scale * base.transform.localScale.x, this.scale * base.transform.localScale.y);
		}
		else
		{
			this.size = new Vector2(Screen.width * base.transform.localScale.x, Screen.height * base.transform.localScale.y);
		}
		if (this.center)
		{
			this.center_pos = -this.size / 2f;
		}
		else
		{
			this.center_pos = Vector2.zero;
		}
		this.rect = new Rect(this.position.x + this.center_pos.x, this.position.y + this.center_pos.y, this.size.x, this.size.y);
		foreach (Touch touch in Input.touches)
		{
			Vector2 position = touch.position;
			// Touch positions start at the bottom left while GUI rectangles start at the top left,
			// so y is flipped before the test.
			position.y = Screen.height - position.y;
			if (this.rect.Contains(position))
			{
				if (touch.phase == TouchPhase.Began)
				{
					this.down_pressed = true;
				}
				this.pressed = true;
				// Only the first touch found inside counts, so down_pressed needs that touch to be
				// the one that began.
				break;
			}
		}
	}

	private void OnGUI()
	{
		if (this.gui_style != null)
		{
			this.button_pressed = GUI.Button(this.rect, string.Empty, this.gui_style);
		}
		if (this.gui_style_text != null)
		{
			// For example scale 1000 and font_size 0.5 give (int)(10 * 1.5) = 15.
			this.gui_style_text.fontSize = (int)(this.scale / 100f * (1f + this.font_size));
			if (this.Shadow)
			{
				GUI.color = Color.black;
				GUI.Label(new Rect(this.rect.position.x + this.shadow_size, this.rect.position.y + this.shadow_size, this.rect.width, this.rect.height), this.text, this.gui_style_text);
			}
			GUI.color = Color.white;
			GUI.Label(this.rect, this.text, this.gui_style_text);
		}
	}
}
