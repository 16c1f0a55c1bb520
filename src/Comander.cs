/*
 * Routes one button press to whichever of several components sit on this GameObject; each check is
 * independent, so more than one action can run.
 */
using UnityEngine;

public class Comander : MonoBehaviour {
    void Start() {
    }

    void Update() {
    }

    public void Button() {
        if (GetComponent<sc_man_comp>()) GetComponent<sc_man_comp>().Create();
        if (GetComponent<sc_game>()) GetComponent<sc_game>().AddWeaponClass();

        // Copies rank into sc_menu_new from the sc_game on a child named Game, and does nothing
        // unless both exist.
        if (GetComponent<sc_menu_new>() && transform.Find("Game")) if(transform.Find("Game").GetComponent<sc_game>()) GetComponent<sc_menu_new>().rank = transform.Find("Game").GetComponent<sc_game>().rank;
    }
}
