// Stand-in for the sample assets' ball controller, outside code that is not here, written from its
// caller BallUserControl: each call pushes the ball's Rigidbody along move, and upward on a jump.
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Ball
{
	public class Ball : MonoBehaviour {
		public float movePower = 5;
		public float jumpPower = 2;

		/// <summary>
		/// Called on the physics step: move speeds the ball up by movePower a second per unit of
		/// move, and jump adds jumpPower of upward speed.
		/// </summary>
		public void Move (Vector3 move, bool jump) {
			Rigidbody body = GetComponent<Rigidbody> ();
			body.velocity += move * movePower * Time.deltaTime;
			if (jump)
				body.velocity += Vector3.up * jumpPower;
		}
	}
}
