/*
 * Runs storms in an endless loop. WaitRain waits a random time, and then Rain flashes a thunder
 * light with a sound and runs rain particles and sound for a random time. Rain ends with
 * PrepareNextRain, which starts WaitRain again. The static rainFog is flipped at the start and at
 * the end of each storm, and Update thickens the fog while it is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class RainManager : MonoBehaviour
{
    public int rainMIN;
    public int rainMAX;
    public int nextRainMIN;
    public int nextRainMAX;
    public float thunderTime;
    public float volumenRainSound;
    public AudioClip thunderSound;
    public GameObject thunderLight;
    public GameObject FX_Rain;
    private float fogInit;
    [NonSerialized]
    public static bool rainFog;
    public float fogMAX;
    public float timeChangeFog;

    public void Awake()
    {
        // Light, rain sound and particles start off, so nothing shows before the first storm.
        thunderLight.GetComponent<Light>().enabled = false;
        FX_Rain.GetComponent<AudioSource>().volume = 0;
        FX_Rain.GetComponent<ParticleEmitter>().emit = false;
    }

    public void Start()
    {
        // The fog density at start is the clear-weather value that fog falls back to. A storm cut
        // short by a scene load leaves the static rainFog set, so each scene starts without rain.
        fogInit = RenderSettings.fogDensity;
        rainFog = false;
        StartCoroutine(WaitRain());
    }

    public IEnumerator WaitRain()
    {
        // Both bounds are ints, so Random.Range excludes the maximum: with 10 and 20 the wait is a
        // whole number of seconds from 10 to 19.
        yield return new WaitForSeconds(UnityEngine.Random.Range(nextRainMIN, nextRainMAX));
        StartCoroutine(Rain());
    }

    public IEnumerator Rain()
    {
        // The flag is toggled, not set, so it reads true during a storm because Start cleared it
        // and each storm flips it twice.
        rainFog = !rainFog;
        GetComponent<AudioSource>().PlayOneShot(thunderSound);
        thunderLight.GetComponent<Light>().enabled = true;
        yield return new WaitForSeconds(thunderTime);
        thunderLight.GetComponent<Light>().enabled = false;
        FX_Rain.GetComponent<ParticleEmitter>().emit = true;
        FX_Rain.GetComponent<AudioSource>().volume = volumenRainSound;
        // The same exclusive int range sets the rain length in whole seconds.
        yield return new WaitForSeconds(UnityEngine.Random.Range(rainMIN, rainMAX));
        FX_Rain.GetComponent<ParticleEmitter>().emit = false;
        FX_Rain.GetComponent<AudioSource>().volume = 0;
        rainFog = !rainFog;
        PrepareNextRain();
    }

    public void PrepareNextRain()
    {
        StartCoroutine(WaitRain());
    }

    public void Update()
    {
        if (rainFog == true)
        {
            // Each frame closes a fraction timeChangeFog * deltaTime of the remaining gap; with
            // 0.5 and a 0.02 s frame that is 1 percent per frame.
            RenderSettings.fogDensity = Mathf.Lerp(RenderSettings.fogDensity, fogMAX, timeChangeFog * Time.deltaTime);
        }
        else
        {
            // Without rain, density eases back toward fogInit, and the rain volume toward 0, the same
            // way.
            RenderSettings.fogDensity = Mathf.Lerp(RenderSettings.fogDensity, fogInit, timeChangeFog * Time.deltaTime);
            FX_Rain.GetComponent<AudioSource>().volume = Mathf.Lerp(FX_Rain.GetComponent<AudioSource>().volume, 0, timeChangeFog * Time.deltaTime);
        }
    }
}
