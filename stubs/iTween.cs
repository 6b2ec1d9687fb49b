// Stand-in for iTween, the tween library of the Unity asset store, which no registry serves: with no renderer
// there is nothing to animate, so MoveTo and ScaleTo put the object at the end position or scale at once, and
// ShakePosition leaves it where it was.
using System.Collections;
using UnityEngine;

public class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        if (Equals(args["islocal"], true))
            target.transform.localPosition = (Vector3)args["position"];
        else
            target.transform.position = (Vector3)args["position"];
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        target.transform.localScale = (Vector3)args["scale"];
    }

    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
    }
}
