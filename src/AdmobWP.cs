/*
 * Keeps one persistent instance that stores an interstitial-enable flag and, when setAdmodInter is
 * called, passes the new value to any Interstitial subscribers.
 */
using UnityEngine;
using System;

public class AdmobWP : MonoBehaviour {

    public event Action<bool> Interstitial;
    private static AdmobWP mInstance = null;

    private bool enableAdInter = false;

    public static AdmobWP InStance
    {
        get
        {
            return mInstance;
        }
    }

    void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
            // The first instance survives scene loads and stays the one InStance returns; later
            // copies destroy themselves.
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void setAdmodInter(bool _enableAdInter)
    {
        this.enableAdInter = _enableAdInter;
        if (Interstitial != null)
        {
            Interstitial(enableAdInter);
        }
    }
}
