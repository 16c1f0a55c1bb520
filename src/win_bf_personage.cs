/*
 * Runs a loadout screen shown before spawning. On it the player picks a team country, cycles
 * through that country's character models, buys weapons, clips, grenades, armor, helmet, backpack
 * and items, then starts play. Update polls flags that the gui components set, clears each flag,
 * and charges money through CheckMoney and AddMoney before writing the purchase into
 * script_network.player_current_info. Activate must run first: it builds the country list and sets
 * current_country through SelectCountry, which every shop branch indexes. After any change,
 * UpdateDownPanel redraws the equipped-items strip and UpdateBulletButton shows or hides the buy
 * buttons from that same player info.
 */
using UnityEngine;

public class win_bf_personage : MonoBehaviour {
	[SerializeField] public sc_net_work script_network=null;
	[SerializeField] public sc_game script_game=null;
	[SerializeField] public AudioSource audio_source=null;
	/// <summary>
	/// Shop windows indexed by window_index: 0-2 are weapon slots, 3 grenades, 4 armor, 5 helmet, 6
	/// items, and 10 is the closed state. shop_inventory, but_close, but_buy and but_buy_bullets
	/// share this index, and Update reads them at window_index 10 too, so each array needs at least
	/// 11 entries; unused entries may stay unassigned.
	/// </summary>
	[SerializeField] private Transform [] window=null;
	[SerializeField] private gui_inventory_simple [] shop_inventory=null;
	[SerializeField] private gui_button [] but_close=null;
	[SerializeField] private gui_button [] but_buy=null;
	[SerializeField] private gui_button [] but_buy_bullets=null;
	/// <summary>
	/// Placeholder images for the seven down panel entries, shown when the matching slot is empty.
	/// </summary>
	[SerializeField] private Texture2D [] down_panel_empty=null;
	/// <summary>
	/// Index 0 plays on a weapon or grenade purchase, 1 on a clip, and 2 on armor, helmet, backpack
	/// or an item.
	/// </summary>
	[SerializeField] private AudioClip [] sound=null;	
	/// <summary>
	/// Drawn in empty clip and grenade mini slots from index 3 on.
	/// </summary>
	[SerializeField] private Texture2D texture_backpack=null;	
	[SerializeField] private Texture2D white_flag=null;

	[SerializeField] private gui_inventory_simple country_list=null;
	[SerializeField] private gui_label lad_money=null;

	[SerializeField] private gui_label rank=null;
	[SerializeField] private gui_bar bar_rank_score=null;
	
	[SerializeField] private gui_button but_play=null;
	[SerializeField] private gui_button but_next_man=null;
	[SerializeField] private gui_button but_prev_man=null;

	[SerializeField] private gui_button but_backpack=null;
	[SerializeField] private gui_down_panel down_panel=null;
	[SerializeField] private Transform arrows=null;
	[SerializeField] private Transform man_point=null;
	 

	/// <summary>
	/// Current shop window; 10 means all shop windows are hidden.
	/// </summary>
	public int window_index = 0;

	/// <summary>
	/// Index into current_country.man; CreateMan wraps it when it runs past either end.
	/// </summary>
	public int current_man = 0;

	/// <summary>
	/// Preview character instance; CreateMan destroys it and replaces it each time.
	/// </summary>
	private sc_man script_man=null;


	ClassCountry current_country=null;
	/// <summary>
	/// Makes LoadCountries build the list only once, even when Activate is called again.
	/// </summary>
	private bool load_countries = false;
	void Start () {
	}

	void Update () {
		lad_money.text = script_network.money+script_network.money_plus+" $";
		
			// A click on the equipped strip opens the shop window for that slot, because slot and
			// window share the same index.
			if (down_panel.select){
				down_panel.select = false;
				OpenWindows (down_panel.select_num);
			}
		if (but_buy[window_index] && but_buy[window_index].down_pressed){
        		but_buy[window_index].down_pressed=false;
			if (window_index<=2){
				// The selected list row goes through current_country.weapon[slot].value to a
				// global weapon index, the same array OpenWindows used to fill the list.
				ClassWeapon weapon = script_game.weapon[current_country.weapon[window_index].value[shop_inventory[window_index].select_num]];
				if (script_network.CheckMoney(weapon.price, true)){					
					script_network.AddMoney(-weapon.price, 0, false, true, 10000);
					PlaySound (0);
					// For slots 1 and 2 the preview is armed only if slot 2 is empty, or if this
					// buy puts a different weapon into slot 2. Buying for slot 1 while slot 2 is
					// filled leaves the preview holding the slot 2 weapon, which matches the
					// preference in CreateMan.
					if (window_index==1||window_index==2){
						if (script_network.player_current_info.weapon[2].weapon==0 || window_index==2&&script_network.player_current_info.weapon[2].weapon!=weapon.index){
							script_man.script_weapon.AddWeapon (weapon.index, -1, -1);
							script_man.script_weapon.SelectWeapon(script_man.script_weapon.weapon.Count-1);
						}
					}
                    script_network.player_current_info.weapon[window_index].weapon = weapon.index;
				}
			}else if (window_index==3){
				// Without a backpack, grenade slots 0-3 are the limit: once grenade[3] is filled a
				// help window opens instead of a sale.
				if (script_network.player_current_info.backpack==0&&script_network.player_current_info.grenade[3]>0){
					script_network.script_windows.OpenWindowHelp (1, 1, null); // can't buy
				}else{
					ClassWeapon weapon = script_game.weapon[current_country.weapon[window_index].value[shop_inventory[window_index].select_num]];
					if (script_network.CheckMoney(weapon.price, true)){					
						script_network.AddMoney(-weapon.price, 0, false, true, 10000);
						PlaySound (0);
						// The grenade goes into the first slot holding 0.
						for (int i=0; i<script_network.player_current_info.grenade.Length; i++){
							if (script_network.player_current_info.grenade[i]==0){
								script_network.player_current_info.grenade[i] = weapon.index;
								break;
							}
						}
					}
				}
			}else if (window_index==4){
				ClassArmor armor = script_game.armor[current_country.armor[shop_inventory[window_index].select_num]];
				if (script_network.CheckMoney(armor.price, true)){					
					script_network.AddMoney(-armor.price, 0, false, true, 10000);
					PlaySound (2);
					// Armor is set on both the preview and the player info, and health returns to
					// 100. Buying the same armor again therefore repairs it, and
					// UpdateBulletButton offers this while health is below 100.
					script_man.armor=script_network.player_current_info.armor = armor.index;
					script_network.player_current_info.armor_health = 100;
				}
			}else if (window_index==5){
				ClassArmor helmet = script_game.armor[current_country.helmet[shop_inventory[window_index].select_num]];
				if (script_network.CheckMoney(helmet.price, true)){					
					script_network.AddMoney(-helmet.price, 0, false, true, 10000);
					PlaySound (2);
					script_man.helmet=script_network.player_current_info.helmet = helmet.index;
					script_network.player_current_info.helmet_health = 100;
				}
			}else if (window_index==6){
				// Items can't be bought at all until a backpack is owned.
				if (script_network.player_current_info.backpack==0){
					script_network.script_windows.OpenWindowHelp (1, 1, null); // can't buy
				}else{
					ClassTakeObject take_object = script_game.take_object[current_country.inventory[shop_inventory[window_index].select_num]];
					if (script_network.CheckMoney(take_object.price, true)){					
						script_network.AddMoney(-take_object.price, 0, false, true, 10000);
						PlaySound (2);
						for (int i=0; i<script_network.player_current_info.inventory.Length; i++){
							if (script_network.player_current_info.inventory[i]==0){
								script_network.player_current_info.inventory[i] = take_object.index;
								break;
							}
						}
					}
				}
			}
			// Both refreshes run after any buy press, even a refused one.
			UpdateDownPanel();
			UpdateBulletButton();
        	}
		if (but_buy_bullets[window_index] && but_buy_bullets[window_index].down_pressed){
        		but_buy_bullets[window_index].down_pressed=false;
			// Clips are capped by the number of mini slots in this slot's panel entry. Without a
			// backpack the cap is 3. Example: with 6 mini slots and no backpack, clips 0, 1 and 2
			// can each be raised, and a fourth is refused; with a backpack the count can reach 6.
			if (script_network.player_current_info.weapon[window_index].clips<down_panel.objects[window_index].mini_object.Count){
				if (script_network.player_current_info.backpack==0 && script_network.player_current_info.weapon[window_index].clips>=3){
					script_network.script_windows.OpenWindowHelp (1, 1, null); // can't buy
				}else{
					ClassWeapon weapon = script_game.weapon[current_country.weapon[window_index].value[shop_inventory[window_index].select_num]];
					// The clip price comes from the bullet type of the weapon equipped in the
					// slot, not from the row selected in the list.
					ClassBulletType bullet = script_game.bullet_type[script_game.weapon[script_network.player_current_info.weapon[window_index].weapon].bullet_type];
					if (script_network.CheckMoney(bullet.price, true)){					
						script_network.AddMoney(-bullet.price, 0, false, true, 10000);
						PlaySound (1);
						script_network.player_current_info.weapon[window_index].clips++;
						UpdateDownPanel();
						UpdateBulletButton();

					}
				}
			}
		}		
		if (but_backpack.down_pressed){
        		but_backpack.down_pressed=false;

				// The backpack is the armor entry named by current_country.backpack. The button is
				// hidden once one is owned, so this runs only while backpack is 0.
				ClassArmor backpack = script_game.armor[current_country.backpack];
				if (script_network.CheckMoney(backpack.price, true)){					
					script_network.AddMoney(-backpack.price, 0, false, true, 10000);
					PlaySound (2);
					script_man.back_pack = script_network.player_current_info.backpack = backpack.index;
					UpdateBulletButton();
				}
		}
		// A new list selection only refreshes the buttons, because buy visibility compares the
		// selected row with the equipped item.
		if (shop_inventory[window_index] && shop_inventory[window_index].selected){
			shop_inventory[window_index].selected = false;
			UpdateBulletButton();
		}
		if (country_list.selected){
			country_list.selected = false;
			// Selecting the current team again does nothing. Otherwise both player info records
			// get the new team before ResetPlayerInfo, and SelectCountry rebuilds current_country
			// and the preview.
			if (script_network.player_current_info.team != country_list.select_num){
				script_network.player_current_info.team = country_list.select_num;
				script_network.my_player_info.team = country_list.select_num;
				script_network.ResetPlayerInfo();
				SelectCountry();
			}


		}
		if (but_next_man.down_pressed){
			but_next_man.down_pressed = false;
			current_man++;
			CreateMan();
		}
		if (but_prev_man.down_pressed){
			but_prev_man.down_pressed = false;
			current_man--;
			CreateMan();
		}
		if (but_play.down_pressed){
			but_play.down_pressed = false;
			// Stores the global man id, not the local index. XProMod then opens window 3 and CSMod
			// spawns and opens window 0; any other mod stays on this screen.
			script_network.current_man = current_country.man[current_man];
			if (script_network.type_mod==sc_net_work.EnumMod.XProMod){
				script_network.script_windows.OpenWindow(3);
			}else if (script_network.type_mod==sc_net_work.EnumMod.CSMod){
				script_network.SpawnMe(false, 0);
				script_network.script_windows.OpenWindow(0);
			}
		}
		if (but_close[window_index] && but_close[window_index].down_pressed){
        		but_close[window_index].down_pressed=false;
			// Closing goes to window 10, which hides every shop window.
			OpenWindows (10);
		}
	}

	public void Activate(){
		LoadCountries();		
		// SelectCountry has to run before UpdateBulletButton, since the latter reads
		// current_country.
		SelectCountry();
		UpdateBulletButton();
		
		rank.texture = script_game.rank[script_network.rank].image;
		rank.text = script_game.rank[script_network.rank].name;
		rank.gui_style.normal.textColor = script_game.rank[script_network.rank].color;
		// The bar fills from the rank score toward the next rank threshold. At the last rank there
		// is no next threshold, so the bar is disabled.
		bar_rank_score.count_0 = script_game.rank[script_network.rank].next_rank_score;
		bar_rank_score.count_1 = script_network.rank_score;
		bar_rank_score._color1 = script_game.rank[script_network.rank].color;

		if (script_network.rank>=script_game.rank.Length-1)
			bar_rank_score.enabled = false;
	}
	/// <summary>
	/// Adds one entry per team of the current game mode, in team order. country_list.select_num is
	/// therefore the team index that Update writes into player info.
	/// </summary>
	void LoadCountries(){
		if (load_countries)
			return;
		load_countries = true;
		country_list.Reset();
		 country_list.scale.x = script_network.game.game_mod[(int)script_network.type_mod].team.Length;
		for (int i = 0; i<script_network.game.game_mod[(int)script_network.type_mod].team.Length; i++){
			ClassCountry country = script_network.country[script_network.game.game_mod[(int)script_network.type_mod].team[i].country];
			ClassISObject _object = new ClassISObject();
			_object.image = country.flag;
			_object.text_0 = country.country_name;
			_object.color = script_network.game.game_mod[(int)script_network.type_mod].team[i].color;
			country_list.objects.Add(_object);
		}
	}
	/// <summary>
	/// Hides every window, then shows the requested one if it is assigned. For shop windows it
	/// refills the list from current_country, so row order matches the id array that Update later
	/// indexes with select_num.
	/// </summary>
	void OpenWindows(int _window){
		window_index = _window;
		for (int i=0; i<window.Length; i++){
			if (window[i]) 
				window[i].gameObject.SetActive(false);
		}
		if (window[_window]) 
			window[_window].gameObject.SetActive(true);
		if (_window!=10){
			shop_inventory[_window].Reset();
			// Windows 0 to 3 all read current_country.weapon[_window].value, so grenades are
			// weapon entry 3.
			if (_window<=3){
				if (shop_inventory[_window]){
					int [] weapon = current_country.weapon[_window].value;
					for (int i=0; i<weapon.Length; i++){
						ClassISObject _object =new ClassISObject ();
						_object.image = script_game.weapon[weapon[i]].image;
						_object.price = script_game.weapon[weapon[i]].price;
						_object.text_0 = script_game.weapon[weapon[i]].name;
						shop_inventory[_window].objects.Add (_object);
					}
				}
			}else if (_window==4){
				if (shop_inventory[_window]){
					int [] armor = current_country.armor;
					for (int i=0; i<armor.Length; i++){
						ClassISObject _object =new ClassISObject ();
						_object.image = script_game.armor[armor[i]].image;
						_object.price = script_game.armor[armor[i]].price;
						_object.text_0 = script_game.armor[armor[i]].name;
						shop_inventory[_window].objects.Add (_object);
					}
				}
			}else if (_window==5){
				if (shop_inventory[_window]){
					int [] helmet = current_country.helmet;
					for (int i=0; i<helmet.Length; i++){
						ClassISObject _object =new ClassISObject ();
						_object.image = script_game.armor[helmet[i]].image;
						_object.price = script_game.armor[helmet[i]].price;
						_object.text_0 = script_game.armor[helmet[i]].name;
						shop_inventory[_window].objects.Add (_object);
					}
				}
			}else if (_window==6){
				if (shop_inventory[_window]){
					int [] inventory = current_country.inventory;
					for (int i=0; i<inventory.Length; i++){
						ClassISObject _object =new ClassISObject ();
						_object.image = script_game.take_object[inventory[i]].image;
						_object.price = script_game.take_object[inventory[i]].price;
						_object.text_0 = script_game.take_object[inventory[i]].name;
						shop_inventory[_window].objects.Add (_object);
					}
				}
			}
		}
		UpdateBulletButton();
	}

	/// <summary>
	/// Rebuilds the seven strip entries from player info. Each weapon slot shows its weapon or
	/// placeholder, and mini slots below the clip count show the bullet image. Example with clips 2
	/// and six mini slots: bullet, bullet, null, backpack, backpack, backpack.
	/// </summary>
	void UpdateDownPanel(){
		ClassSLObject current_object = down_panel.objects[0];
		ClassPlayerInfoWeapon current_weapon = script_network.player_current_info.weapon[0];
		if (current_weapon.weapon==0){
			current_object.image = down_panel_empty[0];
		}else{
			current_object.image = script_game.weapon[current_weapon.weapon].image;			
		}
		for (int i=0; i<current_object.mini_object.Count; i++){
			if (i<current_weapon.clips)
				current_object.mini_object[i]=script_game.bullet_type[script_game.weapon[current_weapon.weapon].bullet_type].image;
			else if (i>=3){
				current_object.mini_object[i]=texture_backpack;
			}else{
				current_object.mini_object[i]=null;
			}
		}
		current_object = down_panel.objects[1];
		current_weapon = script_network.player_current_info.weapon[1];
		if (current_weapon.weapon==0){
			current_object.image = down_panel_empty[1];
		}else{
			current_object.image = script_game.weapon[current_weapon.weapon].image;			
		}
		for (int i=0; i<current_object.mini_object.Count; i++){
			if (i<current_weapon.clips)
				current_object.mini_object[i]=script_game.bullet_type[script_game.weapon[current_weapon.weapon].bullet_type].image;
			else if (i>=3){
				current_object.mini_object[i]=texture_backpack;
			}else{
				current_object.mini_object[i]=null;
			}
		}
		current_object = down_panel.objects[2];
		current_weapon = script_network.player_current_info.weapon[2];
		if (current_weapon.weapon==0){
			current_object.image = down_panel_empty[2];
		}else{
			current_object.image = script_game.weapon[current_weapon.weapon].image;			
		}
		for (int i=0; i<current_object.mini_object.Count; i++){
			if (i<current_weapon.clips)
				current_object.mini_object[i]=script_game.bullet_type[script_game.weapon[current_weapon.weapon].bullet_type].image;
			else if (i>=3){
				current_object.mini_object[i]=texture_backpack;
			}else{
				current_object.mini_object[i]=null;
			}
		}
		// grenade[0] sets the main image and grenade[i+1] fills mini slot i, so mini_object.Count
		// must stay below grenade.Length.
		current_object = down_panel.objects[3];
		if (script_network.player_current_info.grenade[0]==0){
			current_object.image = down_panel_empty[3];
		}else{
			current_object.image = script_game.weapon[script_network.player_current_info.grenade[0]].image;			
		}
		for (int i=0; i<current_object.mini_object.Count; i++){
			if (script_network.player_current_info.grenade[i+1]>0)
				current_object.mini_object[i]=script_game.weapon[script_network.player_current_info.grenade[i+1]].image;
			else if (i>=3){
				current_object.mini_object[i]=texture_backpack;
			}else{
				current_object.mini_object[i]=null;
			}
		}
		current_object = down_panel.objects[4];
		if (script_network.player_current_info.armor==0){
			current_object.image = down_panel_empty[4];
		}else{
			current_object.image = script_game.armor[script_network.player_current_info.armor].image;
		}
		// For armor and helmet the bar shows remaining health instead of mini slots.
		current_object.bar = script_network.player_current_info.armor_health;
		current_object = down_panel.objects[5];
		if (script_network.player_current_info.helmet==0){
			current_object.image = down_panel_empty[5];
		}else{
			current_object.image = script_game.armor[script_network.player_current_info.helmet].image;
		}
		current_object.bar = script_network.player_current_info.helmet_health;
		current_object = down_panel.objects[6];
		// Items use the same offset as grenades, inventory[0] as the main image and inventory[i+1]
		// in mini slot i, with no backpack marker.
		if (script_network.player_current_info.inventory[0]==0){
			current_object.image = down_panel_empty[6];
		}else{
			current_object.image = script_game.take_object[script_network.player_current_info.inventory[0]].image;
		}
		for (int i=0; i<current_object.mini_object.Count; i++){
			if (script_network.player_current_info.inventory[i+1]>0)
				current_object.mini_object[i]=script_game.take_object[script_network.player_current_info.inventory[i+1]].image;
			else{
				current_object.mini_object[i]=null;
			}
		}
	}


	/// <summary>
	/// Sets which buy buttons are visible for the current window, plus the backpack button.
	/// </summary>
	void UpdateBulletButton(){
		if (window_index<=2){
			// The clip button's container appears only when the slot holds a weapon and it has
			// fewer than 6 clips. Its label and price are refreshed either way.
			if (script_network.player_current_info.weapon[window_index].weapon>0 && script_network.player_current_info.weapon[window_index].clips<6){
				but_buy_bullets[window_index].transform.parent.gameObject.SetActive(true);			
			}else{
				but_buy_bullets[window_index].transform.parent.gameObject.SetActive(false);			
			}
			but_buy_bullets[window_index].transform.parent.Find ("lab_bullets").GetComponent<gui_label>().texture = script_game.bullet_type[script_game.weapon[script_network.player_current_info.weapon[window_index].weapon].bullet_type].image;
			but_buy_bullets[window_index].text = script_game.bullet_type[script_game.weapon[script_network.player_current_info.weapon[window_index].weapon].bullet_type].price+" $";
		}else{
			if (but_buy_bullets[window_index])
				but_buy_bullets[window_index].transform.parent.gameObject.SetActive(false);
		}

		if (window_index<=2){
			// A weapon's buy button is hidden only when the selected row is already equipped in
			// that slot.
			if (script_network.player_current_info.weapon[window_index].weapon != current_country.weapon[window_index].value[shop_inventory[window_index].select_num]){
				but_buy[window_index].gameObject.SetActive(true);
			}else{
				but_buy[window_index].gameObject.SetActive(false);
			}
		}else if (window_index==3){
			// Grenades and items stay buyable while their last slot is still 0.
			if (script_network.player_current_info.grenade[script_network.player_current_info.grenade.Length-1]==0){
				but_buy[window_index].gameObject.SetActive(true);
			}else{
				but_buy[window_index].gameObject.SetActive(false);
			}
		}else if (window_index==4){
			if (script_network.player_current_info.armor != current_country.armor[shop_inventory[window_index].select_num]||script_network.player_current_info.armor_health<100){
				but_buy[window_index].gameObject.SetActive(true);
			}else{
				but_buy[window_index].gameObject.SetActive(false);
			}
		}else if (window_index==5){
			if (script_network.player_current_info.helmet != current_country.helmet[shop_inventory[window_index].select_num]||script_network.player_current_info.helmet_health<100){
				but_buy[window_index].gameObject.SetActive(true);
			}else{
				but_buy[window_index].gameObject.SetActive(false);
			}
		}else if (window_index==6){
			if (script_network.player_current_info.inventory[script_network.player_current_info.inventory.Length-1]==0){
				but_buy[window_index].gameObject.SetActive(true);
			}else{
				but_buy[window_index].gameObject.SetActive(false);
			}
		}else if (but_buy[window_index]){
				but_buy[window_index].gameObject.SetActive(true);
		}

		// The backpack button shows the price of this country's backpack until one is owned.
		if (script_network.player_current_info.backpack==0){
			but_backpack.gameObject.SetActive(true);
			but_backpack.text = script_game.armor[current_country.backpack].price+" $";
		}else{
			but_backpack.gameObject.SetActive(false);
		}
		
	}

	public void CreateMan(){
		// Wraps around: an index equal to man.Length becomes 0, and -1 becomes man.Length-1.
		if (current_man>=current_country.man.Length){
			current_man = 0;
		}else if (current_man<0){
			current_man = current_country.man.Length-1;
		}

		if (script_man)
			Destroy(script_man.gameObject);
		// The prefab is loaded from Resources the first time and cached in man_res, so later
		// switches reuse it.
		if (!script_network.man_res[current_country.man[current_man]].transform)
			script_network.man_res[current_country.man[current_man]].transform = Resources.Load (script_network.man_res[current_country.man[current_man]].name, typeof(Transform)) as Transform;
		Transform man = Instantiate (script_network.man_res[current_country.man[current_man]].transform, man_point.position, man_point.rotation);
		man.parent = transform;
		script_man = man.GetComponent<sc_man>();
		script_man.armor = script_network.player_current_info.armor;
		script_man.helmet = script_network.player_current_info.helmet;
		script_man.back_pack = script_network.player_current_info.backpack;
		// The preview is made kinematic and loses its PhotonView and sc_man_network, so it takes
		// no part in physics or networking.
		man.GetComponent<Rigidbody>().isKinematic = true;
		Destroy (man.GetComponent<PhotonView>());
		Destroy (man.GetComponent<sc_man_network>());
		// The preview holds the slot 2 weapon if there is one, otherwise the slot 1 weapon,
		// otherwise nothing.
		if (script_network.player_current_info.weapon[2].weapon>0){
			script_man.script_weapon.AddWeapon (script_network.player_current_info.weapon[2].weapon, -1, -1);
			script_man.script_weapon.SelectWeapon(script_man.script_weapon.weapon.Count-1);
		}else if (script_network.player_current_info.weapon[1].weapon>0){
			script_man.script_weapon.AddWeapon (script_network.player_current_info.weapon[1].weapon, -1, -1);
			script_man.script_weapon.SelectWeapon(script_man.script_weapon.weapon.Count-1);
		}
	}
	/// <summary>
	/// Resolves team index to game mode team to country and stores the country on the network
	/// script too. current_man is kept as it is, and CreateMan wraps it if the new country has
	/// fewer models.
	/// </summary>
	void SelectCountry(){
		script_network.current_country = current_country = script_network.country[script_network.game.game_mod[(int)script_network.type_mod].team[script_network.player_current_info.team].country];
		// Arrows are shown only when there is more than one model to cycle through.
		if (current_country.man.Length>1){
			arrows.gameObject.SetActive(true);
		}else{
			arrows.gameObject.SetActive(false);
		}
	   	CreateMan();
		UpdateDownPanel();
		UpdateBulletButton();
	}

	void PlaySound(int _sound){
		audio_source.clip = sound[_sound];
		audio_source.Play();
	}
}
