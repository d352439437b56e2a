/*
 * Builds every scene of the game as plain objects and registers one builder per name, so a scene's
 * build index is its place in Names. Each builder starts from Common, adds the game's scripts with
 * Add and fills their fields with placeholders from the small helpers: Label for texts, Img for
 * images whose sprite shares their name, Closed for panels shrunk to zero scale, Many for numbered
 * sets, and Prefab or Engine.Prefab for inactive templates. Objects built inactive are skipped by
 * the Awake and OnEnable pass that Engine.LoadNow runs once a builder returns. Shared counts such
 * as ShopCars keep the arrays of sprites, locks and effects that belong together the same length.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The scenes in build order, each made of the game's scripts and the blank placeholders (texts,
/// images, sounds, animators, prefabs as inactive templates) that their fields and lookups need,
/// as a scene file would hold them. Objects are named after the script or field they stand for.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The index of a name here is the index Engine.SceneIndex and Engine.LoadNow use, so Logo is
	/// scene 0, the one Shell.Start loads.
	/// </summary>
	public static readonly string[] Names = { "Logo", "Menu", "CarSelection", "Game", "Milestone", "Selection", "Fight", "Splash", "Help", "First", "Menu1" };
	/// <summary>
	/// CarsInGarage sizes the garage's car and tick arrays, MilestoneTasks the milestone arrays,
	/// and ShopCars the car-shop sprites, locks and the Menu's trails, so changing one resizes
	/// every array tied to it.
	/// </summary>
	public const int CarsInGarage = 99, MilestoneTasks = 16, ShopCars = 4;

	public static void Register()
	{
		// Must match Names one for one in length and order: Help gets the script-free Plain scene,
		// First is built like Game and Menu1 like Menu, so those pairs hold the same objects under
		// different scene names.
		Action[] builds = { Logo, Menu, CarSelection, Game, Milestone, Selection, Fight, Splash, Plain, Game, Menu };
		for (int i = 0; i < Names.Length; i++)
		{
			// Copied into a local inside the loop so each lambda keeps its own builder; a lambda
			// reading builds[i] would see the loop's final i, 11, and go past the array when the
			// scene loads.
			Action build = builds[i];
			Engine.AddScene(Names[i], () => build());
		}
	}

	/// <summary>
	/// SetParent with false keeps the child's local position, rotation and scale as set instead of
	/// preserving a world placement. An object made with active false, and any child under it, is
	/// skipped when the scene wakes its scripts.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		var g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.SetParent(parent.transform, false);
		g.SetActive(active);
		return g;
	}
	/// <summary>
	/// Puts one new component of type T on a fresh untagged object and returns the component rather
	/// than the object.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Obj(name, parent, "Untagged", active).AddComponent<T>();
	}
	static GameObject Label(string name, GameObject parent = null, string text = "") { var t = Add<Text>(name, parent); t.text = text; return t.gameObject; }
	/// <summary>
	/// The sprite takes the object's name, so Shell.Describe reports, for example, sprite Car7 for
	/// the object Car7.
	/// </summary>
	static GameObject Img(string name, GameObject parent = null) { var i = Add<Image>(name, parent); i.sprite = Art(name); return i.gameObject; }
	/// <summary>
	/// Active and woken with the scene like any other object, yet shrunk to nothing, unlike an
	/// object built inactive.
	/// </summary>
	static GameObject Closed(string name, GameObject parent = null) { var g = Obj(name, parent); g.transform.localScale = Vector3.zero; return g; }
	/// <summary>
	/// Names are the prefix plus an index from 0: Many("Bar", 8, ...) gives Bar0 to Bar7, in array
	/// order.
	/// </summary>
	static GameObject[] Many(string name, int count, Func<string, GameObject> make) { return Enumerable.Range(0, count).Select(i => make(name + i)).ToArray(); }
	static Sprite Art(string name) { return new Sprite { name = name }; }
	static Sprite[] Arts(params string[] names) { return names.Select(Art).ToArray(); }
	static GameObject Sound(string name) { return Add<AudioSource>(name).gameObject; }
	static GameObject Animated(string name, bool active = true) { return Add<Animator>(name, null, active).gameObject; }

	/// <summary>What every scene has: the main camera and the event system.</summary>
	static Camera Common()
	{
		// Tagged MainCamera and placed at z -10, in front of the scene; the builders add scripts
		// to this camera or hand it to fields that need it.
		var cam = Obj("Main Camera", null, "MainCamera").AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 0, -10);
		Add<EventSystem>("EventSystem");
		return cam;
	}

	/// <summary>Help: a scene that the code loads and that holds no script of the game.</summary>
	static void Plain() { Common(); }

	static void Logo()
	{
		Common();
		Add<Logo_handler>("Logo_handler");
		// The music holder gets an AudioSource on its own object and three clips, Track0 to
		// Track2.
		var music = Add<DoNotDistroy>("DoNotDistroy");
		music.audio_Music = music.gameObject.AddComponent<AudioSource>();
		music.clip = new[] { new AudioClip { name = "Track0" }, new AudioClip { name = "Track1" }, new AudioClip { name = "Track2" } };
		Add<LoadingScript>("LoadingScript").myfont = new Font { name = "Font" };
		// These two carry their own names as tags, so a lookup by tag finds them; each also has
		// its own script beside its AudioSource.
		var button = Obj("audio_Button", null, "audio_Button");
		button.AddComponent<AudioSource>();
		button.AddComponent<DoNotDestroy>();
		var collide = Obj("audio_Collide", null, "audio_Collide");
		collide.AddComponent<AudioSource>();
		collide.AddComponent<DontDestroy>();
	}

	static void Menu()
	{
		var cam = Common();
		var main = Add<Main>("Main");
		main.Player = Obj("Player");
		main.gameName = Obj("gameName");
		// gameName starts at y 50 and SettingMenu at zero width; these are the values the scene
		// holds before any script runs.
		main.gameName.transform.position = new Vector3(0, 50, 0);
		main.play = Obj("play");
		main.SettingMenu = Obj("SettingMenu");
		main.SettingMenu.transform.localScale = new Vector3(0, 1, 1);
		main.ExitCan = Closed("ExitCan");
		main.GameSound = Sound("GameSound");
		main.MenuSound = Sound("MenuSound");
		main.Music = Img("Music");
		main.Sound = Img("Sound");
		main.SettingCanvas = Animated("SettingCanvas");
		main.Transition = Animated("Transition", false);
		main.soundCredit = Animated("soundCredit");
		main.soundCreditPanel = Closed("soundCreditPanel");
		main.musicText = Arts("MusicOn", "MusicOff");
		main.SoundText = Arts("SoundOn", "SoundOff");
		main.CarSprite = Arts("Car0", "Car1", "Car2", "Car3");
		// One inactive trail per shop car: ShopCars, 4, objects Trail0 to Trail3, as many as the
		// four CarSprite entries above.
		main.trailParticle = Many("Trail", ShopCars, n => Obj(n, null, "Untagged", false));
		// Eight bars, Bar0 to Bar7, and below them Particle0 to Particle5, all active.
		Add<Audio_Vizualization>("Audio_Vizualization").vizulizer_Object = Many("Bar", 8, n => Obj(n));
		Add<BgParticleEffetc>("BgParticleEffetc").particle_ = Many("Particle", 6, n => Obj(n));
		// Each of these scripts gets the engine component it works on, a Light, SpriteRenderer or
		// Image, on its own object.
		Add<ChangeColor>("ChangeColor").gameObject.AddComponent<Light>();
		Add<RotateAroundScript>("RotateAroundScript").gameObject.AddComponent<SpriteRenderer>();
		Add<SwitchColor>("SwitchColor").gameObject.AddComponent<Image>();
		Add<ScaleToScreenSize>("ScaleToScreenSize").bgcam = cam;
	}

	static void CarSelection()
	{
		Common();
		var shop = Add<Car_Selection>("Car_Selection");
		shop.obj_panel = Animated("Panel");
		// ShopCars minus one gives three locks, CurrencyLock0 to CurrencyLock2, matching the three
		// ScoreText_Car labels below.
		shop.Cars_Currency_Lock = Many("CurrencyLock", ShopCars - 1, n => Obj(n));
		shop.Car_Invite_Lock = Obj("Car_Invite_Lock");
		shop.ScoreText_Car2 = Label("ScoreText_Car2");
		shop.ScoreText_Car3 = Label("ScoreText_Car3");
		shop.ScoreText_Car4 = Label("ScoreText_Car4");
		shop.Magic_Poof = Obj("Magic_Poof", null, "Untagged", false);
		var browser = Add<SelectionController>("SelectionController");
		browser.Car = Img("Car");
		browser.CarHower = Img("CarHower");
		browser.PlayBUtton = Label("PlayBUtton", null, "PLAY");
		browser.Lock = Obj("Lock", null, "Untagged", false);
		browser.GameSound = Sound("GameSound");
		browser.MenuSound = Sound("MenuSound");
		browser.Transition = Animated("Transition", false);
		browser.scoretag = Obj("scoretag", null, "Untagged", false);
		browser.Cars = Arts("Car0", "Car1", "Car2", "Car3");
		browser.Hower = Arts("Hover0", "Hover1", "Hover2", "Hover3");
		// NumOfCar equals the length of Cars and of Hower, four each.
		browser.NumOfCar = ShopCars;
	}

	/// <summary>The play-limit popup, inactive until a run's end or the garage shows it.</summary>
	static GameObject PlayLimitPopup()
	{
		// The root is inactive, so popup_OutOfMoves gets no Awake when the scene loads; popup
		// points back at its own object, and the timer and Noads hang under it, so they stay
		// inactive with it and are destroyed along with it.
		var popup = Add<popup_OutOfMoves>("popup_OutOfMoves", null, false);
		popup.popup = popup.gameObject;
		popup.timer = Label("WaitTimer", popup.gameObject);
		popup.Noads = Closed("Noads", popup.gameObject);
		popup.Wait_Minutes = 30;
		return popup.gameObject;
	}

	/// <summary>A road piece or pickup for Path_Maker, gone once no camera sees it.</summary>
	static GameObject Prefab(string name, string tag, Vector3 scale)
	{
		// Engine.Prefab makes an inactive template left out of the scene's wake-up;
		// Engine.Instantiate turns it into active copies that carry the Collider2D and IsVisible
		// added here.
		var g = Engine.Prefab(name, tag);
		g.transform.localScale = scale;
		g.AddComponent<Collider2D>();
		g.AddComponent<IsVisible>();
		return g;
	}

	static void Game()
	{
		var cam = Common();
		cam.gameObject.AddComponent<Service>();
		// PathDynamic, Path_Maker and Plyer_Control share the Player object with its body, light
		// and collider, so each can reach the others with GetComponent.
		var player = Obj("Player");
		var path = player.AddComponent<PathDynamic>();
		var maker = player.AddComponent<Path_Maker>();
		var control = player.AddComponent<Plyer_Control>();
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Light>();
		player.AddComponent<Collider2D>();

		// Borders are thin templates, Border 0.1 by 1 and Border1 1 by 0.1, and the three pickups
		// are scaled to 0.3 of a unit.
		maker.RoadBlock = Prefab("RoadBlock", "Road", Vector3.one);
		maker.RoadBlock1 = Prefab("RoadBlock1", "VerticalCollider1", Vector3.one);
		maker.Border = Prefab("Border", "Border", new Vector3(0.1f, 1, 1));
		maker.Border1 = Prefab("Border1", "Border", new Vector3(1, 0.1f, 1));
		maker.Collectablegift = Prefab("Gift", "Gift", Vector3.one * 0.3f);
		maker.SlowGame = Prefab("Slow", "Slow", Vector3.one * 0.3f);
		maker.CollectableFast = Prefab("PowerRed", "PowerRed", Vector3.one * 0.3f);
		maker.Corner1 = Prefab("Corner1", "Corner1", Vector3.one);
		maker.Corner2 = Prefab("Corner2", "Corner2", Vector3.one);
		// CornerHelp1 and CornerHelp2 are children of the corner templates, so Engine.Instantiate
		// copies them, tag and collider included, into every corner it makes.
		Obj("CornerHelp1", maker.Corner1, "CornerHelp1").AddComponent<Collider2D>();
		Obj("CornerHelp2", maker.Corner2, "CornerHelp2").AddComponent<Collider2D>();
		maker.MinWidth = 1;
		maker.maxWidth = 1.5f;
		maker.minNumOfBlocks = 3;
		maker.MaxNumOfBlocks = 6;
		maker.cam = cam;

		control.distance = Label("Distance");
		control.Score = Label("Score");

		// The same popup builder serves the garage in Selection.
		path.popup_OutOfMemory = PlayLimitPopup();
		path.Collide_Partical = Obj("Collide_Partical", null, "Untagged", false);
		path.gameOver = Obj("GameOver", null, "Untagged", false);
		path.CurrentScore = Label("CurrentScore");
		// BestScore sits under GameOver, and FillImage below sits under Timer, so each is inactive
		// as long as its parent is.
		path.BestScore = Label("BestScore", path.gameOver);
		path.MenuSound = Sound("MenuSound");
		path.collisionsound = Sound("collisionsound");
		path.timer = Obj("Timer", null, "Untagged", false);
		path.FillImage = Img("FillImage", path.timer);
		path.PowerCorner1 = Obj("PowerCorner1");
		path.PowerCorner2 = Obj("PowerCorner2");
		// PlusFive is a template: inactive and outside the scene, its FlyAway and +5 text take
		// part in play only through copies made by Engine.Instantiate.
		path.PlusFive = Engine.Prefab("PlusFive");
		path.PlusFive.AddComponent<FlyAway>();
		path.PlusFive.AddComponent<Text>().text = "+5";
		path.TapToTurn = Obj("TapToTurn", null, "Untagged", false);
		path.Awesome = Obj("Awesome", null, "Untagged", false);
		path.Gotit = Obj("Gotit", null, "Untagged", false);
		path.GiftParticle = Obj("GiftParticle", null, "Untagged", false);
		path.Thumb = Obj("Thumb", null, "Untagged", false);
		path.pause = Obj("pause");

		var daily = Add<DailyChallenges_>("DailyChallenges_");
		path.dailyChallenge = daily.gameObject;
		daily.startCounter = 10;
		// whatTo and TextWhtToHUD pair up by index, four each, so COINS goes with Collect coins
		// and FREEZE with Take freezes; valuesToMap is sized from whatTo so all three arrays stay
		// four long, its entries left at their default.
		daily.whatTo = new[] { DailyChallenges_.WHAT_TO.COINS, DailyChallenges_.WHAT_TO.METER, DailyChallenges_.WHAT_TO.BOOSTER, DailyChallenges_.WHAT_TO.FREEZE };
		daily.TextWhtToHUD = new[] { "Collect coins", "Travel metres", "Take boosters", "Take freezes" };
		daily.valuesToMap = new Vector2[daily.whatTo.Length];
		daily.keyToGivePopHUD = Label("keyToGivePopHUD");
		daily.challegeCompletedHUD = Closed("challegeCompletedHUD");
		daily.CurrentChallengeStatus = Obj("CurrentChallengeStatus");
		daily.ActualChallengeHUD = Label("ActualChallengeHUD", daily.CurrentChallengeStatus);
		daily.StatusHUD = Label("StatusHUD", daily.CurrentChallengeStatus);
		daily.timeLeftHUDOnPauseParent = Obj("timeLeftHUDOnPauseParent");
		// This field, like the Text fields of the Milestone screen, takes the Text component
		// rather than its object, hence GetComponent.
		daily.timeLeftHUDOnPauseText = Label("timeLeftHUDOnPauseText", daily.timeLeftHUDOnPauseParent).GetComponent<Text>();

		// BgScroller and BgSpawner share BG1 and BG2, and the scroller's collider__ is the
		// spawner's own object, which carries the Collider2D.
		var scroller = Add<BgScroller>("BgScroller");
		scroller.bgCam = cam;
		scroller.Bg1 = Obj("BG1");
		scroller.Bg2 = Obj("BG2");
		var spawner = Add<BgSpawner>("BgSpawner");
		spawner.gameObject.AddComponent<Collider2D>();
		scroller.collider__ = spawner.gameObject;
		spawner.bg1 = scroller.Bg1;
		spawner.bg2 = scroller.Bg2;
	}

	static void Milestone()
	{
		Common();
		var screen = Add<MilestoneSceneController>("MilestoneSceneController");
		// MilestoneTask sits on the controller's object.
		screen.gameObject.AddComponent<MilestoneTask>();
		screen.KeysHUDParent = Animated("KeysHUDParent");
		screen.ScoreHUD = Label("ScoreHUD");
		screen.KeysHUDText = Label("KeysHUDText");
		screen.popUp = Closed("popUp");
		screen.XP_HUD = Img("XP_HUD");
		screen.popUpKeys = Label("popUpKeys", screen.popUp).GetComponent<Text>();
		screen.keysHUD = Label("keysHUD").GetComponent<Text>();
		screen.scoreHUD = Label("scoreHUD").GetComponent<Text>();
		// One target per task with y cycling through 5, 10, 15: i = 0 gives 5 * (1 + 0) = 5, i = 4
		// gives 5 * (1 + 1) = 10, i = 5 gives 5 * (1 + 2) = 15.
		screen.milestoneTarget = Enumerable.Range(0, MilestoneTasks).Select(i => new Vector3(0, 5 * (1 + i % 3), 0)).ToArray();
		screen.milestoneXP = Many("milestoneXP", MilestoneTasks, n => Img(n));
		screen.keyText = Many("keyText", MilestoneTasks, n => Label(n));
		// Sixteen keys, Key0 to Key15, each with its Animator switched off, which Shell.Describe
		// reports as off.
		screen.Key = Many("Key", MilestoneTasks, n => { var key = Animated(n); key.GetComponent<Animator>().enabled = false; return key; });
		// Ten labels, one per named milestone task, all with empty text.
		screen.collect5kBoost = Label("collect5kBoost");
		screen.collect10kStars = Label("collect10kStars");
		screen.collect5kfreeze = Label("collect5kfreeze");
		screen.welcm5Th = Label("welcm5Th");
		screen.welcm10Th = Label("welcm10Th");
		screen.Play100Time = Label("Play100Time");
		screen.Refule10Time = Label("Refule10Time");
		screen.Refule20Time = Label("Refule20Time");
		screen.Travel1000k = Label("Travel1000k");
		screen.Travel10k = Label("Travel10k");
		var watch = Add<anim_btn_WatchReply>("anim_btn_WatchReply");
		watch.sprite_EveryplayOff = Art("EveryplayOff");
		watch.sprite_EveryplayOn = Art("EveryplayOn");
		watch.obj_btn_Watch_Reply = Img("btn_Watch_Reply");
	}

	static void Selection()
	{
		var cam = Common();
		var garage = Add<MySelectionController>("MySelectionController");
		// The Service is added to the camera and handed to the garage, so both refer to one
		// component.
		garage.service = cam.gameObject.AddComponent<Service>();
		garage.popup_OutOfTurns = PlayLimitPopup();
		garage.CarCountText = Label("CarCountText");
		garage.CarSeleted = Img("CarSeleted");
		garage.moneyYouHave = Label("moneyYouHave");
		garage.keysYouHave = Label("keysYouHave");
		garage.BuyParentHUD = Closed("BuyParentHUD");
		garage.PlayBtnHud = Obj("PlayBtnHud");
		garage.buyByKeysText = Label("buyByKeysText", garage.BuyParentHUD);
		garage.buyByMoneyText = Label("buyByMoneyText", garage.BuyParentHUD);
		garage.askForKeysHUD = Closed("askForKeysHUD");
		garage.askForMoneyHUD = Closed("askForMoneyHUD");
		garage.NoAds = Closed("NoAds");
		garage.NoChanceLeft = Closed("NoChanceLeft");
		// Ninety-nine cars, Car0 to Car98, each an image with a sprite of its own name, and as
		// many ticks, Tick0 to Tick98; both counts follow CarsInGarage.
		garage.Cars_ = Many("Car", CarsInGarage, n => Img(n));
		garage.tickHUD = Many("Tick", CarsInGarage, n => Obj(n));
		garage.VideoRewardBtn = Obj("VideoRewardBtn", null, "Untagged", false);
		// Tagged car_selected so a lookup by tag finds it; its SpriteRenderer and
		// MyDoNotDestroyOnLoad live on the same object.
		var selected = Obj("car_selected", null, "car_selected");
		selected.AddComponent<SpriteRenderer>();
		selected.AddComponent<MyDoNotDestroyOnLoad>();
	}

	/// <summary>
	/// Builds a fighter at x: the enemy is mirrored by an x scale of -1 and marked as boss, the
	/// player is not. Its gun is its first child, which Fight reaches through GetChild(0).
	/// </summary>
	static GameObject Fighter(string name, bool isPlayer, float x)
	{
		var fighter = Obj(name);
		fighter.transform.position = new Vector3(x, 0, 0);
		fighter.transform.localScale = new Vector3(isPlayer ? 1 : -1, 1, 1);
		var character = fighter.AddComponent<Character>();
		character.isPlayer = isPlayer;
		character.isBoss = !isPlayer;
		character.GunGraphics = Obj(name + "Gun", fighter, "Gun");
		fighter.AddComponent<CharactersSpawnEffect>();
		return fighter;
	}

	/// <summary>
	/// A character look as a template: inactive, out of the scene, with green blood and Head and
	/// Body children tagged for lookups.
	/// </summary>
	static GameObject Graphics(string name, string enemyName)
	{
		var g = Engine.Prefab(name);
		var look = g.AddComponent<CharacterGraphics>();
		look.bloodColor = Color.green;
		look.head = Obj("Head", g, "Head");
		look.body = Obj("Body", g, "Body");
		look.enemyName = enemyName;
		return g;
	}

	static void Fight()
	{
		var cam = Common();
		cam.gameObject.AddComponent<CameraFollow>();
		Add<PlayerStatusHandler>("PlayerStatusHandler");
		Add<GameEngine>("GameEngine");
		Add<GameEventsCollection>("GameEventsCollection");
		var manager = Add<CharacterManager>("CharacterManager");
		manager.CharactersGraphics = new[] { Graphics("Graphics0", "Rex"), Graphics("Graphics1", "Brute") };
		manager.walkparticlePrefab = Engine.Prefab("WalkParticle");
		// Player at x -2 and enemy at 2, facing each other since only the enemy is mirrored.
		var player = Fighter("Player", true, -2);
		// GetChild(0) is the gun Fighter added; it is tilted to 315 degrees and given a PlayerGun
		// whose gunTransform is the gun's own transform.
		var gun = player.transform.GetChild(0).gameObject;
		gun.transform.eulerAngles = new Vector3(0, 0, 315);
		gun.AddComponent<PlayerGun>().gunTransform = gun.transform;
		Fighter("Enemy", false, 2);
		var hits = Add<CharacterHitsManager>("CharacterHitsManager");
		hits.damageTextEffect = Engine.Prefab("DamageText");
		// The DamageText script and the TextMesh it writes to share the template object.
		hits.damageTextEffect.AddComponent<DamageText>().textMesh = hits.damageTextEffect.AddComponent<TextMesh>();
		var sign = Add<BossSign>("BossSign");
		sign.healthBar = Obj("healthBar");
		sign.slider = sign.healthBar.AddComponent<Slider>();
		sign.startAnimation = sign.gameObject.AddComponent<Animation>();
		// The boss intro clip lasts 1.5 seconds, against the default of 1 that AnimationClip
		// holds.
		sign.startAnimation.clip = new AnimationClip { name = "BossIntro", length = 1.5f };
		sign.bossName = Label("bossName").GetComponent<Text>();
		Add<AimCanvas>("AimCanvas").aimImage = Img("aimImage").GetComponent<Image>();
		Add<GunLine>("GunLine");
		var flasher = Add<ScreenFlasher>("ScreenFlasher");
		flasher.flashAnim = flasher.gameObject.AddComponent<Animation>();
		Add<ExpLevelManager>("ExpLevelManager").levelText = Label("levelText").GetComponent<Text>();
		var coin = Add<ChijiCoin>("ChijiCoin");
		coin.rigid = coin.gameObject.AddComponent<Rigidbody2D>();
		Add<GetParentShadow>("GetParentShadow").gameObject.AddComponent<SpriteRenderer>();
	}

	static void Splash()
	{
		Common();
		var fade = Add<FadeIn>("FadeIn");
		fade.image = Img("image");
		// The Image and the Animator both sit on FadeIn's image object.
		fade.image.AddComponent<Animator>();
		Add<fadeout>("fadeout");
	}
}
