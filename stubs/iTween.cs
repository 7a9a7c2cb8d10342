// Stand-in for iTween, the tween library, which no registry serves. No tween is played: each call
// is logged and leaves its object where the tween ends, MoveTo at its "position", MoveFrom,
// PunchScale and ShakeScale where the object began.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            hash.Add(args[i], args[i + 1]);
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        target.transform.position = (Vector3)args["position"];
        Log("MoveTo", target, args);
    }

    public static void MoveFrom(GameObject target, Hashtable args)
    {
        Log("MoveFrom", target, args);
    }

    public static void PunchScale(GameObject target, Vector3 amount, float time)
    {
        Log("PunchScale", target, Hash("amount", amount, "time", time));
    }

    public static void ShakeScale(GameObject target, Hashtable args)
    {
        Log("ShakeScale", target, args);
    }

    private static void Log(string tween, GameObject target, Hashtable args)
    {
        Debug.Log("iTween." + tween + " " + target.name + " " + string.Join(" ", args.Keys.Cast<string>().OrderBy(key => key).Select(key => key + "=" + args[key])));
    }
}
