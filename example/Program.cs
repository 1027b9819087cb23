// The start: does the engine's part for the game's scripts. It builds the three scenes in code from
// the real scripts (there are no Unity scene files here), runs frames on the engine stand-in and
// feeds the player's input, read as commands from standard input (see README).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>The loaded scene's objects that stand in the scripts' GameObject fields.</summary>
	static readonly List<GameObject> shown = new List<GameObject>();

	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Do(line);
	}

	/// <summary>Sets the scene loader on the engine and loads the menu, as the game starts.</summary>
	public static void Start()
	{
		Engine.sceneNames = new[] { "Menu", "Loading", "Level" };
		Engine.loader = Build;
		Engine.Load(0);
		Frames(1);
	}

	public static void Do(string line)
	{
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		KeyCode key;
		if (w.Length == 0)
			return;
		if (w[0] == "wait")
			Frames(Mathf.FloorToInt(float.Parse(w[1]) * 60 + 0.5f));
		else if (w[0] == "key" && Enum.TryParse(w[1], out key)) {
			Engine.Press(key);
			Frames(1);
		}
		else if (w[0] == "click")
			Click(w[1], w.Length > 2 ? w[2] : null);
		else if (w[0] == "move" && GameObject.Find("Player") != null)
			GameObject.Find("Player").transform.position = new Vector3(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3]));
		else if (w[0] == "gizmos")
			foreach (MonoBehaviour b in Of<MonoBehaviour>()) {
				MethodInfo m = b.GetType().GetMethod("OnDrawGizmos", BindingFlags.Instance | BindingFlags.NonPublic);
				if (m != null)
					m.Invoke(b, null);
			}
		else if (w[0] == "shoot")
			Shoot(w[1]);
		else if (w[0] == "show")
			Show();
		else
			Console.WriteLine("unknown command or name: " + line);
	}

	/// <summary>
	/// Runs frames of 1/60 s. A frame that loads a scene is followed by one more, since Unity starts
	/// a scene before the player sees it or can press a button in it.
	/// </summary>
	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++) {
			GameObject first = Engine.objects.FirstOrDefault();
			Engine.Frame(1 / 60f);
			if (Engine.objects.FirstOrDefault() != first)
				i--;
		}
	}

	/// <summary>Calls a script's public button method, with the named UIButton where it takes one, as NGUI does.</summary>
	static void Click(string method, string button)
	{
		foreach (MonoBehaviour b in Of<MonoBehaviour>()) {
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (m == null)
				continue;
			object[] args = null;
			if (m.GetParameters().Length > 0) {
				UIButton pressed = Of<UIButton>().FirstOrDefault(u => u.name == button);
				if (pressed == null)
					break;
				args = new object[] { pressed };
			}
			m.Invoke(b, args);
			Frames(1);
			return;
		}
		Console.WriteLine("no button " + method + " " + button + " in this scene");
	}

	/// <summary>The sniper kit's shot, which the stand-ins don't model: an active target of the level falls.</summary>
	static void Shoot(string name)
	{
		GameUI ui = Of<GameUI>().FirstOrDefault();
		GameObject target = ui == null ? null : Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy && o.transform.parent == ui.levels[GlobalScripts.CurrLevelIndex].transform);
		if (target == null) {
			Console.WriteLine("nothing was hit: " + name);
			return;
		}
		target.SetActive(false);
		ui.TargetKilled();
		Frames(1);
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevel + " " + Engine.sceneNames[Application.loadedLevel]);
		Console.WriteLine("active: " + string.Join(", ", shown.Where(o => o.activeInHierarchy).Select(o => o.name)));
		foreach (UILabel l in Of<UILabel>())
			Console.WriteLine("label " + l.name + ": " + l.text + (l.color.a < 1 ? " (alpha " + l.color.a.ToString("F2") + ")" : ""));
		foreach (UISprite s in Of<UISprite>())
			Console.WriteLine("sprite " + s.name + " fill " + s.fillAmount.ToString("F2"));
		foreach (UIButton u in Of<UIButton>())
			Console.WriteLine("button " + u.name + " sprite " + u.normalSprite);
		foreach (Animation a in Of<Animation>().Where(a => a.playing != null))
			Console.WriteLine(a.name + " plays " + a.playing);
		foreach (string name in new[] { "Player", "deadCamera" })
			if (GameObject.Find(name) != null)
				Console.WriteLine(name + " at " + GameObject.Find(name).transform.position);
		foreach (FieldInfo f in typeof(GlobalScripts).GetFields())
			Console.WriteLine("GlobalScripts." + f.Name + " = " + f.GetValue(null));
	}

	static IEnumerable<T> Of<T>() where T : Component
	{
		return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToList();
	}

	static void Build(int scene)
	{
		shown.Clear();
		if (scene == 0)
			Menu();
		else if (scene == 1)
			new GameObject("LoadingScropt").AddComponent<LoadingScropt>();
		else
			Level();
	}

	static void Menu()
	{
		Selectmanage menu = new GameObject("Selectmanage").AddComponent<Selectmanage>();
		Fill(menu, "Guns", 4, "arrows", 4, "ContinueBtn", 2, "ubtt", 5);
		// levelselect reads the level from the button's name.
		for (int i = 0; i < 5; i++)
			menu.ubtt[i].name = (i + 1).ToString();
		menu.panel1.SetActive(true);
		menu.Guns[0].SetActive(true);
		menu.ContinueBtn[0].SetActive(true);
	}

	static void Level()
	{
		Screen.width = 1600;
		Screen.height = 960;
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<RadarSystem>();
		player.AddComponent<GunHanddle>();
		player.AddComponent<FPSInputController>();
		player.AddComponent<CharacterMotor>();
		Child("Man", player, new Vector3(0, 0, 0)).AddComponent<Animation>().gameObject.tag = "Man";

		GameUI ui = new GameObject("GameUI").AddComponent<GameUI>();
		Fill(ui, "levels", 9);
		ui.timeLimit = Enumerable.Repeat(60f, 9).ToArray();
		for (int i = 0; i < 9; i++) {
			// Indexes 0 to 3 have 6, 8, 10 and 12 targets; the others a king and 6 guards, the king
			// untagged at index 4, where StartLevel counts him as the extra target.
			string[] targets = i < 4 ? Enumerable.Range(1, 6 + 2 * i).Select(t => "target" + t).ToArray() : new[] { "king", "guard1", "guard2", "guard3", "guard4", "guard5", "guard6" };
			foreach (string t in targets)
				Child(t, ui.levels[i], new Vector3(0, 0, 0)).tag = t == "king" && i == 4 ? "Untagged" : "Enemy";
		}
		ui.sprite_logo.SetActive(true);
		cameraLookAt look = ui.deadCamera.AddComponent<cameraLookAt>();
		look.Airplane = player;
		look.deadfalg = true;

		Fill(new GameObject("EnvManager").AddComponent<EnvManager>(), "Zebras", 11, "Bears", 9, "Lions", 9, "Tigers", 6, "icons", 4);

		PlayerManage manage = new GameObject("PlayerManage").AddComponent<PlayerManage>();
		manage.Player = player;
		Fill(manage, "levelPos", 4, "blood", 5);
		// Index 1's place is 200 to 250 from the turret, the places of indexes 2 to 4 farther.
		manage.levelPos[0].transform.position = new Vector3(300, 0, 0);
		manage.levelPos[1].transform.position = new Vector3(-300, 0, 0);
		manage.levelPos[2].transform.position = new Vector3(0, 0, -300);
		manage.levelPos[3].transform.position = new Vector3(0, 0, 400);

		// The turret stands within 200 of the player's start; its Start finds "Player".
		GameObject turret = new GameObject("RotateTurret");
		turret.transform.position = new Vector3(100, 20, 50);
		turret.AddComponent<Animation>();
		turret.AddComponent<RotateTurret>().spark = Child("spark", turret, turret.transform.position);

		GameObject path = new GameObject("PathShow");
		path.AddComponent<PathShow>();
		for (int i = 1; i <= 3; i++)
			Child("waypoint" + i, path, new Vector3(10 * i, 0, 5 * i * i));

		GameObject gui = new GameObject("GuiScale");
		gui.AddComponent<GuiScale>();
		Child("GUITexture", gui, new Vector3(0, 0, 0)).AddComponent<GUITexture>().pixelInset = new Rect(10, 20, 100, 50);
		GUIText text = Child("GUIText", gui, new Vector3(0, 0, 0)).AddComponent<GUIText>();
		text.pixelOffset = new Vector2(30, 40);
		text.fontSize = 16;
	}

	static GameObject Child(string name, GameObject parent, Vector3 position)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.position = position;
		return child;
	}

	/// <summary>
	/// Fills a script's empty GameObject and widget fields, and the arrays named with their sizes,
	/// with objects named after the fields; the GameObjects start inactive.
	/// </summary>
	static void Fill(MonoBehaviour script, params object[] sizes)
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			int at = Array.IndexOf(sizes, f.Name);
			if (f.GetValue(script) != null || (type != typeof(GameObject) && !type.IsSubclassOf(typeof(MonoBehaviour))) || (f.FieldType.IsArray && at < 0))
				continue;
			if (!f.FieldType.IsArray) {
				f.SetValue(script, Make(f.Name, type));
				continue;
			}
			Array items = Array.CreateInstance(type, (int)sizes[at + 1]);
			for (int i = 0; i < items.Length; i++)
				items.SetValue(Make(f.Name + "[" + i + "]", type), i);
			f.SetValue(script, items);
		}
	}

	static object Make(string name, Type type)
	{
		GameObject o = new GameObject(name);
		if (type != typeof(GameObject))
			return o.AddComponent(type);
		o.SetActive(false);
		shown.Add(o);
		return o;
	}
}
