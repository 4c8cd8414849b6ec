/*
 * Splits the time since the scene loaded into whole minutes and seconds on every frame, and keeps
 * the time and points texts hidden until GameOver. GameOver shows the time and scores one point
 * per second survived. It then waits, resets the "car" preference to 0 and loads scene 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Timer : MonoBehaviour
{
    private long seconds;
    private long minutes;
    private long secondsAux;
    public GameObject Points;
    int pointsInt;

    public void Start()
    {
        GetComponent<GUIText>().enabled = false;
        Points.GetComponent<GUIText>().enabled = false;
    }

    public void Update()
    {
        seconds = (long)Time.timeSinceLevelLoad;
        minutes = seconds / 60;
        // For example, 125 seconds gives minutes 2 and secondsAux 5, shown as 02:05 min.
        secondsAux = seconds - minutes * 60;
    }

    public IEnumerator GameOver()
    {
        GetComponent<GUIText>().enabled = true;
        Points.GetComponent<GUIText>().enabled = true;

        // The minutes and the seconds are zero-padded to two digits.
        if (secondsAux < 10)
        {
            GetComponent<GUIText>().text = minutes.ToString("00") + ":0" + secondsAux + " min";
        }
        else
        {
            GetComponent<GUIText>().text = minutes.ToString("00") + ":" + secondsAux.ToString() + " min";
        }

        pointsInt = Mathf.RoundToInt(seconds);
        Points.GetComponent<GUIText>().text = pointsInt.ToString() + " POINTS";

        // WaitForSeconds uses scaled time, so a TiempoBala slowdown stretches this pause.
        yield return new WaitForSeconds(0.2f);
        yield return new WaitForSeconds(0.5f);

        // A "car" of 0 makes TranslateA's next Start keep its base acceleration and top speed.
        PlayerPrefs.SetInt("car", 0);
        PlayerPrefs.Save();
        Application.LoadLevel(1);
    }

    public void scoreReported(bool success)
    {
    }
}
