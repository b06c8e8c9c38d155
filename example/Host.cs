// The start: a console program that does the host's part for GameController. It builds the one
// scene that the Unity editor would hold, with the values its inspector would set, runs the
// stand-in's player loop, turns typed commands into taps and button presses, and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	// Game time that runs on after each command: long enough for the longest animation, the
	// breaking wall (about 5 s).
	const float settle = 6f;

	const string usage = "commands: tap X Y, right, left, return, info, yes, no, item N (1 to 7), wait S, quit";

	// The items in the order LoadData names them.
	static readonly string[] itemNames = { "AXE", "AXEHEAD", "AXESTICK", "BIRD_C", "BIRD_G", "BIRD_M", "BIRD_Y", "CAMERA", "DARKBOX", "DRIVER_MINUS", "DRIVER", "HAMMER", "HEAD", "MAGICHAND", "REDKEY", "SCREW_MINUS", "SCREW", "SQUARE", "STICK" };

	// Command, the button's field in GameController, and the handler the scene wires to it.
	static readonly string[,] buttons =
	{
		{ "right", "goRightButton", "OnGoRightButtonClicked" },
		{ "left", "goLeftButton", "OnGoLeftButtonClicked" },
		{ "return", "returnButton", "OnReturnButtonClicked" },
		{ "info", "informationButton", "OnInformationButtonClicked" },
		{ "yes", "leftButton", "OnLeftButtonClicked" },
		{ "no", "rightButton", "OnRightButtonClicked" },
	};

	public static GameController game;
	static GameObject[] layers;
	static SpriteRenderer endScene;

	static void Main(string[] args)
	{
		PlayerPrefs.UseFile(args.Length > 0 ? args[0] : "playerprefs.txt");
		Build();
		PlayerLoop.Run(settle);
		Console.WriteLine(Describe());
		string line;
		while ((line = Console.ReadLine()?.Trim()) != null && line != "quit")
		{
			if (line.Length > 0) Console.WriteLine(Command(line) ? Describe() : usage);
		}
		PlayerLoop.Quit();
	}

	// The scene as the editor holds it; GameController starts on the first frame.
	public static GameController Build()
	{
		PlayerLoop.Reset();
		GameObject controller = new GameObject("GameController");
		for (int i = 0; i < 26; i++)
		{
			controller.AddComponent<AudioSource>();
		}
		game = controller.AddComponent<GameController>();

		SceneLayers sceneLayers = Make<SceneLayers>("SceneLayers");
		layers = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			layers[i] = Make<SpriteRenderer>(i == 0 ? "baseLayer" : "overLay" + i).gameObject;
			Set(sceneLayers, layers[i].name, layers[i]);
		}
		game.currentScene = sceneLayers;
		foreach (string name in new[] { "fadingMask", "thankYou", "informationWindow" })
		{
			Set(game, name, Make<SpriteRenderer>(name).gameObject.AddComponent<Scene>());
		}
		game.alert = Make<Image>("alert").gameObject.AddComponent<Scene>();
		endScene = Make<SpriteRenderer>("EndScene");
		endScene.gameObject.transform.position = new Vector3(0f, -1044f, 0f);
		new GameObject("INFOBASE");
		for (int i = 0; i < buttons.GetLength(0); i++)
		{
			Set(game, buttons[i, 1], Make<Button>(buttons[i, 1]));
		}
		game.leftButton.gameObject.AddComponent<Image>();
		game.rightButton.gameObject.AddComponent<Image>();
		for (int i = 1; i <= 7; i++)
		{
			Set(game, "itemBox" + i, Make<ItemBox>("itemBox" + i));
			Set(game, "itemBoxImage" + i, Make<Image>("itemBoxImage" + i));
		}

		game.item = itemNames.Select(NewItem).ToArray();
		game.blankItem = NewItem("BLANK");
		game.leftArrow = NewItem("LeftArrow");
		game.rightArrow = NewItem("RightArrow");
		game.ownItem = new Item[12];

		//新規ゲームの状態
		game.directionName = "1N";
		game.screwNR = game.screwNL = game.screwER = game.screwEL = game.screwSR = game.screwSL = game.screwWR = game.screwWL = true;
		game.lidN = game.lidE = game.lidS = game.lidW = true;
		game.darkBoxLock = game.drawerLock = game.nankinLock = game.treeRingsLock = true;
		return game;
	}

	// One command line: runs it and lets game time go on. False for a line it doesn't know.
	public static bool Command(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x = 0f;
		float y = 0f;
		int n = 0;
		if (word.Length == 3 && word[0] == "tap" && float.TryParse(word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(word[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
		{
			Input.Release(x, y);
		}
		else if (word.Length == 2 && word[0] == "wait" && float.TryParse(word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && x >= 0f)
		{
			PlayerLoop.Run(x);
			return true;
		}
		else if (word.Length == 2 && word[0] == "item" && int.TryParse(word[1], out n) && n >= 1 && n <= 7)
		{
			Press("itemBox" + n, "OnItemBox" + n + "Clicked");
		}
		else
		{
			int i = Enumerable.Range(0, buttons.GetLength(0)).FirstOrDefault(b => word.Length == 1 && buttons[b, 0] == word[0], -1);
			if (i < 0) return false;
			Press(buttons[i, 1], buttons[i, 2]);
		}
		PlayerLoop.Run(settle);
		return true;
	}

	// The screen: the layers that show a sprite, the active buttons, the item bar (the selected box
	// in brackets), and the information window, alert and end scene while they show.
	public static string Describe()
	{
		StringBuilder text = new StringBuilder("----\nlayers:");
		foreach (GameObject layer in layers)
		{
			Sprite sprite = layer.GetComponent<SpriteRenderer>().sprite;
			if (sprite != null) text.Append(" " + sprite.name);
		}
		text.Append("\nbuttons:");
		for (int i = 0; i < buttons.GetLength(0); i++)
		{
			if (((Component)Get(buttons[i, 1])).gameObject.activeSelf) text.Append(" " + buttons[i, 0]);
		}
		text.Append("\nitems:");
		for (int i = 1; i <= 7; i++)
		{
			ItemBox box = (ItemBox)Get("itemBox" + i);
			text.Append(box.isSelected ? " [" + box.itemName + "]" : " " + box.itemName);
		}
		if (game.informationWindow.gameObject.activeSelf)
		{
			text.Append("\nwindow: " + game.informationWindow.GetComponent<SpriteRenderer>().sprite.name);
		}
		if (game.alert.gameObject.activeSelf)
		{
			text.Append("\nalert: " + game.alert.GetComponent<Image>().sprite.name);
		}
		if (endScene.sprite != null)
		{
			float alpha = game.thankYou.GetComponent<SpriteRenderer>().material.color.a;
			text.Append(string.Format(CultureInfo.InvariantCulture, "\nend: {0} at y {1}, thank-you alpha {2:0.00}", endScene.sprite.name, endScene.gameObject.transform.position.y, alpha));
		}
		return text.ToString();
	}

	// A button works only while its object is active, as in Unity.
	static void Press(string field, string handler)
	{
		if (((Component)Get(field)).gameObject.activeSelf)
		{
			typeof(GameController).GetMethod(handler).Invoke(game, null);
		}
	}

	static T Make<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	static Item NewItem(string name)
	{
		return new Item { itemName = name, itemImageSmall = Resources.Load<Sprite>("ItemSmall/" + name) };
	}

	// The inspector's part: a serialized field set by its name.
	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field).SetValue(target, value);
	}

	static object Get(string field)
	{
		return typeof(GameController).GetField(field).GetValue(game);
	}
}
