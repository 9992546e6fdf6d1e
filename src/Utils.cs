/*
 * Snaps a position to whole x and z with y fixed at -1: (3.7, 5, -2.4) gives (3, -1, -2).
 */
using UnityEngine;
using System;

public class Utils : MonoBehaviour {

    public static Vector3 TruncateVector(Vector3 vector)
    {
        var x = Convert.ToInt16(Math.Truncate(vector.x));
        var z = Convert.ToInt16(Math.Truncate(vector.z));

        return new Vector3(x, -1, z);
    }

}
