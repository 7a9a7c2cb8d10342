// Stand-in for the Tapstream attribution SDK: Create logs that the tracker was created, and nothing
// is sent.
using UnityEngine;

public class Tapstream
{
    public class Config
    {
    }

    public static void Create(string accountName, string developerSecret, Config config)
    {
        Debug.Log("Tapstream.Create " + accountName);
    }
}
