/*
 * Declares three rotation fallback options; RotationQuaternion is the zero default.
 */
using UnityEngine;

public enum RotationFallbackType
{
	RotationQuaternion,
	OrientationAndAcceleration,
	MagneticField}

;
