using UnityEngine;

public class PunchAnimation : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Shakes the scale along y with amount -5 for one second when it appears.
        iTween.ShakeScale(gameObject, iTween.Hash("y", -5f, "time", 1));
    }
}
