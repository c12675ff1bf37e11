/*
 * Keeps the first ObjekLoader alive across scene loads and destroys the whole GameObject of any
 * later duplicate.
 */
using UnityEngine;

public class ObjekLoader : MonoBehaviour
{
    private static ObjekLoader instance;

    private void Awake()
    {
        if (!instance)
        {
            instance = this;

            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
