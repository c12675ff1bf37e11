using UnityEngine;

/// <summary>
/// Only the first instance survives level changes; later copies destroy themselves.
/// </summary>
public class ObjekLoader : MonoBehaviour
{
    private static ObjekLoader inc;

    private void Awake()
    {
        if (!inc)
        {
            inc = this;

            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
