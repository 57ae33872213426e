using UnityEngine;
using PELDERIX.Cinema;

namespace PELDERIX.Cinema{
	public class Machines : MonoBehaviour {
		public Machines ()
		{
		}
		void Start () {

		}
			
		// Update is called once per frame
		void Update () {

		}
	}
}
