// The engine's part: builds the menu scene, calls Start, then runs a frame per line of standard input.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	/// <summary>
	/// Every reflection lookup below uses this type, so command words and state names are the
	/// controller's own member names.
	/// </summary>
	static readonly Type Menu = typeof(MainMenuController);

	static void Main()
	{
		MainMenuController menu = Build();
		// The first output line is the state right after Start, before any input. Each later line
		// answers exactly one input line.
		Console.WriteLine(State(menu));
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.WriteLine(Run(menu, line));
	}

	// Fills every public field as the scene does, hides the windows it hides, and calls Start.
	public static MainMenuController Build()
	{
		var menu = new MainMenuController();
		foreach (FieldInfo f in Menu.GetFields())
			f.SetValue(menu, f.FieldType == typeof(Sprite) ? new Sprite { name = f.Name } : Activator.CreateInstance(f.FieldType));
		// Run and State fetch these components back with GetComponent, which in the stub yields
		// null if none was added.
		menu.NameInput.AddComponent<InputField>();
		menu.SettingsWindow.AddComponent<Animator>();
		foreach (GameObject w in new[] { menu.CreateProfileWindow, menu.SelectionPanel, menu.RacesWindow, menu.SoundControllerWindow, menu.ControlsWindow })
			w.SetActive(false);
		Call(menu, "Start");
		return menu;
	}

	// One frame: "Method [argument]" clicks, "NameInput text" types, "Toggle on|off" sets; then Update runs.
	public static string Run(MainMenuController menu, string line)
	{
		// The split happens at the first space only, so an argument keeps its own spaces. For
		// example, "NameInput" alone gives rest "" and clears the field.
		string[] words = line.Split(' ', 2);
		string rest = words.Length > 1 ? words[1] : "";
		// DeclaredOnly stops inherited public methods such as ToString from running as commands.
		MethodInfo m = Menu.GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		object field = Menu.GetField(words[0])?.GetValue(menu);
		if (m != null)
			m.Invoke(menu, m.GetParameters().Length > 0 ? new object[] { rest } : null);
		else if (field == menu.NameInput)
			menu.NameInput.GetComponent<InputField>().text = rest;
		else if (field is Toggle t && (rest == "on" || rest == "off"))
			t.isOn = rest == "on";
		else
			return "error: unknown line: " + line;
		Call(menu, "Update");
		return State(menu);
	}

	static void Call(MainMenuController menu, string name)
	{
		// Start and Update must be non-public instance methods. Otherwise GetMethod returns null
		// and Invoke throws.
		Menu.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, null);
	}

	static string State(MainMenuController menu)
	{
		string state = "";
		foreach (FieldInfo f in Menu.GetFields())
		{
			object v = f.GetValue(menu);
			// Only active GameObjects appear, by name alone. Inactive ones are left out, not
			// marked.
			if (v is GameObject g && g.activeSelf)
				state += f.Name + " ";
			else if (v is Text text)
				state += f.Name + "=" + text.text + " ";
			else if (v is Image image)
				state += f.Name + "=" + image.sprite?.name + " ";
			else if (v is Toggle t)
				state += f.Name + "=" + (t.isOn ? "on" : "off") + " ";
		}
		Animator a = menu.SettingsWindow.GetComponent<Animator>();
		return state + "volume=" + AudioListener.volume + " Open=" + a.GetBool("Open") + " Close=" + a.GetBool("Close");
	}
}
