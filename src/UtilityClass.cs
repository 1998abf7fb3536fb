/*
 * Static helpers; castf widens an int to float by multiplying by 1.0f.
 */
using UnityEngine;

public class UtilityClass : MonoBehaviour {

  

    public static float castf(int number)
    {
        return number * 1.0f;
    }

    public static string getStorageDataPath()
    {
        return string.Empty;
    }
}
