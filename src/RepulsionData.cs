/*
 * Serializable tuning values that scale repulsion force and direct movement, with default axis
 * scalars that zero the vertical component.
 */
using UnityEngine;

namespace GaldeVio
{
	[System.Serializable]
	public class RepulsionData
	{
		public float distanceBias = 1f;
		public float distancePower = 1f;

		public float depenetrationForce = 1f;
		public float depenetrationMove = 0.5f;

		public Vector3 axisForceScalar = new Vector3( 1f, 0f, 1f );
		public Vector3 axisMoveScalar = new Vector3( 1f, 0f, 1f );
	}
}
