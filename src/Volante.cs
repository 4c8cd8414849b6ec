/*
 * Plays the steering wheel animations from the inputs that steer the player: left or right
 * crossfade on axis or tilt beyond 0.1, and center over half a second otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class Volante : MonoBehaviour
{
    public void Start()
    {
        GetComponent<Animation>()["left"].speed = 0.5f;
        GetComponent<Animation>()["right"].speed = 0.5f;
    }

    public void Update()
    {
        if (Input.GetAxis("Horizontal") < 0 || Input.acceleration.x < -0.1f)
        {
            GetComponent<Animation>().CrossFade("left");
        }
        else if (Input.GetAxis("Horizontal") > 0 || Input.acceleration.x > 0.1f)
        {
            GetComponent<Animation>().CrossFade("right");
        }
        else
        {
            GetComponent<Animation>().CrossFade("center", 0.5f);
        }
    }
}
