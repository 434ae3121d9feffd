/*
 * Runs repulsion among inspector-assigned colliders on every physics step, without any other
 * setup.
 */
using UnityEngine;

namespace GaldeVio
{
	public class StandaloneRepulsionTester : MonoBehaviour
	{
		public RepulsionColliderData[]
			colliders;

		public RepulsionData
			data;
		
		RepulsionColliderHandler repulsionColliderHandler;
		
		public void Awake ()
		{
			// The constructor also turns off collisions between every pair, so repulsion replaces
			// normal contact.
			repulsionColliderHandler = new RepulsionColliderHandler( colliders, data );
		}

		void FixedUpdate ()
		{
			repulsionColliderHandler.FixedTick();
		}
	}
}
