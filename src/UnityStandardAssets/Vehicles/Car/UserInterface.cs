/*
 * Updates the car's HUD each frame with current and top speed, this run's gold, straight-line
 * distance from a fixed start point and elapsed time, and keeps the gold total in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityStandardAssets.Vehicles.Car {
    public class UserInterface : MonoBehaviour
    {
        private CarController carController;

        public Text SpeedText;

        public int GoldNo = 0;
        public Text GoldNoText;

        private float Distance; 
        public Text DistanceText;

		Vector3 startPosition = new Vector3(0, 0, -131f);

        private float Duration;
        public Text TimeText;

        private float hold;
        private float MaxSpeed;
        public Text MaxSpeedText;

		public int TotalGold;



        void Start() {
            carController = gameObject.GetComponent<CarController>();
			LoadTheGame();
        }

		void Update() {
			Distance = Vector3.Distance(startPosition, transform.position);
			Duration += Time.deltaTime;

			// hold keeps the highest CurrentSpeed seen so far, and MaxSpeed always ends up equal
			// to it.
			if(hold < carController.CurrentSpeed)
			{
				MaxSpeed = carController.CurrentSpeed;
				hold = carController.CurrentSpeed;
			}else if(hold >= carController.CurrentSpeed){
				MaxSpeed = hold;

			}
			// Shown speeds are CurrentSpeed times three, rounded by F0; for example, 20.4 displays
			// as 61.
			SpeedText.text = (3*carController.CurrentSpeed).ToString("F0");
			GoldNoText.text = GoldNo.ToString("F0");
			DistanceText.text = Distance.ToString("F0");
			TimeText.text = Duration.ToString("F0");
			MaxSpeedText.text = (3*MaxSpeed).ToString("F0");
		}

		public void SaveTheGame()
		{
			// TotalGold is not updated here, so repeated saves in one run write the same sum
			// instead of adding GoldNo again.
			PlayerPrefs.SetInt("Gold",GoldNo + TotalGold);
		}

		public void LoadTheGame()
		{
			// GetInt returns 0 when no Gold key has been saved yet.
			TotalGold = PlayerPrefs.GetInt("Gold");
			GoldNo = 0;
		}

    }
}
