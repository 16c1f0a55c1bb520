using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ClassWeapon {
	public int index;
	public string name;
	public Texture2D image;
	public int price;
	public int bullet_type;
	public int bullets;
	public int clips;
}

[System.Serializable]
public class ClassArmor {
	public int index;
	public string name;
	public Texture2D image;
	public int price;
}

[System.Serializable]
public class ClassTakeObject {
	public int index;
	public string name;
	public Texture2D image;
	public int price;
}

[System.Serializable]
public class ClassBulletType {
	public Texture2D image;
	public int price;
}

[System.Serializable]
public class ClassRank {
	public string name;
	public Texture2D image;
	public Color color = Color.white;
	public int next_rank_score;
}

public class sc_game : MonoBehaviour {
	public ClassWeapon[] weapon = new ClassWeapon[0];
	public ClassArmor[] armor;
	public ClassTakeObject[] take_object;
	public ClassBulletType[] bullet_type;
	public ClassRank[] rank;

	public bool multiplayer;

	// One bar texture per 4.16 percent of a control point's progress.
	public Texture2D[] tex_controll_point_bar = new Texture2D[25];

	// The soldiers in play.
	public List<sc_man> man = new List<sc_man>();

	public void AddWeaponClass(){
		ClassWeapon weaponTemp = new ClassWeapon ();
		// The index of a weapon is its place in the list.
		weaponTemp.index = weapon.Length;
		System.Array.Resize (ref weapon, weapon.Length + 1);
		weapon [weaponTemp.index] = weaponTemp;
	}

	public void SetControllPoint(sc_controll_point _point){
		// The point's spawn areas serve the team that owns it.
		for (int a = 0; a < _point.spawn_area.Length; a++) {
			_point.spawn_area [a].team = _point.current_team;
		}
	}
}
