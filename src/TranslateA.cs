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
    private bool flag;
    public GameObject[] autovias;
    private bool flag2;
    private float speedAux;
    private int aceleracion = 5;
    private int freno = 15;
    private int speedMaxima = 101;

    public void Start()
    {
        // The "car" preference raises acceleration and, at levels 3 and 4, the top speed. Other
        // values leave the base 5 and 101.
        var vol = PlayerPrefs.GetInt("car");
        if (vol == 1)
        {
            aceleracion += 2;
        }
        else if (vol == 2)
        {
            aceleracion += 4;
        }
        else if (vol == 3)
        {
            speedMaxima += 10;
            aceleracion += 8;
        }
        else if (vol == 4)
        {
            speedMaxima += 20;
            aceleracion += 10;
        }

        var rueda = PlayerPrefs.GetInt("freno");
        if (rueda == 1)
        {
            freno += 2;
        }
        else if (rueda == 2)
        {
            freno += 4;
        }
        else if (rueda == 3)
        {
            freno += 6;
        }
        else if (rueda == 4)
        {
            freno += 8;
        }
    }

    public void Update()
    {
        // Only the newest road piece, the one that has not yet spawned its successor, changes the
        // shared speed. Braking works only while moving forward, speed < 0.1, and stops after 50
        // units have been shed per press.
        if (!flag && Input.GetMouseButton(0) && speed < 0.1f)
        {
            if (!flag2)
            {
                flag2 = true;
                speedAux = speed;
            }
            if (Mathf.Abs(speedAux) - Mathf.Abs(speed) < 50)
            {
                speed += freno * Time.deltaTime;
            }
        }
        else
        {
            flag2 = false;
        }
        // The car accelerates at aceleracion per second toward -speedMaxima.
        if (!flag && speed > -speedMaxima)
        {
            speed -= aceleracion * Time.deltaTime;
        }

        this.transform.Translate(-Vector3.forward * Time.deltaTime * speed);
        // Past z 400 each road piece spawns its successor 950 units behind it once; flag keeps it
        // from spawning more.
        if (this.transform.position.z > 400 && !flag)
        {
            int i = UnityEngine.Random.Range(0, autovias.Length);
            Instantiate(autovias[i], this.transform.position - new Vector3(0, 0, 950), this.transform.rotation);
            flag = true;
        }
    }

    public void Destruir()
    {
        Destroy(this.gameObject);
    }
}
