/*
 * Moves a menu car by the same rate formula as TranslateCar. Once its world z drops below -300, it
 * is put back at the z it had at Start, so it loops for ever.
 */
using System;
using UnityEngine;

[Serializable]
public class TranslateCarMenu : MonoBehaviour
{
    public float speed;
    float speedInit;
    private GameObject Player;
    private int i;
    private float ZposicionInit;

    public void Start()
    {
        speed = speed * 3;

        Player = GameObject.FindGameObjectWithTag("Player");
        ZposicionInit = gameObject.transform.position.z;
    }

    public void Update()
    {
        transform.Translate(-Vector3.forward * Time.deltaTime * (-speed - TranslateA.speed));
        if (transform.position.z < -300)
        {
            var pz = transform.position;
            pz.z = ZposicionInit;
            transform.position = pz;
        }
    }
}
