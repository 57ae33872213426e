/*
 * Enums for gender, lock status and payment method, each with explicit integer values.
 */
using UnityEngine;




namespace PELDERIX.Cinema
{
	public enum Gender
	{
		MALE=0,
		FEMALE=1
	}
   
	public enum LockStatus
	{
		LOCKED=0,
		UNLOCKED=1

	}

	public enum PaymentMethod
	{
		CASH=0,
		CREDITCARD=1,
		MOBILE=2
	}


}
