/*
 * Spawns a randomly chosen traffic car prefab 50 units ahead of this object's z position, in one
 * of four lanes, whenever the rounded elapsed time is a multiple of ten.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

public class TrafficCarsInstantiation : MonoBehaviour{



    [SerializeField]
 private GameObject[] TrafficCars;

	float time;
	int timeInt;
	float CarX;
	float CarZ;
	bool OnlyOneCar = true;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		

		CarZ = this.transform.position.z;
		time += Time.deltaTime;
		timeInt = Mathf.RoundToInt( time );
		// Rounding keeps timeInt on a multiple of ten for about a second (roughly 9.5 to 10.5
		// gives 10), so OnlyOneCar limits spawning to the first frame of that window; it starts
		// true, so a car also spawns right at the start.
		if(timeInt % 10 == 0){
			if(OnlyOneCar){
				// The integer overload excludes 4, so one of four lane x positions is picked.
				switch(UnityEngine.Random.Range(0,4))
				{
				case 0:CarX = 2.64f;
					break;
				case 1:CarX = 1.03f;
					break;
				case 2:CarX = -0.87f;
					break;
				case 3:CarX = -2.40f;
					break;

				}
				
				// This yields 0 to 8; 8 falls to default and spawns nothing, and TrafficCars needs
				// at least eight entries. Each prefab gets its own height, with cases 0, 6 and 7
				// unrotated and the rest turned 180 degrees.
				switch(UnityEngine.Random.Range(0, 9))
				{
				case 0: Instantiate(TrafficCars[0], new Vector3(CarX, .889f, CarZ+50), Quaternion.Euler(0f, 0f,0f));
					break;
				case 1: Instantiate(TrafficCars[1], new Vector3(CarX, .932f, CarZ+50), Quaternion.Euler(0f, 180f,0f));
					break;
				case 2:Instantiate(TrafficCars[2], new Vector3(CarX, .926f, CarZ+50), Quaternion.Euler(0f, 180f, 0f));
					break;
				case 3: Instantiate(TrafficCars[3], new Vector3(CarX, .939f, CarZ+50), Quaternion.Euler(0f, 180f, 0f));
					break;
				case 4: Instantiate(TrafficCars[4], new Vector3(CarX, .920f, CarZ+50), Quaternion.Euler(0f, 180f, 0f));
					break;
				case 5:Instantiate(TrafficCars[5], new Vector3(CarX, .943f, CarZ+50), Quaternion.Euler(0f, 180f, 0f));
					break;
				case 6:Instantiate(TrafficCars[6], new Vector3(CarX, .981f, CarZ+50), Quaternion.Euler(0f, 0f, 0f));
					break;
				
				case 7:Instantiate(TrafficCars[7], new Vector3(CarX, .679f, CarZ+50), Quaternion.Euler(0f, 0f, 0f));
					break;
				default:
					break;
				}
				OnlyOneCar = false;
				Debug.Log("if");
			}

		}else{
			Debug.Log("else");
			// Leaving the window re-arms spawning for the next multiple of ten.
			OnlyOneCar=true;
		}

		}
}
