/*
 * Spins its object each frame: as a wheel about x in step with the shared TranslateA.speed, or
 * otherwise about y at 90 degrees per second; Destruir removes the object.
 */
using System;
using UnityEngine;

[Serializable]
public class Rotate : MonoBehaviour
{
    public bool wheel = true;

    public void Update()
    {
        if(wheel == true)
        {
            transform.Rotate(Vector3.right * TranslateA.speed * -100 * Time.deltaTime);
        }

        else
        {
            transform.Rotate(Vector3.up * 90 * Time.deltaTime);
        }
    }

    public void Destruir()
    {
        Destroy(gameObject);
    }
}
