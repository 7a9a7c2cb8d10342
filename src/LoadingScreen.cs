/*
 * Runs Start as a coroutine that waits on the stored async operation.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LoadingScreen : MonoBehaviour
{
    private AsyncOperation async;

    IEnumerator Start()
    {
        yield return async;
    }
}
