// Does the engine's part for the scripts: loads the game scene with the objects that they look up,
// registers the prefabs that they load, and runs typed commands at 60 frames a second of game time.
using System;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Reads one command per line until standard input ends; an exception from any command is
	/// printed and the loop goes on with the next line, so one bad command does not end the run.
	/// </summary>
	public static void Main()
	{
		Load();
		string line;
		while((line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch(Exception e)
			{
				Console.WriteLine("Exception: " + e);
			}
		}
	}

	/// <summary>
	/// Builds a fresh game: LoadScene drops every earlier object, pending invoke and pending
	/// destroy, and the single frame after it lets each active behaviour run Start before any
	/// command. The prefab builders are registered first, so scripts can load them from their first
	/// frame; calling Load again restarts the game.
	/// </summary>
	public static void Load()
	{
		Screen.width = 1920;
		Screen.height = 1080;
		Resources.prefabs["SubMenus/AnimalUnlockMenu"] = BuildUnlockPage;
		Resources.prefabs["SubMenus/LevelAnimalUnlock"] = BuildPopup;
		Resources.prefabs["Menus/TutorialMenu"] = BuildTutorialMenu;
		Engine.LoadScene(2, BuildScene);
		Frames(1);
	}

	public static void Run(string line)
	{
		// Empty entries are dropped, so extra spaces are harmless, and a blank line gives no
		// words, which FirstOrDefault turns into null for the null case to ignore. A missing or
		// unparsable argument throws, and Main reports it.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch(words.FirstOrDefault())
		{
		case "tap":
			// Find only matches objects active in the hierarchy, so a hidden button, or one under
			// a hidden parent, counts as off screen; an object with no collider is still tapped.
			GameObject target = GameObject.Find(words[1]);
			if(target == null)
				Console.WriteLine(words[1] + " is not on screen");
			else if(target.collider != null && !target.collider.enabled)
				Console.WriteLine(words[1] + " takes no taps");
			else
			{
				target.SendMessage("OnClick");
				// One frame follows the click, so the Start, Update and due invokes and destroys
				// that it causes run before the next command.
				Frames(1);
			}
			break;
		case "touch":
		case "drag":
			// touch starts the single finger and drag moves it; after the frame the engine marks
			// the finger Stationary, so each drag reads as moving for one frame only. Example:
			// touch 700 700 then drag 1180 430 moves the finger by (480, -270).
			Input.touchCount = 1;
			Input.touch.phase = words[0] == "touch" ? TouchPhase.Began : TouchPhase.Moved;
			Input.touch.position = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0f);
			Frames(1);
			break;
		case "lift":
			Input.touchCount = 0;
			Frames(1);
			break;
		case "stick":
			// stick, walk, stand and pref step no frame, so the new value is first seen in the
			// next frame that a later command runs.
			GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>().position.y = float.Parse(words[1]);
			break;
		case "walk":
		case "stand":
			GameObject.Find("Player").GetComponent<Animator>().SetBool("IsLocomotion", words[0] == "walk");
			break;
		case "wait":
			// Seconds become frames at 60 a second, rounded: wait 4.4 runs 264 frames and wait
			// 0.25 runs 15, while a negative or very small value runs none.
			Frames((int)Math.Round(float.Parse(words[1]) * 60));
			break;
		case "pref":
			PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
			break;
		case "show":
			Show();
			break;
		case null:
			break;
		default:
			Console.WriteLine("commands: tap NAME, touch X Y, drag X Y, lift, stick Y, walk, stand, wait SECONDS, pref KEY VALUE, show");
			break;
		}
	}

	/// <summary>
	/// Each frame asks for 1/60 s, which Engine.Step multiplies by Time.timeScale, so while
	/// timeScale is 0 frames still run Update but game time stands still.
	/// </summary>
	private static void Frames(int count)
	{
		for(int i = 0; i < count; i++)
			Engine.Step(1f / 60);
	}

	private static void Show()
	{
		// A null parent starts the walk at the root objects, those with no parent.
		Show(null, "");
		Console.WriteLine("saved: totalCoins=" + UserPrefs.totalCoins + " remainingUnlockAnimal=" + UserPrefs.remainingUnlockAnimal
			+ " isSnakeUnlock=" + UserPrefs.isSnakeUnlock + " isLionUnlock=" + UserPrefs.isLionUnlock + " isRhinoUnlock=" + UserPrefs.isRhinoUnlock
			+ " isElephantUnlock=" + UserPrefs.isElephantUnlock + " TutorialComplete=" + UserPrefs.TutorialComplete);
		Console.WriteLine("joystick pause=" + GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>().pause
			+ " cameraDistance=" + Constants.cameraDistance.ToString("0.00") + " timeScale=" + Time.timeScale);
	}

	// Each active object under the parent, with what it has to show, then its children.
	private static void Show(Transform parent, string indent)
	{
		// Only activeSelf is tested, and children are reached only through shown parents, so an
		// inactive object hides its whole subtree. Siblings print in the order they were created,
		// and a zero position or rotation is left out.
		foreach(GameObject g in Engine.scene.Where(g => g.transform.parent == parent && g.activeSelf))
		{
			string line = indent + g.name;
			UILabel label = g.GetComponent<UILabel>();
			UISprite sprite = g.GetComponent<UISprite>();
			UIPanel panel = g.GetComponent<UIPanel>();
			if(label != null)
				line += " text=\"" + label.text + "\"";
			if(sprite != null)
				line += " sprite=" + sprite.spriteName;
			if(panel != null)
				line += " alpha=" + panel.alpha.ToString("0.###");
			if(g.collider != null)
				line += " collider=" + (g.collider.enabled ? "on" : "off");
			if(!g.transform.position.Equals(new Vector3()))
				line += " position=" + g.transform.position;
			if(!g.transform.eulerAngles.Equals(new Vector3()))
				line += " rotation=" + g.transform.eulerAngles;
			Console.WriteLine(line);
			Show(g.transform, indent + "  ");
		}
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.scene, so every helper here builds
	/// straight into the current scene; active false keeps it from Find until something calls
	/// SetActive(true).
	/// </summary>
	private static GameObject Make(string name, GameObject parent, string tag = "Untagged", bool active = true)
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.SetActive(active);
		if(parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	private static GameObject Sprite(string name, GameObject parent, string spriteName, bool active = true)
	{
		GameObject g = Make(name, parent, "Untagged", active);
		g.AddComponent<UISprite>().spriteName = spriteName;
		return g;
	}

	private static UILabel Label(string name, GameObject parent, string tag = "Untagged")
	{
		return Make(name, parent, tag).AddComponent<UILabel>();
	}

	private static void BuildScene()
	{
		// Animals gets a collider so taps reach it, and its AnimalUnlockMenu takes the Animals
		// object itself as AnimalUnlock.
		GameObject animals = Make("Animals", null);
		animals.AddComponent<BoxCollider>();
		Sprite("icon", animals, "animals");
		animals.AddComponent<AnimalUnlockMenu>().AnimalUnlock = animals;
		// The level label reads the saved remainingUnlockAnimal once, when the scene is built;
		// with nothing saved it shows 4.
		Label("LevelNumber", null, "LevelNumber").text = UserPrefs.remainingUnlockAnimal.ToString();
		Make("radar", null, "radar");
		Make("Joystick", null, "Joystick").AddComponent<EasyMobileJoystick>();
		Make("resetbtn", null, "resetbtn").AddComponent<BoxCollider>();
		GameObject manager = Make("Manager", null, "Manager");
		AnimalUnlockManger animalManager = manager.AddComponent<AnimalUnlockManger>();
		// The four animals here and the night effect below start inactive, for AnimalUnlockManger
		// and DayNightController to switch on.
		animalManager.lion = Make("Lion", manager, "Untagged", false);
		animalManager.elephant = Make("Elephant", manager, "Untagged", false);
		animalManager.rhino = Make("Rhino", manager, "Untagged", false);
		animalManager.snake = Make("Snake", manager, "Untagged", false);
		GameObject dayNight = Make("DayNightManager", null, "DayNightManager");
		dayNight.AddComponent<DayNightController>().nightEffect = Make("NightEffect", dayNight, "Untagged", false);
		Make("Main Camera", null).AddComponent<CameraRotationController>();
		GameObject player = Make("Player", null);
		player.AddComponent<Animator>();
		player.AddComponent<CameraDistanceController>();
		GameObject quest = Make("QuestDetailMenu", null, "QuestDetailMenu");
		quest.AddComponent<AnimationLeftQuestPanel>().Panel = Make("QuestPanel", quest);
	}

	private static GameObject BuildUnlockPage()
	{
		// Runs each time a script instantiates this prefab path, and each call makes a whole new
		// set of objects.
		GameObject page = Make("AnimalUnlockMenu", null, "AnimalUnlockMenu");
		GameObject selection = Make("AnimalSelectionPanel", page);
		selection.AddComponent<AnimationDown>();
		// The arrows' order.
		string[] animals = { "Snake", "Lion", "Rhino", "Elephant" };
		GameObject[] buttons = animals.Select(a => Make("btn" + a, selection)).ToArray();
		// Each lock is a child of its button and is named from the lowercased animal, so Snake
		// gives snakeLock under btnSnake.
		GameObject[] locks = animals.Select((a, i) => Sprite(a.ToLower() + "Lock", buttons[i], "lock")).ToArray();
		GameObject[] arrows = animals.Select(a => Sprite("arrow" + a, selection, "arrow", false)).ToArray();
		GameObject description = Make("AnimalDescriptionPanel", page);
		description.AddComponent<AnimationDown>();
		GameObject portrait = Sprite("portrait", description, "");
		GameObject purchase = Make("btnPurchase", description);
		UILabel price = Label("price", description);
		UILabel text = Label("unlockDescription", description);
		GameObject lockIcon = Sprite("lock", description, "lock");
		GameObject coins = Sprite("coins", description, "coins");
		for(int i = 1; i <= 8; i++)
		{
			Sprite("health_bar" + i, description, "disable-bar");
			Sprite("attack_bar" + i, description, "disable-bar");
		}
		// The four animal buttons and the purchase button get the same wiring. locks[0] to
		// locks[3] follow the order of the animals array, so reordering that array changes which
		// lock each field gets.
		foreach(GameObject button in buttons.Concat(new[] { purchase }))
		{
			AnimalUnlockListener listener = button.AddComponent<AnimalUnlockListener>();
			listener.showSprites = portrait;
			listener.unlockButton = purchase;
			listener.priceLabel = price;
			listener.unlockDescriptionLabel = text;
			listener.lockedSprite = lockIcon;
			listener.coinsSprite = coins;
			listener.arrows = arrows;
			listener.snakeLockedSprite = locks[0];
			listener.lionLockedSprite = locks[1];
			listener.rhinoLockedSprite = locks[2];
			listener.elephantLockedSprite = locks[3];
			listener.descriptionPanel = description;
		}
		// Hidden last, after its children and the listeners' references to them exist; Find sees
		// none of them until something shows the panel again.
		description.SetActive(false);
		return page;
	}

	private static GameObject BuildPopup()
	{
		GameObject popup = Make("LevelAnimalUnlock", null, "LevelAnimalUnlock");
		// This UIPanel carries the alpha that Show prints.
		popup.AddComponent<UIPanel>();
		popup.AddComponent<AnimalUnlockFade>().Animal = Label("AnimalLabel", popup);
		return popup;
	}

	private static GameObject BuildTutorialMenu()
	{
		GameObject menu = Make("TutorialMenu", null, "TutorialMenu");
		// DestroySwipeUI.Start looks up the Tutorial tag and then the CancelTutorial on btnOkay,
		// so btnOkay must stay under Tutorial. PauseResume's Start sets timeScale to 0 on the
		// first frame the menu is active.
		GameObject tutorial = Make("Tutorial", menu, "Tutorial");
		tutorial.AddComponent<PauseResume>();
		Make("btnOkay", tutorial).AddComponent<CancelTutorial>();
		Make("SwipePanel", menu).AddComponent<DestroySwipeUI>();
		return menu;
	}
}
