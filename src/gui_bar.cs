using UnityEngine;

[ExecuteInEditMode]
public class gui_bar : MonoBehaviour
{
	// count_1 of count_0 is filled, from the left.
	public int count_0;

	public int count_1;

	public Color _color1 = Color.white;

	[SerializeField]
	private Texture2D texture;

	private void OnGUI()
	{
		Rect rect = new Rect(Screen.width * base.transform.localPosition.x, Screen.height * base.transform.localPosition.y, Screen.width * base.transform.localScale.x, Screen.height * base.transform.localScale.y);
		GUI.color = this._color1;
		GUI.DrawTexture(new Rect(rect.x, rect.y, rect.width * Mathf.Clamp((float)this.count_1 / this.count_0, 0f, 1f), rect.height), this.texture);
		GUI.color = Color.white;
	}
}
