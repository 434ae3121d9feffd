// One scene: two overlapping local bodies, a remote body overlapping the light one, a far body.
using System;
using UnityEngine;

var names = new[] { "light", "heavy", "remote", "far" };
var bodies = new[]
{
	Scene.Body( new Vector3( 0f, 0f, 0f ), 1f, true ),
	Scene.Body( new Vector3( 0.2f, 0.4f, 0.4f ), 2f ),
	Scene.Body( new Vector3( -0.8f, 0f, 0f ), 1f, false ),
	Scene.Body( new Vector3( 10f, 0f, 10f ) ),
};
for ( var i = 0; i < bodies.Length; i++ )
{
	var name = names[ i ];
	bodies[ i ].onCollision += _ => Console.WriteLine( $"  {name} pushed" );
}

var tester = Scene.Tester( bodies );
for ( var step = 1; step <= 4; step++ )
{
	Console.WriteLine( $"step {step}" );
	Scene.FixedUpdate( tester );
	for ( var i = 0; i < bodies.Length; i++ )
		Console.WriteLine( $"  {names[ i ]}: position {bodies[ i ].rigidbody.position}, velocity {bodies[ i ].rigidbody.velocity}" );
}
