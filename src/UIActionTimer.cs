/*
 * Shows a duration as eight digit sprites, two each for days, hours, minutes and seconds. Setting
 * the write-only seconds property is the only way to update the display.
 */
using UnityEngine;
using System;

public class UIActionTimer : MonoBehaviour {
		
	public UISprite d1;
	public UISprite d2;
	public UISprite h1;
	public UISprite h2;
	public UISprite m1;
	public UISprite m2;
	public UISprite s1;
	public UISprite s2;
	
	public int seconds
	{
		set
		{
			TimeSpan t = TimeSpan.FromSeconds(value);

			// A day count above 99 formats to three or more characters, so only its first two
			// show: 100 days displays as 10.
			string days = t.Days.ToString("00");
			d1.spriteName = days.Substring(0, 1);
			d2.spriteName = days.Substring(1, 1);

			string hours = t.Hours.ToString("00");
			h1.spriteName = hours.Substring(0, 1);
			h2.spriteName = hours.Substring(1, 1);
			
			string minutes = t.Minutes.ToString("00");
			m1.spriteName = minutes.Substring(0, 1);
			m2.spriteName = minutes.Substring(1, 1);
			
			string seconds = t.Seconds.ToString("00");
			s1.spriteName = seconds.Substring(0, 1);
			s2.spriteName = seconds.Substring(1, 1);			
		}
	}
}
