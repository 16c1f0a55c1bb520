using UnityEngine;

[ExecuteInEditMode]
public class gui_label : MonoBehaviour
{
	public string text;

	public Texture2D texture;

	public GUIStyle gui_style;

	private void OnGUI()
	{
		// localPosition and localScale are fractions of the screen, as in gui_button.
		Rect rect = new Rect(Screen.width * base.transform.localPosition.x, Screen.height * base.transform.localPosition.y, Screen.width * base.transform.localScale.x, Screen.height * base.transform.localScale.y);
		if (this.texture)
		{
			GUI.DrawTexture(rect, this.texture);
		}
		if (this.gui_style != null)
		{
			GUI.Label(rect, this.text, this.gui_style);
		}
	}
}
