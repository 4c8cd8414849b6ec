/*
 * Turns its parent as a gauge that follows the shared TranslateA.speed. While the mouse is held or
 * Player's frenandose is set, it turns at 16 degrees per second, capped at 50 units of lost speed
 * per press. Otherwise it turns back at 8 while speed is above -100.
 */
using System;
using UnityEngine;

[Serializable]
public class Velocimeter : MonoBehaviour
{
    Quaternion rotacion;
    float speedAux;
    bool braking;
    [NonSerialized]
    public static bool frenandose;

    public void Start()
    {
        rotacion = transform.parent.rotation;
    }

    public void Update()
    {
        if ((Input.GetMouseButton(0) || frenandose) && transform.parent.localEulerAngles.y > 85.18819f)
        {
            if (!braking)
            {
                braking = true;
                speedAux = TranslateA.speed;
            }
            if (Mathf.Abs(speedAux) - Mathf.Abs(TranslateA.speed) < 50)
            {
                transform.parent.Rotate(Vector3.up, 16 * Time.deltaTime);
            }
        }
        else
        {
            braking = false;
            if (TranslateA.speed > -100)
            {
                transform.parent.Rotate(-Vector3.up, 8 * Time.deltaTime);
            }
        }

        // Near standstill the needle snaps to its Start rotation.
        if (TranslateA.speed > -1)
        {
            transform.parent.rotation = rotacion;
        }
    }
}
