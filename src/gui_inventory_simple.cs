using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ClassISObject
{
	public Texture2D image;
	public string text_0;
	public int price;
	public Color color = Color.white;
}

[ExecuteInEditMode]
public class gui_inventory_simple : MonoBehaviour {

	public List<ClassISObject> objects = new List<ClassISObject>();
	public Vector2 scale = new Vector2(1,1); //колонки и строки сетки
	public int select_num; //выбранный объект
	public bool selected;
	[SerializeField] private GUIStyle gui_style_text;

	/// <summary>
	/// Clears the list and selects the first object.
	/// </summary>
	public void Reset()
	{
		objects.Clear();
		select_num = 0;
	}

	void OnGUI()
	{
		Vector2 temp_position = new Vector2(Screen.width * transform.localPosition.x, Screen.height * transform.localPosition.y);
		// The area is split into scale.x columns and scale.y rows, filled row by row.
		Vector2 temp_slot_size = new Vector2(Screen.width * transform.localScale.x / scale.x, Screen.height * transform.localScale.y / scale.y);
		for(int i = 0; i < objects.Count; i++)
		{
			Rect temp_rect = new Rect(temp_position.x + temp_slot_size.x * (i % (int)scale.x), temp_position.y + temp_slot_size.y * (i / (int)scale.x),
				temp_slot_size.x, temp_slot_size.y);
			if(GUI.Button(temp_rect, string.Empty))
			{
				select_num = i;
				selected = true;
			}
			if(objects[i].image) GUI.DrawTexture(temp_rect, objects[i].image);
			if(gui_style_text != null)
			{
				GUI.color = objects[i].color;
				GUI.Label(temp_rect, objects[i].text_0, gui_style_text);
				GUI.color = Color.white;
				GUI.Label(new Rect(temp_rect.x, temp_rect.y + temp_rect.height / 2, temp_rect.width, temp_rect.height / 2), objects[i].price + " $", gui_style_text);
			}
		}
	}
}
