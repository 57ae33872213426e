using UnityEngine;
using PELDERIX.Cinema;

namespace PELDERIX.Cinema{
	public class Machines : MonoBehaviour {
		void Start () {

		}
			
		// Update is called once per frame
		void Update () {

		}
	}
}
