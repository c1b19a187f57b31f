/*
 * Three state flags on a block, which an empty block's return resets.
 */
using UnityEngine;

public class Block : MonoBehaviour
{
	public bool timeToEmptyReset;
	public bool isEmpty;
	public bool isDestroyable;
}
