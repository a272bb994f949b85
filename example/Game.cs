/*
 * Sets up a fresh launch and then plays it one text line at a time: the constructor puts every
 * writable static back to its launch value, registers three scene builders with Engine and loads
 * the first scene. The builders make named GameObjects through small factory helpers and wire them
 * into the game's components, so input lines can later reach each object by name. Run hands each
 * input line to Engine.Frame as a delegate, runs one empty frame per 0.02 seconds asked for by
 * wait, and prints the active hierarchy for show. Quit can come from a quit line, from a quit
 * request seen after any frame, or from the caller; it runs at most once and sets Over, after
 * which Run ignores every line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the Unity player's part: builds the game's three scenes from plain named objects, loads
/// the first, and takes typed lines as the player's taps, the physics contacts and the phone's
/// events. Every line but wait, show and quit is the input of one frame.
/// </summary>
public class Game
{
	/// <summary>
	/// Shared order of the five colours: ColourMaterials and the colour and colour-lock buttons all
	/// index it 0 to 4, so button i and material i name the same colour.
	/// </summary>
	static readonly string[] ColourNames = { "Red", "Blue", "Green", "Yellow", "Black" };

	/// <summary>
	/// Set only by Quit; once true, Run drops every line and a running wait stops before its next
	/// frame.
	/// </summary>
	public bool Over { get; private set; }

	/// <summary>
	/// Pairs of a writable static field and the value it held right after its class constructor
	/// ran; filled once by the static constructor and replayed by every Game constructor.
	/// </summary>
	static readonly List<(FieldInfo field, object value)> launchStatics = new List<(FieldInfo, object)>();

	/// <summary>
	/// Reads what the statics of the game and of the stand-ins hold at a fresh launch, before the first
	/// Game: nothing else may use the engine or PlayerPrefs before it.
	/// </summary>
	static Game()
	{
		// Covers the assembly of UIController and that of Engine; open generic types are skipped
		// because their fields cannot be read without type arguments, and so are types whose names
		// contain '<'.
		foreach (Type t in typeof(UIController).Assembly.GetTypes().Concat(typeof(Engine).Assembly.GetTypes()))
			if (!t.ContainsGenericParameters && !t.Name.Contains('<'))
			{
				// Forces each static initializer to run now, so the value recorded is the
				// initialized one and not the default of a type nothing had touched yet.
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				// Constants and readonly statics are left out, so only fields that can be
				// reassigned are recorded and later reset.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly)
						launchStatics.Add((f, f.GetValue(null)));
			}
	}

	/// <summary>
	/// A fresh launch of the app: the statics start over as in a new process (a new object where one
	/// was made at launch), and PlayerPrefs are read again from their file.
	/// </summary>
	public Game()
	{
		// Null, strings and value types are written back as recorded; any other object is replaced
		// by a new instance of its runtime type from its parameterless constructor, public or not,
		// so a list or dictionary made at launch comes back empty instead of keeping what the
		// previous Game added.
		foreach (var (f, value) in launchStatics)
			f.SetValue(null, value == null || value is string || f.FieldType.IsValueType ? value : Activator.CreateInstance(value.GetType(), true));
		// These come after the reset loop, so no launch value it restores can overwrite them
		// before a scene is built.
		Application.productName = "Car Parking";
		Application.bundleIdentifier = "com.example.carparking";
		// All three scenes are registered before LoadFirstScene runs.
		Engine.AddScene("Splash", BuildSplash);
		Engine.AddScene("MainMenu", BuildMainMenu);
		Engine.AddScene("GamePlay", BuildGamePlay);
		Engine.LoadFirstScene();
	}

	/// <summary>
	/// Splits on spaces, treating repeated spaces as one; an empty line, or any line after Over is
	/// set, does nothing.
	/// </summary>
	public void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || Over)
			return;
		// wait turns seconds into a frame count with Math.Round: wait 1 gives 50 frames and wait
		// 0.005 gives none. A wait without exactly one number falls through to Input and is
		// printed as unknown, while show and quit ignore extra words.
		if (w[0] == "wait" && w.Length == 2)
			for (int i = (int)Math.Round(Number(w[1]) / 0.02); i > 0 && !Over; i--)
				Frame(null);
		else if (w[0] == "show")
			foreach (GameObject go in Engine.Objects.Where(g => g.transform.parent == null))
				Show(go, "");
		else if (w[0] == "quit")
			Quit();
		else
			Frame(() => Input(w, line));
	}

	/// <summary>A line's input, given during the frame that follows it.</summary>
	static void Input(string[] w, string line)
	{
		// Each case checks its word count in its when clause; a known word with the wrong count
		// reaches default and is printed as an unknown line. pause and resume have no count check,
		// so extra words are ignored.
		switch (w[0])
		{
		// tap takes an object name, a method name and that method's arguments, e.g. tap Level3
		// SetActive false.
		case "tap" when w.Length >= 3:
			Tap(w[1], w[2], w.Skip(3).ToArray());
			break;
		case "enter" or "exit" or "hit" when w.Length == 3:
			// Inactive objects are not searched here, unlike SetActive taps; when both names are
			// missing, only the first is reported.
			GameObject a = Find(w[1], false), b = Find(w[2], false);
			if (a == null || b == null)
				Console.WriteLine("no active object " + (a == null ? w[1] : w[2]));
			else if (!Engine.Contact(w[0], a, b))
				Console.WriteLine(w[1] + " or " + w[2] + " has no collider");
			break;
		case "axis" when w.Length == 3:
			// Horizontal and Vertical set the engine's own axes; any other name becomes a
			// TouchControlsKit control value that TCKInput.GetAxis reads back under that name, and
			// 0 for a name never set.
			if (w[1] == "Horizontal" || w[1] == "Vertical")
				UnityEngine.Input.SetAxis(w[1], Number(w[2]));
			else
				TCKInput.SetAxis(w[1], Number(w[2]));
			break;
		case "tilt" when w.Length == 2:
			// Only the x of the acceleration is given; y and z go back to 0 on every tilt line.
			UnityEngine.Input.acceleration = new Vector3(Number(w[1]), 0, 0);
			break;
		case "swipe" when w.Length == 2:
			UnityEngine.Input.Swipe(Number(w[1]));
			break;
		case "pause" or "resume":
			// pause passes true and resume false, the argument Unity gives OnApplicationPause.
			Engine.Broadcast("OnApplicationPause", w[0] == "pause");
			break;
		default:
			Console.WriteLine("unknown line: " + line);
			break;
		}
	}

	/// <summary>OnApplicationQuit, then PlayerPrefs are saved, as when the app closes.</summary>
	public void Quit()
	{
		// Program calls Quit again after its loop ends, so this guard keeps OnApplicationQuit and
		// the save from running twice.
		if (Over)
			return;
		// Quit handlers run before PlayerPrefs.Save, so any values they write to PlayerPrefs are
		// saved too.
		Engine.Broadcast("OnApplicationQuit");
		PlayerPrefs.Save();
		Over = true;
	}

	void Frame(Action input)
	{
		Engine.Frame(input);
		// The quit request is checked only after the whole frame, so the frame that asked for it
		// still finishes before Quit runs.
		if (Engine.QuitRequested)
			Quit();
	}

	/// <summary>
	/// Uses the invariant culture, so 0.5 is read the same under any locale; text that is not a
	/// number throws FormatException out of Run.
	/// </summary>
	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>An active object by name, a copy's "(Clone)" left off; SetActive also reaches inactive ones.</summary>
	public static GameObject Find(string name, bool inactiveToo) => Engine.Objects
		.Where(g => g.name == name || g.name == name + "(Clone)").OrderBy(g => !g.activeInHierarchy)
		.FirstOrDefault(g => inactiveToo || g.activeInHierarchy);

	static void Tap(string name, string method, string[] args)
	{
		// SetActive taps also search inactive objects; Find orders active matches first, so an
		// active object wins over an inactive one of the same name, and ties keep Engine.Objects
		// order.
		GameObject go = Find(name, method == "SetActive");
		if (go == null)
		{
			Console.WriteLine("no active object " + name);
			return;
		}
		if (method == "SetActive")
		{
			// SetActive with no argument means true; otherwise bool.Parse reads true or false in
			// any letter case.
			go.SetActive(args.Length == 0 || bool.Parse(args[0]));
			return;
		}
		// MonoBehaviours are tried in component order; the first whose type has a public method of
		// that name with exactly as many parameters as arguments gets the call, and if none has
		// one the tap is reported.
		foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>())
		{
			MethodInfo m = mb.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			if (m == null)
				continue;
			// Enum parameters are parsed by member name and the rest go through Convert.ChangeType
			// with the invariant culture, e.g. 2 for an int or 1.5 for a float; a conversion error
			// is thrown here, outside the try.
			object[] values = m.GetParameters().Select((p, i) => p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, args[i])
				: Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
			// Only an exception thrown inside the called method is caught: its inner exception
			// goes to Debug.LogError and the run goes on.
			try
			{
				m.Invoke(mb, values);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			// One tap calls one method, even when that method threw.
			return;
		}
		Console.WriteLine(name + " has no " + method);
	}

	static void Show(GameObject go, string indent)
	{
		// An object turned off by SetActive is left out together with its whole subtree.
		if (!go.activeSelf)
			return;
		var s = new StringBuilder(indent + go.name);
		// Newlines in the text are written as a backslash and n, so each object stays on one
		// output line.
		if (go.GetComponent<Text>() is Text t)
			s.Append(" text=\"" + t.text.Replace("\n", "\\n") + "\"");
		// An image prints its sprite name, empty when there is none, then hidden when disabled, a
		// fill only below 1 with up to three decimals (0.33333 prints fill=0.333) and an alpha
		// only below 1 with up to two.
		if (go.GetComponent<Image>() is Image i)
			s.Append(" image=" + i.sprite?.name + (i.enabled ? "" : " hidden") + (i.fillAmount < 1 ? " fill=" + i.fillAmount.ToString("0.###", CultureInfo.InvariantCulture) : "")
				+ (i.color.a < 1 ? " alpha=" + i.color.a.ToString("0.##", CultureInfo.InvariantCulture) : ""));
		if (go.GetComponent<Button>() is Button b)
			s.Append(b.interactable ? " button=on" : " button=off");
		if (go.GetComponent<MeshRenderer>() is MeshRenderer r)
			s.Append(" material=" + r.sharedMaterial?.name + " texture=" + r.sharedMaterial?.mainTexture?.name);
		// Position and angles are printed only when the local position or local angles differ from
		// zero, compared as text, so a difference too small for ToString to show counts as zero;
		// the position printed is the world one, the angles the local ones.
		string zero = new Vector3().ToString();
		if (go.transform.localPosition.ToString() != zero || go.transform.localEulerAngles.ToString() != zero)
			s.Append(" at " + go.transform.position + " angles " + go.transform.localEulerAngles);
		Console.WriteLine(s);
		// Children follow in order, indented two more spaces per level.
		foreach (Transform child in go.transform.children)
			Show(child.gameObject, indent + "  ");
	}

	/// <summary>
	/// Every scene object comes from here: the tag is set and the parent attached with local values
	/// kept, both before SetActive, so they are in place when the object is turned on or off; a
	/// null parent leaves it at the root.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.SetParent(parent?.transform, false);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Makes count items from indexes 0 to count - 1, so Many(3, i =&gt; "Level" + (i + 1)) gives
	/// Level1, Level2 and Level3.
	/// </summary>
	static T[] Many<T>(int count, Func<int, T> make) => Enumerable.Range(0, count).Select(make).ToArray();

	static Text Txt(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();

	/// <summary>
	/// fill defaults to 1, a full image; the loading ProgressBar passes 0 so it starts empty.
	/// </summary>
	static Image Img(string name, GameObject parent, float fill = 1)
	{
		Image image = Obj(name, parent).AddComponent<Image>();
		image.fillAmount = fill;
		return image;
	}

	static GameObject Btn(string name, GameObject parent, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		go.AddComponent<Button>();
		go.AddComponent<Image>();
		return go;
	}

	static Sprite Spr(string name) => new Sprite { name = name };

	/// <summary>
	/// Without a texture name the material has no texture, and show prints an empty texture=.
	/// </summary>
	static Material Mat(string name, string texture = null) =>
		new Material { name = name, mainTexture = texture == null ? null : new Texture { name = texture } };

	/// <summary>
	/// Builds five new materials on every call, each with material and texture named after
	/// ColourNames[i], e.g. Red and Red for index 0; the showroom, the level manager and each
	/// level's traffic car get separate sets.
	/// </summary>
	static Material[] ColourMaterials() => Many(5, i => Mat(ColourNames[i], ColourNames[i]));

	static MeshRenderer Renderer(string name, GameObject parent, Material material, string tag = "Untagged")
	{
		MeshRenderer r = Obj(name, parent, true, tag).AddComponent<MeshRenderer>();
		r.sharedMaterial = material;
		return r;
	}

	/// <summary>
	/// enabled false leaves the tween idle until something plays it; true lets it run at once.
	/// </summary>
	static T Tween<T>(GameObject go, Vector3 from, Vector3 to, float duration, bool enabled) where T : UITweener, new()
	{
		T tween = go.AddComponent<T>();
		tween.from = from;
		tween.to = to;
		tween.duration = duration;
		tween.enabled = enabled;
		return tween;
	}

	/// <summary>
	/// A store that slides from y -720 to its place over 0.3 seconds once played, with three gold
	/// price texts GoldPrice1 to GoldPrice3; the main menu, its purchase pop-up and the gameplay
	/// canvas each get one.
	/// </summary>
	static GameObject StoreObject(string name, GameObject parent, bool active)
	{
		GameObject go = Obj(name, parent, active);
		Store store = go.AddComponent<Store>();
		store.tweenPos = Tween<TweenPosition>(go, new Vector3(0, -720, 0), new Vector3(), 0.3f, false);
		store.goldPrices = Many(3, i => Txt("GoldPrice" + (i + 1), go));
		return go;
	}

	void BuildSplash()
	{
		GameObject sound = Obj("SoundController");
		sound.AddComponent<AudioSource>();
		SoundController soundController = sound.AddComponent<SoundController>();
		// Every public AudioClip field of SoundController gets a clip named after the field, so a
		// field added later is filled with no change here.
		foreach (FieldInfo f in typeof(SoundController).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			f.SetValue(soundController, new AudioClip { name = f.Name });

		GameObject canvas = Obj("SplashCanvas");
		canvas.AddComponent<Canvas>();
		IntegrationManager im = Obj("IntegrationManager").AddComponent<IntegrationManager>();
		im.NeedPopup = true;
		im.CanvasObj = canvas;
		im.PopUpObj = Obj("PopUp");
		PopUp popUp = im.PopUpObj.AddComponent<PopUp>();
		popUp.title_txt = Txt("Title", im.PopUpObj);
		popUp.msg_txt = Txt("Message", im.PopUpObj);
		popUp.btn_txt = Txt("ButtonText", im.PopUpObj);
		Engine.Prefab(im.PopUpObj);
		im.Settings = new[] { new IntegrationManager.myPlatform { PlatformType = IntegrationManager.myPlatform.typeOfPlatform.Google,
			AdmobBannerID = "banner-unit-id", AdmobInterstetialID = "interstitial-unit-id", AdmobRewardedVideoID = "rewarded-unit-id" } };
		im.UnityAds_AndroidID = "unity-game-id";
		im.UnityAds_iOSID = "unity-ios-game-id";
		im.UnityAds_zoneID = "rewardedVideo";
		im.HeyzappID = "heyzap-publisher-id";
		im.AnalyticsID = "UA-00000000-1";
		im.notificationmanager = new[] { new IntegrationManager.NotificationManager { Description = "Your free cash is waiting", Seconds = 1800 } };
		im.Description = "Can you park it?";
		// A 512 by 512 texture, so a share that uses it is printed as a 512x512 image.
		im.ShareTexture = new Texture2D(512, 512, TextureFormat.RGB24, false) { name = "ShareImage" };
		im.hasServices = true;

		SplashUI splash = canvas.AddComponent<SplashUI>();
		// The TapToStart button and the Logo are the two objects SplashUI is given to hide.
		splash.hideObj = new[] { Btn("TapToStart", canvas), Obj("Logo", canvas) };
		splash.Loading_txt = Txt("LoadingText", canvas);
	}

	void BuildMainMenu()
	{
		GameObject canvas = Obj("Canvas");
		canvas.AddComponent<Canvas>();
		UIController ui = canvas.AddComponent<UIController>();
		ui.totalCash = Txt("TotalCash", canvas);
		ui.totalScore = Txt("TotalScore", canvas);
		// Three mission buttons, MissionMode1 to MissionMode3, each with an idle tween that slides
		// it in from x -600 over 0.3 seconds.
		ui.missionModeAnim = Many(3, i => Tween<TweenPosition>(Btn("MissionMode" + (i + 1), canvas), new Vector3(-600, 0, 0), new Vector3(), 0.3f, false));
		// This store is a root object rather than a child of the canvas, and it is registered with
		// Engine.Prefab like the free-cash panel.
		ui.storeUI = StoreObject("Store", null, true);
		Engine.Prefab(ui.storeUI);
		ui.freeCash = Obj("FreeCashPanel");
		FreeCashPanel freeCash = ui.freeCash.AddComponent<FreeCashPanel>();
		// Five inactive panels, each with a title Text named after the panel plus Title; the order
		// matters, since index 0 (MainPanel) holds the free-cash timer text and index 4 is the
		// Tapjoy panel.
		freeCash.Panels = new[] { "MainPanel", "TimerRewardPanel_timer_running", "TimerRewardPanel_No_Timer", "VideoCashPanel", "TapjoyPanel" }
			.Select(n => Obj(n, ui.freeCash, false)).Select(p => new FreeCashPanel.PanelSystem { panel = p, TitleMsg = Txt(p.name + "Title", p) }).ToArray();
		freeCash.FreeCashTimeTxt = Txt("FreeCashTime", freeCash.Panels[0].panel);
		freeCash.TapJoyPanel = freeCash.Panels[4].panel;
		Engine.Prefab(ui.freeCash);
		ui.moreGames = Obj("MoreGamesPanel", canvas, false);

		LevelSelection levels = Obj("LevelSelection", canvas).AddComponent<LevelSelection>();
		levels.LevelUIPanel = Obj("LevelsPanel", levels.gameObject);
		levels.levelList = Many(10, i => Btn("Level" + (i + 1), levels.LevelUIPanel));
		// Each of the ten level buttons holds three star objects, named like Level10Star3 for the
		// tenth level's third star.
		levels.levelwiseStars = Many(10, i => new LevelSelection.Stars { name = "Level" + (i + 1),
			totalStar = Many(3, j => Obj("Level" + (i + 1) + "Star" + (j + 1), levels.levelList[i])) });
		// Indexes 0 to 2 are LevelStyle1 to LevelStyle3, and index 3 is the Lock sprite.
		levels.LevelImgList = Many(4, i => Spr(i < 3 ? "LevelStyle" + (i + 1) : "Lock"));
		levels.totalObjectivesList = Many(3, i => Obj("Objective" + (i + 1), levels.LevelUIPanel, false));
		levels.playBtn = Btn("PlayBtn", levels.LevelUIPanel, false);

		GameObject showroom = Obj("Showroom", canvas);
		VehicleSelection vs = showroom.AddComponent<VehicleSelection>();
		vs.vehicleSelection_UI = Obj("VehicleSelectionUI", showroom, false);
		GameObject turntable = Obj("Turntable", vs.vehicleSelection_UI);
		turntable.AddComponent<CharacterRotation>();
		vs.vehicleList = Many(5, i => Obj("Vehicle" + (i + 1), turntable));
		vs.vehicleBodyList = Many(5, i => Renderer("Body", vs.vehicleList[i], Mat("ShowroomBody")).gameObject);
		// Only Vehicle1 gets Stickers: two sticker renderers that start with NoSticker, and three
		// sticker materials.
		Stickers stickers = vs.vehicleList[0].AddComponent<Stickers>();
		stickers.stickersList = Many(2, i => Renderer("Sticker" + (i + 1), vs.vehicleList[0], Mat("NoSticker")));
		stickers.matList = Many(3, i => Mat("Sticker" + (i + 1)));
		vs.StatsList = Many(5, i => Obj("Stats" + (i + 1), vs.vehicleSelection_UI));
		vs.carsPanel = Obj("CarsPanel", vs.vehicleSelection_UI);
		vs.vehicle_LowerLockList = Many(5, i => Obj("VehicleLock" + (i + 1), vs.carsPanel));
		// Colour buttons ColorRed to ColorBlack and lock buttons ColorLockRed to ColorLockBlack
		// follow ColourNames, the same order as vehicleColorList.
		vs.ColorList = Many(5, i => Btn("Color" + ColourNames[i], vs.vehicleSelection_UI));
		vs.ColorBtnList = Many(5, i => Btn("ColorLock" + ColourNames[i], vs.vehicleSelection_UI));
		vs.vehicleColorList = ColourMaterials();
		vs.vehicle_CenterLock = Obj("CenterLock", vs.vehicleSelection_UI);
		vs.buyBtn = Btn("BuyBtn", vs.vehicleSelection_UI);
		vs.continueBtn = Btn("ContinueBtn", vs.vehicleSelection_UI);
		vs.vehicleBuy_txt = Txt("VehiclePrice", vs.vehicleSelection_UI);
		vs.EnergyMsg = Txt("EnergyMsg", vs.vehicleSelection_UI);
		vs.mainCam = Obj("MainCamera");

		vs.purchasingPopUp = Obj("PurchasingPopUp", showroom, false);
		PurchasingPopUp purchasing = vs.purchasingPopUp.AddComponent<PurchasingPopUp>();
		purchasing.title = Txt("PurchasingTitle", vs.purchasingPopUp);
		purchasing.msg = Txt("PurchasingMsg", vs.purchasingPopUp);
		purchasing.noBtn = Btn("NoBtn", vs.purchasingPopUp);
		purchasing.yesBtn = Btn("YesBtn", vs.purchasingPopUp);
		purchasing.backBtn = Btn("BackBtn", vs.purchasingPopUp);
		purchasing.storeBtn = Btn("StoreBtn", vs.purchasingPopUp);
		// This store sits under the canvas, not under the pop-up, and starts inactive.
		purchasing.storePop = StoreObject("StorePopUp", canvas, false);

		vs.loadingPanel = Obj("LoadingPanel", showroom, false);
		Loading loading = vs.loadingPanel.AddComponent<Loading>();
		loading.ProgressBarPanel = Obj("ProgressBarPanel", vs.loadingPanel);
		loading.ProgressBarSlider = Img("ProgressBar", loading.ProgressBarPanel, 0);
		loading.continueBtn = Btn("LoadingContinueBtn", vs.loadingPanel, false);
		loading.levelNo = Txt("LevelNo", vs.loadingPanel);

		vs.MsgPopUp = Obj("MsgPopUp", showroom, false);
		GenericPopUp generic = vs.MsgPopUp.AddComponent<GenericPopUp>();
		generic.title = Txt("MsgTitle", vs.MsgPopUp);
		generic.msg = Txt("MsgText", vs.MsgPopUp);
		generic.btnText = Txt("MsgButtonText", vs.MsgPopUp);
		generic.backBtn = Btn("MsgBackBtn", vs.MsgPopUp, false);

		GameObject options = Obj("OptionsPanel", canvas, false);
		OptionsUIController oc = options.AddComponent<OptionsUIController>();
		oc.btnOn_Img = Spr("On");
		oc.btnOff_Img = Spr("Off");
		oc.checkboxOn = Spr("Checked");
		oc.checkboxOff = Spr("Unchecked");
		oc.music_Img = Img("MusicBtn", options);
		oc.sound_Img = Img("SoundBtn", options);
		oc.tilt_Img = Img("TiltCheckbox", options);
		oc.button_Img = Img("ButtonsCheckbox", options);
		Obj("QuitPanel", canvas, false).AddComponent<QuitUIController>().clickClip = new AudioClip { name = "click" };
	}

	void BuildGamePlay()
	{
		Obj("Arrow", null, true, "Arrow");
		LevelManager levelManager = Obj("LevelManager").AddComponent<LevelManager>();
		GameObject particles = Obj("StarParticles");
		Engine.Prefab(particles);
		// Five cars, Car1 to Car5, all pointing at the one StarParticles object.
		levelManager.CarsList = Many(5, i => Car("Car" + (i + 1), particles));
		levelManager.CarMat = ColourMaterials();
		// Thirty levels, Level1 to Level30, each built inactive.
		levelManager.LevelList = Many(30, i => Level(i + 1));

		GameObject canvas = Obj("Canvas");
		canvas.AddComponent<Canvas>();
		UIManager ui = canvas.AddComponent<UIManager>();
		ui.vehicleContrlsPanel = Obj("VehicleControlsPanel", canvas, false);
		ui.vehicleContrlsPanel.AddComponent<VehicleSettings>();
		ui.BtnsPanel = Obj("ButtonsPanel", canvas);
		ui.left = Btn("Left", ui.BtnsPanel);
		ui.right = Btn("Right", ui.BtnsPanel);
		ui.forward = Btn("Forward", ui.BtnsPanel);
		ui.reverse = Btn("Reverse", ui.BtnsPanel);
		ui.handbrake = Btn("Handbrake", ui.BtnsPanel);
		ui.steering = Btn("Steering", ui.BtnsPanel);
		ui.pausePanel = Obj("PausePanel", canvas, false);
		ui.pausePanel.AddComponent<BaseUI>();
		ui.gameOverPanel = Obj("GameOverPanel", canvas, false);
		ui.gameOverPanel.AddComponent<GameOverUI>();
		ui.storePanel = StoreObject("StorePanel", canvas, false);
		ui.StartTimer = Txt("StartTimer", canvas);

		GameObject panel = ui.levelClearPanel = Obj("LevelClearPanel", canvas, false);
		LevelCompleteUI complete = panel.AddComponent<LevelCompleteUI>();
		complete.levelBonus_lbl = Txt("LevelBonus", panel);
		complete.starCollectBonus_lbl = Txt("StarBonus", panel);
		complete.ringBonus_lbl = Txt("RingBonus", panel);
		complete.totalBonus_lbl = Txt("TotalBonus", panel);
		complete.doubleBonusBtn = Btn("DoubleBonusBtn", panel);
		complete.scoreCounter_Clip = new AudioClip { name = "score_counter" };
		// The level-clear panel carries both LevelCompleteUI and GameStatePanel; lucky levels are
		// 1, 4, 7 and 10, and the bonus button starts not interactable.
		GameStatePanel state = panel.AddComponent<GameStatePanel>();
		state.isLevelClearState = true;
		state.luckyLevels = new[] { 1, 4, 7, 10 };
		state.CoinSound = new AudioClip { name = "coin" };
		state.ref_HandPointing = Obj("HandPointing", panel, false);
		state.ref_BonusText = Txt("BonusText", panel);
		state.ref_Bonus_btn = Btn("BonusBtn", panel).GetComponent<Button>();
		state.ref_Bonus_btn.interactable = false;
		state.ref_Locker = Img("Locker", panel);
		state.ref_congratsPanel = Obj("CongratsPanel", panel, false);
		state.ref_bonusMsg = Txt("BonusMsg", state.ref_congratsPanel);
		state.ref_inventory = Img("Inventory", state.ref_congratsPanel);
		state.ref_inventorySprites = Many(3, i => Spr("Reward" + (i + 1)));

		GameObject fader = Obj("ScreenFader", canvas);
		ScreenFaderSB screenFader = fader.AddComponent<ScreenFaderSB>();
		screenFader.FaderImage = fader.AddComponent<Image>();
		// Transparent black, so show prints the fader with alpha=0.
		screenFader.FaderImage.color = new Color(0, 0, 0, 0);
	}

	static GameObject Car(string name, GameObject particles)
	{
		// The car and its Body are tagged Player; each wheel child is tagged with its own name and
		// has a collider, so a contact line can name a single wheel such as Wheel_FL.
		GameObject car = Obj(name, null, true, "Player");
		car.AddComponent<CharacterController>();
		car.AddComponent<CarMove>();
		PlayerController player = car.AddComponent<PlayerController>();
		player.vehicleBody = Renderer("Body", car, Mat(name + "Body"), "Player").gameObject;
		player.starParticlesEffect = particles;
		car.AddComponent<ArrowPointer>();
		foreach (string wheel in new[] { "Wheel_FL", "Wheel_FR", "Wheel_BL", "Wheel_BR" })
			Obj(wheel, car, true, wheel).AddComponent<Collider>();
		Engine.Prefab(car);
		return car;
	}

	static GameObject Level(int number)
	{
		// Level roots start inactive; the spawn Spot sits at an x equal to the level number, so
		// Level3's is at (3, 0, -20), while Target2 and ParkingBay share (10, 0, 20).
		GameObject root = Obj("Level" + number, null, false);
		Level level = root.AddComponent<Level>();
		level.vehiclePos = Obj("Spot", root).transform;
		level.vehiclePos.localPosition = new Vector3(number, 0, -20);
		level.ArrowTargetList = new List<GameObject> { Obj("Target1", root), Obj("Target2", root) };
		level.ArrowTargetList[1].transform.localPosition = new Vector3(10, 0, 20);

		GameObject bay = Obj("ParkingBay", root);
		bay.transform.localPosition = new Vector3(10, 0, 20);
		bay.AddComponent<Collider>();
		Parking parking = bay.AddComponent<Parking>();
		// Bay materials by index: 0 BayEmpty, 1 BayWheelIn, 2 BayAllIn, 3 BayParked.
		parking.mat = new[] { Mat("BayEmpty"), Mat("BayWheelIn"), Mat("BayAllIn"), Mat("BayParked") };
		parking.rend = bay.AddComponent<MeshRenderer>();
		parking.timerImg = Img("Timer", Obj("TimerHolder", bay, false));

		GameObject star = Obj("Star", Obj("StarHolder", root), true, "Star");
		star.transform.localPosition = new Vector3(0, 0, -10);
		star.AddComponent<Collider>();
		Obj("Hurdle", root, true, "Hurdles").AddComponent<Collider>();
		Obj("GreenPointer", root, true, "GreenPointer").AddComponent<Collider>();

		GameObject gate = Obj("Gate", root);
		gate.AddComponent<Collider>();
		// Two gate bars, each with an idle tween that turns it from 0 to 90 degrees on z over one
		// second.
		gate.AddComponent<Gate>().gate = Many(2, i => Tween<TweenRotation>(Obj("Bar" + (i + 1), gate), new Vector3(), new Vector3(0, 0, 90), 1, false));

		GameObject traffic = Obj("Traffic", root);
		traffic.AddComponent<hoMove>().speed = 2;
		GameObject trigger = Obj("TrafficTrigger", traffic);
		trigger.AddComponent<Collider>();
		trigger.AddComponent<TrafficController>();
		GameObject trafficCar = Obj("TrafficCar", traffic, true, "TrafficVehicle");
		trafficCar.AddComponent<Collider>();
		CarColorChange colours = trafficCar.AddComponent<CarColorChange>();
		colours.CarColorList = ColourMaterials();
		colours.bodyMesh = Renderer("TrafficBody", trafficCar, Mat("TrafficBody"));
		// Four traffic wheels with tweens running from the start, each turning from 0 to 360
		// degrees on x over one second.
		colours.tweenRotaionList = Many(4, i => Tween<TweenRotation>(Obj("TrafficWheel" + (i + 1), trafficCar), new Vector3(), new Vector3(360, 0, 0), 1, true));
		colours.DisableTime = 3;
		return root;
	}
}
