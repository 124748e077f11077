/*
 * Keeps one music object across scene loads: the first instance persists and any later copy
 * destroys itself.
 */
using UnityEngine;

public class MusicDOntdestroy : MonoBehaviour
{
    private static MusicDOntdestroy instancia;

    void Awake()
    {
        if(instancia == null)
        {
            instancia = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
        

    }
}
