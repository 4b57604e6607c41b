using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Each job through the started game: example/'s scene, typed commands and frames.</summary>
public class JobTests
{
	static GameObject player => GameObject.FindGameObjectWithTag("Player");
	static GameObject enemy => GameObject.FindGameObjectWithTag("Enemy");

	/// <summary>
	/// The result follows the engine's find order, and tests that index into it pick a block by
	/// that order.
	/// </summary>
	static T[] All<T>() => Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

	/// <summary>Starts the game afresh and lets the player land once.</summary>
	static void Play(string controls = "tap")
	{
		// An end-game or pause test leaves time stopped, the menu flag set and coins counted, so
		// all three are reset before starting.
		Time.timeScale = 1;
		BtnMenuManagerOnPlay.isShowCHild = false;
		ScorePointCoroutine.YourCoin = 0;
		Game.Start(controls);
		// Twenty frames let the player settle on the ground before any command.
		Game.Command("wait 20");
	}

	[Fact]
	public void TapTurnsThePlayerAndJumpsItToThePointAsATrigger()
	{
		Play();
		// A click near the screen corner starts no jump, while the click at 300 400 below does.
		Game.Command("click 5 5");
		Assert.False(player.GetComponent<Jumping>().isJumping);

		Game.Command("click 300 400");
		Game.Command("wait 1");
		Assert.True(player.GetComponent<Jumping>().isJumping);
		Assert.True(player.GetComponent<Collider>().isTrigger);
		// The rotated forward axis has x below -0.99, so the player faces almost straight along
		// -x, towards the click.
		Assert.True((player.transform.rotation * new Vector3(0, 0, 1)).x < -0.99f);
		Game.Command("wait 30");
		// After 30 frames the jump is over, the collider is solid again and the player rests at
		// about x -8.3, y 12.
		Assert.False(player.GetComponent<Collider>().isTrigger);
		Assert.Equal(-8.3f, player.transform.position.x, 0.5f);
		Assert.Equal(12f, player.transform.position.y, 0.01f);
	}

	[Fact]
	public void HoldingJumpsOnceUntilTheLanding()
	{
		Play("hold");
		Rigidbody body = player.GetComponent<Rigidbody>();
		Game.Command("hold 300 400 2");
		Assert.True(player.GetComponent<Jumping>().isJumping);
		float rising = body.velocity.y;
		// Holding for ten more frames starts no new launch: vertical speed only falls from its
		// earlier value.
		Game.Command("hold 300 400 10");
		Assert.True(body.velocity.y < rising);
	}

	[Fact]
	public void SpaceJumpsAndLandsAgain()
	{
		Play();
		float ground = player.transform.position.y;
		Game.Command("key space 10");
		Assert.True(player.transform.position.y > ground + 0.5f);
		Game.Command("wait 60");
		Assert.False(player.GetComponent<Jumping>().isJumping);
		// After 60 frames the player is back at the height it started from.
		Assert.Equal(ground, player.transform.position.y, 0.01f);
	}

	[Fact]
	public void AxesMoveAndTurnTheFrogAndSpaceJumpsIt()
	{
		Play("keys");
		Vector3 start = player.transform.position;
		Game.Command("axis 0 1 10");
		Assert.True(player.transform.position.z > start.z + 1);
		Game.Command("key space 1");
		Game.Command("axis 1 1 10");
		Assert.True(player.transform.position.y > start.y + 0.5f);
		// A nonzero y component of the rotation quaternion shows the sideways axis turned the
		// player.
		Assert.NotEqual(0f, player.transform.rotation.y);
		Game.Command("wait 150");
		Assert.False(player.GetComponent<katak>().isJumping);
		Assert.Equal(start.y, player.transform.position.y, 0.01f);

		// Right and backward in the air with D held: small steps, not a leap by the position.
		Vector3 before = player.transform.position;
		Game.Command("key space 1");
		Game.Command("axis 1 -1 5 d");
		Assert.True((player.transform.position - before).magnitude < 3);
	}

	[Fact]
	public void ATouchedBlockTurnsSolidAndFallsUprightUntilItRests()
	{
		Play();
		// The second cube in find order is the one under the click at 390 520.
		cube block = All<cube>()[1];
		Game.Command("click 390 520");
		Game.Command("wait 60");
		Assert.False(block.GetComponent<Collider>().isTrigger);
		Assert.True(block.GetComponent<Rigidbody>().freezeRotation);
		// The touched block ends solid, with rotation frozen, resting at y 11.8.
		Assert.Equal(11.8f, block.transform.position.y, 0.01f);
	}

	[Fact]
	public void CoinsComeAtDistinctSlotsSpinOnBlocksAndScoreUntilANewBatch()
	{
		Play();
		// Every block is made solid first, as a touched block would be.
		foreach (cube block in All<cube>()) block.GetComponent<Collider>().isTrigger = false;
		Game.Command("wait 150");
		Coint[] coins = All<Coint>();
		Assert.Equal(PublicVar.CointCount, coins.Length);
		// Each coin maps to x*100+z, e.g. x 3, z -2 gives 298; equal keys mean two coins share a
		// slot.
		Assert.Equal(coins.Length, coins.Select(c => c.transform.position.x * 100 + c.transform.position.z).Distinct().Count());
		// A w other than 1 means the coin is no longer at the identity rotation.
		Assert.All(coins, c => Assert.NotEqual(1f, c.transform.rotation.w));

		foreach (Coint coin in coins)
		{
			// Moving the player onto each coin and running a frame collects it.
			player.transform.position = coin.transform.position;
			Game.Command("wait 1");
		}
		Assert.Equal(coins.Length, ScorePointCoroutine.YourCoin);
		Assert.Equal(0, PublicVar.CointCount);
		// Eighty frames after the last coin is taken, a new batch appears.
		Game.Command("wait 80");
		Assert.NotEmpty(All<Coint>());
	}

	[Fact]
	public void EveryCoinSlotAndEveryTimeBonusPlaceIsDrawn()
	{
		Play();
		// Without the enemy, nothing can end the game during the many batches below.
		Object.Destroy(enemy);
		var slots = new System.Collections.Generic.HashSet<string>();
		var places = new System.Collections.Generic.HashSet<string>();
		// Up to 200 batches, stopping early once all 9 coin slots and all 4 bonus places have been
		// seen.
		for (int run = 0; run < 200 && (slots.Count < 9 || places.Count < 4); run++)
		{
			// Each run waits 76 frames, about 1.5 s, so the countdown is reset to keep it from
			// reaching zero.
			TimeOutScript.timeCountDown = 60;
			Camera.main.GetComponent<MyObject>().doRecallCoin();
			Game.Command("wait 76");
			foreach (Coint coin in All<Coint>())
			{
				slots.Add(coin.transform.position.x.ToString("F0") + " " + coin.transform.position.z.ToString("F0"));
				// Destroying the coins keeps them from being counted again in the next run.
				Object.Destroy(coin.gameObject);
			}
			// Single also checks that each batch holds exactly one time bonus.
			places.Add(All<TiimePlusScript>().Single().transform.position.ToString());
		}
		Assert.Equal(9, slots.Count);
		Assert.Equal(4, places.Count);
	}

	[Fact]
	public void ACoinMarkedTandaScoreScoresNothing()
	{
		Play();
		Game.Command("wait 60");
		Coint coin = All<Coint>().First();
		coin.TandaScore = true;
		player.transform.position = coin.transform.position;
		Game.Command("wait 1");
		Assert.Equal(0, ScorePointCoroutine.YourCoin);
		// The marked coin is neither scored nor removed.
		Assert.True(coin != null);
	}

	[Fact]
	public void EachBatchPlacesOneTimeBonusAndTakingItAddsSeconds()
	{
		Play();
		Game.Command("wait 60");
		TiimePlusScript first = All<TiimePlusScript>().Single();
		Camera.main.GetComponent<MyObject>().doRecallCoin();
		Game.Command("wait 80");
		TiimePlusScript second = All<TiimePlusScript>().Single();
		// Placing the new batch destroyed the first bonus.
		Assert.True(first == null);

		float seconds = TimeOutScript.timeCountDown;
		player.transform.position = second.transform.position;
		Game.Command("wait 1");
		Assert.Empty(All<TiimePlusScript>());
		// Taking it adds 10 s, less the 0.02 s of the frame just run.
		Assert.Equal(seconds + 10 - 0.02f, TimeOutScript.timeCountDown, 0.001f);
	}

	[Fact]
	public void TheCountdownRunsAndAtZeroEndsTheGame()
	{
		Play();
		float seconds = TimeOutScript.timeCountDown;
		Game.Command("wait 50");
		Assert.Equal(seconds - 1, TimeOutScript.timeCountDown, 0.001f);
		// 0.1 s is 5 frames, so 10 frames run the countdown past zero.
		TimeOutScript.timeCountDown = 0.1f;
		Game.Command("wait 10");
		Assert.Equal(0, Time.timeScale);
		Assert.True(BtnMenuManagerOnPlay.isShowCHild);
		Assert.Equal("background_end_game.fw.png(Clone)", All<ContainerPauseMenu>().Single().name);
	}

	[Theory]
	[InlineData("tap")]
	[InlineData("keys")]
	public void TheEnemyFollowsThePlayerAndStopsWhenItIsGone(string controls)
	{
		Play(controls);
		// Distance on the ground plane only; height is ignored.
		float distance() => new Vector3(enemy.transform.position.x - player.transform.position.x, 0, enemy.transform.position.z - player.transform.position.z).magnitude;
		float before = distance();
		Game.Command("wait 50");
		// In 50 frames, one second, the enemy closes 3.5 units.
		Assert.Equal(before - 3.5f, distance(), 0.01f);

		if (controls == "keys") return;
		Vector3 destination = enemy.GetComponent<NavMeshAgent>().destination;
		Object.Destroy(player);
		Game.Command("wait 5");
		// With the player destroyed the enemy keeps its last destination, compared here as
		// strings.
		Assert.Equal(destination.ToString(), enemy.GetComponent<NavMeshAgent>().destination.ToString());
	}

	[Fact]
	public void TheEnemyLeapsAtTheJumpingPlayerAndABlockSendsItBack()
	{
		Play();
		EnemyScript leaper = enemy.GetComponent<EnemyScript>();
		Animation anim = enemy.GetComponent<Animation>();
		Vector3 start = player.transform.position + new Vector3(1, -0.3f, 0);
		Game.Command("key space 1");
		enemy.transform.position = start;
		Game.Command("wait 1");
		Assert.True(anim.IsPlaying("lompat"));
		// The player is moved out of reach so that the leap does not end the game.
		player.transform.position = new Vector3(-20, 12, 10);
		Game.Command("wait 10");
		Assert.True(enemy.transform.position.y > start.y + 2);
		Game.Command("wait 60");
		Assert.True(anim.IsPlaying("run"));
		Assert.Equal(start.y, enemy.transform.position.y, 0.01f);

		// The fifth cube in find order is made solid and the enemy set half a unit above it.
		cube block = All<cube>()[4];
		block.GetComponent<Collider>().isTrigger = false;
		enemy.transform.position = block.transform.position + new Vector3(0, 0.5f, 0);
		Game.Command("wait 5");
		Assert.True(leaper.isJumping && anim.IsPlaying("lompat"));
		// Waits up to 200 frames for the leap to end before checking the enemy came back near its
		// start x.
		for (int i = 0; i < 200 && leaper.isJumping; i++) Game.Command("wait 1");
		Assert.Equal(start.x, enemy.transform.position.x, 0.3f);
	}

	[Fact]
	public void TheEnemyTouchingThePlayerEndsTheGame()
	{
		Play();
		// Coins are set to 3 so that their reset to 0 is visible.
		ScorePointCoroutine.YourCoin = 3;
		enemy.transform.position = player.transform.position + new Vector3(1.2f, -0.3f, 0);
		Game.Command("wait 20");
		Assert.Equal(0, ScorePointCoroutine.YourCoin);
		Assert.Equal(0, Time.timeScale);
		Assert.True(BtnMenuManagerOnPlay.isShowCHild);
		Assert.Equal("background_end_game.fw.png(Clone)", All<ContainerPauseMenu>().Single().name);
	}

	[Fact]
	public void PauseOnceThenResumeReplayAndHome()
	{
		Play();
		Game.Command("click 52 543");
		// A second click on the pause button opens no second menu.
		Game.Command("click 52 543");
		Assert.Equal(0, Time.timeScale);
		Assert.Single(All<ContainerPauseMenu>());
		Game.Command("click 263 300");
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(All<ContainerPauseMenu>());

		GameObject before = player;
		ScorePointCoroutine.YourCoin = 2;
		TimeOutScript.timeCountDown = 5;
		Game.Command("click 52 543");
		// After pausing, the replay button reloads the level, giving a new player object, 0 coins
		// and a 60 s countdown.
		Game.Command("click 400 300");
		Assert.Equal(0, ScorePointCoroutine.YourCoin);
		Assert.Equal(60, TimeOutScript.timeCountDown, 0.1f);
		Assert.Equal(1, Time.timeScale);
		Assert.True(before == null && player != null);

		Game.Command("click 52 543");
		// The home button loads the "home" level with time running.
		Game.Command("click 537 300");
		Assert.Equal("home", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ReplayAndHomeWorkFromTheEndScreen()
	{
		Play();
		// 0.01 s is less than one frame's 0.02 s tick, so one frame ends the game.
		TimeOutScript.timeCountDown = 0.01f;
		Game.Command("wait 1");
		Assert.Equal(0, Time.timeScale);
		Game.Command("click 400 300");
		Assert.Equal(1, Time.timeScale);
		Assert.False(BtnMenuManagerOnPlay.isShowCHild);
		Assert.Equal("play", Application.loadedLevelName);

		// A frame runs after the reload before the countdown is set low again.
		Game.Command("wait 1");
		TimeOutScript.timeCountDown = 0.01f;
		Game.Command("wait 1");
		Game.Command("click 537 300");
		Assert.Equal("home", Application.loadedLevelName);
	}

	[Fact]
	public void ShowHideChildrenHidesThenShowsEveryRendererOfTheMenu()
	{
		Play();
		Game.Command("click 52 543");
		ContainerPauseMenu menu = All<ContainerPauseMenu>().Single();
		Renderer[] renderers = menu.GetComponentsInChildren<Renderer>();
		// The pause menu holds four renderers, all switched by showHideChildren.
		Assert.Equal(4, renderers.Length);
		menu.showHideChildren(false);
		Assert.All(renderers, r => Assert.False(r.enabled));
		menu.showHideChildren(true);
		Assert.All(renderers, r => Assert.True(r.enabled));
	}
}
