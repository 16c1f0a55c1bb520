/*
 * Draws a textured on/off toggle whose rectangle comes from the transform as a fraction of screen
 * size. LateUpdate rebuilds the rectangle and flips pressed on each new touch inside it, and OnGUI
 * tints the texture by that state and draws the text offset within the rectangle.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class gui_button_active : MonoBehaviour
{
	[SerializeField]
	private bool proporce;

	[SerializeField]
	private bool center;

	[SerializeField]
	private bool one_axis;

	[SerializeField]
	private bool Shadow;

	[SerializeField]
	private float font_size;

	[SerializeField]
	private int depth;

	[SerializeField]
	private Vector2 font_position;

	public Texture2D texture;

	[SerializeField]
	private float shadow_size = 0.3f;

	[SerializeField]
	private float alpha = 1f;

	[SerializeField]
	private Color normalColor = Color.white;

	[SerializeField]
	private Color pressedColor = Color.gray;

	[SerializeField]
	private GUIStyle gui_style_text;

	public string text;

	public bool pressed;

	[HideInInspector]
	public bool down_pressed;

	[HideInInspector]
	public bool button_pressed;

	private Vector2 position;

	private Vector2 size;

	private Vector2 center_pos;

	private Vector2 font_pos;

	private float scale;

	private Rect rect;

	private void LateUpdate()
	{
		// Only down_pressed is cleared each frame; pressed keeps its value between frames and
		// changes only on a began touch.
		this.down_pressed = false;
		this.scale = (Screen.width + Screen.height) / 3;
		// With one_axis, scale is the shorter screen side, so 1920x1080 gives 1080 instead of
		// 1000.
		if (this.one_axis)
		{
			if (Screen.width > Screen.height)
			{
				this.scale = Screen.height;
			}
			else
			{
				this.scale = Screen.width;
			}
		}
		this.position = new Vector2(Screen.width * base.transform.localPosition.x, Screen.height * base.transform.localPosition.y);
		if (this.one_axis)
		{
			if (Screen.width > Screen.height)
			{
				this.position = new Vector2(Screen.width * base.transform.localPosition.x, Screen.height * base.transform.localPosition.y);
			}
			else
			{
				this.position = new Vector2(Screen.width * base.transform.localPosition.x, Screen.height * base.transform.localPosition.y);
			}
		}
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
		// font_position is a fraction of the button size, so (0.1, 0.2) on a 300x100 button moves
		// the text 30 right and 20 down.
		this.font_pos = new Vector2(this.size.x * this.font_position.x, this.size.y * this.font_position.y);
		foreach (Touch touch in Input.touches)
		{
			Vector2 position = touch.position;
			position.y = Screen.height - position.y;
			if (this.rect.Contains(position))
			{
				if (touch.phase == TouchPhase.Began)
				{
					this.down_pressed = true;
					// A touch held inside flips pressed once, at its Began phase, not on every
					// frame it stays.
					this.pressed = !this.pressed;
				}
				break;
			}
		}
	}

	private void OnGUI()
	{
		// GUI elements drawn with a lower depth appear above those from scripts with a higher one.
		GUI.depth = this.depth;
		Color color = this.normalColor;
		if (this.pressed)
		{
			color = this.pressedColor;
		}
		// alpha replaces the chosen colour's own alpha, and GUI.color tints the texture drawn
		// next.
		color.a = this.alpha;
		GUI.color = color;
		if (this.texture != null)
		{
			GUI.DrawTexture(this.rect, this.texture);
		}
		// Reset to white so the tint does not carry into the text.
		GUI.color = Color.white;
		if (this.gui_style_text != null)
		{
			this.gui_style_text.fontSize = (int)(this.scale / 100f * (1f + this.font_size));
			if (this.Shadow)
			{
				// The shadow is drawn first in black, shifted shadow_size pixels right and down,
				// so the white label lands over it.
				GUI.color = Color.black;
				GUI.Label(new Rect(this.rect.position.x + this.font_pos.x + this.shadow_size, this.rect.position.y + this.font_pos.y + this.shadow_size, this.rect.width, this.rect.height), this.text, this.gui_style_text);
			}
			GUI.color = Color.white;
			GUI.Label(new Rect(this.rect.position.x + this.font_pos.x, this.rect.position.y + this.font_pos.y, this.rect.width, this.rect.height), this.text, this.gui_style_text);
		}
	}
}
