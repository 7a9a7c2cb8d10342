using UnityEngine;

/// <summary>
/// On the HUD (tag "Hud"): StopEverything stops what the HUD has running before the level is left.
/// </summary>
public class EventHandler : MonoBehaviour
{
    public void StopEverything()
    {
        StopAllCoroutines();
        CancelInvoke();
    }
}
