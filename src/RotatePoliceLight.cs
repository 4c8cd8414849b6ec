/*
 * Turns its object about its local y axis at 450 degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class RotatePoliceLight : MonoBehaviour
{
    public void Update()
    {
        transform.Rotate(Vector3.up * 450 * Time.deltaTime);
    }
}
