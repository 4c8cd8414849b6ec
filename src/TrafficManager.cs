using System;
using UnityEngine;

[Serializable]
public class TrafficManager : MonoBehaviour
{
    public GameObject[] Tandas;
    public float time;
    private int i;
    private int j;
    public GameObject[] Nitros;
    public float nitroTimeMIN;
    public float nitroTimeMAX;

    public void InstanciaTrafico()
    {
        i = UnityEngine.Random.Range(0, Tandas.Length);
        Instantiate(Tandas[i]);
    }

    public void InstanciaNitro()
    {
        j = UnityEngine.Random.Range(0, Nitros.Length);
        Instantiate(Nitros[j]);
    }

    /// <summary>
    /// The nitro interval is drawn once, so nitros then spawn at that fixed rate.
    /// </summary>
    public void Start()
    {
        InvokeRepeating("InstanciaTrafico", 0f, time);
        InvokeRepeating("InstanciaNitro", 0f, UnityEngine.Random.Range(nitroTimeMIN, nitroTimeMAX));
    }
}
