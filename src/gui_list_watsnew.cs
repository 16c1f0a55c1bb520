/*
 * Draws a scrollable "what's new" panel with Unity's immediate-mode GUI. Update turns the
 * fractional position, scale and size settings into pixel values for the current screen, and OnGUI
 * lays out the elements from those values. Elements are drawn from the last array entry to the
 * first, each as a stack of text lines followed by a grid of armor icon slots. The scroll view's
 * content height is the running total temp_pos left by the previous OnGUI pass, so a change in
 * content shows up one frame later. Text lines with a type look up localized strings through the
 * language component.
 */
using UnityEngine;

/// <summary>
/// One block of the list: its text lines, and the armor textures shown in a slot grid below them.
/// </summary>
[System.Serializable]
public class ClassWhatsNewElement
{
    public float version;
    public Texture2D[] armor;
    public ClassWNEText[] text;
}

[System.Serializable]
public class ClassWNEText
{
    public string text;
    /// <summary>
    /// Values of zero or more are used as an index into gui_list_watsnew.text to pick a localized
    /// string; -1 keeps the raw text and draws it at double font size.
    /// </summary>
    public int type = -1;

    //type
    //-1 - raw text
    //0 - version
    //1 - curent version
    //2 - system configuration
    //3 - classic talent
    //4 - talent +1
    //5 - echanced passive talent -1
    //6 - modified active talent +1
    //7 - new talent
    //8 - new weapon
}

[ExecuteInEditMode]
public class gui_list_watsnew : MonoBehaviour
{
    [SerializeField]
    ClassLanguage[] text;

    [SerializeField]
    ClassWhatsNewElement[] element;

    [SerializeField]
    Vector2 scrollPosition;

    /// <summary>
    /// Pixel values recomputed in Update from the fractional settings and the screen size, while
    /// temp_pos instead accumulates the content height during OnGUI.
    /// </summary>
    Vector2 temp_position;
    Vector2 temp_slot_size;
    Vector2 temp_scroll_size;
    Vector2 temp_back_round_size;
    Vector2 temp_size;
    float temp_slot_scale;
    float temp_pos;


    [SerializeField]
    bool shadow;

    [SerializeField]
    float font_size = 1f;

    [SerializeField]
    float shadow_size = 0.3f;

    [SerializeField]
    Texture2D texture;

    [SerializeField]
    Texture2D texture_slot;

    [SerializeField]
    GUISkin skin_0;

    [SerializeField]
    GUIStyle gui_style_text;

    /// <summary>
    /// Number of slot columns per row; the panel width is also divided by it to get the side of
    /// each square slot.
    /// </summary>
    [SerializeField]
    int scale = 3;

    [SerializeField]
    Vector2 slot_size = new Vector2(0.1f, 0.1f);

    [SerializeField]
    Vector2 scroll_size = new Vector2(0.1f, 0.1f);

    [SerializeField]
    Vector2 back_round_size = new Vector2(0.01f, 0.01f);

    [SerializeField]
    sc_language language;

	void Start ()
    {
        
    }	
	
	void Update ()
    {
        temp_position = new Vector2(Screen.width * transform.localPosition.x, Screen.height * transform.localPosition.y);
        temp_slot_size = new Vector2(Screen.width * slot_size.x, Screen.height * slot_size.y);
        temp_scroll_size = new Vector2(Screen.width * scroll_size.x, Screen.height * scroll_size.y);
        temp_back_round_size = new Vector2(Screen.width * back_round_size.x, Screen.height * back_round_size.y);
        temp_size = new Vector2(Screen.width * transform.localScale.x, Screen.height * transform.localScale.y);
        // Example: a local x scale of 0.3 on a 1920-wide screen gives 576 px, which scale 3 splits
        // into 192 px squares.
        temp_slot_scale = temp_size.x / scale;
	}

    void OnGUI()
    {
        // Shadow offset in pixels, e.g. (1920+1080)*0.0005*0.3 = 0.45.
        float shadowdif = ((Screen.width + Screen.height) * 0.0005f) * shadow_size;

        if (texture)
        {
            // The background reaches back_round_size beyond the panel on each side and also covers
            // the scrollbar area.
            GUI.DrawTexture(new Rect(temp_position.x - temp_back_round_size.x, temp_position.y - temp_back_round_size.y, temp_size.x + temp_scroll_size.x + temp_back_round_size.x * 2, temp_size.y + temp_scroll_size.y + temp_back_round_size.y * 2), texture);
        }
        if (skin_0)
        {
            GUI.skin = skin_0;
            // Sets the scrollbar thickness to the scroll_size pixels so it scales with the screen.
            skin_0.verticalScrollbar.fixedWidth = temp_scroll_size.x;
            skin_0.verticalScrollbarThumb.fixedWidth = temp_scroll_size.x;
            skin_0.horizontalScrollbar.fixedHeight = temp_scroll_size.y;
            skin_0.horizontalScrollbarThumb.fixedHeight = temp_scroll_size.y;
        }

        // The content rect is 1 px wide and temp_pos tall; temp_pos still holds the total height
        // from the previous pass, because it is reset just below.
        scrollPosition = GUI.BeginScrollView(new Rect(temp_position.x, temp_position.y, temp_size.x + temp_scroll_size.x, temp_size.y + temp_scroll_size.y), scrollPosition, new Rect(0, 0, 1,temp_pos));

        //arrantment
        temp_pos = 0;
        // Line spacing is 15% of the panel height, and the icon inset is 2% of it.
        float gui_font_size_pos = temp_size.y * 0.15f;
        float texture_slot_pos = temp_size.y * 0.02f;
        for (int i = 0; i < element.Length; i++)
        {
            // ii walks the array backwards, so the last element appears at the top.
            int ii = element.Length - 1 - i;
            temp_pos += gui_font_size_pos / 2;

            for (int iii = 0; iii < element[ii].text.Length; iii++)
            {
                
                if (gui_style_text != null)
                {
                    if (element[ii].text[iii].type >= 0)
                    {
                        // The integer division happens before the multiplication: 1920+1080 gives
                        // 3000/3/100 = 10, so font_size 1 yields 20 px here and 40 px for raw text
                        // below.
                        gui_style_text.fontSize = (int)(((Screen.width + Screen.height) / 3 / 100) * (1 + font_size));
                    }
                    else
                    {
                        gui_style_text.fontSize = (int)(((Screen.width + Screen.height) / 3 / 100) * (1 + font_size) * 2);
                    }
                }
                
                // temp_pos is advanced before drawing, so each label subtracts the spacing again
                // to sit at its line's top.
                temp_pos += gui_font_size_pos;
                string temptext = element[ii].text[iii].text;
                if (element[ii].text[iii].type >= 0)
                {
                    // Requires text to have an entry for every type used, and language.language to
                    // be a valid index into that entry.
                    temptext = text[element[ii].text[iii].type].text[language.language];
                }
                if (shadow)
                {
                    GUI.color = Color.black;
                    GUI.Label(new Rect(shadowdif, temp_pos - gui_font_size_pos + shadowdif, temp_size.x, temp_slot_size.y), temptext, gui_style_text);
                }
                GUI.color = Color.white;
                GUI.Label(new Rect(0, temp_pos - gui_font_size_pos, temp_size.x, temp_slot_size.y), temptext, gui_style_text);

            }

            // Rows needed for the icons, e.g. 7 armor textures with scale 3 give ceil(7/3) = 3
            // rows and 9 slots, with the last 2 left empty.
            int slot_scale_y = (int)Mathf.Ceil((float)element[ii].armor.Length / scale);
            int count = 0;
            for (int yyy = 0; yyy < slot_scale_y; yyy++)
            {
                for (int xxx = 0; xxx < scale; xxx++)
                {
                    GUI.Box(new Rect(temp_slot_scale * xxx, temp_pos + temp_slot_scale * yyy, temp_slot_scale, temp_slot_scale), string.Empty);
                    // count bounds the lookup, so trailing slots in the last row draw only their
                    // box; null textures are skipped as well.
                    if (count < element[ii].armor.Length && element[ii].armor[count])
                    {
                        GUI.DrawTexture(new Rect(temp_slot_scale * xxx + texture_slot_pos / 2, (texture_slot_pos / 2) + temp_pos + temp_slot_scale * yyy, temp_slot_scale - texture_slot_pos, temp_slot_scale - texture_slot_pos), element[ii].armor[count]);
                    }
                    if (texture_slot)
                    {
                        // The slot frame is drawn after the icon, so it lies over it.
                        GUI.DrawTexture(new Rect(temp_slot_scale * xxx + texture_slot_pos / 2, (texture_slot_pos / 2) + temp_pos + temp_slot_scale * yyy, temp_slot_scale - texture_slot_pos, temp_slot_scale - texture_slot_pos), texture_slot);
                    }
                    count++;
                }
            }
            // Moves past the grid so the next element starts below it.
            temp_pos += slot_scale_y * temp_slot_scale;
        }
        GUI.EndScrollView();
    }
}
