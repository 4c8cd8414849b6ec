/*
 * Moves a pickup along its local down axis at the shared road speed, and destroys it once its z
 * passes the tagged player's.
 */
using System;
using UnityEngine;

[Serializable]
public class TranslateNitro : MonoBehaviour
{
    private GameObject Player;

    public void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
    }

    public void Update()
    {
        transform.Translate(-Vector3.up * Time.deltaTime * TranslateA.speed);

        if (transform.position.z > Player.transform.position.z)
        {
            Destroy(gameObject);
        }
    }
}
