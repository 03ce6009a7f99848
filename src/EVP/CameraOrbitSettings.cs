/*
 * Serializable holder of orbit-camera tuning values, shown as a nested group in the Unity
 * inspector with [Space] gaps splitting distance, speeds, limits and damping.
 */
using System;
using UnityEngine;

namespace EVP
{
	[Serializable]
	public class CameraOrbitSettings
	{
		public float distance = 10.0f;
		
		[Space(5)]
		public float horizontalSpeed = 5.0f;
		public float verticalSpeed = 2.5f;
		public float distanceSpeed = 10.0f;

		[Space(5)]
		public float minVerticalAngle = -20.0f;
		public float maxVerticalAngle = 80.0f;
		public float minDistance = 5.0f;
		public float maxDistance = 50.0f;

		[Space(5)]
		public float orbitDamping = 4.0f;
		public float distanceDamping = 4.0f;
	}
}
