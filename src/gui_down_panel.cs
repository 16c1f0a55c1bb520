/*
 * Draws a horizontal bar of clickable slots with Unity's immediate-mode GUI, and sizes everything
 * from the current screen size and this object's local position and scale. OnGUI lays out `scale`
 * buttons from left to right. The first objects.Count of them get their ClassSLObject's image, a
 * selection frame, a status bar and a row of mini icons above the slot. A click on a filled slot
 * plays an attached AudioSource if there is one, and records the slot in select_num and select.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ClassSLObject
{
	public List<Texture2D> mini_object = new List<Texture2D>();
	public int index;
	public Texture2D image;
	public int bar; //полоска состояния, максимум 100
	public float image_scale;
	public float mini_object_scale;
}

[ExecuteInEditMode]
public class gui_down_panel : MonoBehaviour {

	public List<ClassSLObject> objects = new List<ClassSLObject>();
	[SerializeField] private int index;
	[SerializeField] private float slot_step; //отступ изображения внутри слота
	[SerializeField] private Vector2 slot_size = new Vector2(0.24f,0.24f);
	[SerializeField] private Vector2 scroll_size = new Vector2(0.1f,0.1f);
	[SerializeField] private Vector2 back_round_size = new Vector2(0.01f,0.01f);
	public int scale; //размер пенели
	public float alpha = 1f;
	public int half_size_index; //после какого номера по счету ширина слота становится равна его высоте
	public bool down_panel; //опустить панель
	public bool select;
	[SerializeField] private Texture2D texture;
	[SerializeField] private Texture2D texture_select;
	[SerializeField] private Texture2D texture_bar;
	[SerializeField] private GUISkin skin_0;
	public int select_num; //выбранный слот

	private void Awake()
	{

	}

	void OnGUI()
	{
		// The inner margin in pixels grows with screen size; at 1920x1080 it is 3000 * 0.0005 =
		// 1.5 times slot_step.
		float temp_set_size_tab = ((Screen.width+Screen.height) * 0.0005f) * slot_step;
		Vector2 temp_position = new Vector2(Screen.width * transform.localPosition.x,
			Screen.height * transform.localPosition.y);
		// Both slot dimensions scale with screen width, so a slot keeps its proportions when the
		// window's aspect changes.
		Vector2 temp_slot_size = new Vector2(Screen.width * slot_size.x, Screen.width * slot_size.y);
		Vector2 temp_scroll_size = new Vector2(Screen.width * scroll_size.x, Screen.height * scroll_size.y);
		Vector2 temp_back_slot_size = new Vector2(Screen.width * back_round_size.x, Screen.height * back_round_size.y);
		Vector2 temp_scale = new Vector2(Screen.width * transform.localScale.x, Screen.height * transform.localScale.y);

		if(down_panel) temp_position = new Vector2(Screen.width * transform.localPosition.x,
			Screen.height * transform.localPosition.y - temp_slot_size.y);

		// The background covers the panel scale plus the scrollbar size, and is widened by the
		// border on every side.
		if(texture)
			GUI.DrawTexture(new Rect(temp_position.x - temp_back_slot_size.x,temp_position.y - temp_back_slot_size.y,
				temp_scale.x + temp_scroll_size.x + (temp_back_slot_size.x*2),
				temp_scale.y + temp_scroll_size.y + (temp_back_slot_size.y*2)), texture);

		// The scrollbar sizes are written into the skin asset's own styles.
		if(skin_0)
		{ 
			GUI.skin = skin_0;
			skin_0.verticalScrollbar.fixedWidth = temp_scroll_size.x;
			skin_0.verticalScrollbarThumb.fixedWidth = temp_scroll_size.x;
			skin_0.horizontalScrollbar.fixedHeight = temp_scroll_size.y;
			skin_0.horizontalScrollbarThumb.fixedHeight = temp_scroll_size.y;
		}

		float p = 0;
		for(int i = 0; i < scale; i++)
		{
			// The new width stays in temp_slot_size. With half_size_index 2, slots 0 to 2 keep the
			// configured width and every later slot is square.
			if(i > half_size_index) temp_slot_size.x = temp_slot_size.y;
			// A button is drawn for every slot up to scale, but only slots that have an entry in
			// objects draw content or react to a press.
			bool press = GUI.Button(new Rect(temp_position.x + p,temp_position.y,temp_slot_size.x,temp_slot_size.y),string.Empty);
			if(objects.Count > 0 && i < objects.Count)
			{
				// Keeps select_num inside the list after entries are removed.
				if(select_num >= objects.Count) select_num = objects.Count-1;
				Color temp_color_0 = Color.white;
				temp_color_0.a = alpha;
				GUI.color = temp_color_0;
				// A nonzero image_scale narrows the image and centres it; with an inner width of
				// 100 and image_scale 0.5, the image is 50 wide and offset by 25.
				if(objects[i].image) if(objects[i].image_scale == 0) 
				GUI.DrawTexture(new Rect(temp_position.x + p + temp_set_size_tab,temp_position.y,temp_slot_size.x - (temp_set_size_tab * 2),
							     temp_slot_size.y - (temp_set_size_tab*2)),objects[i].image);
				else
					GUI.DrawTexture(new Rect(temp_position.x + p + temp_set_size_tab + ((temp_slot_size.x - (temp_set_size_tab * 2)) * (1 - objects[i].image_scale) / 2),
					                         temp_position.y,
					                         (temp_slot_size.x - (temp_set_size_tab * 2)) * objects[i].image_scale,
					                         temp_slot_size.y - (temp_set_size_tab*2)),objects[i].image);

				GUI.color = Color.white;
				if(i == select_num)
					if(texture_select) GUI.DrawTexture(new Rect(temp_position.x + p,temp_position.y,
						                                        temp_slot_size.x,temp_slot_size.y),texture_select);

				// The bar is drawn only for a positive value.
				if(texture_bar && objects[i].bar > 0)
				{
					if(objects[i].bar < 30) GUI.color = Color.red;
					else if(objects[i].bar < 60) GUI.color = Color.yellow;
					else GUI.color = Color.green;

					// Height is the slot height times bar / 100, so bar 50 fills half the slot.
					// The bar is a fifth of the slot wide and sits at its left edge.
					GUI.DrawTexture(new Rect(temp_position.x + p,temp_position.y,temp_slot_size.x/5,temp_slot_size.y / (100f/objects[i].bar)),texture_bar);
				}

				GUI.color = Color.white;

				// This script sets select to true but never clears it.
				if(press) 
				{
					if(transform.GetComponent<AudioSource>()) transform.GetComponent<AudioSource>().Play();
					select_num = i;
					select = true;
				}

				if(objects[i].mini_object.Count > 0)
					for(int e = 0; e < objects[i].mini_object.Count; e++)
					{
						// The mini icons share the slot width equally and sit above the slot; with
						// a 120-pixel slot, three icons and mini_object_scale 1, each box is 40 by
						// 20.
						Vector2 temp_size = new Vector2(temp_slot_size.x/objects[i].mini_object.Count,
							temp_slot_size.x/objects[i].mini_object.Count/(1 + objects[i].mini_object_scale));

						GUI.Box(new Rect(temp_position.x + p + (e * temp_size.x),temp_position.y - temp_size.y,
							temp_size.x,temp_size.y),"");

						// A square texture fills its box; any other shape is drawn twice as wide
						// and centred on the box.
						if(objects[i].mini_object[e])
							if(objects[i].mini_object[e].height == objects[i].mini_object[e].width)
								GUI.DrawTexture(new Rect(temp_position.x + p + (e * temp_size.x),temp_position.y - temp_size.y,
									temp_size.x,temp_size.y),objects[i].mini_object[e]);
							else
								GUI.DrawTexture(new Rect(temp_position.x + p + (e * temp_size.x) - temp_size.x/2,temp_position.y - temp_size.y,
									temp_size.x*2,temp_size.y),objects[i].mini_object[e]);

					}
			}

			// Each slot starts where the previous one ended.
			p+= temp_slot_size.x;
		}
	}
}
