// Stand-in for the Standard Assets car controller: whatever moves the car (the player and physics in
// the game, the start or a test here) sets its speed.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car {

	public class CarController : MonoBehaviour {
		Vector3 last;

		// How fast the object moved over the last physics step, in units a second.
		public float CurrentSpeed { get; private set; }

		void Start() {
			last = transform.position;
		}

		void FixedUpdate() {
			CurrentSpeed = Vector3.Distance(last, transform.position) / Time.deltaTime;
			last = transform.position;
		}
	}
}
