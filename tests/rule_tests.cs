// The rules, branches and error paths those tests rest on, related cases grouped.
using System.Linq;
using UnityEngine;
using Xunit;

public class rule_tests : scene_test
{
	static void Place(string _name, float _x, float _z)
	{
		// Only x and z are set; y is pinned to 0.
		GameObject.Find(_name).transform.position = new Vector3(_x, 0, _z);
	}

	// The capture loop runs after each count of soldiers, which comes every 5 s.
	static void Until(System.Func<bool> _done)
	{
		// The loop is capped at 3000 frames, and the condition is checked again afterwards, so a
		// timeout fails the test instead of passing silently.
		for (int i = 0; i < 3000 && !_done(); i++) Host.Frame();
		Assert.True(_done());
	}

	[Fact]
	public void ControlPointCapture()
	{
		sc_controll_point point = scene.point;
		point.procent = 1;
		Place("Bot_N1", 50, 50);
		Place("Bot_N2", 51, 50);
		// Bot_N2 stands at the point but is marked dead, so it is expected not to count. Bot_S2 at
		// z 59.9 is 9.9 from the others and still counts.
		Find<sc_man>("Bot_N2").death = true;
		Place("Bot_S1", 50, 51);
		Place("Bot_S2", 50, 59.9f);
		Until(() => point.current_team != -1);
		Assert.Equal(1, point.current_team);
		// The counts are 1 North (only the living bot) and 2 South, so South (team 1) takes the
		// point and procent starts again from 0.
		Assert.Equal(new[] { 1, 2 }, point.near_mans.Select(team => team.man.Count));
		Assert.Equal(0f, point.procent);

		// At z 60.5, Bot_S2 is 10.5 away and is expected to drop out of the count. With one
		// soldier per side, procent still rises within ten frames.
		Place("Bot_S2", 50, 60.5f);
		Until(() => point.near_mans[1].man.Count == 1);
		Frames(10);
		Assert.True(point.procent > 0);

		Find<sc_man>("Bot_N2").death = false;
		Until(() => point.current_team == 0);
		// Starting from 99.99, one frame caps procent at exactly 100.
		point.procent = 99.99f;
		Frames(1);
		Assert.Equal(100f, point.procent);

		ClassCPVehicle place = point.vehicle_place[0];
		place.vehicle = Object.Instantiate(scene.network.country[0].vehicle[0], place.spawn_point.position, Quaternion.identity).GetComponent<sc_vehicle>();
		// Reset clears both teams and sets procent to 100. A vehicle already at the place is still
		// there 110 frames later, but gone within 200 more.
		point.Reset();
		Assert.Equal((-1, -1, 100f), (point.current_team, point.attack_team, point.procent));
		Frames(110);
		Assert.True(place.vehicle);
		Frames(200);
		Assert.False(place.vehicle);
	}

	[Fact]
	public void PointVehicleWaitsAndReturns()
	{
		ClassCPVehicle place = scene.point.vehicle_place[0];
		scene.point.current_team = 0;
		// A North vehicle left at (55, 52) blocks the spawn. The place's collider appears, and the
		// jeep spawns only after the blocker is destroyed.
		GameObject blocker = Object.Instantiate(scene.network.country[0].vehicle[0], new Vector3(55, 0, 52), Quaternion.identity).gameObject;
		Until(() => place.script_collider);
		Frames(10);
		Assert.False(place.script_collider.vehicle);
		Object.Destroy(blocker);
		Until(() => place.vehicle);

		sc_vehicle vehicle = place.vehicle;
		vehicle.health = 10;
		float[] away = { 80, 64, 80 };
		for (int test = 0; test < 3; test++)
		{
			vehicle.place[0].man = test == 0 ? Find<sc_man>("Bot_N1") : null;
			vehicle.transform.position = new Vector3(away[test], 0, 50);
			for (int check = 0; check < 5; check++) scene.point.gameObject.SendMessage("ReSpawnVehicle");
			Assert.Equal(away[test], vehicle.transform.position.x);
		}
		// A sixth check on the empty vehicle at x 80 brings it back to the spawn point and
		// restores health from 10 to 100.
		scene.point.gameObject.SendMessage("ReSpawnVehicle");
		Assert.Equal(place.spawn_point.position, vehicle.transform.position);
		Assert.Equal(100, vehicle.health);
	}

	[Fact]
	public void PointSyncIgnoresBadValues()
	{
		scene.game.multiplayer = true;
		sc_controll_point client = Object.Instantiate(scene.point, new Vector3(500, 0, 500), Quaternion.identity);
		client.procent = 30;
		client.current_team = 1;
		client.attack_team = 0;
		PhotonView master_view = scene.point.GetComponent<PhotonView>(), client_view = client.GetComponent<PhotonView>();
		scene.point.procent = float.NaN;
		scene.point.current_team = 2;
		scene.point.attack_team = -2;
		// A message carrying NaN, team 2 and attack team -2 is dropped as a whole, so the client
		// keeps 30, 1 and 0.
		Host.Send(master_view, client_view);
		Assert.Equal((30f, 1, 0), (client.procent, client.current_team, client.attack_team));
		scene.point.procent = 150;
		scene.point.current_team = -1;
		// 150 is clamped to 100, and team -1 (no owner) is accepted.
		Host.Send(master_view, client_view);
		Assert.Equal((100f, -1), (client.procent, client.current_team));
	}

	void OpenShop(int _window)
	{
		gui_down_panel panel = Find<gui_down_panel>("down_panel");
		// Selecting a slot on the down panel opens its shop window on the next frame, without a
		// click.
		panel.select_num = _window;
		panel.select = true;
		Host.Frame();
	}

	static void Press(gui_button _button)
	{
		// Setting down_pressed acts as a press for the next frame, without touch coordinates.
		_button.down_pressed = true;
		Host.Frame();
	}

	gui_button Button(string _array, int _window)
	{
		// The loadout's button arrays are fetched by field name and indexed by shop window.
		return Get<gui_button[]>(scene.loadout, _array)[_window];
	}

	[Fact]
	public void ShopRefusesWithoutMoneyOrRoom()
	{
		scene.windows.OpenWindow(1);
		ClassPlayerInfo info = scene.network.player_current_info;
		scene.network.money = 50;
		OpenShop(1);
		Press(Button("but_buy", 1));
		// With 50 money, the purchase is refused: money and the slot are unchanged, and the help
		// window shows the reason.
		Assert.Equal((50, 0, "Not enough money"), (scene.network.money, info.weapon[1].weapon, scene.windows.help_label.text));
		Assert.True(scene.windows.window_help.activeSelf);

		scene.network.money = 1000;
		// The grenade slots, slot 6's item and extra clips beyond 3 all hit the room limit. Each
		// attempt costs nothing and shows the backpack hint. The help window closes again within
		// 60 frames.
		info.grenade = new int[] { 5, 5, 5, 5, 0, 0 };
		info.weapon[0].weapon = 1;
		info.weapon[0].clips = 3;
		foreach (string buy in new[] { "3 but_buy", "6 but_buy", "0 but_buy_bullets" })
		{
			// Each entry's first character is the window number and the rest is the button field,
			// so "3 but_buy" means window 3 and but_buy.
			int window = buy[0] - '0';
			OpenShop(window);
			scene.windows.help_label.text = null;
			Press(Button(buy.Substring(2), window));
			Assert.Equal((1000, "No room: buy a backpack"), (scene.network.money, scene.windows.help_label.text));
		}
		Assert.Equal((0, 0, 3), (info.grenade[4], info.inventory[0], info.weapon[0].clips));
		Frames(60);
		Assert.False(scene.windows.window_help.activeSelf);
	}

	[Fact]
	public void ShopLimitsAndRepairs()
	{
		scene.windows.OpenWindow(1);
		ClassPlayerInfo info = scene.network.player_current_info;
		info.backpack = 3;
		info.weapon[0].weapon = 1;
		// With backpack 3, 5 clips is already the limit: buying bullets changes nothing, and
		// weapon 0's buy button stays hidden.
		info.weapon[0].clips = 5;
		Find<gui_down_panel>("down_panel").objects[0].mini_object.RemoveAt(0);
		OpenShop(0);
		Press(Button("but_buy_bullets", 0));
		Assert.Equal((5, 1000), (info.weapon[0].clips, scene.network.money));
		Assert.False(Button("but_buy", 0).gameObject.activeSelf);

		OpenShop(4);
		Press(Button("but_buy", 4));
		// Armor costs 200 (1000 → 800) and is full at 100, which hides its buy button. At 40
		// health the button returns, and a repair costs another 200 and refills the armor to 100.
		Assert.Equal((1, 100, 800), (info.armor, info.armor_health, scene.network.money));
		Assert.False(Button("but_buy", 4).gameObject.activeSelf);
		info.armor_health = 40;
		OpenShop(4);
		Assert.True(Button("but_buy", 4).gameObject.activeSelf);
		Press(Button("but_buy", 4));
		Assert.Equal((100, 600), (info.armor_health, scene.network.money));
		Assert.Equal(100, Find<gui_down_panel>("down_panel").objects[4].bar);
	}

	[Fact]
	public void SameTeamKeepsLoadoutAndXProModPlaysInItsWindow()
	{
		scene.windows.OpenWindow(1);
		scene.network.player_current_info.weapon[0].weapon = 1;
		// Clicking the North flag at (100, 70) keeps the current team, so the loadout is left as
		// it is.
		ClickGui(100, 70);
		Host.Frame();
		Assert.Equal(1, scene.network.player_current_info.weapon[0].weapon);

		scene.network.type_mod = sc_net_work.EnumMod.XProMod;
		int soldiers = scene.game.man.Count;
		// In XProMod, play opens the XPro window without adding a soldier.
		Press(Get<gui_button>(scene.loadout, "but_play"));
		Assert.True(GameObject.Find("XPro"));
		Assert.Equal(soldiers, scene.game.man.Count);
	}

	[Fact]
	public void WinnerLeavesOutDestroyedPlayers()
	{
		Object.Destroy(GameObject.Find("Bot_N1"));
		Host.Frame();
		scene.windows.OpenWindow(2);
		// Once Bot_N1 is destroyed, it is left out of the list, and Bot_S2 takes a place in it.
		Assert.Equal(new[] { "Me", "Bot_N2", "Admin", "Bot_S1", "Bot_S2" }, Find<win_winner>("Winner").player_info.Select(player => player.name));
	}

	[Fact]
	public void WhatsNewHeadingInChosenLanguage()
	{
		Find<sc_language>("Menu").language = 1;
		Host.Frame();
		// With language 1, the heading is drawn at size 20 and the entry at size 40, and the
		// English heading is not drawn.
		Assert.Contains(Host.drawn, line => line.Contains("\"Версия 1.1\" size 20"));
		Assert.Contains(Host.drawn, line => line.Contains("\"Shotgun and sniper rifle\" size 40"));
		Assert.DoesNotContain(Host.drawn, line => line.Contains("\"Version 1.1\""));
	}

	[Fact]
	public void WidgetRules()
	{
		scene.windows.OpenWindow(1);
		gui_down_panel panel = Find<gui_down_panel>("down_panel");
		panel.objects[4].bar = 29;
		panel.objects[5].bar = 30;
		panel.objects[6].bar = 60;
		Find<gui_slider>("Slider").value = 150;
		Host.Frame();
		// Bars of 29, 30 and 60 draw red, yellow and green, so 30 already counts as yellow. A
		// slider value of 150 is clamped to 100.
		Assert.Equal(new[] { "RGBA(1, 0, 0, 1)", "RGBA(1, 0.92, 0.02, 1)", "RGBA(0, 1, 0, 1)" },
			Host.drawn.Where(line => line.Contains("state_bar")).Select(line => line.Substring(line.IndexOf("RGBA"))));
		Assert.Equal(100, Find<gui_slider>("Slider").value);

		gui_button_active toggle = Find<gui_button_active>("Toggle");
		// A touch that never begins (only stationary, moved and ended) is expected to leave the
		// toggle unpressed.
		foreach (TouchPhase phase in new[] { TouchPhase.Stationary, TouchPhase.Moved, TouchPhase.Ended })
		{
			Host.Touch(100, 460, phase);
			Host.Frame();
		}
		Assert.False(toggle.pressed || toggle.down_pressed);
	}
}
