using UnityEngine;

[System.Serializable]
public class ClassLanguage {
	// One translation per language.
	public string[] text;
}

public class sc_language : MonoBehaviour {
	public int language;
}
