using UnityEngine;

public class RadarBar : MonoBehaviour
{
	/// <summary>
	/// Time.deltaTime keeps the speed steady at 72 degrees per second, e.g. 1.2 degrees per frame
	/// at 60 fps.
	/// </summary>
	void Update ()
	{
		// rotate per second by 1/5 of circle, so a full turn takes 5 seconds
		transform.Rotate (Vector3.back * 360 / 5 * Time.deltaTime);
	}
}
