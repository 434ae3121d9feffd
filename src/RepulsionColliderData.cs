/*
 * Tags one collider and rigidbody for repulsion, with a weight scalar and a collision event the
 * handler raises.
 */
using System;
using UnityEngine;
using Photon.Pun;

namespace GaldeVio
{
	public class RepulsionColliderData : MonoBehaviour
	{
		[SerializeField]
		PhotonView view;
		
		public
			Collider collider;
		
		public
			Rigidbody rigidbody;
		public float relativeWeightScalar = 1f;
		
		public
			event Action<RepulsionColliderData> onCollision;

		/// <summary>
		/// The handler moves only instances where this is true, and a missing view counts as local.
		/// </summary>
		public bool IsMine => PhotonNetwork.OfflineMode || view == null || view.IsMine;

		public void TriggerCollisionEvent ()
		{
			onCollision?.Invoke( this );
		}
	}
}
