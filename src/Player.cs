/*
 * Moves the player car sideways each frame from tilt or the horizontal axis, keeps it between the
 * IzqXPos and DchXPos markers, and lets a CharacterController apply gravity. Touching either limit
 * plays the guardrail sound, starts sparks and brakes the shared TranslateA.speed, raising
 * Velocimeter.frenandose so the gauge follows. Leaving the limit undoes all of this, and a touch
 * shows the frenoGUI icon under the finger.
 */
using System;
using UnityEngine;

[Serializable]
public class Player : MonoBehaviour
{
    public float speed = 6.0f;
    public float gravity = 20.0f;

    public Transform IzqXPos;
    public Transform DchXPos;

    private Vector3 moveDirection = Vector3.zero;
    private CharacterController controller;

    public GameObject guardaRailSoundGO;
    public GameObject guardaRailParticlesIZQ;
    public GameObject guardaRailParticlesDCH;
    public GameObject guardaRailParticlesIZQ2;
    public GameObject guardaRailParticlesDCH2;
    public bool ControlMovil;
    private bool braking;
    private float speedAux;
    public GUITexture frenoGUI;

    public void Start()
    {
        // With the transform at the origin, pixelInset is measured from the screen's bottom-left
        // corner, so touch positions can be copied into it directly.
        frenoGUI.transform.position = Vector3.zero;
        controller = GetComponent<CharacterController>();
        guardaRailSoundGO.GetComponent<AudioSource>().volume = 0;
        guardaRailParticlesIZQ.GetComponent<ParticleEmitter>().emit = false;
        guardaRailParticlesDCH.GetComponent<ParticleEmitter>().emit = false;
        guardaRailParticlesIZQ2.GetComponent<ParticleEmitter>().emit = false;
        guardaRailParticlesDCH2.GetComponent<ParticleEmitter>().emit = false;

        // The stored "vol" value sets how much is added to speed, which divides the steering rate
        // below, so a larger sum steers less; a missing key reads as 0 and adds 9.
        var vol = PlayerPrefs.GetInt("vol");
        if (vol == 1)
        {
            speed += 6;
        }
        else if (vol == 2)
        {
            speed += 4;
        }
        else if (vol == 3)
        {
            speed += 2;
        }
        else
        {
            speed += 9;
        }
    }

    public void Update()
    {
        // TranslateA.speed is negative while driving, so steering grows with road speed: at -100,
        // with speed 12, full input and a 0.02 s frame, x drops by 0.75.
        if (ControlMovil) transform.position -= new Vector3(Input.acceleration.x * Time.deltaTime * -(TranslateA.speed * 4.5f) / speed, 0, 0);
        else transform.position -= new Vector3(Input.GetAxis("Horizontal") * Time.deltaTime * -(TranslateA.speed * 4.5f) / speed, 0, 0);
        if (transform.position.x <= IzqXPos.position.x || transform.position.x >= DchXPos.position.x)
        {
            float x = Mathf.Clamp(transform.position.x, IzqXPos.position.x, DchXPos.position.x);
            transform.position = new Vector3(x, transform.position.y, transform.position.z);
            guardaRailSoundGO.GetComponent<AudioSource>().volume = 1;

            // The side is chosen by the sign of the clamped x, not by which marker was reached.
            if (x < 0)
            {
                guardaRailParticlesDCH.GetComponent<ParticleEmitter>().emit = true;
                guardaRailParticlesDCH2.GetComponent<ParticleEmitter>().emit = true;
            }
            else
            {
                guardaRailParticlesIZQ.GetComponent<ParticleEmitter>().emit = true;
                guardaRailParticlesIZQ2.GetComponent<ParticleEmitter>().emit = true;
            }

            // The speed at first contact is kept in speedAux, and 15 per second is added until 50
            // units are shed; from -100 this stops at -50.
            if (TranslateA.speed < 0.1f)
            {
                Velocimeter.frenandose = true;
                if (!braking)
                {
                    braking = true;
                    speedAux = TranslateA.speed;
                }
                if (Mathf.Abs(speedAux) - Mathf.Abs(TranslateA.speed) < 50)
                {
                    TranslateA.speed += 15 * Time.deltaTime;
                }
            }
        }
        else
        {
            // Clearing braking gives the next scrape a fresh 50-unit allowance.
            braking = false;
            Velocimeter.frenandose = false;
            guardaRailSoundGO.GetComponent<AudioSource>().volume = 0;
            guardaRailParticlesDCH.GetComponent<ParticleEmitter>().emit = false;
            guardaRailParticlesIZQ.GetComponent<ParticleEmitter>().emit = false;
            guardaRailParticlesDCH2.GetComponent<ParticleEmitter>().emit = false;
            guardaRailParticlesIZQ2.GetComponent<ParticleEmitter>().emit = false;
        }

        if (Input.touchCount > 0)
        {
            frenoGUI.enabled = true;

            // pixelInset returns a copy, so each change is made on a local and assigned back.
            var rx = frenoGUI.pixelInset;
            rx.x = Input.GetTouch(0).position.x;
            frenoGUI.pixelInset = rx;

            var ry = frenoGUI.pixelInset;
            ry.y = Input.GetTouch(0).position.y;
            frenoGUI.pixelInset = ry;
        }
        else
        {
            frenoGUI.enabled = false;
        }

        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);
    }
}
