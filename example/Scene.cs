// Plays the engine's part, which no registry serves: loads bodies as a scene does and calls the
// tester as the engine would. The tests use it too.
using System.Reflection;
using GaldeVio;
using Photon.Pun;
using UnityEngine;

static class Scene
{
	// mine: null for no view, else whether this client owns the body's view.
	public static RepulsionColliderData Body ( Vector3 position, float weight = 1f, bool? mine = null )
	{
		var gameobject = new GameObject();
		gameobject.transform.position = position;
		var body = gameobject.AddComponent< RepulsionColliderData >();
		body.collider = gameobject.AddComponent< SphereCollider >();
		body.rigidbody = gameobject.AddComponent< Rigidbody >();
		body.relativeWeightScalar = weight;
		if ( mine != null )
		{
			var view = gameobject.AddComponent< PhotonView >();
			view.IsMine = mine.Value;
			// Private: the engine's serializer sets it.
			typeof( RepulsionColliderData ).GetField( "view", BindingFlags.NonPublic | BindingFlags.Instance ).SetValue( body, view );
		}
		return body;
	}

	public static StandaloneRepulsionTester Tester ( params RepulsionColliderData[] bodies )
	{
		var tester = new GameObject().AddComponent< StandaloneRepulsionTester >();
		tester.colliders = bodies;
		tester.data = new RepulsionData();
		tester.Awake();
		return tester;
	}

	// Private: the engine calls it by name each physics step.
	public static void FixedUpdate ( StandaloneRepulsionTester tester ) =>
		typeof( StandaloneRepulsionTester ).GetMethod( "FixedUpdate", BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( tester, null );
}
