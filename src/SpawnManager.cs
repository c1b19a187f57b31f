/*
 * Adds an overridable coroutine whose base version just waits half a second.
 */
using UnityEngine;
using System.Collections;

public partial class SpawnManager : Pooling
{
    public virtual IEnumerator GlobalPause()
    {	
        // Uses scaled game time, so a zero timeScale stalls this wait.
        yield return new WaitForSeconds(0.5f);
    }
}
