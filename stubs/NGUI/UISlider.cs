// Stand-in for NGUI's UISlider: a bar whose value stays between 0 and 1.
using System;
using UnityEngine;

public class UISlider : MonoBehaviour
{
    float current = 1f;

    public float value { get { return current; } set { current = Math.Clamp(value, 0f, 1f); } }
}
