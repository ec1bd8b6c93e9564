/*
 * Tests the game by feeding text commands to Program.Command and stepping frames through
 * Engine.Step, then reading the static engine state: Engine.objects, PlayerPrefs, Game.gameState
 * and the scene singletons. Each test starts with Open, which reseeds Random, wipes PlayerPrefs
 * and reopens the program, optionally loading a scene. Taps go through Tap so the button's delay
 * has passed before the next assertion. URLs are checked through Printed, because
 * Application.OpenURL only writes to the console. Because all of this state is static, a test's
 * result depends on Open having reset it first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// These shortcuts read singletons that exist only once a scene with a player is loaded, so
	/// they are used only after StartRun or Open(2).
	/// </summary>
	static Transform Player => PlayerScript.instance.transform;
	static Animator Runner => PlayerScript.instance.playerFBX[0].GetComponent<Animator>();
	static ObjectPoolingManager Pools => ObjectPoolingManager.instance;

	/// <summary>
	/// Commands run in the given order, and each one may advance frames, so a sequence such as
	/// "up", "wait 0.2" acts like input followed by time.
	/// </summary>
	static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Program.Command(line);
	}

	/// <summary>A tap, then time for the button's 0.2 s delay.</summary>
	static void Tap(string name) => Do("tap " + name, "wait 0.3");

	/// <summary>
	/// Swaps Console.Out for a StringWriter while the commands run, then puts the old writer back,
	/// so the returned text holds only what those commands printed.
	/// </summary>
	static string Printed(params string[] lines)
	{
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		Do(lines);
		Console.SetOut(console);
		return output.ToString();
	}

	/// <summary>
	/// Returns null when no active object has the name, and tests use that to check a screen or
	/// button is hidden; inactive objects are skipped even if they exist.
	/// </summary>
	static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	/// <summary>
	/// Throws if the object is not active or has no TextMesh.
	/// </summary>
	static string Text(string name) => Find(name).GetComponent<TextMesh>().text;

	/// <summary>
	/// Checks the condition before each frame and stops after 1200 frames, which is 20 s at the
	/// fixed 1/60 s frame and timeScale 1, without failing; the caller's next assertion catches a
	/// timeout.
	/// </summary>
	static void Until(Func<bool> done)
	{
		for (int i = 0; i < 1200 && !done(); i++)
			Engine.Step();
	}

	/// <summary>
	/// Seeding with 1 makes the random block and coin choices repeat from run to run; DeleteAll
	/// also rewrites the prefs file, so no value leaks in from an earlier test.
	/// </summary>
	static void Open(int scene = 0)
	{
		UnityEngine.Random.InitState(1);
		PlayerPrefs.DeleteAll();
		Program.Open();
		if (scene != 0)
			Engine.Load(scene);
	}

	/// <summary>
	/// Opens "Game" with every block built from these lanes and without coins, and starts the run.
	/// </summary>
	static void StartRun(string center = "NNNN", string left = "NNNN", int highscore = 0)
	{
		// The highscore is set after Open, because Open's DeleteAll would otherwise erase it.
		Open(2);
		PlayerPrefs.SetInt("highscore", highscore);
		// Lanes are passed left, centre, right, each letter one slot; the right lane is always
		// empty here.
		GameObject block = Scenes.Block("Test Block", BlockManager.instance.firstBlock.transform.parent, left, center, "NNNN");
		// Generated coins are turned off so coin counts come only from coins a test places itself.
		block.GetComponent<GenerateCoinsInBlock>().enabled = false;
		// With this single test block, every block the manager builds is this one, as the block
		// manager test shows the list being taken in order and repeated.
		BlockManager.instance.testBlocks = new[] { block };
		Tap("Tap To Start");
	}

	/// <summary>
	/// Takes an object from the pool and puts it in a lane at x (-8, 0 or 8 are the lanes, as the
	/// steering test shows) a given distance ahead of the player, then activates it.
	/// </summary>
	static GameObject Place(ObjectPooling pool, float x, float ahead)
	{
		GameObject g = pool.GetObject();
		g.transform.position = new Vector3(x, 0, Player.position.z + ahead);
		g.SetActive(true);
		return g;
	}

	[Fact]
	public void MainMenuPlaysOpensStorePagesAndExits()
	{
		Open();
		// More and Rate are tapped before waiting, so both delayed URLs are printed within the
		// captured commands.
		string printed = Printed("tap More", "tap Rate", "wait 0.3");
		Assert.Contains("apps/developer?id=", printed);
		Assert.Contains("apps/details?id=", printed);
		Tap("Exit");
		Assert.Equal(1, PlayerPrefs.GetInt("Pause"));
		Tap("No");
		Assert.Null(Find("Exit Dialog"));
		Tap("Exit");
		Tap("Yes");
		Assert.True(Engine.quit);
		Open();
		Tap("Play");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void QuickPlayShowsTheLoadingIndicatorAndOpensGame()
	{
		Open();
		// First is used instead of Find because the indicator starts inactive and Find skips
		// inactive objects.
		GameObject indicator = Engine.objects.First(g => g.name == "Loading Indicator");
		Do("tap Quick Play");
		Assert.True(indicator.activeSelf);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void LoadingBarShowsAfterTwoSecondsFillsAndOpensGame()
	{
		Open(1);
		Do("wait 1.9");
		Assert.Null(Find("Loading Bar"));
		Do("wait 1");
		// At 2.9 s the bar has just appeared, so its fill is still low; 8 s later the game scene
		// has been loaded.
		Assert.InRange(Find("Loading Bar").GetComponent<UnityEngine.UI.Slider>().value, 0.05f, 0.2f);
		Do("wait 8");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void ShopBuysACharacterWithPointsAndThenOffersSelect()
	{
		Open();
		PlayerPrefs.SetInt("highscore", 500);
		Tap("Next");
		Assert.Equal(2, MyPlayerSelection.PlayerIndex);
		Assert.NotNull(Find("Character 2"));
		Tap("Buy");
		Do("tap No");
		Assert.Null(Find("Buy Dialog"));
		Tap("Buy");
		// An answer other than Yes or No leaves the dialog open and spends nothing.
		Find("Shop").GetComponent<BuyPopUp>().OnButtonCLick("Maybe");
		Assert.NotNull(Find("Buy Dialog"));
		Assert.Equal(500, PlayerPrefs.GetInt("highscore"));
		Do("tap Yes");
		Assert.Equal(1, PlayerPrefs.GetInt("isPlayer2Purchased"));
		// Buying costs 200: 500 - 200 = 300.
		Assert.Equal(300, PlayerPrefs.GetInt("highscore"));
		Assert.Null(Find("Buy Dialog"));
		Assert.Null(Find("Buy"));
		Tap("Next");
		Assert.NotNull(Find("Buy"));
		Tap("Previous");
		Assert.Null(Find("Buy"));
		Assert.NotNull(Find("Select"));
	}

	[Fact]
	public void PreRunButtonsOpenTheShopAndTheStorePage()
	{
		Open(2);
		Assert.Contains("apps/details?id=", Printed("tap Rate", "wait 0.3"));
		Tap("Shop");
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(Find("Buy"));
	}

	[Fact]
	public void TapToStartStartsTheRunOnlyFromTheStart()
	{
		Open(2);
		Tap("Tap To Start");
		Assert.Equal(Game.GameState.Playing, Game.gameState);
		Assert.Null(Find("Shop"));
		Assert.Null(Find("Tap To Start"));
		Assert.NotNull(Find("Pause"));
		Assert.NotNull(Find("Score"));
		Assert.Equal("Run", Runner.state);
		GameManager.instance.PauseGame();
		// Once the run has started, the start message no longer changes the state, so the game
		// stays paused.
		Engine.Send(GamePlayGUI.instance, "taptoPlay");
		Assert.Equal(Game.GameState.Pause, Game.gameState);
	}

	[Fact]
	public void RunScoresSteersJumpsRollsAndTheCameraFollows()
	{
		StartRun("NTNN");
		float z = Player.position.z;
		Do("wait 0.2");
		Assert.True(Player.position.z > z);
		// The score shown is the player's z minus 2, truncated; for example z = 14.7 shows "12".
		Assert.Equal(((int)(Player.position.z - 2)).ToString(), Text("Score"));
		Do("left", "left");
		Assert.Equal(0, PlayerScript.instance.currentLane);
		Until(() => Player.position.z > 45);
		// By z 45 the centre lane's train ("NTNN") is beside the player, so this right move is
		// refused and the player stays in lane 0 at x -8.
		Do("right", "wait 0.5");
		Assert.Equal(0, PlayerScript.instance.currentLane);
		Assert.Equal(-8, Player.position.x, 1);
		Until(() => Player.position.z > 70);
		Do("right", "right", "right", "wait 1");
		Assert.Equal(2, PlayerScript.instance.currentLane);
		Assert.Equal(8, Player.position.x, 1);
		Do("up", "wait 0.2");
		Assert.True(Player.position.y > 3);
		Do("wait 0.6");
		Assert.Equal(0, Player.position.y);
		Do("down");
		Assert.True(PlayerScript.instance.isRolling);
		Assert.Equal("Roll", Runner.state);
		Do("wait 1");
		Assert.False(PlayerScript.instance.isRolling);
		Assert.Equal("Run", Runner.state);
		// The camera follows 15 units behind the player and lags sideways, so at x 8 it is still
		// between 4 and 8.
		Assert.Equal(Player.position.z - 15, Camera.main.transform.position.z, 1);
		Assert.InRange(Camera.main.transform.position.x, 4, 8);
		Assert.Equal(Game.GameState.Playing, Game.gameState);
	}

	[Fact]
	public void CrashingIntoATrainEndsTheRunWithOnePopup()
	{
		// bestScore is static and is not reset by Open, so it is cleared to keep an earlier test's
		// score out of the popup.
		Game.bestScore = 0;
		StartRun("TNNN");
		Do("wait 0.5");
		Assert.Equal(Game.GameState.GameOver, Game.gameState);
		Assert.Equal("DeathTwo", Runner.state);
		Assert.False(SoundFxManager.instance.gameMusic.isPlaying);
		Assert.Equal(GamePlayGUI.instance.score, PlayerPrefs.GetInt("bestScore"));
		Assert.Null(Find("Game Over Popup"));
		Do("wait 1");
		// The popup appears between 0.5 s and 1.5 s after the crash, and only one copy may be
		// shown.
		Assert.Single(Engine.objects, g => g.name == "Game Over Popup" && g.activeInHierarchy);
		Assert.Equal(GamePlayGUI.instance.score.ToString(), Text("Run Score"));
		Assert.Equal("0", Text("Run Coins"));
		Assert.Equal("0", Text("Run Highscore"));
		Tap("Restart");
		Assert.Equal(Game.GameState.Start, Game.gameState);
		Assert.Null(Find("Game Over Popup"));
		StartRun("TNNN");
		Do("wait 1.5");
		Tap("Main Menu");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void BarricadesEndTheRunUnlessALargeOneIsRolledUnder()
	{
		StartRun();
		Do("down");
		// While rolling, a large barricade is passed; after the 1 s roll has ended, the same
		// barricade ends the run.
		Place(Pools.largeBarigadePool, 0, 5);
		Do("wait 0.3");
		Assert.Equal(Game.GameState.Playing, Game.gameState);
		Do("wait 1");
		Place(Pools.largeBarigadePool, 0, 5);
		Do("wait 0.3");
		Assert.Equal(Game.GameState.GameOver, Game.gameState);
		Assert.Equal("DeathTwo", Runner.state);
		StartRun();
		Place(Pools.smallBarigadePool, 0, 5);
		Do("wait 0.3");
		Assert.Equal(Game.GameState.GameOver, Game.gameState);
		Assert.Equal("DeathOne", Runner.state);
	}

	[Fact]
	public void PauseFreezesTheRunThenResumesRestartsOrLeaves()
	{
		StartRun();
		// A coin is placed so the test can see pause disable and resume re-enable scene scripts as
		// well as the player.
		CoinScript coin = Place(Pools.coinPool, -8, 30).GetComponent<CoinScript>();
		Tap("Pause");
		Assert.Equal(Game.GameState.Pause, Game.gameState);
		Assert.NotNull(Find("Pause Screen"));
		Assert.False(SoundFxManager.instance.gameMusic.isPlaying);
		Assert.False(Runner.enabled);
		Assert.False(coin.enabled);
		float z = Player.position.z;
		Do("wait 1");
		Assert.Equal(z, Player.position.z);
		Tap("Resume");
		Assert.Equal(Game.GameState.Playing, Game.gameState);
		Assert.Null(Find("Pause Screen"));
		Assert.True(Runner.enabled);
		Assert.True(coin.enabled);
		Assert.True(Player.position.z > z);
		Tap("Pause");
		Tap("Restart");
		Assert.Equal(Game.GameState.Start, Game.gameState);
		Tap("Tap To Start");
		Tap("Pause");
		Tap("Main Menu");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TrackChainsPlatformsAndRecyclesPlatformsAndObstacles()
	{
		StartRun(left: "TNNN");
		List<Transform> platforms = PlatformManager.instance.platformArrayList.Cast<GameObject>().Select(p => p.transform).ToList();
		// Platforms start 100 apart; after 10 s each passed one has been moved ahead of the last,
		// so the sorted positions still step by 100 and each keeps a block at its z.
		Assert.Equal(new float[] { 0, 100, 200, 300 }, platforms.Select(p => p.position.z));
		Do("wait 10");
		Assert.Equal(Game.GameState.Playing, Game.gameState);
		List<float> ends = platforms.Select(p => p.position.z).OrderBy(z => z).ToList();
		Assert.True(ends[0] >= 400);
		Assert.All(ends.Skip(1).Zip(ends), pair => Assert.Equal(100, pair.First - pair.Second));
		List<GameObject> blocks = Engine.objects.Where(g => g.name == "Test Block" && g.transform.parent != null).ToList();
		Assert.All(platforms, p => Assert.Contains(blocks, b => b.transform.position.z == p.position.z));
		// Fewer pooled trains than blocks shows trains from passed blocks are returned and reused.
		Assert.True(Pools.redTrainPool.objectArrayList.Count + Pools.greenTrainPool.objectArrayList.Count < blocks.Count);
		Assert.Contains(Engine.objects, g => g.name == "Magnet" || g.name == "Jetpack");
	}

	[Fact]
	public void CoinsAreCountedWithSoundAndBurstAndHidden()
	{
		StartRun(highscore: 2);
		GameObject[] row = Enumerable.Range(0, 3).Select(i => Place(Pools.coinPool, 0, 10 + 6 * i)).ToArray();
		ParticleEmitter burst = PlayerScript.instance.GetComponent<PlayerCollisionDetector>().coinPfx;
		Until(() => !row[0].activeSelf);
		Assert.True(burst.emit);
		Do("wait 0.5");
		Assert.False(burst.emit);
		Assert.All(row, coin => Assert.False(coin.activeSelf));
		Assert.Equal("3", Text("Coins"));
		Assert.Equal(3, PlayerPrefs.GetInt("CoinScore"));
		Assert.Equal("1", Text("Highscore"));
		Assert.True(SoundFxManager.instance.coinCollectSound.isPlaying);
	}

	[Fact]
	public void MagnetPullsCoinsUntilItRunsOut()
	{
		StartRun();
		UnityEngine.Object.Instantiate(PowerUpGenerator.instance.powerUps[0], Player.position + new Vector3(0, 0, 10), Quaternion.identity);
		Do("wait 0.5");
		Assert.True(PlayerPowerManager.instance.isMagnetEnabled);
		Assert.Null(Find("Magnet Model"));
		GameObject coin = Place(Pools.coinPool, -8, 20);
		Do("wait 1");
		Assert.False(coin.activeSelf);
		Assert.Equal(1, GamePlayGUI.instance.coinsCollected);
		Do("wait 6");
		Assert.False(PlayerPowerManager.instance.isMagnetEnabled);
		coin = Place(Pools.coinPool, -8, 20);
		Do("wait 1");
		Assert.True(coin.activeSelf);
		Assert.Equal(-8, coin.transform.position.x);
	}

	[Fact]
	public void JetpackLiftsSpeedsUpAndShieldsUntilItRunsOut()
	{
		StartRun();
		UnityEngine.Object.Instantiate(PowerUpGenerator.instance.powerUps[1], Player.position + new Vector3(0, 0, 10), Quaternion.identity);
		Place(Pools.redTrainPool, 0, 14);
		Do("wait 1.5");
		Assert.True(PlayerPowerManager.instance.isJetpackEnabled);
		Assert.Equal(Game.GameState.Playing, Game.gameState);
		Assert.Equal(30, Player.position.y, 1);
		float z = Player.position.z;
		Do("wait 1");
		Assert.Equal(100, Player.position.z - z, 1);
		Do("wait 6");
		Assert.False(PlayerPowerManager.instance.isJetpackEnabled);
		Assert.False(PlayerPowerManager.instance.isJetPackJustTurnedOff);
		Assert.Equal(0, Player.position.y);
		z = Player.position.z;
		Do("wait 1");
		Assert.Equal(50, Player.position.z - z, 1);
		Assert.Equal(Game.GameState.Playing, Game.gameState);
	}

	[Fact]
	public void BlockManagerTakesTestBlocksInOrderElseFirstBlockThenRandomPrefabs()
	{
		// Builds count blocks and returns the names of all children of "All Blocks" in order.
		string[] Generate(int count)
		{
			for (int i = 0; i < count; i++)
				BlockManager.instance.GenerateBlock(Vector3.zero);
			return Engine.objects.First(g => g.name == "All Blocks").transform.children.Select(t => t.gameObject.name).ToArray();
		}
		Open(2);
		BlockManager blocks = BlockManager.instance;
		blocks.testBlocks = new[] { blocks.blockPrefabs[1], blocks.firstBlock, blocks.blockPrefabs[0] };
		// Three test blocks give four names, so the list is used in order and then starts again.
		Assert.Equal(new[] { "Block B", "First Block", "Block A", "Block B" }, Generate(4));
		Open(2);
		string[] names = Generate(20);
		Assert.Equal("First Block", names[0]);
		Assert.Contains("Block A", names);
		Assert.Contains("Block B", names);
		// Without test blocks, the first block is "First Block" and every later one is a random
		// prefab.
		Assert.DoesNotContain("First Block", names.Skip(1));
	}

	[Fact]
	public void BlocksPlaceTrainsAndCoinsByTheirRules()
	{
		Open(2);
		// Platform generation is off so only the 40 copies below place objects; 1000 apart keeps
		// their slots from overlapping.
		PlatformManager.instance.enabled = false;
		GameObject prefab = Scenes.Block("Test Block", BlockManager.instance.firstBlock.transform.parent, "TSSSSSS", "TTBTSTT", "SSSSSSS");
		for (int k = 0; k < 40; k++)
			UnityEngine.Object.Instantiate(prefab, new Vector3(0, 0, 1000 * k), Quaternion.identity);
		// One frame lets each block fill its slots from the pools; slot s of copy k lies at z =
		// 1000k + 20 + 20s.
		Engine.Step();
		List<GameObject> placed = Engine.objects.Where(g => g.activeInHierarchy && g.transform.parent?.gameObject.name.EndsWith(" Pool") == true).ToList();
		string At(int k, float x, int slot) => placed.First(g => g.transform.position.x == x && g.transform.position.z == 1000 * k + 20 + 20 * slot).name;
		IEnumerable<int> blocks = Enumerable.Range(0, 40);
		Assert.All(blocks, k => Assert.Equal(At(k, 0, 0), At(k, 0, 1)));
		Assert.All(blocks, k => Assert.Equal(At(k, 0, 5), At(k, 0, 6)));
		Assert.Contains(blocks, k => At(k, 0, 1) != At(k, 0, 3));
		Assert.Contains(blocks, k => At(k, 0, 3) != At(k, 0, 5));
		int leftTrains = blocks.Count(k => At(k, -8, 0).EndsWith(" Train") && At(k, -8, 0) != "Slant Train");
		// A left-lane train is expected in some blocks but not all, between 10 and 30 of the 40.
		Assert.InRange(leftTrains, 10, 30);
		List<GameObject> coins = placed.Where(g => g.name == "Coin").ToList();
		Assert.NotEmpty(coins);
		Assert.True(coins.Count < 40 * 3);
		// Coins appear only in the centre lane at offsets 63, 69 and 75, and always as a full row
		// of three.
		Assert.All(coins, c => Assert.Contains(c.transform.position.z % 1000, new float[] { 63, 69, 75 }));
		Assert.All(coins, c => Assert.Equal(0, c.transform.position.x));
		Assert.Equal(0, coins.Count % 3);
	}

	[Fact]
	public void PoolReusesAnInactiveObjectAndGrowsOnlyWhenAllAreActive()
	{
		Open(2);
		ObjectPooling pool = Pools.coinPool;
		GameObject first = pool.GetObject();
		Assert.NotSame(first, pool.GetObject());
		first.SetActive(false);
		Assert.Same(first, pool.GetObject());
		// The pool grew once for the second request and then reused the deactivated first object
		// rather than growing again.
		Assert.Equal(2, pool.objectArrayList.Count);
	}
}
