/*
 * Checks how a block's SpawnManager returns it to the pool: it is found by its GameObject in the
 * array for its kind and colour, moved to the start position at the same index, reset, and counted
 * in the pool's destroyCount. Each test builds blocks in play with MakeBlock, fills only the pool
 * arrays the block needs, calls ReturnToPool and asserts on position, inPlay, tag, Animator
 * triggers and the pool and game manager state. xUnit creates a new instance per test, so the
 * pool, game manager and Blocks parent start fresh each time. One test steps the GlobalPause
 * coroutine by hand.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class SpawnManagerTests
{
	/// <summary>
	/// Holds the arrays and counters that a block's ReturnToPool writes; blocks reach it through
	/// poolObject.
	/// </summary>
	readonly SpawnManager pool = new GameObject("Pool").AddComponent<SpawnManager>();
	readonly GameManager gameManager = new GameObject("GameManager").AddComponent<GameManager>();
	readonly Transform blocks = new GameObject("Blocks").transform;

	// A block in play as the scene sets it up: its own SpawnManager, Block and Animator.
	SpawnManager MakeBlock(string name, Transform parent = null)
	{
		var block = new GameObject(name);
		// Defaults to Blocks, which is also ogParent, so a test only names a parent to put the
		// block on a holder.
		block.transform.parent = parent ?? blocks;
		// Position (9, 9, 0) and a nonzero z rotation mark a block untouched, since every start
		// position At gives has y = 1.
		block.transform.position = new Vector3(9f, 9f, 0f);
		block.transform.rotation = new Quaternion(0f, 0f, 0.5f, 0.87f);
		block.AddComponent<Block>();
		block.AddComponent<Animator>();
		var script = block.AddComponent<SpawnManager>();
		script.isBlock = true;
		script.inPlay = true;
		script.poolObject = pool.gameObject;
		script.gameManager = gameManager.gameObject;
		script.ogParent = blocks;
		return script;
	}

	/// <summary>
	/// Start positions differ only in x, so each test can tell which slot a block went to.
	/// </summary>
	static Vector3 At(float x)
	{
		return new Vector3(x, 1f, 0f);
	}

	/// <summary>
	/// Checks the two signs of a completed return: the start position and inPlay cleared.
	/// </summary>
	static void AssertInPool(SpawnManager block, Vector3 expected)
	{
		Assert.Equal(expected, block.transform.position);
		Assert.False(block.inPlay);
	}

	[Fact]
	public void DestroyableBlockGoesToTheStartPositionAtItsIndexAndIsCounted()
	{
		var block = MakeBlock("Red1");
		block.isDestroyable = block.red = true;
		pool.redDestroyBlock = new[] { new GameObject("Red0"), block.gameObject };
		pool.startPosRedDestroy = new[] { At(0f), At(1f) };
		// Starting from 3 shows the return adds one, giving 4.
		pool.destroyCount = 3;

		block.ReturnToPool();

		AssertInPool(block, At(1f));
		Assert.Equal(0f, block.transform.rotation.z);
		Assert.Equal(4, pool.destroyCount);
	}

	[Fact]
	public void DestroyableBlockLookupRules()
	{
		var missing = MakeBlock("Stray");
		missing.isDestroyable = missing.red = true;
		pool.redDestroyBlock = new[] { new GameObject("Red0") };
		pool.startPosRedDestroy = new[] { At(0f) };
		missing.ReturnToPool();
		// A block absent from its array is not moved, stays in play and is not counted.
		Assert.Equal(new Vector3(9f, 9f, 0f), missing.transform.position);
		Assert.True(missing.inPlay);
		Assert.Equal(0, pool.destroyCount);

		// Several colour flags: the first of red, blue, yellow is used.
		var twoColours = MakeBlock("Two");
		twoColours.isDestroyable = twoColours.blue = twoColours.yellow = true;
		pool.blueDestroyBlock = new[] { twoColours.gameObject };
		pool.startPosBlueDestroy = new[] { At(2f) };
		pool.yelDestroyBlock = new[] { twoColours.gameObject };
		pool.startPosYelDestroy = new[] { At(3f) };
		twoColours.ReturnToPool();
		AssertInPool(twoColours, At(2f));

		// A super block uses the sup... arrays, not the ordinary ones.
		var super = MakeBlock("Red0");
		super.isDestroyable = super.red = super.isSuper = true;
		pool.supRedDestroyBlock = new[] { new GameObject("SupRed0"), super.gameObject };
		pool.startPosSupRedDestroy = new[] { At(4f), At(5f) };
		super.ReturnToPool();
		AssertInPool(super, At(5f));
		Assert.Equal(0f, super.transform.rotation.z);
		// Two returns succeeded after the stray one, so the count is 2.
		Assert.Equal(2, pool.destroyCount);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void EmptyBlockHasItsEmptyStateRebuilt(bool isSuper)
	{
		var block = MakeBlock("Empty0");
		block.isEmpty = true;
		block.isSuper = isSuper;
		block.tag = "RedBlock";
		var state = block.GetComponent<Block>();
		// Set true so the asserts below show the return clears them and sets isEmpty.
		state.timeToEmptyReset = state.isDestroyable = true;
		// Both plain and super arrays hold the block, so each Theory case finds it whichever set
		// isSuper picks.
		pool.emBlock = pool.supEmBlock = new[] { block.gameObject };
		pool.startPosEmBlock = pool.startPosSupEmBlock = new[] { At(isSuper ? 7f : 6f) };

		block.ReturnToPool();

		AssertInPool(block, At(isSuper ? 7f : 6f));
		Assert.Equal("Empty", block.tag);
		Assert.True(state.isEmpty);
		Assert.False(state.isDestroyable);
		Assert.False(state.timeToEmptyReset);
		Assert.Equal(new[] { "empty" }, block.GetComponent<Animator>().triggers);
		Assert.Equal(1, pool.destroyCount);
	}

	[Theory]
	[InlineData(false, "Red")]
	[InlineData(false, "Blue")]
	[InlineData(false, "Yellow")]
	[InlineData(true, "Red")]
	[InlineData(true, "Blue")]
	[InlineData(true, "Yellow")]
	public void ShiftingBlockTakesTheTagAndTriggerOfItsColour(bool isSuper, string colour)
	{
		var block = MakeBlock("Switch0");
		block.isSuper = isSuper;
		block.isShifting = true;
		block.red = colour == "Red";
		block.blue = colour == "Blue";
		block.yellow = colour == "Yellow";
		var slot = new[] { block.gameObject };
		var start = new[] { At(8f) };
		if (isSuper)
		{
			// All three colour slots share one array, so the colour flags alone decide the tag and
			// trigger.
			pool.supRedSwitchBlock = pool.supBlueSwitchBlock = pool.supYelSwitchBlock = slot;
			pool.startPosSupRedSwitch = pool.startPosSupBlueSwitch = pool.startPosSupYelSwitch = start;
		}
		else
		{
			pool.redSwitchBlock = pool.blueSwitchBlock = pool.yelSwitchBlock = slot;
			pool.startPosRedSwitch = pool.startPosBlueSwitch = pool.startPosYelSwitch = start;
		}

		block.ReturnToPool();

		AssertInPool(block, At(8f));
		Assert.Equal(colour + "Block", block.tag);
		Assert.Equal(new[] { (isSuper ? "SuperShiftTo" : "ShiftTo") + colour }, block.GetComponent<Animator>().triggers);
		Assert.Equal(1, pool.destroyCount);
	}

	[Theory]
	[InlineData("Rotator")]
	[InlineData("Mover")]
	public void FinalBlockOnAHolderRequestsASpawnAndLeavesTheHolder(string holder)
	{
		// Both holder names, Rotator and Mover, make returning the final block request a spawn.
		var block = MakeBlock("Final", new GameObject(holder).transform);
		block.isDestroyable = block.blue = true;
		pool.blueDestroyBlock = new[] { block.gameObject };
		pool.startPosBlueDestroy = new[] { At(1f) };
		gameManager.finalBlock = block.gameObject;
		gameManager.currentDestroyed = 5;

		block.ReturnToPool();

		Assert.True(pool.timeToSpawn);
		// Leaving the holder means going back to ogParent, Blocks.
		Assert.Same(blocks, block.transform.parent);
		Assert.Null(gameManager.finalBlock);
		Assert.Equal(0, gameManager.currentDestroyed);
	}

	[Fact]
	public void FinalBlockAndHolderRules()
	{
		// The final block not on a holder: cleared with no spawn request.
		var final = MakeBlock("Final");
		final.isDestroyable = final.red = true;
		pool.redDestroyBlock = new[] { final.gameObject };
		pool.startPosRedDestroy = new[] { At(1f) };
		gameManager.finalBlock = final.gameObject;
		gameManager.currentDestroyed = 5;
		final.ReturnToPool();
		// Under Blocks rather than a holder, the final block is still cleared and currentDestroyed
		// reset, but no spawn is requested.
		Assert.False(pool.timeToSpawn);
		Assert.Null(gameManager.finalBlock);
		Assert.Equal(0, gameManager.currentDestroyed);

		// A block on a holder with no final block pending leaves the holder at once.
		var onHolder = MakeBlock("OnHolder", new GameObject("Mover").transform);
		onHolder.isDestroyable = onHolder.yellow = true;
		pool.yelDestroyBlock = new[] { onHolder.gameObject };
		pool.startPosYelDestroy = new[] { At(2f) };
		onHolder.ReturnToPool();
		Assert.Same(blocks, onHolder.transform.parent);
		Assert.False(pool.timeToSpawn);

		// A block on a holder while another block is the pending final block leaves the holder too.
		var other = MakeBlock("Other", new GameObject("Rotator").transform);
		other.isDestroyable = other.yellow = true;
		pool.yelDestroyBlock = new[] { other.gameObject };
		gameManager.finalBlock = final.gameObject;
		other.ReturnToPool();
		Assert.Same(blocks, other.transform.parent);
		// Only the final block itself clears finalBlock; another block leaves it pending.
		Assert.Same(final.gameObject, gameManager.finalBlock);
		Assert.False(pool.timeToSpawn);
	}

	[Fact]
	public void ComponentThatIsNotABlockIsLeftAlone()
	{
		var block = MakeBlock("Red0", new GameObject("Rotator").transform);
		// With isBlock false the return does nothing: position, parent, inPlay and count stay as
		// set.
		block.isBlock = false;
		block.isDestroyable = block.red = true;
		pool.redDestroyBlock = new[] { block.gameObject };
		pool.startPosRedDestroy = new[] { At(1f) };

		block.ReturnToPool();

		Assert.Equal(new Vector3(9f, 9f, 0f), block.transform.position);
		Assert.Equal("Rotator", block.transform.parent.name);
		Assert.True(block.inPlay);
		Assert.Equal(0, pool.destroyCount);
	}

	[Fact]
	public void GlobalPauseWaitsHalfASecondOnce()
	{
		// The coroutine is stepped by hand: one WaitForSeconds of 0.5 then the end.
		IEnumerator pause = pool.GlobalPause();

		Assert.True(pause.MoveNext());
		Assert.Equal(0.5f, Assert.IsType<WaitForSeconds>(pause.Current).seconds);
		Assert.False(pause.MoveNext());
	}
}
