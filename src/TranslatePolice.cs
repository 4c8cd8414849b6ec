/*
 * Drives a police car relative to the road and publishes its distance to the player in the static
 * distance. Beyond distanceMAX, or during TiempoBala, it uses 2.5 times its tripled speed.
 * TiempoBala slows global time with sounds and a blur object, and does nothing while a run is
 * active.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TranslatePolice : MonoBehaviour
{
    public float speed;
    private GameObject Player;
    private bool bulletTime;
    public float distanceMAX;
    [NonSerialized]
    public static float distance;
    public GameObject bulletSoundGO;
    public AudioClip bulletStartSound;
    public AudioClip bulletEndSound;
    public AudioClip dolorSound;

    public GameObject blurGO;

    public void Start()
    {
        speed = speed * 3;

        Player = GameObject.FindGameObjectWithTag("Player");

        blurGO.SetActive(false);
    }

    public void Update()
    {
        distance = Vector3.Distance(Player.transform.position, transform.position);
        // With speed 60 and TranslateA.speed -100, the factor is -50 when far and 40 when near.
        if (distance > distanceMAX || bulletTime == true)
        {
            transform.Translate(-Vector3.forward * Time.deltaTime * (-speed * 2.5f - TranslateA.speed));
        }

        else
        {
            transform.Translate(-Vector3.forward * Time.deltaTime * (-speed - TranslateA.speed));
        }
    }

    public IEnumerator TiempoBala()
    {
        if (bulletTime == false)
        {
            bulletTime = true;

            // timeScale is global, so it also stretches the WaitForSeconds pauses in the other
            // scripts.
            Time.timeScale = 0.3f;
            bulletSoundGO.GetComponent<AudioSource>().PlayOneShot(bulletStartSound);
            blurGO.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            bulletSoundGO.GetComponent<AudioSource>().PlayOneShot(dolorSound);
            // The two waits total 1 scaled second, which at 0.3 lasts about 3.3 real seconds.
            yield return new WaitForSeconds(0.9f);
            Time.timeScale = 1.0f;
            bulletSoundGO.GetComponent<AudioSource>().PlayOneShot(bulletEndSound);
            blurGO.SetActive(false);
            bulletTime = false;
        }
    }
}
