/*
 * Callback contract with one method, btnYesClick, invoked for a popup's yes button.
 */
using UnityEngine;
using UnityEngine.UI;
using PELDERIX.Cinema;

	interface CustomPopupCallBack
	{
		void btnYesClick ();
}
