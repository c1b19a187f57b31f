/*
 * Puts a block back in its pool slot when it leaves play. The block's own component picks the
 * table that matches its kind from the SpawnManager on poolObject: super or not; destroyable,
 * empty or shifting; red, blue or yellow. It finds its entry by name and moves back to the start
 * position stored at the same index. That shared pooled instance keeps a destroyCount raised by
 * every matched return, and a timeToSpawn flag that is set when the GameManager's final block
 * comes back while still under a "Rotator" or "Mover" holder. Empty and shifting blocks also get
 * their tag, flags and animator state reset before reuse.
 */
using UnityEngine;

[System.Serializable]
public partial class SpawnManager : Pooling
{
	// The pool object's blocks, and their start positions at the same indices.
	public GameObject[] redDestroyBlock;
	public GameObject[] blueDestroyBlock;
	public GameObject[] yelDestroyBlock;
	public GameObject[] emBlock;
	public GameObject[] redSwitchBlock;
	public GameObject[] blueSwitchBlock;
	public GameObject[] yelSwitchBlock;
	public GameObject[] supRedDestroyBlock;
	public GameObject[] supBlueDestroyBlock;
	public GameObject[] supYelDestroyBlock;
	public GameObject[] supEmBlock;
	public GameObject[] supRedSwitchBlock;
	public GameObject[] supBlueSwitchBlock;
	public GameObject[] supYelSwitchBlock;

	/// <summary>
	/// Each start-position array pairs by index with the block array of the same kind, so it must
	/// be at least as long as that block array. ReturnToPool indexes it with the block array's loop
	/// counter, and a shorter array throws IndexOutOfRangeException on a match past its end.
	/// </summary>
	public Vector3[] startPosRedDestroy;
	public Vector3[] startPosBlueDestroy;
	public Vector3[] startPosYelDestroy;
	public Vector3[] startPosEmBlock;
	public Vector3[] startPosRedSwitch;
	public Vector3[] startPosBlueSwitch;
	public Vector3[] startPosYelSwitch;
	public Vector3[] startPosSupRedDestroy;
	public Vector3[] startPosSupBlueDestroy;
	public Vector3[] startPosSupYelDestroy;
	public Vector3[] startPosSupEmBlock;
	public Vector3[] startPosSupRedSwitch;
	public Vector3[] startPosSupBlueSwitch;
	public Vector3[] startPosSupYelSwitch;

	/// <summary>
	/// Only the instance on poolObject is incremented. It goes up by one for each matching array
	/// entry, so a name that appears twice in one table adds two for a single return. Nothing in
	/// this method lowers or resets it.
	/// </summary>
	public int destroyCount;
	/// <summary>
	/// Set on the poolObject instance when the final block returns while still under its holder.
	/// Nothing in this method clears it.
	/// </summary>
	public bool timeToSpawn;

	/// <summary>
	/// Acts on the GameObject this component sits on; blocks whose isBlock is false are left
	/// untouched. The branches below are chosen by flags tested in order, so the first match wins.
	/// A block whose name matches no entry in the chosen table keeps its position and counters, and
	/// only the early detach applies to it.
	/// </summary>
	public override void ReturnToPool()
	{
		if (isBlock)
		{
			// The parent is read by name, so the block must have a parent at this point; a
			// parentless block throws NullReferenceException on .name.
			if (gameObject.transform.parent.name == "Rotator" || gameObject.transform.parent.name == "Mover")
			{
				// The block is detached from its holder early unless it is the pending final block
				// (matched by name, as below). That block keeps its parent so the final-block check
				// further down can still see the holder and trigger the pause and spawn. Reparenting
				// first in every case would skip that pause.
				if (gameManager.GetComponent<GameManager>().finalBlock == null || gameObject.name != gameManager.GetComponent<GameManager>().finalBlock.name)
				{
					// Moves the block back under ogParent, ending its attachment to the holder.
					gameObject.transform.parent = ogParent;
				}
			}
			
			// Non-super blocks use the plain tables. Because of the test order, a block that is
			// destroyable and not empty takes the destroyable path even if isShifting is also set.
			if (!isSuper)
			{
				if (isDestroyable && !isEmpty)
				{
					if (red)
					{		
						// Linear search by name, where the matched index selects the start
						// position. For example, a block named like redDestroyBlock[2] returns to
						// startPosRedDestroy[2]. The loop does not break on a match, so every
						// entry sharing the name is processed and the last one sets the position.
						for (var i = 0; i < poolObject.GetComponent<SpawnManager>().redDestroyBlock.Length; i++)
						{
							if (gameObject.name == poolObject.GetComponent<SpawnManager>().redDestroyBlock[i].name)
							{
								gameObject.transform.position = poolObject.GetComponent<SpawnManager>().startPosRedDestroy[i];
								
								// Quaternion is a struct and Transform.rotation returns a copy, so
								// the edited value has to be written back for the change to apply.
								// Only the quaternion's z component is cleared; x, y and w are
								// kept.
								var rotation = gameObject.transform.rotation;
								rotation.z = 0f;
								gameObject.transform.rotation = rotation;
								
								// Marks the block as out of play so it is available for reuse.
								inPlay = false;
								
								// The count lives on the pool's instance, so every returning block
								// adds to one shared tally: with destroyCount at 4, this return
								// leaves it at 5.
								poolObject.GetComponent<SpawnManager>().destroyCount = poolObject.GetComponent<SpawnManager>().destroyCount + 1;
								
								// finalBlock is compared by name only, so any block carrying the
								// same name as the pending final block passes this check.
								if (gameManager.GetComponent<GameManager>().finalBlock != null)
								{
									if (gameObject.name == gameManager.GetComponent<GameManager>().finalBlock.name) 
									{
										// The parent is still the holder here because the early
										// detach at the top is skipped for the final block.
										// This is where the pause and the spawn request come from.
										if (gameObject.transform.parent.name == "Rotator" || gameObject.transform.parent.name == "Mover")
										{
											// The pause runs as a coroutine on this component and
											// continues over later frames, while the rest of this
											// method finishes in the current frame.
											StartCoroutine(GlobalPause());
											poolObject.GetComponent<SpawnManager>().timeToSpawn = true;
											// Detaches the final block here, because the early
											// detach at the top of the method was skipped for it.
											gameObject.transform.parent = ogParent;
										}
										// Cleared whether or not the holder check passed. A final
										// block that returns without a holder parent still ends
										// the wait and zeroes currentDestroyed, but it starts no
										// pause and requests no spawn.
										gameManager.GetComponent<GameManager>().finalBlock = null;
										gameManager.GetComponent<GameManager>().currentDestroyed = 0;
									}
								}
							}
						}
					}
					
					else if (blue)
					{
						// Same steps as the red path, using the blue destroyable table and the
						// start positions that share its indices.
						for (var j = 0; j < poolObject.GetComponent<SpawnManager>().blueDestroyBlock.Length; j++)
						{
							if (gameObject.name == poolObject.GetComponent<SpawnManager>().blueDestroyBlock[j].name)
							{
								gameObject.transform.position = poolObject.GetComponent<SpawnManager>().startPosBlueDestroy[j];
								
								var rotation = gameObject.transform.rotation;
								rotation.z = 0f;
								gameObject.transform.rotation = rotation;
								
								inPlay = false;
								
								poolObject.GetComponent<SpawnManager>().destroyCount = poolObject.GetComponent<SpawnManager>().destroyCount + 1;
								
								if (gameManager.GetComponent<GameManager>().finalBlock != null)
								{
									if (gameObject.name == gameManager.GetComponent<GameManager>().finalBlock.name) 
									{
										if (gameObject.transform.parent.name == "Rotator" || gameObject.transform.parent.name == "Mover")
										{
											StartCoroutine(GlobalPause());
											poolObject.GetComponent<SpawnManager>().timeToSpawn = true;
											gameObject.transform.parent = ogParent;
										}
										gameManager.GetComponent<GameManager>().finalBlock = null;
										gameManager.GetComponent<GameManager>().currentDestroyed = 0;
									}
								}
							}
						}
					}
				
					else if (yellow)
					{
						// Same steps again for yellow destroyable blocks, with yelDestroyBlock and
						// startPosYelDestroy.
						for (var k = 0; k < poolObject.GetComponent<SpawnManager>().yelDestroyBlock.Length; k++)
						{
							if (gameObject.name == poolObject.GetComponent<SpawnManager>().yelDestroyBlock[k].name)
							{
								gameObject.transform.position = poolObject.GetComponent<SpawnManager>().startPosYelDestroy[k];
								
								var rotation = gameObject.transform.rotation;
								rotation.z = 0f;
								gameObject.transform.rotation = rotation;
								
								inPlay = false;
								
								poolObject.GetComponent<SpawnManager>().destroyCount = poolObject.GetComponent<SpawnManager>().destroyCount + 1;
								
								if (gameManager.GetComponent<GameManager>().finalBlock != null)
								{
									if (gameObject.name == gameManager.GetComponent<GameManager>().finalBlock.name) 
									{
										if (gameObject.transform.parent.name == "Rotator" || gameObject.transform.parent.name == "Mover")
										{
											StartCoroutine(GlobalPause());
											poolObject.GetComponent<SpawnManager>().timeToSpawn = true;
											gameObject.transform.parent = ogParent;
										}
										gameManager.GetComponent<GameManager>().finalBlock = null;
										gameManager.GetComponent<GameManager>().currentDestroyed = 0;
									}
								}
							}
						}
					}
				}
				else if (isEmpty)
				{
					// Empty blocks are moved like the others and also have their Block state
					// rewritten, so a block that changed while in play comes back in its empty
					// form.
					for (var l = 0; l < poolObject.GetComponent<SpawnManager>().emBlock.Length; l++)
					{
						if (gameObject.name == poolObject.GetComponent<SpawnManager>().emBlock[l].name)
						{
							gameObject.transform.position = poolObject.GetComponent<SpawnManager>().startPosEmBlock[l];
							
							var rotation = gameObject.transform.rotation;
							rotation.z = 0f;
							gameObject.transform.rotation = rotation;
							
							inPlay = false;
							
							// The empty state is written through the Block component: the reset
							// flag is cleared, the tag goes back to "Empty", and the block is
							// marked empty and not destroyable.
							gameObject.GetComponent<Block>().timeToEmptyReset = false;
							
							gameObject.tag = "Empty";
							gameObject.GetComponent<Block>().isEmpty = true;
							gameObject.GetComponent<Block>().isDestroyable = false;
							// Sets the Animator's "empty" trigger. A Unity trigger stays set until
							// a transition consumes it.
							gameObject.GetComponent<Animator>().SetTrigger("empty");
							
							// Empty blocks count toward the same shared destroyCount as
							// destroyable ones.
							poolObject.GetComponent<SpawnManager>().destroyCount = poolObject.GetComponent<SpawnManager>().destroyCount + 1;
							
							if (gameManager.GetComponent<GameManager>().finalBlock != null)
							{
								if (gameObject.name == gameManager.GetComponent<GameManager>().finalBlock.name) 
								{
									if (gameObject.transform.parent.name == "Rotator" || gameObject.transform.parent.name == "Mover")
									{
										StartCoroutine(GlobalPause());
										poolObject.GetComponent<SpawnManager>().timeToSpawn = true;
										gameObject.transform.parent = ogParent;
									}
									gameManager.GetComponent<GameManager>().finalBlock = null;
									gameManager.GetComponent<GameManager>().currentDestroyed = 0;
								}
							}
						}
					}	
				}
				else if (isShifting)
				{
					// Shifting blocks are looked up in the switch tables by the color flag they
					// carry now. That flag decides which table and start position are used.
					if (red)
					{
						for (var m = 0; m < poolObject.GetComponent<SpawnManager>().redSwitchBlock.Length; m++)
						{
							if (gameObject.name == poolObject.GetComponent<SpawnManager>().redSwitchBlock[m].name)
							{
								// Cancels any pending Invoke of SpecialSwitchBlocks on the Block
								// component, so a scheduled call does not run while the block sits
								// in the pool.
								gameObject.GetComponent<Block>().CancelInvoke("SpecialSwitchBlocks");
								
								// The tag and animator are forced back to red whatever tag the
								// block has now, so it reenters play as a red switch block.
								gameObject.tag = "RedBlock";
								gameObject.GetComponent<Animator>().SetTrigger("ShiftTo" + "Red");
								gameObject.transform.position = poolObject.GetComponent<SpawnManager>().startPosRedSwitch[m];
								
								var rotation = gameObject.transform.rotation;
								rotation.z = 0f;
								gameObject.transform.rotation = rotation;
							
								inPlay = false;
								
								poolObject.GetComponent<SpawnManager>().destroyCount = poolObject.GetComponent<SpawnManager>().destroyCount + 1;
								
								if (gameManager.GetComponent<GameManager>().finalBlock != null)
								{
									if (gameObject.name == gameManager.GetComponent<GameManager>().finalBlock.name) 
									{
										if (gameObject.transform.parent.name == "Rotator" || gameObject.transform.parent.name == "Mover")
										{
											StartCoroutine(GlobalPause());
											poolObject.GetComponent<SpawnManager>().timeToSpawn = true;
											gameObject.transform.parent = ogParent;
										}
										gameManager.GetComponent<GameManager>().finalBlock = null;
										gameManager.GetComponent<GameManager>().currentDestroyed = 0;
									}
								}
							}
						}
					}
					
					else if (blue)
					{
						// Blue shifting blocks follow the red steps, with the "BlueBlock" tag, the
						// "ShiftToBlue" trigger and the blue switch tables.
						for (var n = 0; n < poolObject.GetComponent<SpawnManager>().blueSwitchBlock.Length; n++)
						{
							if (gameObject.name == poolObject.GetComponent<SpawnManager>().blueSwitchBlock[n].name)
							{
								gameObject.GetComponent<Block>().CancelInvoke("SpecialSwitchBlocks");
								
								gameObject.tag = "BlueBlock";
								gameObject.GetComponent<Animator>().SetTrigger("ShiftTo" + "Blue");
								gameObject.transform.position = poolObject.GetComponent<SpawnManager>().startPosBlueSwitch[n];
								
								var rotation = gameObject.transform.rotation;
								rotation.z = 0f;
								gameObject.transform.rotation = rotation;
								
								inPlay = false;
								
								poolObject.GetComponent<SpawnManager>().destroyCount = poolObject.GetComponent<SpawnManager>().destroyCount + 1;
								
								if (gameManager.GetComponent<GameManager>().finalBlock != null)
								{
									if (gameObject.name == gameManager.GetComponent<GameManager>().finalBlock.name) 
									{
										if (gameObject.transform.parent.name == "Rotator" || gameObject.transform.parent.name == "Mover")
										{
											StartCoroutine(GlobalPause());
											poolObject.GetComponent<SpawnManager>().timeToSpawn = true;
											gameObject.transform.parent = ogParent;
										}
										gameManager.GetComponent<GameManager>().finalBlock = null;
										gameManager.GetComponent<GameManager>().currentDestroyed = 0;
									}
								}
							}
						}
					}
				
					else if (yellow)
					{
						// Yellow shifting blocks follow the same steps, with the "YellowBlock"
						// tag, the "ShiftToYellow" trigger and the yellow switch tables.
						for (var o = 0; o < poolObject.GetComponent<SpawnManager>().yelSwitchBlock.Length; o++)
						{
							if (gameObject.name == poolObject.GetComponent<SpawnManager>().yelSwitchBlock[o].name)
							{
								gameObject.GetComponent<Block>().CancelInvoke("SpecialSwitchBlocks");
								
								gameObject.tag = "YellowBlock";
								gameObject.GetComponent<Animator>().SetTrigger("ShiftTo" + "Yellow");
								gameObject.transform.position = poolObject.GetComponent<SpawnManager>().startPosYelSwitch[o];
								
								var rotation = gameObject.transform.rotation;
								rotation.z = 0f;
								gameObject.transform.rotation = rotation;
								
								inPlay = false;
								
								poolObject.GetComponent<SpawnManager>().destroyCount = poolObject.GetComponent<SpawnManager>().destroyCount + 1;
								
								if (gameManager.GetComponent<GameManager>().finalBlock != null)
								{
									if (gameObject.name == gameManager.GetComponent<GameManager>().finalBlock.name) 
									{
										if (gameObject.transform.parent.name == "Rotator" || gameObject.transform.parent.name == "Mover")
										{
											StartCoroutine(GlobalPause());
											poolObject.GetComponent<SpawnManager>().timeToSpawn = true;
											gameObject.transform.parent = ogParent;
										}
										gameManager.GetComponent<GameManager>().finalBlock = null;
										gameManager.GetComponent<GameManager>().currentDestroyed = 0;
									}
								}
							}
						}
					}
				}
			}
			else if (isSuper)
			{
				// Super blocks use the sup tables. The isSuper tests repeated in these conditions
				// are always true inside this branch, so only the other flags decide the path.
				if (isDestroyable && !isEmpty && isSuper)
				{
					if (red)
					{		
						// A super red block is matched only against supRedDestroyBlock. A super
						// block whose name appears only in a plain table is not found, and it
						// keeps its position and counters.
						for (var p = 0; p < poolObject.GetComponent<SpawnManager>().supRedDestroyBlock.Length; p++)
						{
							if (gameObject.name == poolObject.GetComponent<SpawnManager>().supRedDestroyBlock[p].name)
							{
								gameObject.transform.position = poolObject.GetComponent<SpawnManager>().startPosSupRedDestroy[p];
								
								var rotation = gameObject.transform.rotation;
								rotation.z = 0f;
								gameObject.transform.rotation = rotation;
								
								inPlay = false;
								
								poolObject.GetComponent<SpawnManager>().destroyCount = poolObject.GetComponent<SpawnManager>().destroyCount + 1;
								
								if (gameManager.GetComponent<GameManager>().finalBlock != null)
								{
									if (gameObject.name == gameManager.GetComponent<GameManager>().finalBlock.name) 
									{
										if (gameObject.transform.parent.name == "Rotator" || gameObject.transform.parent.name == "Mover")
										{
											StartCoroutine(GlobalPause());
											poolObject.GetComponent<SpawnManager>().timeToSpawn = true;
											gameObject.transform.parent = ogParent;
										}
										gameManager.GetComponent<GameManager>().finalBlock = null;
										gameManager.GetComponent<GameManager>().currentDestroyed = 0;
									}
								}
							}
						}
					}
					
					else if (blue)
					{
						// Super blue destroyable blocks: same steps, using supBlueDestroyBlock and
						// startPosSupBlueDestroy.
						for (var q = 0; q < poolObject.GetComponent<SpawnManager>().supBlueDestroyBlock.Length; q++)
						{
							if (gameObject.name == poolObject.GetComponent<SpawnManager>().supBlueDestroyBlock[q].name)
							{
								gameObject.transform.position = poolObject.GetComponent<SpawnManager>().startPosSupBlueDestroy[q];
							
								var rotation = gameObject.transform.rotation;
								rotation.z = 0f;
								gameObject.transform.rotation = rotation;
								
								inPlay = false;
								
								poolObject.GetComponent<SpawnManager>().destroyCount = poolObject.GetComponent<SpawnManager>().destroyCount + 1;
								
								if (gameManager.GetComponent<GameManager>().finalBlock != null)
								{
									if (gameObject.name == gameManager.GetComponent<GameManager>().finalBlock.name) 
									{
										if (gameObject.transform.parent.name == "Rotator" || gameObject.transform.parent.name == "Mover")
										{
											StartCoroutine(GlobalPause());
											poolObject.GetComponent<SpawnManager>().timeToSpawn = true;
											gameObject.transform.parent = ogParent;
										}
										gameManager.GetComponent<GameManager>().finalBlock = null;
										gameManager.GetComponent<GameManager>().currentDestroyed = 0;
									}
								}
							}
						}
					}
				
					else if (yellow)
					{
						// Super yellow destroyable blocks: same steps, using supYelDestroyBlock
						// and startPosSupYelDestroy.
						for (var r = 0; r < poolObject.GetComponent<SpawnManager>().supYelDestroyBlock.Length; r++)
						{
							if (gameObject.name == poolObject.GetComponent<SpawnManager>().supYelDestroyBlock[r].name)
							{
								gameObject.transform.position = poolObject.GetComponent<SpawnManager>().startPosSupYelDestroy[r];
							
								var rotation = gameObject.transform.rotation;
								rotation.z = 0f;
								gameObject.transform.rotation = rotation;
								
								inPlay = false;
								
								poolObject.GetComponent<SpawnManager>().destroyCount = poolObject.GetComponent<SpawnManager>().destroyCount + 1;
								
								if (gameManager.GetComponent<GameManager>().finalBlock != null)
								{
									if (gameObject.name == gameManager.GetComponent<GameManager>().finalBlock.name) 
									{
										if (gameObject.transform.parent.name == "Rotator" || gameObject.transform.parent.name == "Mover")
										{
											StartCoroutine(GlobalPause());
											poolObject.GetComponent<SpawnManager>().timeToSpawn = true;
											gameObject.transform.parent = ogParent;
										}
										gameManager.GetComponent<GameManager>().finalBlock = null;
										gameManager.GetComponent<GameManager>().currentDestroyed = 0;
									}
								}
							}
						}
					}
				}
				else if (!isDestroyable && isEmpty && isSuper)
				{
					// Unlike the plain empty path, which tests isEmpty alone, this path also needs
					// isDestroyable to be false. A super block that is both empty and destroyable
					// matches neither of the first two conditions here.
					for (var s = 0; s < poolObject.GetComponent<SpawnManager>().supEmBlock.Length; s++)
					{
						if (gameObject.name == poolObject.GetComponent<SpawnManager>().supEmBlock[s].name)
						{
							gameObject.transform.position = poolObject.GetComponent<SpawnManager>().startPosSupEmBlock[s];
							
							var rotation = gameObject.transform.rotation;
							rotation.z = 0f;
							gameObject.transform.rotation = rotation;
							
							// The Block state is reset to empty in the same way as on the plain
							// empty path, before inPlay is cleared.
							gameObject.GetComponent<Block>().timeToEmptyReset = false;
								
							gameObject.tag = "Empty";
							gameObject.GetComponent<Block>().isEmpty = true;
							gameObject.GetComponent<Block>().isDestroyable = false;
							gameObject.GetComponent<Animator>().SetTrigger("empty");
							
							inPlay = false;
							
							poolObject.GetComponent<SpawnManager>().destroyCount = poolObject.GetComponent<SpawnManager>().destroyCount + 1;
							
							if (gameManager.GetComponent<GameManager>().finalBlock != null)
							{
								if (gameObject.name == gameManager.GetComponent<GameManager>().finalBlock.name) 
								{
									// The holder check is the same as in the other paths: the
									// pause and the spawn request happen only when the final block
									// still has its holder parent.
									if (gameObject.transform.parent.name == "Rotator" || gameObject.transform.parent.name == "Mover")
									{
										StartCoroutine(GlobalPause());
										poolObject.GetComponent<SpawnManager>().timeToSpawn = true;
										gameObject.transform.parent = ogParent;
									}
									gameManager.GetComponent<GameManager>().finalBlock = null;
									gameManager.GetComponent<GameManager>().currentDestroyed = 0;
								}
							}
						}
					}	
				}
				else if (isShifting && isSuper)
				{
					if (red)
					{
						// Super shifting blocks use the "SuperShiftTo" trigger prefix, so the
						// Animator needs SuperShiftToRed, SuperShiftToBlue and SuperShiftToYellow
						// triggers alongside the plain ShiftTo ones.
						for (var t = 0; t < poolObject.GetComponent<SpawnManager>().supRedSwitchBlock.Length; t++)
						{
							if (gameObject.name == poolObject.GetComponent<SpawnManager>().supRedSwitchBlock[t].name)
							{
								// Cancels any pending SpecialSwitchBlocks call before the tag is
								// rewritten, as on the plain shifting path.
								gameObject.GetComponent<Block>().CancelInvoke("SpecialSwitchBlocks");
							
								gameObject.tag = "RedBlock";
								gameObject.GetComponent<Animator>().SetTrigger("SuperShiftTo" + "Red");
								
								gameObject.transform.position = poolObject.GetComponent<SpawnManager>().startPosSupRedSwitch[t];
								
								var rotation = gameObject.transform.rotation;
								rotation.z = 0f;
								gameObject.transform.rotation = rotation;
								
								inPlay = false;
								
								poolObject.GetComponent<SpawnManager>().destroyCount = poolObject.GetComponent<SpawnManager>().destroyCount + 1;
								
								if (gameManager.GetComponent<GameManager>().finalBlock != null)
								{
									if (gameObject.name == gameManager.GetComponent<GameManager>().finalBlock.name) 
									{
										if (gameObject.transform.parent.name == "Rotator" || gameObject.transform.parent.name == "Mover")
										{
											StartCoroutine(GlobalPause());
											poolObject.GetComponent<SpawnManager>().timeToSpawn = true;
											gameObject.transform.parent = ogParent;
										}
										gameManager.GetComponent<GameManager>().finalBlock = null;
										gameManager.GetComponent<GameManager>().currentDestroyed = 0;
									}
								}
							}
						}
					}
					
					else if (blue)
					{
						// Super blue shifting blocks: same steps, using the "BlueBlock" tag, the
						// "SuperShiftToBlue" trigger and the sup blue switch tables.
						for (var u = 0; u < poolObject.GetComponent<SpawnManager>().supBlueSwitchBlock.Length; u++)
						{
							if (gameObject.name == poolObject.GetComponent<SpawnManager>().supBlueSwitchBlock[u].name)
							{
								gameObject.GetComponent<Block>().CancelInvoke("SpecialSwitchBlocks");
								 
								gameObject.tag = "BlueBlock";
								gameObject.GetComponent<Animator>().SetTrigger("SuperShiftTo" + "Blue");
								gameObject.transform.position = poolObject.GetComponent<SpawnManager>().startPosSupBlueSwitch[u];
								
								var rotation = gameObject.transform.rotation;
								rotation.z = 0f;
								gameObject.transform.rotation = rotation;
								
								inPlay = false;
								
								poolObject.GetComponent<SpawnManager>().destroyCount = poolObject.GetComponent<SpawnManager>().destroyCount + 1;
								
								if (gameManager.GetComponent<GameManager>().finalBlock != null)
								{
									if (gameObject.name == gameManager.GetComponent<GameManager>().finalBlock.name) 
									{
										if (gameObject.transform.parent.name == "Rotator" || gameObject.transform.parent.name == "Mover")
										{
											StartCoroutine(GlobalPause());
											poolObject.GetComponent<SpawnManager>().timeToSpawn = true;
											gameObject.transform.parent = ogParent;
										}
										gameManager.GetComponent<GameManager>().finalBlock = null;
										gameManager.GetComponent<GameManager>().currentDestroyed = 0;
									}
								}
							}
						}
					}
				
					else if (yellow)
					{
						// Super yellow shifting blocks: same steps, using the "YellowBlock" tag,
						// the "SuperShiftToYellow" trigger and the sup yellow switch tables.
						for (var v = 0; v < poolObject.GetComponent<SpawnManager>().supYelSwitchBlock.Length; v++)
						{
							if (gameObject.name == poolObject.GetComponent<SpawnManager>().supYelSwitchBlock[v].name)
							{
								gameObject.GetComponent<Block>().CancelInvoke("SpecialSwitchBlocks");
							 
								gameObject.tag = "YellowBlock";
								gameObject.GetComponent<Animator>().SetTrigger("SuperShiftTo" + "Yellow");
								gameObject.transform.position = poolObject.GetComponent<SpawnManager>().startPosSupYelSwitch[v];
								
								var rotation = gameObject.transform.rotation;
								rotation.z = 0f;
								gameObject.transform.rotation = rotation;
								
								inPlay = false;
								
								poolObject.GetComponent<SpawnManager>().destroyCount = poolObject.GetComponent<SpawnManager>().destroyCount + 1;
								
								if (gameManager.GetComponent<GameManager>().finalBlock != null)
								{
									if (gameObject.name == gameManager.GetComponent<GameManager>().finalBlock.name) 
									{
										if (gameObject.transform.parent.name == "Rotator" || gameObject.transform.parent.name == "Mover")
										{
											StartCoroutine(GlobalPause());
											poolObject.GetComponent<SpawnManager>().timeToSpawn = true;
											gameObject.transform.parent = ogParent;
										}
										// This is the last path where the final-block state is
										// cleared. The clearing only happens inside a name match,
										// so a final block that matches no table leaves finalBlock
										// and currentDestroyed unchanged.
										gameManager.GetComponent<GameManager>().finalBlock = null;
										gameManager.GetComponent<GameManager>().currentDestroyed = 0;
									}
								}
							}
						}
					}	
				}
			}
		}	
	}
}
