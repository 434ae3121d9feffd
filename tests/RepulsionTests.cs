using Photon.Pun;
using UnityEngine;
using Xunit;

// One class, so tests that share the stand-ins' statics never run in parallel.
public class RepulsionTests
{
	static void Near ( float x, float z, Vector3 actual )
	{
		// Precision 4 rounds x and z to four decimal places, while y must be exactly zero, so any
		// vertical push fails.
		Assert.Equal( x, actual.x, 4 );
		Assert.Equal( 0f, actual.y );
		Assert.Equal( z, actual.z, 4 );
	}

	[Fact]
	public void TesterPushesLighterBodyOutInXAndZ ()
	{
		// Centres 0.6 apart along (1, 2, 2) / 3, so an overlap of 0.4; weight ratio 2.
		var light = Scene.Body( new Vector3( 0f, 0f, 0f ), 1f );
		var far = Scene.Body( new Vector3( 10f, 0f, 10f ) );
		Scene.FixedUpdate( Scene.Tester( light, Scene.Body( new Vector3( 0.2f, 0.4f, 0.4f ), 2f ), far ) );

		// Move: (-1, -2, -2) / 3 * 0.4 * 0.5 * 2; force: (0.4 + 1) * 2 = 2.8 over 0.02 s.
		Near( -0.4f / 3f, -0.8f / 3f, light.rigidbody.position );
		// 2.8 over one 0.02 s step gives 0.056, and (-1, -2, -2) / 3 scales that to the x and z
		// shown.
		Near( -0.056f / 3f, -0.112f / 3f, light.rigidbody.velocity );
		Near( 10f, 10f, far.rigidbody.position );
		Near( 0f, 0f, far.rigidbody.velocity );
	}

	[Fact]
	public void HandlerMakesEveryPairIgnoreEachOther ()
	{
		var a = Scene.Body( new Vector3( 0f, 0f, 0f ) );
		var b = Scene.Body( new Vector3( 5f, 0f, 0f ) );
		var c = Scene.Body( new Vector3( 10f, 0f, 0f ) );
		// Building the tester alone, with no step, must mark all three pairs ignored, even pairs
		// that never overlap.
		Scene.Tester( a, b, c );

		Assert.True( Physics.GetIgnoreCollision( a.collider, b.collider ) );
		Assert.True( Physics.GetIgnoreCollision( a.collider, c.collider ) );
		Assert.True( Physics.GetIgnoreCollision( b.collider, c.collider ) );
	}

	[Fact]
	public void OnlyLocalBodiesAreMovedUnlessOffline ()
	{
		var remote = Scene.Body( new Vector3( 0f, 0f, 0f ), 1f, false );
		var unviewed = Scene.Body( new Vector3( 0.5f, 0f, 0f ) );
		var events = 0;
		remote.onCollision += _ => events++;
		var tester = Scene.Tester( remote, unviewed );
		// OfflineMode is static and shared, so the finally block restores it for the other tests.
		var offline = PhotonNetwork.OfflineMode;
		try
		{
			PhotonNetwork.OfflineMode = false;
			Scene.FixedUpdate( tester );
			Near( 0f, 0f, remote.rigidbody.position );
			Assert.Equal( 0, events );
			// The remote body, whose view is not this client's, stays still and raises no event,
			// while the body with no view is still pushed.
			Assert.True( unviewed.rigidbody.position.x > 0.5f );

			PhotonNetwork.OfflineMode = true;
			Scene.FixedUpdate( tester );
			Assert.True( remote.rigidbody.position.x < 0f );
		}
		finally
		{
			PhotonNetwork.OfflineMode = offline;
		}
	}

	[Fact]
	public void CollisionIsRaisedOncePerBodyPushedOutOf ()
	{
		// The middle body overlaps both others, which don't overlap each other.
		var middle = Scene.Body( new Vector3( 0f, 0f, 0f ) );
		var events = 0;
		middle.onCollision += _ => events++;
		Scene.FixedUpdate( Scene.Tester( middle, Scene.Body( new Vector3( -0.8f, 0f, 0f ) ), Scene.Body( new Vector3( 0.8f, 0f, 0f ) ) ) );

		Assert.Equal( 2, events );
	}
}
