// The part of the game that Unity's editor holds: the three scenes' objects, built in code from the
// real scripts (no scene files, no art). Prefabs are kept under an inactive holder.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
	/// <summary>
	/// The parent is set before the position, so x, y and z are relative to the parent.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Every box made here is a trigger, because the engine reports an overlap only when at least
	/// one of the two colliders is a trigger.
	/// </summary>
	static GameObject Box(GameObject g, float x, float y, float z)
	{
		Collider box = g.AddComponent<Collider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = true;
		return g;
	}

	/// <summary>
	/// A world button is a 1×1×1 trigger box with a MyButtonScript that holds the target script and
	/// method. Program counts an object as tappable when it has that pair.
	/// </summary>
	static GameObject Button(string name, MonoBehaviour script, string method, Transform parent)
	{
		MyButtonScript button = Box(Make(name, parent), 1, 1, 1).AddComponent<MyButtonScript>();
		button.scriptToCall = script;
		button.methodToInvoke = method;
		return button.gameObject;
	}

	/// <summary>
	/// A UI button runs its action directly when Program taps it.
	/// </summary>
	static Button UIButton(string name, Transform parent, System.Action onClick)
	{
		Button button = Make(name, parent).AddComponent<Button>();
		button.onClick = onClick;
		return button;
	}

	static TextMesh Text(string name, string text, Transform parent)
	{
		TextMesh mesh = Make(name, parent).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	internal static void MainMenu()
	{
		MainMenuScreen menu = Make("Main Menu").AddComponent<MainMenuScreen>();
		Transform t = menu.transform;
		// The method names are plain strings, so each must match the target script's method as
		// spelled there.
		Button("Play", menu, "PlayButtonClicked", t);
		Button("More", menu, "MoreButtonClicked", t);
		Button("Rate", menu, "RateButtonClicked", t);
		Button("Exit", menu, "ExitButtonClicked", t);
		menu.exitDia = Make("Exit Dialog", t);
		Button("No", menu, "noButtonClicked", menu.exitDia.transform);
		Button("Yes", menu, "yesButtonCLicked", menu.exitDia.transform);
		// While building, SetActive only records the flag. Load then enables the active roots, and
		// Enable skips children that are inactive themselves, so the dialog gets no Awake yet.
		menu.exitDia.SetActive(false);

		GameObject shop = Make("Shop", t);
		MyPlayerSelection selection = shop.AddComponent<MyPlayerSelection>();
		BuyPopUp buy = selection.buyPopUp = shop.AddComponent<BuyPopUp>();
		// MyPlayerSelection shows character i by activating players[i - 1], so three entries give
		// indices 1 to 3.
		selection.players = Enumerable.Range(1, 3).Select(i => Text("Character " + i, "Character " + i, shop.transform).gameObject).ToArray();
		buy.player1Prise = 100;
		buy.player2Prise = 200;
		buy.Player3Prise = 300;
		Button("Previous", selection, "PreviousButtonClicked", shop.transform);
		Button("Next", selection, "NextButtonClicked", shop.transform);
		// ShowPlayer switches between these two: Buy for a character not yet bought, Select for
		// one that is.
		buy.buyButton = Button("Buy", selection, "BuyButtonClicked", shop.transform);
		buy.SelectBtn = Button("Select", null, null, shop.transform);
		buy.buypop = Make("Buy Dialog", shop.transform);
		UIButton("Yes", buy.buypop.transform, () => buy.OnButtonCLick("Yes"));
		UIButton("No", buy.buypop.transform, () => buy.OnButtonCLick("No"));
		buy.buypop.SetActive(false);

		// The click action is assigned only after the buttonHandling component exists, because the
		// handler is a method of that instance.
		Button quickPlay = UIButton("Quick Play", t, null);
		buttonHandling handling = quickPlay.gameObject.AddComponent<buttonHandling>();
		quickPlay.onClick = handling.playButtonClick;
		handling.loading = Text("Loading Indicator", "Loading...", t).gameObject;
		handling.loading.SetActive(false);
	}

	/// <summary>
	/// The loading scene's bar starts hidden.
	/// </summary>
	internal static void Loading()
	{
		loading screen = Make("Loading").AddComponent<loading>();
		screen.sliderObject = Make("Loading Bar", screen.transform);
		screen.bar = screen.sliderObject.AddComponent<Slider>();
		screen.sliderObject.SetActive(false);
	}

	internal static void Game()
	{
		// Everything under this inactive holder has activeInHierarchy false, so prefabs get no
		// messages or collisions and are not listed by Screen. Instantiate copies them as roots,
		// so the copies start active.
		Transform prefabs = Make("Prefabs").transform;
		prefabs.gameObject.SetActive(false);

		GameObject managers = Make("Game Manager");
		// Three lanes at x -8, 0 and 8, so PlayerScript's starting lane 1 is the centre.
		managers.AddComponent<GameManager>().lanePositions = new float[] { -8, 0, 8 };
		SoundFxManager sound = managers.AddComponent<SoundFxManager>();
		sound.gameMusic = managers.AddComponent<AudioSource>();
		sound.coinCollectSound = managers.AddComponent<AudioSource>();
		managers.AddComponent<PlatformManager>().platform = new[] { Platform("Platform A", prefabs), Platform("Platform B", prefabs) };
		BlockManager blocks = managers.AddComponent<BlockManager>();
		blocks.testBlocks = new GameObject[0];
		// The first block has only N slots, so the run opens with no obstacles.
		blocks.firstBlock = Block("First Block", prefabs, "NNNN", "NNNN", "NNNN");
		blocks.blockPrefabs = new[] { Block("Block A", prefabs, "TTNN", "NBNS", "NNTN"), Block("Block B", prefabs, "BNNT", "NTTN", "SNBN") };
		managers.AddComponent<PowerUpGenerator>().powerUps = new[] { PowerUp("Magnet", "MagnetPower", prefabs), PowerUp("Jetpack", "JatPackPower", prefabs) };

		ObjectPoolingManager pools = Make("Pools").AddComponent<ObjectPoolingManager>();
		// The coin is a tagged 2×2×2 trigger. Its child model, which has the Renderer, is what
		// CoinScript gets as coinRenderer.
		GameObject coin = Box(Make("Coin", prefabs, tag: "Coin"), 2, 2, 2);
		GameObject coinModel = Make("Coin Model", coin.transform);
		coinModel.AddComponent<Renderer>();
		coin.AddComponent<CoinScript>().coinRenderer = coinModel;
		// Each pool gets one prefab to copy and is created as a child of Pools.
		pools.coinPool = Pool(coin, pools);
		// Red and green trains are 8 high and have side colliders, the slant train has none, and
		// barricades are 2 or 8 high.
		pools.redTrainPool = Pool(Obstacle("Red Train", "Train", 8, true, prefabs), pools);
		pools.greenTrainPool = Pool(Obstacle("Green Train", "Train", 8, true, prefabs), pools);
		pools.slantTrainPool = Pool(Obstacle("Slant Train", "Train", 8, false, prefabs), pools);
		pools.smallBarigadePool = Pool(Obstacle("Small Barricade", "SmallBarigade", 2, false, prefabs), pools);
		pools.largeBarigadePool = Pool(Obstacle("Large Barricade", "LargeBarigade", 8, false, prefabs), pools);

		// The player starts on the ground at z 2 with a 2×4×2 controller box.
		GameObject player = Make("Player", null, 0, 0, 2);
		PlayerScript runner = player.AddComponent<PlayerScript>();
		player.AddComponent<CharacterController>().size = new Vector3(2, 4, 2);
		player.AddComponent<PlayerCollisionDetector>().coinPfx = Make("Coin Burst", player.transform).AddComponent<ParticleEmitter>();
		player.AddComponent<PlayerPowerManager>();
		// The collector's 30-wide box reaches 15 to each side of the player, past the lanes at ±8,
		// so coins in any lane can overlap it.
		Box(Make("Coin Collector", player.transform, tag: "CoinCollector"), 30, 10, 10);
		GameObject model = Make("Runner", player.transform);
		model.AddComponent<Animator>();
		model.AddComponent<PlayerAnimationController>();
		// There is one model, so a roll plays on one Animator.
		runner.playerFBX = new[] { model };

		GameObject camera = Make("Main Camera", null, 0, 10, -13);
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraFollowScript>().target = player.transform;

		// The GUI sits at y -50: its 1×1×1 buttons reach at most y -49.5, while the player's boxes
		// reach no lower than y -5, so they never overlap.
		GamePlayGUI gui = Make("GUI", null, 0, -50).AddComponent<GamePlayGUI>();
		Transform ui = gui.transform;
		gui.scoreText = Text("Score", "0", ui);
		gui.scoreText.gameObject.SetActive(false);
		gui.coinText = Text("Coins", "0", ui);
		gui.highscoreText = Text("Highscore", "0", ui);
		// The extra TextMesh makes Screen print the button's label.
		gui.tapToStart = Button("Tap To Start", gui, "taptoPlay", ui);
		gui.tapToStart.AddComponent<TextMesh>().text = "Tap to start";
		gui.pauseBtn = Button("Pause", gui, "PauseButtonClick", ui);
		gui.pauseBtn.SetActive(false);
		gui.buttons = new[] { Button("Shop", gui, "ShopButtonClicked", ui), Button("Rate", gui, "rateButtonClicked", ui) };

		// The game-over popup and pause screen are built under the inactive holder and handed to
		// GamePlayGUI as prefabs.
		GameOverPopupScript popup = Make("Game Over Popup", prefabs).AddComponent<GameOverPopupScript>();
		popup.scoreText = Text("Run Score", "", popup.transform);
		popup.CoinScore = Text("Run Coins", "", popup.transform);
		popup.highScore = Text("Run Highscore", "", popup.transform);
		Button("Restart", popup, "RestartButtonClicked", popup.transform);
		Button("Main Menu", popup, "MainMenuButtonClicked", popup.transform);
		gui.gameOverScreenPrefab = popup.gameObject;

		pauseScreen pause = Make("Pause Screen", prefabs).AddComponent<pauseScreen>();
		Button("Resume", pause, "ResumeButton", pause.transform);
		Button("Restart", pause, "RestartButton", pause.transform);
		Button("Main Menu", pause, "MainMenuButtonClicked", pause.transform);
		gui.pauseScreenPrefab = pause.gameObject;
	}

	/// <summary>
	/// Each pool object is named after its prefab plus " Pool".
	/// </summary>
	static ObjectPooling Pool(GameObject prefab, ObjectPoolingManager pools)
	{
		ObjectPooling pool = Make(prefab.name + " Pool", pools.transform).AddComponent<ObjectPooling>();
		pool.objectToPool = prefab;
		return pool;
	}

	/// <summary>
	/// The spawn point and destroy point both sit 100 ahead of the platform's origin.
	/// </summary>
	static GameObject Platform(string name, Transform prefabs)
	{
		GameObject platform = Make(name, prefabs);
		Make("Spwan Point", platform.transform, 0, 0, 100);
		Make("Destroy Point", platform.transform, 0, 0, 100).AddComponent<DestroyPointOnPlatform>();
		return platform;
	}

	/// <summary>
	/// A block whose lanes are written as one letter a slot: N nothing, T train, S slant train,
	/// B barricade.
	/// </summary>
	internal static GameObject Block(string name, Transform prefabs, string left, string center, string right)
	{
		BlockScript block = Make(name, prefabs).AddComponent<BlockScript>();
		// Each letter becomes the ItemType whose value is the letter's index in "NTSB": N 0, T 1,
		// S 2, B 3. A letter not in the string gives -1.
		ItemType[] Lane(string slots) => slots.Select(c => (ItemType)"NTSB".IndexOf(c)).ToArray();
		block.leftLaneItem = Lane(left);
		block.centerLaneItem = Lane(center);
		block.rightLaneItem = Lane(right);
		block.gameObject.AddComponent<GenerateCoinsInBlock>();
		return block.gameObject;
	}

	/// <summary>
	/// Trains and barricades: the tagged front, for trains a side along their length, and the point
	/// that sends them back to their pool once passed.
	/// </summary>
	static GameObject Obstacle(string name, string tag, float height, bool hasSides, Transform prefabs)
	{
		// The front is 6 wide, so its half-width 3 plus the player's 1 is 4, below the 8 between
		// lanes. An obstacle in a neighbouring lane never meets the player.
		GameObject obstacle = Box(Make(name, prefabs, tag: tag), 6, height, 2);
		if (hasSides)
			Box(Make("Side Collider", obstacle.transform, 0, 0, 10, "Side Collider"), 6, height, 18);
		// At z 20 the destroy point lies just past the side's far end at 19.
		Make("Destroy Point", obstacle.transform, 0, 0, 20).AddComponent<DestroyObstacle>();
		return obstacle;
	}

	static GameObject PowerUp(string name, string tag, Transform prefabs)
	{
		GameObject powerUp = Make(name, prefabs);
		// The tag and the trigger box are on the child model, not on the power-up's root.
		Box(Make(name + " Model", powerUp.transform, tag: tag), 2, 2, 2);
		Make("Destroy Point", powerUp.transform).AddComponent<DestroyPowerUp>();
		return powerUp;
	}
}
