using System;
using UnityEngine;

[Serializable]
public class TranslateA : MonoBehaviour
{
    /// <summary>
    /// speed is shared by all objects. Forward motion is negative, and scenery moves by it.
    /// </summary>
    [NonSerialized]
    public static float speed;
    private bool nextSpawned;
    public GameObject[] autovias;
    private bool braking;
    private float speedAux;
    private int aceleracion = 5;
    private int freno = 15;
    private int speedMaxima = 101;

    public void Start()
    {
        // The "car" preference raises acceleration and, at levels 3 and 4, the top speed. Other
        // values leave the base 5 and 101.
        var carLevel = PlayerPrefs.GetInt("car");
        if (carLevel == 1)
        {
            aceleracion += 2;
        }
        else if (carLevel == 2)
        {
            aceleracion += 4;
        }
        else if (carLevel == 3)
        {
            speedMaxima += 10;
            aceleracion += 8;
        }
        else if (carLevel == 4)
        {
            speedMaxima += 20;
            aceleracion += 10;
        }

        var brakeLevel = PlayerPrefs.GetInt("freno");
        if (brakeLevel == 1)
        {
            freno += 2;
        }
        else if (brakeLevel == 2)
        {
            freno += 4;
        }
        else if (brakeLevel == 3)
        {
            freno += 6;
        }
        else if (brakeLevel == 4)
        {
            freno += 8;
        }
    }

    public void Update()
    {
        // Only the newest road piece, the one that has not yet spawned its successor, changes the
        // shared speed. Braking works only while moving forward, speed < 0.1, and stops after 50
        // units have been shed per press.
        if (!nextSpawned && Input.GetMouseButton(0) && speed < 0.1f)
        {
            if (!braking)
            {
                braking = true;
                speedAux = speed;
            }
            if (Mathf.Abs(speedAux) - Mathf.Abs(speed) < 50)
            {
                speed += freno * Time.deltaTime;
            }
        }
        else
        {
            braking = false;
        }
        // The car accelerates at aceleracion per second toward -speedMaxima.
        if (!nextSpawned && speed > -speedMaxima)
        {
            speed -= aceleracion * Time.deltaTime;
        }

        this.transform.Translate(-Vector3.forward * Time.deltaTime * speed);
        // Past z 400 each road piece spawns its successor 950 units behind it once; nextSpawned
        // keeps it from spawning more.
        if (this.transform.position.z > 400 && !nextSpawned)
        {
            int i = UnityEngine.Random.Range(0, autovias.Length);
            Instantiate(autovias[i], this.transform.position - new Vector3(0, 0, 950), this.transform.rotation);
            nextSpawned = true;
        }
    }

    public void Destruir()
    {
        Destroy(this.gameObject);
    }
}
