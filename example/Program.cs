// The start program: does Unity's part so that the game can be played from a terminal. It builds the
// scenes (Scenes.cs), runs frames at a fixed step and reads a player's commands from standard input,
// one a line, until quit or the end of input. What the game and the stand-ins print goes to standard
// output. Its arguments, WIDTH HEIGHT, set the screen's size (1280 x 800 if not given).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public static class Program
{
	// The pairs of objects in each other's trigger: a trigger command takes the first in, the next out.
	static readonly List<(GameObject, GameObject)> inside = new List<(GameObject, GameObject)>();

	const string Help = "commands: tap NAME | tap X Y | click NAME METHOD [ARG] | key NAME SECONDS | axis NAME VALUE | wait SECONDS | pause | resume | answer TEXT | install PACKAGE | collide A B | trigger A B | show NAME | restart | quit";

	public static void Main(string[] args)
	{
		if (args.Length == 2)
		{
			Screen.width = int.Parse(args[0]);
			Screen.height = int.Parse(args[1]);
		}
		Console.WriteLine(Help);
		Restart();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			if (line == "quit") break;
			Console.WriteLine("> " + line);
			try
			{
				Command(line);
			}
			catch (Exception e)
			{
				e = e is TargetInvocationException ? e.InnerException : e;
				Console.WriteLine("Error: " + e.GetType().Name + ": " + e.Message);
			}
		}
	}

	/// <summary>Carries out one command, then runs a frame.</summary>
	public static void Command(string line)
	{
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string rest = line.Substring(w[0].Length).Trim();
		switch (w[0])
		{
			case "tap":
				Vector3 point = w.Length == 3 ? new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0) : Centre(w[1]);
				if (point.x < 0 || point.y < 0 || point.x > Screen.width || point.y > Screen.height)
				{
					Console.WriteLine(rest + " is off screen");
					return;
				}
				Input.SetMouse(true, point);
				Engine.Step(Scenes.Step);
				Input.SetMouse(false, point);
				break;
			case "click":
				Click(Named(w[1]), w[2], w.Length > 3 ? w[3] : null);
				break;
			case "key":
				var key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1]);
				Input.SetKey(key, true);
				Wait(float.Parse(w[2]));
				Input.SetKey(key, false);
				break;
			case "axis":
				CrossPlatformInputManager.SetAxis(w[1], float.Parse(w[2]));
				break;
			case "wait":
				Wait(float.Parse(w[1]));
				break;
			case "pause":
			case "resume":
				Engine.ApplicationPause(w[0] == "pause");
				break;
			case "answer":
				CaltaVoLibHandler.Instance.Answer(rest);
				break;
			case "install":
				CaltaVoLibHandler.Instance.installedPackages.Add(rest);
				break;
			case "collide":
				GameObject a = Named(w[1]), b = Named(w[2]);
				Collide(a, b);
				Collide(b, a);
				break;
			case "trigger":
				GameObject first = Named(w[1]), second = Named(w[2]);
				bool leaving = inside.Remove((first, second));
				if (!leaving) inside.Add((first, second));
				foreach (var message in leaving ? new[] { "OnTriggerStay", "OnTriggerExit" } : new[] { "OnTriggerEnter", "OnTriggerStay" })
				{
					first.SendMessage(message, second.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
					second.SendMessage(message, first.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
				}
				break;
			case "show":
				Console.WriteLine(Show(Named(w[1])));
				return;
			case "restart":
				Restart();
				break;
			default:
				Console.WriteLine(Help);
				return;
		}
		Engine.Step(Scenes.Step);
	}

	/// <summary>The player quits and starts the game again: what PlayerPrefs saved is kept, everything
	/// else is as at a first start.</summary>
	public static void Restart()
	{
		Engine.Reset();
		inside.Clear();
		CharacterSelection.dino = 1;
		CharacterSelection.reachedupgrade = 1;
		SettingsPage.sound = true;
		Loading_RS.levelName = "Forest_Final";
		MoreGamesPopupHandler.isInstallingMoreGames = false;
		GUIRatePopUP.Is_PopUpon = false;
		AudioListener.volume = 1f;
		CrossPlatformInputManager.SetAxis("Vertical", 0f);
		CrossPlatformInputManager.SetAxis("Horizontal", 0f);
		typeof(AdmobHandler).GetField("VideoAdLoadStatusEvent", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Scenes.Start();
	}

	/// <summary>The object of that name, an active one first.</summary>
	public static GameObject Named(string name)
	{
		var go = Engine.SceneObjects.Where(g => g.name == name).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
		if (go == null) throw new ArgumentException("no object named " + name);
		return go;
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Scenes.Step); i++) Engine.Step(Scenes.Step);
	}

	static Vector3 Centre(string name)
	{
		Rect r = Named(name).GetComponent<GUITexture>().GetScreenRect();
		return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
	}

	/// <summary>A uGUI button's OnClick: nothing unless a Button on the object can be pressed; then the
	/// public method of that name on a script of the object, else on another script of the scene (the
	/// OnClick's target), else on the GameObject itself.</summary>
	static void Click(GameObject go, string method, string arg)
	{
		var button = go.GetComponent<UnityEngine.UI.Button>();
		if (button != null && !(go.activeInHierarchy && button.enabled && button.interactable))
		{
			Console.WriteLine(go.name + " is disabled");
			return;
		}
		if (!go.activeInHierarchy) throw new ArgumentException(go.name + " is not active");
		var scripts = go.GetComponents<MonoBehaviour>().Concat(Engine.SceneObjects.SelectMany(g => g.GetComponents<MonoBehaviour>()));
		foreach (var target in scripts.Cast<object>().Concat(new[] { go }))
		{
			var m = target.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			if (m == null) continue;
			Type type = arg == null ? null : m.GetParameters()[0].ParameterType;
			m.Invoke(target, arg == null ? null : new[] { type.IsEnum ? Enum.Parse(type, arg) : Convert.ChangeType(arg, type) });
			return;
		}
		throw new ArgumentException("no public method " + method + " for " + go.name);
	}

	static void Collide(GameObject a, GameObject b)
	{
		var contact = new ContactPoint { point = (a.transform.position + b.transform.position) / 2f };
		a.SendMessage("OnCollisionStay", new Collision { gameObject = b, contacts = new[] { contact } }, SendMessageOptions.DontRequireReceiver);
	}

	public static string Show(GameObject go)
	{
		string s = go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", position " + go.transform.position;
		var texture = go.GetComponent<GUITexture>();
		if (texture != null) s += (texture.enabled ? "" : ", disabled") + ", colour " + texture.color + (texture.texture != null ? ", texture " + texture.texture.name : "") + ", size " + texture.pixelInset.width + " x " + texture.pixelInset.height;
		var label = go.GetComponent<GUIText>();
		if (label != null) s += ", colour " + label.material.color + ", text \"" + label.text + "\"";
		var text = go.GetComponent<UnityEngine.UI.Text>();
		if (text != null) s += ", text \"" + text.text + "\"";
		var image = go.GetComponent<UnityEngine.UI.Image>();
		if (image != null) s += ", fill " + image.fillAmount.ToString("0.00");
		var button = go.GetComponent<UnityEngine.UI.Button>();
		if (button != null && !(button.enabled && button.interactable)) s += ", can't be pressed";
		var filter = go.GetComponent<MeshFilter>();
		if (filter != null && filter.mesh != null) s += filter.mesh.combined == null ? ", mesh " + filter.mesh.name : ", mesh combining " + string.Join(", ", filter.mesh.combined.Select(c => c.mesh.name));
		var body = go.GetComponent<Rigidbody>();
		if (body != null) s += ", velocity " + body.velocity;
		var sound = go.GetComponent<AudioSource>();
		if (sound != null && sound.isPlaying) s += ", playing " + sound.clip.name;
		return s;
	}
}
