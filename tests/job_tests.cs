// One short test for each thing the scripts do, each run through the scene, frames, touches and clicks.
using System.Linq;
using UnityEngine;
using Xunit;

public class job_tests : scene_test
{
	[Fact]
	public void TouchButton()
	{
		gui_button button = Find<gui_button>("TouchButton");
		// The touch point (250, 620) falls inside the 154x54 rect at (230, 605) where the button's
		// label is drawn. TouchGui flips y against Screen.height, so the test is written in GUI
		// coordinates.
		TouchGui(250, 620);
		Assert.True(button.down_pressed && button.pressed);
		// The label is drawn twice: black at x 231 and white at x 230, one pixel apart. Both lines
		// must appear in the same frame.
		Assert.True(Drawn("Label (231, 605, 154x54) \"OK\" size 10 RGBA(0, 0, 0, 1)") && Drawn("Label (230, 605, 154x54) \"OK\" size 10 RGBA(1, 1, 1, 1)"));
		Host.Frame();
		// Both press flags are expected to clear on the next frame without another touch, so a
		// press lasts only the frame in which it lands.
		Assert.False(button.down_pressed || button.pressed);
		// y 700 lies below the rect's bottom edge at 605 + 54 = 659, so this touch must not press
		// the button.
		TouchGui(250, 700);
		Assert.False(button.down_pressed || button.pressed);
	}

	[Fact]
	public void ToggleButton()
	{
		gui_button_active toggle = Find<gui_button_active>("Toggle");
		// The frame after the touch is needed before pressed reads true.
		TouchGui(100, 620);
		Host.Frame();
		Assert.True(toggle.pressed);
		// While pressed, the toggle's texture is tinted grey at 0.5, and it returns to full white
		// once released.
		Assert.True(Drawn("DrawTexture (38, 605, 154x54) \"sound_on\" RGBA(0.5, 0.5, 0.5, 1)"));
		// A second touch on the same spot switches the toggle off, so each touch flips its state.
		TouchGui(100, 620);
		Assert.False(toggle.pressed);
		Assert.True(Drawn("DrawTexture (38, 605, 154x54) \"sound_on\" RGBA(1, 1, 1, 1)"));
	}

	[Fact]
	public void SlotPanel()
	{
		scene.windows.OpenWindow(1);
		gui_down_panel panel = Find<gui_down_panel>("down_panel");
		// A bar value of 50 is expected to draw the state bar in yellow (1, 0.92, 0.02), as
		// checked below.
		panel.objects[4].bar = 50;
		// An image_scale of 0.8 shrinks slot 6 to 154 wide (192 × 0.8 = 153.6, drawn as 154) while
		// its height stays 192.
		panel.objects[6].image_scale = 0.8f;
		// x 300 lands inside slot 1, whose texture spans 230 to 422 at 192 wide. The click selects
		// slot 1 and plays the "slot" sound.
		ClickGui(300, 950);
		Assert.True(panel.select && panel.select_num == 1);
		Assert.Equal(new[] { "slot" }, Host.sounds);
		Assert.True(Drawn("DrawTexture (230, 864, 192x192) \"empty_1\"") && Drawn("Box (230, 832, 32x32)"));
		Assert.True(Drawn("DrawTexture (806, 864, 38x96) \"state_bar\" RGBA(1, 0.92, 0.02, 1)"));
		Assert.True(Drawn("DrawTexture (1210, 864, 154x192) \"empty_6\""));
		Host.Frame();
		// Setting scale to 8 moves the slots so that x 1400 no longer hits any of them. A miss
		// clears select but keeps select_num at 1 and plays no sound.
		panel.scale = 8;
		ClickGui(1400, 950);
		Assert.False(panel.select);
		Assert.Equal(1, panel.select_num);
		Assert.Empty(Host.sounds);
	}

	[Fact]
	public void WhatsNewList()
	{
		Host.Frame();
		// Both headings are found in the same frame's draw list. The newer version must come first
		// and must not be the first line drawn.
		int newer = Host.drawn.FindIndex(line => line.Contains("\"Version 1.1\""));
		int older = Host.drawn.FindIndex(line => line.Contains("\"Version 1.0\""));
		Assert.True(newer > 0 && newer < older);
		// Exactly six Box calls sit between the two headings. These are the boxes drawn for the
		// newer version's entries.
		Assert.Equal(6, Host.drawn.GetRange(newer, older - newer).Count(line => line.StartsWith("Box")));
		Assert.True(Drawn("DrawTexture (42, 402, 109x109) \"new_helmet\""));
	}

	[Fact]
	public void MessageLog()
	{
		scene.windows.OpenWindow(0);
		Host.Frame();
		// The "Welcome" label is expected to be framed by a Box on each side, with the next
		// message, "Admin joined", two lines after it.
		int welcome = Host.drawn.FindIndex(line => line.StartsWith("Label") && line.Contains("\"Welcome\""));
		Assert.StartsWith("Box", Host.drawn[welcome - 1]);
		Assert.StartsWith("Box", Host.drawn[welcome + 1]);
		Assert.Contains("\"Admin joined\"", Host.drawn[welcome + 2]);
		// Clearing the message list leaves nothing to draw on the following frame.
		Find<gui_massage>("Messages").element.Clear();
		Host.Frame();
		Assert.DoesNotContain(Host.drawn, line => line.Contains("Welcome"));
	}

	[Fact]
	public void RankPopUp()
	{
		scene.windows.OpenWindow(0);
		gui_rank rank = Find<gui_rank>("RankPopup");
		// Play(2) sets the texture, title and red text colour at once. The sound and the label
		// only show up in later frames.
		rank.Play(2);
		Assert.Equal(("rank_2", "General", Color.red), (rank.texture.name, rank.text, rank.gui_style.normal.textColor));
		Host.Frame();
		Assert.Equal(new[] { "rank_up" }, Host.sounds);
		// On the first frame the title label is not drawn yet. It appears only once step reaches
		// end, which is bounded here by 200 frames.
		Assert.DoesNotContain(Host.drawn, line => line.StartsWith("Label") && line.Contains("\"General\""));
		for (int i = 0; i < 200 && rank.step != gui_rank.EnumStep.end; i++) Host.Frame();
		Assert.Contains(Host.drawn, line => line.StartsWith("Label") && line.Contains("\"General\""));
		// After reaching end, the popup stays enabled for 178 more frames and is disabled within
		// two frames after that.
		Frames(178);
		Assert.True(rank.enabled);
		Frames(2);
		Assert.False(rank.enabled);
	}

	[Fact]
	public void ScoreBar()
	{
		scene.windows.OpenWindow(0);
		scene.point.current_team = 0;
		Host.Frame();
		// With two teams, each score label is 180x90 and they sit side by side: 780 + 180 = 960.
		// The owning team's flag and the blue control ring are drawn beside the score.
		Assert.True(Drawn("Label (960, 22, 180x90) \"120\" size 18 RGBA(0, 0, 1, 1)") && Drawn("Label (780, 22, 180x90) \"95\" size 18 RGBA(1, 0, 0, 1)"));
		Assert.True(Drawn("DrawTexture (1155, 37, 60x60) \"flag_North\"") && Drawn("DrawTexture (1140, 22, 90x90) \"point_controll\" RGBA(0, 0, 1, 1)"));
		Assert.DoesNotContain(Host.drawn, line => line.Contains("flag_South"));
		// A new array is built with a third, green team, because the team array cannot grow in
		// place. Two frames later every label has shrunk to 120x60.
		scene.network.game.game_mod[1].team = scene.network.game.game_mod[1].team.Append(new ClassGameTeam { color = Color.green, score = 7 }).ToArray();
		Frames(2);
		Assert.True(Drawn("Label (960, 22, 120x60) \"120\"") && Drawn("Label (840, 22, 120x60) \"95\"") && Drawn("Label (1140, 22, 120x60) \"7\""));
	}

	[Fact]
	public void Slider()
	{
		// The click is 75.5% of the way along a 345.6-wide track that starts at 38.4. The value is
		// expected to be 75, not 76, and the label reuses the track's rect, drawn as (38, 346).
		ClickGui(38.4f + 345.6f * 0.755f, 560);
		Assert.Equal(75, Find<gui_slider>("Slider").value);
		Assert.True(Drawn("Label (38, 540, 346x43) \"75 volume\""));
	}

	[Fact]
	public void WeaponRing()
	{
		scene.windows.OpenWindow(0);
		// Clicking at (1700, 490) picks ring slot 1 and plays "weapon_select". Each ring label
		// shows a count/count pair, such as "30/3".
		ClickGui(1700, 490);
		gui_weapon ring = Find<gui_weapon>("WeaponRing");
		Assert.True(ring.selected && ring.select_num == 1);
		Assert.Equal(new[] { "weapon_select" }, Host.sounds);
		Assert.True(Drawn("Label (1660, 445, 100x100) \"30/3\"") && Drawn("Label (1567, 565, 130x130) \"12/2\""));
	}

	[Fact]
	public void CaptureControlPoint()
	{
		scene.windows.OpenWindow(0);
		sc_controll_point point = scene.point;
		// The capture is started from 10, with two North bots placed next to each other at (50,
		// 50). The loop waits up to 1000 frames for North (team 0) to take the point.
		point.procent = 10;
		GameObject.Find("Bot_N1").transform.position = new Vector3(50, 0, 50);
		GameObject.Find("Bot_N2").transform.position = new Vector3(52, 0, 50);
		for (int i = 0; i < 1000 && point.current_team != 0; i++) Host.Frame();
		Assert.Equal(0, point.current_team);
		Assert.Equal("flag_North", Get<MeshRenderer>(point, "flag_renderer").material.mainTexture.name);
		Assert.Equal(Color.blue, Get<MeshRenderer>(point, "icon_bar").material.color);
		// Taking the point adds one to North's controll_points in the game mode's team list and
		// hands spawn area 0 to team 0.
		Assert.Equal(1, scene.network.game.game_mod[1].team[0].controll_points);
		Assert.Equal(0, point.spawn_area[0].team);
		Frames(300);
		Assert.True(point.procent > 5);
		// After 300 more frames, procent has risen past 5, and the flag's height tracks it: 100 /
		// 12.5 = 8, so a full bar raises the flag 8 units.
		Assert.Equal(point.procent / 12.5f, Get<Transform>(point, "flag").localPosition.y);
		Assert.True(Drawn("DrawTexture (1155, 37, 60x60) \"flag_North\""));
	}

	[Fact]
	public void PointVehicles()
	{
		ClassCPVehicle place = scene.point.vehicle_place[0];
		scene.point.current_team = 0;
		// Once the point belongs to North, vehicle place 0 spawns North's jeep at its spawn_point.
		// The wait is capped at 700 frames.
		for (int i = 0; i < 700 && !place.vehicle; i++) Host.Frame();
		Assert.Equal("Jeep_North(Clone)", place.vehicle.name);
		Assert.Equal(place.spawn_point.position, place.vehicle.transform.position);
		Host.Frame();
		// One frame after the jeep appears, script_collider is expected to be empty.
		Assert.False(place.script_collider);
	}

	[Fact]
	public void PointSync()
	{
		scene.game.multiplayer = true;
		// A second copy of the point stands in as the client, away at (500, 500). Host.Send passes
		// the master's synced state to it through their PhotonViews.
		sc_controll_point client = Object.Instantiate(scene.point, new Vector3(500, 0, 500), Quaternion.identity);
		scene.point.procent = 40;
		scene.point.current_team = 1;
		scene.point.attack_team = 0;
		Host.Send(scene.point.GetComponent<PhotonView>(), client.GetComponent<PhotonView>());
		Assert.Equal((40f, 1, 0), (client.procent, client.current_team, client.attack_team));
		Host.Frame();
		// The client redraws from the received team on its next frame, so team 1 shows the South
		// flag and a red icon.
		Assert.Equal("flag_South", Get<MeshRenderer>(client, "flag_renderer").material.mainTexture.name);
		Assert.Equal(Color.red, Get<MeshRenderer>(client, "icon_bar").material.color);
	}

	[Fact]
	public void LoadoutTeamAndModel()
	{
		scene.windows.OpenWindow(1);
		Host.Frame();
		gui_label rank = Find<gui_label>("rank");
		gui_bar bar = Find<gui_bar>("rank_score");
		Assert.Equal(("rank_1", "Sergeant", Color.yellow), (rank.texture.name, rank.text, rank.gui_style.normal.textColor));
		// At rank 1 the score bar is enabled with counts 300 and 150. The rank-2 case at the end
		// of this test hides it.
		Assert.True(bar.enabled && bar.count_0 == 300 && bar.count_1 == 150);
		Assert.True(Drawn("DrawTexture (38, 22, 192x108) \"flag_North\"") && Drawn("DrawTexture (230, 22, 192x108) \"flag_South\"") && Drawn("Label (1536, 22, 288x54) \"1000 $\""));
		int[] expected = { 1, 0, 1 };
		// Starting from model 0, the two right touches at x 1420 go 0 → 1 → 0 and the left touch
		// at x 500 goes back to 1. The index therefore wraps in both directions, and each step
		// respawns the matching model as a clone.
		float[] touch_x = { 1420, 1420, 500 };
		for (int i = 0; i < 3; i++)
		{
			TouchGui(touch_x[i], 367);
			Host.Frame();
			Assert.Equal(expected[i], scene.loadout.current_man);
			Assert.Equal(scene.network.man_res[expected[i]].name + "(Clone)", Get<sc_man>(scene.loadout, "script_man").name);
		}
		// Weapon 1 is set so that switching to team 1 (the South flag, clicked at 300, 70) can be
		// seen resetting the primary weapon to 0 and the model to soldier_south.
		scene.network.player_current_info.weapon[0].weapon = 1;
		ClickGui(300, 70);
		Host.Frame();
		Assert.Equal(1, scene.network.player_current_info.team);
		Assert.Equal(0, scene.network.player_current_info.weapon[0].weapon);
		Assert.Equal("soldier_south(Clone)", Get<sc_man>(scene.loadout, "script_man").name);
		Assert.False(GameObject.Find("arrows"));
		scene.network.rank = 2;
		scene.loadout.Activate();
		Assert.False(bar.enabled);
	}

	[Fact]
	public void LoadoutShop()
	{
		scene.windows.OpenWindow(1);
		// The click on slot 1 opens shop window 1, which lists Rifle and Shotgun. The next click
		// picks Shotgun, and the touch at (690, 630) buys it.
		ClickGui(300, 950);
		Host.Frame();
		Assert.Equal(1, scene.loadout.window_index);
		Assert.Equal(new[] { "Rifle", "Shotgun" }, Find<gui_inventory_simple>("list").objects.Select(item => item.text_0));
		ClickGui(950, 200);
		TouchGui(690, 630);
		Host.Frame();
		// The purchase costs 250 (1000 → 750), stores weapon 3 in slot 1, shows the Shotgun in the
		// down panel, and swaps the buy button for buy_clip.
		Assert.Equal(750, scene.network.money);
		Assert.Equal(3, scene.network.player_current_info.weapon[1].weapon);
		Assert.Equal("Shotgun", Find<gui_down_panel>("down_panel").objects[1].image.name);
		Assert.Equal(new[] { "buy" }, Host.sounds);
		Assert.False(GameObject.Find("buy"));
		Assert.True(GameObject.Find("buy_clip"));
		// The touch at (1200, 630) closes the shop: window_index becomes 10 and shop_1 is removed.
		TouchGui(1200, 630);
		Host.Frame();
		Assert.Equal(10, scene.loadout.window_index);
		Assert.False(GameObject.Find("shop_1"));
	}

	[Fact]
	public void LoadoutPlay()
	{
		scene.windows.OpenWindow(1);
		ClassPlayerInfo info = scene.network.player_current_info;
		info.weapon[0].weapon = 1;
		info.weapon[0].clips = 4;
		info.armor = 1;
		// The touch at (1700, 970) is the play button. It spawns the player with the chosen
		// loadout at (0, 0, -10) and swaps the Loadout window for the Hud.
		TouchGui(1700, 970);
		Host.Frame();
		sc_man me = scene.game.man.Last();
		Assert.Same(scene.network.my_player_info, me.player_info);
		Assert.Equal(new Vector3(0, 0, -10), me.transform.position);
		// Weapon 1 with 4 clips spawns holding 12 bullets, and armor 1 carries over to the spawned
		// soldier.
		Assert.Equal((1, 12, 4, 1), (me.script_weapon.weapon[0].index, me.script_weapon.weapon[0].bullets, me.script_weapon.weapon[0].clips, me.armor));
		Assert.True(GameObject.Find("Hud"));
		Assert.False(GameObject.Find("Loadout"));
	}

	[Fact]
	public void WinnerScreen()
	{
		scene.network.team_winner = 1;
		scene.windows.OpenWindow(2);
		Host.Frame();
		gui_label country = Find<gui_label>("lab_country");
		Assert.Equal(("South", Color.red, "flag_South"), (country.text, country.gui_style.normal.textColor, country.texture.name));
		// Rows are expected in this order rather than grouped by team, with at most the five
		// listed names.
		Assert.Equal(new[] { "Bot_N1", "Me", "Bot_N2", "Admin", "Bot_S1" }, Find<win_winner>("Winner").player_info.Select(player => player.name));
		// Each row lies along y 432: place, tag, rank image, money, kills and deaths. Bots are
		// tagged in cyan; the admin's row at y 634 is tagged in yellow.
		Assert.True(Drawn("Label (480, 432, 50x59) \"1)\"") && Drawn("Label (530, 432, 126x59) \"[BOT]\" RGBA(0, 1, 1, 1)") && Drawn("Label (656, 432, 135x68) \"rank_0\""));
		Assert.True(Drawn("Label (943, 432, 126x59) \"400 $\" RGBA(0, 1, 0, 1)") && Drawn("Label (1069, 432, 227x59) \"kills - 4\"") && Drawn("Label (1295, 432, 252x59) \"deaths - 0\""));
		Assert.True(Drawn("Label (530, 634, 176x59) \"[ADMIN]\" RGBA(1, 0.92, 0.02, 1)"));
	}

	[Fact]
	public void SetupButton()
	{
		GameObject model = GameObject.Find("Model");
		model.GetComponent<Comander>().Button();
		// Calling Button a second time must not add a second sc_man. The setup wires the weapon
		// script and the network parts onto the same object.
		model.GetComponent<Comander>().Button();
		Assert.Single(model.GetComponents<sc_man>());
		Assert.Same(model.GetComponent<sc_weapon>(), model.GetComponent<sc_man>().script_weapon);
		Assert.True(model.GetComponent<Rigidbody>() && model.GetComponent<PhotonView>() && model.GetComponent<sc_man_network>());
		int count = scene.game.weapon.Length;
		Find<Comander>("Game").Button();
		// The Game button appends one weapon whose index equals the array's old length.
		Assert.Equal(count, scene.game.weapon[count].index);
		Find<Comander>("Menu").Button();
		Assert.Same(scene.game.rank, Find<sc_menu_new>("Menu").rank);
	}
}
