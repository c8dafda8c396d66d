/*
 * Scales positions laid out for an 800 by 480 screen to the current screen size; the perc methods
 * compute the same values as the get methods.
 */
using UnityEngine;

public class Utils
{

		public static float getX (float valX)
		{
				// For example, 400 on a 1600-pixel-wide screen gives 50, then 800.
				var valRes = valX / 800 * 100;
				return valRes / 100 * Screen.width;
		}

		public static float getY (float valY)
		{
				var valRes = valY / 480 * 100;
				return valRes / 100 * Screen.height;
		}

		public bool isBackKeyPressed ()
		{
				return Input.GetKeyDown (KeyCode.Escape);
		}

		public static float percX (float valX)
		{
				var valRes = valX / 800 * 100;
				return valRes / 100 * Screen.width;
		}

		public static float percY (float valY)
		{
				var valRes = valY / 480 * 100;
				return valRes / 100 * Screen.height;
		}
}
