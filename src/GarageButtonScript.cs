/*
 * Plays the forward or back garage-button clip on this object's Animation component, which Start
 * fetches for both public methods.
 */
using UnityEngine;

public class GarageButtonScript : MonoBehaviour{

	Animation GarageButton;

	// Use this for initialization
	void Start () {

		GarageButton = this.gameObject.GetComponent<Animation>();
	}
	
	public void GarageButtonAnim(){
		GarageButton.Play("GarageButtonAnim");
	}


	public void GaragetButtonBackAnim(){
		GarageButton.Play("GarageButtonBackAnim");
	}
}
