/*
 * Shows an animated rank badge with Unity's immediate-mode GUI. Play loads a rank's image, name
 * and text color from script_windows.script_game.rank, plays the attached AudioSource and switches
 * to the anim step. Update then grows and shifts the badge while its width swings back and forth,
 * and once the growth reaches its limit it moves to the end step and schedules Reset three seconds
 * later. OnGUI draws the texture in every step but the rank name only in the end step, and Reset
 * disables the component and restores the start values.
 */
using UnityEngine;

[ExecuteInEditMode]
public class gui_rank : MonoBehaviour
{

    [SerializeField]
    public sc_windows script_windows;
    public Texture2D texture;
    [SerializeField]
    bool proporce;
    [SerializeField]
    bool Shadow;
    [SerializeField]
    bool shadow_label;
    [SerializeField]
    float shadow_size = 0.3f;
    [SerializeField]
    float font_size;
    public float anim_step;
    [SerializeField]
    float anim_scale = 1;
    [SerializeField]
    int depth;
    public string text;
    [SerializeField]
    Vector2 font_position;
    [SerializeField]
    Vector2 text_max_size;
    public float alpha = 1f;
    Vector2 position;
    Vector2 size;
    Vector2 font_pos;
    float scale;
    Rect rect;
    [SerializeField]
    public Color32 color = Color.white;
    [SerializeField]
    Color32 color_shadow = Color.black;
    /// <summary>
    /// start is idle, anim runs the growth and the swing, and end shows the label until Reset.
    /// </summary>
    public enum EnumStep { start = 0, anim = 1, end = 2 };
    public EnumStep step;
    public GUIStyle gui_style;
    /// <summary>
    /// Direction of the width swing: true grows anim_scale and false shrinks it; it starts false,
    /// so the first swing narrows the badge.
    /// </summary>
    bool anim_scale_tumbler;

    void Update()
    {
        // Integer division: 1920+1080 gives 1000, which is used for the proportional size and the
        // font size.
        scale = (Screen.width + Screen.height) / 3;
        // anim_step shifts the badge right and down by that fraction of the screen while it grows.
        position = new Vector2((Screen.width * (transform.localPosition.x + anim_step)), (Screen.height * (transform.localPosition.y + anim_step)));
        if (proporce)
        {
            // At the final anim_step of 0.15, the size is 2.5 times the base.
            size = new Vector2(scale * transform.localScale.x, scale * transform.localScale.y) * (1 + anim_step * 10);
        }
        else
        {
            size = new Vector2((Screen.width * transform.localScale.x), (Screen.height * transform.localScale.y)) * (1 + anim_step * 10);
        }
        // Centered horizontally on position.x; as anim_scale moves between -1 and 1, the width
        // passes through zero to negative and back.
        rect = new Rect(position.x - (size.x / 2 * anim_scale), position.y, size.x * anim_scale, size.y);
        font_pos = new Vector2(size.x * font_position.x, size.y * font_position.y);

        if (gui_style != null && gui_style.wordWrap)
        {
            // With word wrap on, the label box is limited to a fraction of the badge size.
            gui_style.fixedWidth = size.x * text_max_size.x;
            gui_style.fixedHeight = size.y * text_max_size.y;
        }

        if (step == EnumStep.anim)
        {
            if (anim_scale_tumbler)
            {
                // At 4 per second, one swing from 1 to -1 takes about half a second.
                anim_scale += Time.deltaTime * 4f;
                if (anim_scale >= 1)
                {
                    anim_scale_tumbler = !anim_scale_tumbler;
                }
            }
            else
            {
                anim_scale -= Time.deltaTime * 4f;
                if (anim_scale <= -1)
                {
                    anim_scale_tumbler = !anim_scale_tumbler;
                }
            }


            // Reaches 0.15 after about 1.5 seconds.
            anim_step += Time.deltaTime / 10f;
            if (anim_step >= 0.15f)
            {
                anim_scale = 1;
                step = EnumStep.end;
                // Reset runs after 3 seconds unless Play cancels it first.
                Invoke("Reset", 3);
            }
        }
    }

    public void Play(int _rank)
    {
        enabled = true;
        // Cancels a pending Reset from an earlier rank so that it cannot hide this one.
        CancelInvoke("Reset");
        // _rank must be a valid index into the game's rank array.
        texture = script_windows.script_game.rank[_rank].image;
        text = script_windows.script_game.rank[_rank].name;
        gui_style.normal.textColor = script_windows.script_game.rank[_rank].color;
        step = EnumStep.anim;
        anim_scale = 1;
        anim_step = 0;
        GetComponent<AudioSource>().Play();
    }

    void Reset()
    {
        enabled = false;
        step = EnumStep.start;
        anim_scale = 1;
        anim_step = 0;
    }

    void OnGUI()
    {
        float shadowdif = ((Screen.width + Screen.height) * 0.0005f) * shadow_size;

        GUI.depth = depth;
        Color color2 = color;
        // alpha affects only the texture, because the text color is set separately below.
        color2.a = alpha;
        GUI.color = color2;
        if (texture)
        {
            GUI.DrawTexture(rect, texture);
        }

        GUI.color = Color.white;
        //шрифтом текст
        if (gui_style != null)
        {
            if (step == EnumStep.end)
            {
                // scale already holds the integer (width+height)/3, so 1000 gives
                // 10*(1+font_size).
                gui_style.fontSize = ((int)((scale / 100) * (1 + font_size)));

                if (Shadow)
                {
                    GUI.color = color_shadow;
                    GUI.Label(new Rect(rect.position.x + font_pos.x + shadowdif, rect.position.y + font_pos.y + shadowdif, rect.width, rect.height), text, gui_style);
                }
                GUI.color = Color.white;
                GUI.Label(new Rect(rect.position.x + font_pos.x, rect.position.y + font_pos.y, rect.width, rect.height), text, gui_style);
            }
        }
    }
}
