// Stand-in for the Unity engine, which no registry serves: only the members called here. Colliders
// are spheres; a rigidbody only gathers velocity, nothing integrates it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class SerializeField : Attribute { }

	public struct Quaternion { }

	public enum ForceMode { Acceleration }

	public static class Time
	{
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Mathf
	{
		public static float Pow ( float f, float p ) => MathF.Pow( f, p );
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 ( float x, float y, float z ) => ( this.x, this.y, this.z ) = ( x, y, z );

		public static Vector3 operator + ( Vector3 a, Vector3 b ) => new Vector3( a.x + b.x, a.y + b.y, a.z + b.z );
		public static Vector3 operator - ( Vector3 a, Vector3 b ) => a + b * -1f;
		public static Vector3 operator * ( Vector3 a, float d ) => new Vector3( a.x * d, a.y * d, a.z * d );
		public override string ToString () => $"({x}, {y}, {z})";
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation;
	}

	public class GameObject
	{
		public readonly Transform transform = new Transform();

		// Calls no Awake: the caller sets the fields first, as a scene load does.
		public T AddComponent< T > () where T : Component, new() => new T { gameObject = this };
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class MonoBehaviour : Component { }

	public class Collider : Component { }

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public Vector3 position { get => transform.position; set => transform.position = value; }

		// An acceleration over one fixed step; no torque.
		public void AddForceAtPosition ( Vector3 force, Vector3 position, ForceMode mode ) => velocity += force * Time.fixedDeltaTime;
	}

	public static class Physics
	{
		static readonly HashSet< (Collider, Collider) > ignored = new();

		public static void IgnoreCollision ( Collider a, Collider b ) => ignored.Add( ( a, b ) );

		public static bool GetIgnoreCollision ( Collider a, Collider b ) => ignored.Contains( ( a, b ) ) || ignored.Contains( ( b, a ) );

		// Moving a by direction * distance parts the spheres. Rotations are ignored.
		public static bool ComputePenetration ( Collider a, Vector3 positiona, Quaternion rotationa, Collider b, Vector3 positionb, Quaternion rotationb, out Vector3 direction, out float distance )
		{
			var offset = positiona - positionb;
			var length = MathF.Sqrt( offset.x * offset.x + offset.y * offset.y + offset.z * offset.z );
			direction = offset * ( 1f / length );
			distance = ( (SphereCollider) a ).radius + ( (SphereCollider) b ).radius - length;
			return distance > 0f;
		}
	}
}
