/*
 * Keeps this object across scene loads and, outside Amazon builds, creates the Tapstream session
 * at start with a default config.
 */
using UnityEngine;


public class TapStreamManager : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(this);
    }
    void Start()
    {
        if (UserPrefs.isAmazonBuild == false)
        {
            Tapstream.Config config = new Tapstream.Config();
            Tapstream.Create("brilaro", "YOUR_TAPSTREAM_SDK_SECRET", config);
        }
    }
    // Update is called once per frame
    void Update()
    {
    }
}
