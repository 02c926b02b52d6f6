// Stands in for the phone's rotation sensors, a device that isn't here: the host sets rotation.
using UnityEngine;

public static class SensorHelper
{
	public static Quaternion rotation = Quaternion.identity;

	public static void ActivateRotation () {
	}
}
