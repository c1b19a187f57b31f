// Does the engine's part: builds a small scene as a Unity scene would, returns each block to the
// pool and prints what the scripts did.
using System;
using UnityEngine;

var pool = new GameObject("Pool").AddComponent<SpawnManager>();
var gameManager = new GameObject("GameManager").AddComponent<GameManager>();
var blocks = new GameObject("Blocks").transform;
var rotator = new GameObject("Rotator").transform;

// Builds a block as placed in play: parented, moved off its pool spot and tilted, with a Block, an
// Animator and its own SpawnManager wired to the pool, the game manager and Blocks as the parent
// it returns to.
SpawnManager MakeBlock(string name, Transform parent)
{
	var block = new GameObject(name);
	block.transform.parent = parent;
	block.transform.position = new Vector3(3f, 4f, 0f);
	block.transform.rotation = new Quaternion(0f, 0f, 0.38f, 0.92f);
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

var redBlock = MakeBlock("RedDestroy1", blocks);
redBlock.isDestroyable = redBlock.red = true;
var emptyBlock = MakeBlock("Empty0", blocks);
emptyBlock.isEmpty = true;
var superShifting = MakeBlock("SupBlueSwitch0", blocks);
superShifting.isSuper = superShifting.isShifting = superShifting.blue = true;
var finalBlock = MakeBlock("YelDestroy0", rotator);
finalBlock.isDestroyable = finalBlock.yellow = true;

// RedDestroy0 fills index 0, so the red block is found at index 1 and goes to the second start
// position, (-1, 5, 0), as the tests check for a block's index.
pool.redDestroyBlock = new[] { new GameObject("RedDestroy0"), redBlock.gameObject };
pool.startPosRedDestroy = new[] { new Vector3(-2f, 5f, 0f), new Vector3(-1f, 5f, 0f) };
pool.emBlock = new[] { emptyBlock.gameObject };
pool.startPosEmBlock = new[] { new Vector3(0f, 6f, 0f) };
pool.supBlueSwitchBlock = new[] { superShifting.gameObject };
pool.startPosSupBlueSwitch = new[] { new Vector3(1f, 7f, 0f) };
pool.yelDestroyBlock = new[] { finalBlock.gameObject };
pool.startPosYelDestroy = new[] { new Vector3(2f, 5f, 0f) };
// The final block sits under Rotator, so returning it should request a spawn, move it back under
// Blocks, clear finalBlock and drop currentDestroyed from 12 to 0.
gameManager.finalBlock = finalBlock.gameObject;
gameManager.currentDestroyed = 12;

foreach (var block in new[] { redBlock, emptyBlock, superShifting, finalBlock })
{
	block.ReturnToPool();
	// Parent is read after the return, so the final block shows Blocks rather than Rotator.
	Console.WriteLine(block.name + ": position " + block.transform.position + ", rotation z " + block.transform.rotation.z
		+ ", parent " + block.transform.parent.name + ", tag " + block.tag
		+ ", triggers [" + string.Join(", ", block.GetComponent<Animator>().triggers) + "], inPlay " + block.inPlay);
}
// Each of the four returns adds one, so destroyCount should read 4 and timeToSpawn True.
Console.WriteLine("Pool: destroyCount " + pool.destroyCount + ", timeToSpawn " + pool.timeToSpawn);
Console.WriteLine("GameManager: finalBlock " + (gameManager.finalBlock == null ? "none" : gameManager.finalBlock.name)
	+ ", currentDestroyed " + gameManager.currentDestroyed);
