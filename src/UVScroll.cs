/*
 * Scrolls the material's main texture over time, in v by scrollSpeed per second and in u by a
 * tenth of that.
 */
using System;
using UnityEngine;

[Serializable]
public class UVScroll : MonoBehaviour
{
    public float scrollSpeed = 0.1f;

    public void Update()
    {
        float offset = Time.time * scrollSpeed;
        GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(offset / 10, offset));
    }
}
