// Stand-in for the NGUI widgets that the game's scripts use.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
	public Color color;
}

public class UISlider : MonoBehaviour {
	float current;
	public float value { get { return current; } set { current = Math.Clamp(value, 0f, 1f); } }
}
