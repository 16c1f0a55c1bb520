using UnityEngine;

public class sc_windows : MonoBehaviour {
	public sc_net_work script_network;
	public sc_game script_game;

	public Transform[] window;

	public GameObject window_help;
	public gui_label help_label;
	public string[] help_text;

	// Only one window is shown at a time.
	public void OpenWindow(int _window){
		for (int a = 0; a < window.Length; a++) {
			if (window [a]) {
				window [a].gameObject.SetActive (false);
			}
		}
		window [_window].gameObject.SetActive (true);
		if (window [_window].GetComponent<win_bf_personage> ()) {
			window [_window].GetComponent<win_bf_personage> ().Activate ();
		}
		if (window [_window].GetComponent<win_winner> ()) {
			window [_window].GetComponent<win_winner> ().Activate ();
		}
	}

	public void OpenWindowHelp(int _help, float _time, Texture2D _image){
		help_label.text = help_text [_help];
		help_label.texture = _image;
		window_help.SetActive (true);
		Invoke ("CloseWindowHelp", _time);
	}

	void CloseWindowHelp(){
		window_help.SetActive (false);
	}
}
