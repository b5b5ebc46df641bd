/*
 * Easing formulas taking time t, start b, change c and duration d.
 */
using UnityEngine;

public class easyEasing {

	public static float linearTween (float t, float b, float c, float d) 
	{
		return c*t / d + b;
	}

    public static float easeOutQuad(float t, float b, float c, float d) 
	{
		t /= d;
		return -c * t*(t-2) + b;
	}
	
}
