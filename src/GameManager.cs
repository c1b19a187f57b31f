using UnityEngine;

public class GameManager : MonoBehaviour
{
	// The level's last block; cleared when it goes back to the pool.
	public GameObject finalBlock;
	public int currentDestroyed;
}
