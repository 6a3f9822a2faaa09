/*
 * Keeps one Sound object alive across scene loads; Awake destroys any later copy.
 */
using UnityEngine;

public class Sound : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }
    static Sound mInstance = null;

    public static Sound Instance
    {
        get
        {
            if (mInstance == null)
            {
                // Falls back to a scene search when Instance is read before any Awake has run.
                mInstance = FindObjectOfType(typeof(Sound)) as Sound;
            }
            return mInstance;
        }
    }

    void Awake()
    {
        if (mInstance)
        {
            Destroy(this.gameObject);
        }
        else
        {
            mInstance = this;
            DontDestroyOnLoad(this.gameObject);
        }
    }
}
