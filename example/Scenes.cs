using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's scenes, built in code where Unity would load them from the editor: the objects that
/// the scripts look up, named, tagged and wired as the scripts expect. Art and sounds are blank
/// placeholders named after the field that holds them.
/// </summary>
public static class Scenes
{
	static readonly Dictionary<string, float> clipLengths = new Dictionary<string, float>
	{
		["Reload_"] = 1.5f, ["Standing_Fire_One_Shot"] = 0.3f, ["Dead_HeadShot"] = 1.5f, ["Grenade_throw"] = 2f,
		["Run_forward"] = 0.8f, ["Run_backward"] = 0.8f, ["Aim_run_forward"] = 0.8f, ["Aim_run_backward"] = 0.8f,
		["Aim_run_right"] = 0.8f, ["Aim_run_left"] = 0.8f, ["Shoot_front"] = 0.3f, ["Death"] = 1.5f, ["Take"] = 1f, ["Crouch"] = 1f,
		["Idle"] = 1f, ["Run"] = 1f, ["Fire"] = 0.5f, ["Daying_on_belt"] = 2.7f, ["Daying_on_back"] = 1.1f, ["Daying_lying"] = 0.5f,
		["MG_Die_on_back"] = 1f, ["MG_Die_on_belt"] = 2.7f, ["MG_Die_belly"] = 0.53f, ["Die"] = 2f, ["Butt_kick"] = 1f, ["Reload_standing"] = 1f,
	};

	// What the inspector would hold, by field name.
	static readonly Dictionary<string, object> wiring = new Dictionary<string, object>
	{
		["moveAnim"] = Clip("Run"), ["attackAnim"] = Clip("Fire"), ["idleAnim"] = Clip("Idle"), ["dieAnim"] = Clip("Die"),
		["runPlayerForwAnim"] = Clip("Run_forward"), ["runPlayerBackAnim"] = Clip("Run_backward"),
		["runPlayerAimForwAnim"] = Clip("Aim_run_forward"), ["runPlayerAimBackAnim"] = Clip("Aim_run_backward"),
		["runPlayerAimRightAnim"] = Clip("Aim_run_right"), ["runPlayerAimLeftAnim"] = Clip("Aim_run_left"),
		["idlePlayerAnim"] = Clip("Idle"), ["shootFrontPlayerAnim"] = Clip("Shoot_front"), ["deathAnim"] = Clip("Death"),
		["reloadAnim"] = Clip("Reload_"), ["takeAnim"] = Clip("Take"), ["crouchAnim"] = Clip("Crouch"), ["gernadethru"] = Clip("Grenade_throw"),
	};
	static GUISkin skin;
	static GameObject player;
	static Camera playerCamera;

	public static void Register()
	{
		Host.Register("splash", () => Add<splashads>(Make("splash")));
		Host.Register("MainMenu", () =>
		{
			skin = Skin();
			GameObject camera = Make("Main Camera", new Vector3(0, 1, -10), null, "MainCamera");
			Add<Camera>(camera);
			GameObject listener = Make("AudioListener");
			Add<AudioListener>(listener);
			GameObject menu = Make("MainMenu");
			Add<AudioSource>(menu);
			Add<MainMenu>(menu, "cam", camera, "AudioListenerObj", listener);
		});
		Host.Register("scene1", Scene1);
		Host.Register("scene2", Scene2);
		Host.Register("scene3", Scene3);
		Host.Register("scene4", Scene4);
	}

	static void Scene1()
	{
		Ground("Terrain", 0);
		Level<PatrolBehavior>(0, 0, 8);
		GameObject[] waves = Waves(5, (wave, i) =>
		{
			float z = 35 + 5 * i;
			Rifle(wave, "Enemy1a", "rifleenemy", new Vector3(-8, 0, z));
			Rifle(wave, "Enemy1b", "rifleenemy", new Vector3(-4, 0, z));
			Add<StaticEnemyAI>(Enemy(wave, "gunenemya", "gunenemy", Raised(new Vector3(4, 0, z))));
			Add<StaticEnemyAI>(Enemy(wave, "Enemy3", "rifleenemy3", Raised(new Vector3(8, 0, z))));
			return Backup(wave, b => Rifle(b, "Enemy1b", "rifleenemy", new Vector3(-6, 0, z + 10)));
		}, out GameObject[] backups);
		Add<enemys>(Make("Enemies"), "enemyCollection", waves, "enemyCollectionsubpart", backups);
		Box(Make("helicopter", new Vector3(8, 1.5f, 40), null, "HeliEffct"), Vector3.zero, new Vector3(4, 2, 6));
		string[] surfaces = { "boxes", "concrete", "sandbags", "metal" };
		for (int i = 0; i < surfaces.Length; i++)
			Box(Make(surfaces[i], new Vector3(12 + 3 * i, 0, 20), null, surfaces[i]), new Vector3(0, 1, 0), new Vector3(2, 2, 2));
		GameObject hidden = Make("WallHiddenEnemies");
		Add<wallhiddenenemies>(hidden).enabled = false;
		Add<enableEnemyScript>(hidden);
	}

	static void Scene2()
	{
		GameObject introCamera = Make("Intro Camera", new Vector3(-16, 3, -50), null, "MainCamera");
		Add<Camera>(introCamera);
		Ground("Terrain", 0);
		Level<patrolBehavior_player2>(0, -38, 5);
		Intro();
		GameObject[] waves = Waves(5, (wave, i) =>
		{
			float z = -5 + 5 * i;
			if (i == 0)
			{
				Soldier(wave, "soldier1", new Vector3(-4, 0, z));
				Soldier(wave, "soldier2", new Vector3(4, 0, z));
				GameObject mecanim = Body(Make("enemy", new Vector3(8, 0, z), wave.transform, "soldier1"));
				Box(mecanim, new Vector3(0, 0.9f, 0), new Vector3(0.8f, 1.8f, 0.8f));
				Add<mechanimenemies>(mecanim, "animator", Add<Animator>(mecanim), "animationValue1", 2, "attackDist", 20f);
			}
			Rifle(wave, "Enemy1a", "rifleenemy2", new Vector3(-8, 0, z));
			Rifle(wave, "Enemy1b", "rifleenemy2", new Vector3(-2, 0, z + 2));
			Add<StaticEnemyAI>(Enemy(wave, "gunenemyb", "gunenemy2", new Vector3(2, 0, z + 2)));
			return Backup(wave, b => Rifle(b, "Enemy1a", "rifleenemy2", new Vector3(-6, 0, z + 10)));
		}, out GameObject[] backups);
		waves[0].SetActive(false);
		Add<enemys>(Make("Enemies"), "enemyCollection", waves, "enemyCollectionsubpart", backups);
		GameObject heli = Make("helicopter", new Vector3(8, 1.5f, 0), null, "HeliEffct");
		Box(heli, Vector3.zero, new Vector3(4, 2, 6));
		heli.SetActive(false);
		GameObject car = Make("car", new Vector3(-12, 0, -40));
		car.transform.rotation = Quaternion.Euler(0, 90, 0);
		Vehicle(car);
		Add<SmoothFollow2D>(introCamera, "target", car);
		Box(Make("pt1", new Vector3(-4, 1, -40), null, "pt1"), Vector3.zero, new Vector3(1, 2, 6), true);
		Add<move_car>(car, "cam1", playerCamera, "cam2", introCamera.GetComponent<Camera>(), "enemies1", waves[0], "heli", heli);
	}

	static void Scene3()
	{
		Add<Terrain>(Ground("D_Terrain", 2));
		GameObject introCamera = Make("Intro Camera", new Vector3(0, 8, 10), null, "MainCamera");
		Add<Camera>(introCamera);
		Add<customcamera2>(introCamera, "secondaryView", Make("Secondary View", new Vector3(-12, 5, 30)));
		Level<patrolbehavior_player3>(2, 32, 5);
		Intro();
		playerCamera.gameObject.SetActive(false);
		int[] sizes = { 3, 4, 4, 5, 5 };
		GameObject[] waves = Waves(5, (wave, i) =>
		{
			float z = 60 + 5 * i;
			for (int n = 0; n < sizes[i]; n++)
				Rifle(wave, n % 2 == 0 ? "Enemy1a" : "Enemy1b", "rifleenemy2", new Vector3(-8 + 4 * n, 2, z + n));
			if (i == 0)
			{
				GameObject hill = Enemy(wave, "Enemy1a", "Hillrifleenemy", new Vector3(12, 2, z));
				GameObject chute = Make("Parachute", new Vector3(12, 5, z), hill.transform, "parachute");
				Box(chute, Vector3.zero, new Vector3(2, 1, 2)).enabled = false;
				Add<distance>(hill, "parachute", chute);
				Add<StaticEnemyAI>(hill, "parachute", chute);
			}
			return Backup(wave, b => Rifle(b, "Enemy1b", "rifleenemy2", new Vector3(0, 2, z + 10)));
		}, out GameObject[] backups);
		waves[0].SetActive(false);
		Add<enemys>(Make("Enemies"), "enemyCollection", waves, "enemyCollectionsubpart", backups);
		GameObject jeep = Make("jeep", new Vector3(-4, 2, 0));
		jeep.transform.rotation = Quaternion.Euler(0, 180, 0);
		GameObject[] wheels = Vehicle(jeep);
		Make("body", new Vector3(-4, 3, 0), jeep.transform);
		GameObject trooper = Make("Marine Trooper", new Vector3(-4, 3, 0), jeep.transform);
		Box(Make("trigger1", new Vector3(-4, 3, 20)), Vector3.zero, new Vector3(6, 2, 1), true);
		Box(Make("pt1", new Vector3(-4, 3, 30), null, "pt1"), Vector3.zero, new Vector3(6, 2, 1), true);
		Add<move_jeep>(jeep, "cam1", introCamera.GetComponent<Camera>(), "cam2", playerCamera, "wheels", wheels,
			"enemies1", waves[0], "marineTrooperModel", trooper);
	}

	static void Scene4()
	{
		Ground("Terrain", 0);
		Level<patrolbehavior_player4>(0, 0, 0, 14);
		GameObject[] waves = Waves(14, (wave, i) =>
		{
			var at = new Vector3(i % 2 == 0 ? -3 : 3, 0, 25 + 5 * i);
			if (i % 4 == 0)
				Add<soldierStaticAI>(Enemy(wave, "gunenemyb", "gunenemy3", at));
			else if (i % 4 == 1)
				Add<StaticEnemyAI>(Enemy(wave, "Enemy1a", "rifleenemy4", at));
			else if (i % 4 == 2)
				Add<StaticEnemyAI>(Enemy(wave, "gunenemya", "gunenemy4", at));
			else
				Add<StaticEnemyAI>(Capsule(Body(Make("tower enemy", Raised(at), wave.transform, "towerenemy"))));
			return null;
		}, out _);
		GameObject enemies4b = Backup(waves[4], b => Add<StaticEnemyAI>(Enemy(b, "Enemy1b", "rifleenemy4", new Vector3(0, 0, 50))));
		Add<enemys>(Make("Enemies"), "enemyCollection", waves, "enemies4b", enemies4b);
	}

	static GameObject Ground(string name, float y)
	{
		GameObject ground = Make(name, new Vector3(0, y, 0), null, "Terrain");
		Box(ground, new Vector3(0, -0.5f, 0), new Vector3(400, 1, 400));
		return ground;
	}

	/// <summary>
	/// What every level holds: the player with its camera, sticks and patrol points (5 apart along
	/// z, at height y), the HUD scripts and the grenade targets.
	/// </summary>
	static void Level<TPatrol>(float y, float z0, int targets, int points = 5) where TPatrol : PatrolBehavior
	{
		skin = Skin();
		player = Make("player", new Vector3(0, 0, z0), null, "player");
		Animation animation = Add<Animation>(player);
		foreach (string clip in clipLengths.Keys)
			animation.AddClip(Clip(clip), clip);
		GameObject model = Make("Marine_character", new Vector3(0, 1.5f, z0), player.transform);
		Add<SkinnedMeshRenderer>(model);
		Add<SkinnedMeshRenderer>(Make("AK74M_Scope_LOD0", new Vector3(0, 1.5f, z0 + 0.5f), model.transform));
		GameObject eye = Make("Main Camera", new Vector3(0, 1.5f, z0), player.transform, "MainCamera");
		playerCamera = Add<Camera>(eye);
		wiring["player"] = wiring["mainplayer"] = wiring["playerForDist"] = player;
		wiring["cam"] = playerCamera;
		Transform[] patrolPoints = Enumerable.Range(1, points).Select(i => Make("PatrolPoint" + i, new Vector3(0, y, z0 + 5 * i)).transform).ToArray();
		Add<TPatrol>(player, "patrolPoints", patrolPoints);
		Add<PlayerRelativeControl>(player, "moveJoystick", Stick("Move Joystick", 0), "rotateJoystick", Stick("Rotate Joystick", 700));
		CharacterController body = player.GetComponent<CharacterController>();
		body.center = new Vector3(0, 1.5f, 0);
		body.height = 3;
		GameObject barrelButton = Make("Barrel Button");
		barrelButton.SetActive(false);
		GameObject hud = Make("GameController");
		Add<AudioSource>(hud);
		Add<GameController>(hud, "showBarrelButton", barrelButton);
		GameObject fire = Make("Fire Button");
		Add<AudioSource>(fire);
		GameObject popup = Make("Headshot Popup");
		Add<Renderer>(popup);
		Add<Popup>(popup);
		Add<firebutton>(fire, "cube", Make("Muzzle", new Vector3(0, 1.5f, z0 + 1), player.transform),
			"grenadeLauncherPrefab", Projectile<movetowards>("Rocket"), "headshotpopup", Host.Prefab(popup));
		Transform[] targetArray = Enumerable.Range(0, targets).Select(i =>
		{
			GameObject target = Make("Grenade Target " + i, new Vector3(-5, y + 1.5f, z0 + 5 * i + 11), null, "grenadehitpoint");
			Box(target, Vector3.zero, new Vector3(3, 3, 3)).enabled = false;
			return target.transform;
		}).ToArray();
		Add<throwgranadenew>(Make("Grenade Button"), "grenadePostion", Make("Grenade Position", new Vector3(0.5f, 1.5f, z0 + 0.8f), player.transform),
			"prefebG", Projectile<destroyGranadenew>("Grenade 1"), "targetArray", targetArray);
	}

	// The car or jeep brings the player in: until then its patrol and rotation limit are off.
	static void Intro()
	{
		player.GetComponent<PatrolBehavior>().enabled = false;
		Add<rotationlimit>(player).enabled = false;
	}

	/// <summary>
	/// Waves of enemies, the first one active; each gets its backup group from build. One more
	/// empty wave stands past the last, for enemys.setEnemyStatus.
	/// </summary>
	static GameObject[] Waves(int count, Func<GameObject, int, GameObject> build, out GameObject[] backups)
	{
		var waves = new GameObject[count + 1];
		backups = new GameObject[count];
		for (int i = 0; i <= count; i++)
		{
			waves[i] = Make("Wave" + i);
			if (i < count)
				backups[i] = build(waves[i], i);
			waves[i].SetActive(i == 0);
		}
		return waves;
	}

	static GameObject Backup(GameObject wave, Action<GameObject> build)
	{
		GameObject backup = Make("Backup", wave.transform.position, wave.transform);
		build(backup);
		backup.SetActive(false);
		return backup;
	}

	/// <summary>
	/// An enemy: a capsule body with the death clips that the scripts play, and a head collider six
	/// levels down, as the headshot code looks for it.
	/// </summary>
	static GameObject Enemy(GameObject group, string name, string tag, Vector3 at)
	{
		GameObject enemy = Capsule(Body(Make(name, at, group.transform, tag)));
		Transform bone = enemy.transform;
		for (int i = 1; i <= 5; i++)
			bone = Make("Bone" + i, at, bone).transform;
		GameObject head = Make("Head", at + new Vector3(0, 1.6f, 0), bone, tag.StartsWith("gun") ? "headgun" : "headrifle");
		Box(head, Vector3.zero, new Vector3(0.3f, 0.4f, 0.3f));
		return enemy;
	}

	/// <summary>
	/// Raised ground (a bunker, a tower) half a unit high, so that the crosshair's line at eye
	/// height meets the body of what stands on it; returns where that stands.
	/// </summary>
	static Vector3 Raised(Vector3 at)
	{
		Box(Make("Raised Ground", at), new Vector3(0, 0.25f, 0), new Vector3(2, 0.5f, 2));
		return at + new Vector3(0, 0.5f, 0);
	}

	static GameObject Body(GameObject enemy)
	{
		Add<Rigidbody>(enemy);
		Add<AudioSource>(enemy);
		Animation animation = Add<Animation>(enemy);
		foreach (string clip in clipLengths.Keys)
			animation.AddClip(Clip(clip), clip);
		return enemy;
	}

	static GameObject Capsule(GameObject enemy)
	{
		CapsuleCollider body = Add<CapsuleCollider>(enemy);
		body.center = new Vector3(0, 0.7f, 0);
		body.radius = 0.4f;
		body.height = 1.4f;
		return enemy;
	}

	static void Rifle(GameObject group, string name, string tag, Vector3 at) => Add<Rifle_GroundEnemy>(Enemy(group, name, tag, at), "attackDist", 20f);

	static void Soldier(GameObject group, string tag, Vector3 at)
	{
		GameObject soldier = Capsule(Body(Make("Soldier", at, group.transform, tag)));
		Box(Make("Head", at + new Vector3(0, 1.6f, 0), soldier.transform, "headsoldier1"), Vector3.zero, new Vector3(0.3f, 0.4f, 0.3f));
		Add<soldiersAI>(soldier, "attackDist", 20f);
	}

	static GameObject[] Vehicle(GameObject vehicle)
	{
		Add<Rigidbody>(vehicle);
		Add<AudioSource>(vehicle);
		Box(vehicle, new Vector3(0, 1, 0), new Vector3(2, 2, 4));
		Vector3 at = vehicle.transform.position;
		return new[] { -1.5f, 1.5f }.SelectMany(z => new[] { -1, 1 }.Select(x =>
			Make("wheel", at + new Vector3(x, 0.5f, z), vehicle.transform, "wheel"))).ToArray();
	}

	static GameObject Projectile<T>(string name) where T : Component
	{
		GameObject projectile = Make(name);
		Add<Rigidbody>(projectile);
		Add<AudioSource>(projectile);
		Box(projectile, Vector3.zero, new Vector3(0.3f, 0.3f, 0.3f));
		Add<TrailRenderer>(Make("Trail", Vector3.zero, projectile.transform));
		Add<T>(projectile);
		return Host.Prefab(projectile);
	}

	static Joystick Stick(string name, float x)
	{
		Joystick stick = Add<Joystick>(Make(name));
		stick.touchZone = new Rect(x, 0, 300, 300);
		return stick;
	}

	static GameObject Make(string name, Vector3 at = default, Transform parent = null, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.position = at;
		o.transform.parent = parent;
		return o;
	}

	static BoxCollider Box(GameObject o, Vector3 center, Vector3 size, bool trigger = false)
	{
		BoxCollider box = Add<BoxCollider>(o);
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	static AnimationClip Clip(string name) => new AnimationClip { name = name, length = clipLengths[name] };

	static GUISkin Skin() => new GUISkin { name = "skin", customStyles = Enumerable.Range(0, 21).Select(i => new GUIStyle { name = i.ToString() }).ToArray() };

	/// <summary>
	/// Adds a component and fills its empty public fields as the inspector would: from the wiring
	/// above, "model" and "muzzelFlashPosition" with the object itself, the skin, and a blank
	/// texture, sound or effect prefab named after the field; then the given name, value pairs.
	/// </summary>
	static T Add<T>(GameObject o, params object[] pairs) where T : Component
	{
		T c = o.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(c) == null))
			Set(c, f, wiring.TryGetValue(f.Name, out object v) ? v
				: f.Name == "model" || f.Name == "muzzelFlashPosition" || f.Name == "enemyForDist" ? o
				: f.FieldType == typeof(Texture) ? new Texture { name = f.Name }
				: f.FieldType == typeof(AudioClip) ? new AudioClip { name = f.Name }
				: f.FieldType == typeof(GUISkin) ? skin
				: f.FieldType == typeof(GameObject) ? Host.Prefab(new GameObject(f.Name)) : null);
		for (int i = 0; i < pairs.Length; i += 2)
			Set(c, typeof(T).GetField((string)pairs[i]), pairs[i + 1]);
		return c;
	}

	static void Set(Component c, FieldInfo f, object value)
	{
		if (value is GameObject g && f.FieldType == typeof(Transform))
			value = g.transform;
		if (value != null && f.FieldType.IsInstanceOfType(value))
			f.SetValue(c, value);
	}
}
