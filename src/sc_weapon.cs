using UnityEngine;
using System.Collections.Generic;

public class sc_weapon : MonoBehaviour {
	public List<ClassWeapon> weapon = new List<ClassWeapon>();
	public int select_num;

	/// <summary>
	/// Adds a copy of the game's weapon _index; -1 keeps its own bullets or clips.
	/// </summary>
	public void AddWeapon(int _index, int _bullets, int _clips){
		ClassWeapon weaponGame = GameObject.Find ("Game").GetComponent<sc_game> ().weapon [_index];
		ClassWeapon weaponTemp = new ClassWeapon ();
		weaponTemp.index = weaponGame.index;
		weaponTemp.name = weaponGame.name;
		weaponTemp.image = weaponGame.image;
		weaponTemp.price = weaponGame.price;
		weaponTemp.bullet_type = weaponGame.bullet_type;
		weaponTemp.bullets = weaponGame.bullets;
		weaponTemp.clips = weaponGame.clips;
		if (_bullets != -1) {
			weaponTemp.bullets = _bullets;
		}
		if (_clips != -1) {
			weaponTemp.clips = _clips;
		}
		weapon.Add (weaponTemp);
	}

	public void SelectWeapon(int _num){
		select_num = _num;
	}
}
