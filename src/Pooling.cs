using UnityEngine;

/// <summary>
/// Base of a pooled object: what it is (kind and colour), whether it is in play, and where it goes
/// back to. Each pooled script says how it returns itself to the pool.
/// </summary>
public abstract class Pooling : MonoBehaviour
{
	public bool isBlock;
	public bool isSuper;
	public bool isDestroyable;
	public bool isEmpty;
	public bool isShifting;

	public bool red;
	public bool blue;
	public bool yellow;

	public bool inPlay;

	public GameObject poolObject;
	public GameObject gameManager;
	public Transform ogParent;

	public abstract void ReturnToPool();
}
