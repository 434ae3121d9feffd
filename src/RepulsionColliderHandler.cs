using System.Collections.Generic;
using UnityEngine;

namespace GaldeVio
{
	public class RepulsionColliderHandler
	{
		readonly List< RepulsionColliderData > colliders;
		readonly RepulsionData data;

		
		public RepulsionColliderHandler ( IEnumerable< RepulsionColliderData > colliders, RepulsionData data )
		{
			this.colliders = new List< RepulsionColliderData >( colliders );
			this.data = data;

			// Every pair ignores each other so the physics engine never resolves these overlaps
			// itself; repulsion here replaces hard contact. Iterates the argument, so a lazy
			// enumerable is walked again.
			foreach ( var instance in colliders )
			foreach ( var comparand in colliders )
				if ( instance != comparand )
					Physics.IgnoreCollision( instance.collider, comparand.collider );
		}
		
		public void FixedTick ()
		{
			foreach ( var instance in colliders )
				FixedTickInstance( instance );
		}
		
		void FixedTickInstance ( RepulsionColliderData instance )
		{
			// Only the owning client moves a body, so each overlap is resolved once across the
			// network.
			if ( !instance.IsMine )
				return;

			var instancetransform = instance.collider.transform;

			foreach ( var comparand in colliders )
			{
				//skip self
				if ( instance == comparand )
					continue;

				//physics cache these transforms super early, as position may not be updated and just pretend it isn't
				var comparandtransform = comparand.collider.transform;
				var comparandpos = comparandtransform.position;

				if ( Physics.ComputePenetration( instance.collider, instancetransform.position, instancetransform.rotation, comparand.collider, comparandpos, comparandtransform.rotation, out var direction, out var distance ) )
				{
					//estimate the point of contact between the collision volumes
					var effectpoint = comparandpos - direction * distance * 0.5f;

					//scale the force of depenetration
					var depenetrationforce = Mathf.Pow( distance + data.distanceBias, data.distancePower ) * data.depenetrationForce;
					// Ratio of comparand weight to own weight; e.g. comparand 2 vs instance 1
					// gives 2, so the lighter body is pushed twice as hard. A zero own weight
					// divides by zero.
					var forcescale = comparand.relativeWeightScalar / instance.relativeWeightScalar;
					depenetrationforce *= forcescale;

					//scale the force up by axis, edges can generate too much upwards force and send objects into the air
					var forcevector = direction * depenetrationforce;
					forcevector.x *= data.axisForceScalar.x;
					forcevector.y *= data.axisForceScalar.y;
					forcevector.z *= data.axisForceScalar.z;

					//directly move the object
					var movevector = direction * distance * data.depenetrationMove * forcescale;
					movevector.x *= data.axisMoveScalar.x;
					movevector.y *= data.axisMoveScalar.y;
					movevector.z *= data.axisMoveScalar.z;

					// Teleports the rigidbody before the force so the overlap shrinks this step,
					// not just over later steps.
					instance.rigidbody.position += movevector;

					//apply a repulsion force to the object
					instance.rigidbody.AddForceAtPosition( forcevector, effectpoint, ForceMode.Acceleration );

					// Fires once per overlapping comparand, so several events can come in one
					// step.
					instance.TriggerCollisionEvent();
				}
			}
		}
	}
}
