/*
 * Builds into Engine.scene the objects each scene needs: Host.Load calls Menu for scene 1 and
 * Level for scenes 2 and 3. Each object goes in through Obj, which sets its starting active state
 * at once, while the building flag set by Engine.Clear keeps those changes off standard output
 * until the first frame. Script fields are then wired straight to the objects built here, so no
 * script has to look them up.
 */
using System.Linq;
using n_level_handelling;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes' objects with the real scripts on them, named as the scripts Find them.
/// Scene 1 is the menu, scenes 2 and 3 the level.
/// </summary>
public static class Scenes
{
	static GameObject Obj(string name, bool active = true)
	{
		var o = new GameObject(name);
		o.SetActive(active);
		return o;
	}

	static T Add<T>(string name, bool active = true) where T : Component, new() => Obj(name, active).AddComponent<T>();

	/// <summary>
	/// Name numbers start at 1, so Objs("target", 3) gives target1 to target3, and each array index
	/// is one less than the number in its object's name.
	/// </summary>
	static GameObject[] Objs(string name, int count, bool active = true) =>
		Enumerable.Range(1, count).Select(n => Obj(name + n, active)).ToArray();

	public static void Menu()
	{
		Add<AudioSource>("bg_music");
		Add<AudioSource>("click");
		// mainUI sits on the object named Canvas, which also carries a Canvas component. The tests
		// read that component's enabled flag to tell whether the menu or the shop is showing.
		var ui = Add<mainUI>("Canvas");
		ui.gameObject.AddComponent<Canvas>();
		ui.mainMenu = Obj("mainMenu", false);
		ui.levelSelection = Obj("levelSelection", false);
		ui.loading = Obj("loading", false);
		var dots = ui.loading.AddComponent<loading_animation>();
		dots.img1 = Obj("dot1");
		dots.img2 = Obj("dot2", false);
		dots.img3 = Obj("dot3", false);
		ui.quitPannel = Obj("quitPannel", false);
		ui.soundOn = Obj("soundOn");
		ui.soundOff = Obj("soundOff", false);
		ui.videoAddPanel = Obj("videoAddPanel", false);
		ui.modeSelection = Obj("modeSelection", false);
		ui.coin_bar = Obj("coin_bar", false);
		Add<Text>("Coin_text");

		var levels = Add<level_selection>("GameObject");
		levels.loading = ui.loading;
		levels.level_sel = ui.levelSelection;
		// Level 1's button is always open; these are the buttons of levels 2 to 10.
		levels.button = Enumerable.Range(2, 9).Select(n => Add<Button>("level" + n).gameObject).ToArray();

		var shop = Add<vehicle_selection>("VehicleSelection");
		// The shop's Canvas starts disabled, so the shop stays hidden until the menu's shop call
		// enables it, as ShopOpensAndCloses checks.
		shop.gameObject.AddComponent<Canvas>().enabled = false;
		shop.gun = Objs("vehicle", 5, false);
		shop.left = Add<Button>("left").gameObject;
		shop.right = Add<Button>("right").gameObject;
		shop.right.GetComponent<Button>().interactable = false;
		shop.Unlock = Obj("Unlock", false);
		shop.videoPannel = Obj("videoPannel");
		shop.loading = ui.loading;
		// The shop's coin_bar is the not_enough_coins notice, a separate object from the menu's
		// coin_bar.
		shop.coin_bar = Obj("not_enough_coins", false);
		Add<Text>("coin_value");
	}

	public static void Level()
	{
		var p = Add<player>("Player");
		// Gun objects are named gun1 to gun5, so the saved index 2 shows gun3, and each gun's
		// Animator prints its is_fire changes.
		p.guns = Enumerable.Range(1, 5).Select(n => Add<Animator>("gun" + n, false).gameObject).ToArray();
		p.shellParticle = Enumerable.Range(1, 5).Select(n => Add<ParticleSystem>("shell" + n)).ToArray();
		p.muzzleFlash = Enumerable.Range(1, 5).Select(n => Add<ParticleSystem>("muzzleFlash" + n)).ToArray();
		p.video_pannel = Obj("video_pannel", false);

		var hud = Add<playUI>("HUD");
		hud.pauseUI = Obj("pauseUI", false);
		hud.InstructionPannel = Obj("InstructionPannel", false);
		hud.kgf_map = Add<KGFMapSystem>("kgf_map").gameObject;
		Add<Text>("t_bottle");

		// Three targets, so level_handelling.Start sets the countdown total to 3.
		Add<level_handelling>("Level").targets = Objs("target", 3);
		var enemy = Add<pathFollower>("Enemy");
		// The enemy starts at the origin, so its route runs up the z axis to waypoint1, across to
		// waypoint2, down to waypoint3 and back.
		enemy.path = new[] { Point("waypoint1", 0, 0, 4), Point("waypoint2", 4, 0, 4), Point("waypoint3", 4, 0, 0) };
	}

	static Transform Point(string name, float x, float y, float z)
	{
		var t = Obj(name).transform;
		t.position = new Vector3(x, y, z);
		return t;
	}
}
