/*
 * Moves a traffic car at its own speed combined with the shared road speed. Unless inMenu is set,
 * it destroys the car once it is 25 units past the tagged player on z. While FisicaYLuces runs,
 * the car shakes and its two lights stay on for half a second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TranslateCar : MonoBehaviour
{
    public float speed;
    float speedInit;
    private GameObject Player;
    private int i;
    public bool inMenu;
    private bool chocado;
    private float YposicionInit;
    public GameObject luz1;
    public GameObject luz2;

    public void Start()
    {
        // Start runs once, so the inspector value is tripled exactly once.
        speed = speed * 3;

        Player = GameObject.FindGameObjectWithTag("Player");

        YposicionInit = transform.localPosition.y;
        luz1.GetComponent<Light>().enabled = false;
        luz2.GetComponent<Light>().enabled = false;
    }

    public void Update()
    {
        // The rate along local back is -speed - TranslateA.speed: an inspector 10 becomes 30, and
        // with road speed -100 this gives 70 units per second.
        transform.Translate(-Vector3.forward * Time.deltaTime * (-speed - TranslateA.speed));

        if (!inMenu)
        {
            // Player is read only here, so scenes with inMenu set need no object tagged Player.
            if (transform.position.z - 25f > Player.transform.position.z)
            {
                Destroy(gameObject);
            }
        }

        if (chocado == true)
        {
            // localRotation is a copied Quaternion; PingPong swings its raw z and x components
            // between 0 and 0.01 and 0.1 over Time.time, giving a slight rocking.
            var rz = transform.localRotation;
            rz.z = Mathf.PingPong(Time.time, 0.01f);
            transform.localRotation = rz;
            var rx = transform.localRotation;
            rx.x = Mathf.PingPong(Time.time, 0.1f);
            transform.localRotation = rx;
        }
        else
        {
            // When not hit, the rocking components are zeroed and the start height is restored
            // each frame.
            var rz = transform.localRotation;
            rz.z = 0;
            transform.localRotation = rz;
            var rx = transform.localRotation;
            rx.x = 0;
            transform.localRotation = rx;
            var py = transform.localPosition;
            py.y = YposicionInit;
            transform.localPosition = py;
        }
    }

    /// <summary>
    /// Must be started as a coroutine; it sets chocado for 0.5 scaled seconds, which Update reads.
    /// </summary>
    public IEnumerator FisicaYLuces()
    {
        chocado = true;
        luz1.GetComponent<Light>().enabled = true;
        luz2.GetComponent<Light>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        chocado = false;
        luz1.GetComponent<Light>().enabled = false;
        luz2.GetComponent<Light>().enabled = false;
    }
}
