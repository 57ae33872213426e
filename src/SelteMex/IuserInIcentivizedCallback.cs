/*
 * Internal callback contract with one parameterless method, incentivizeUsers, for implementers to
 * act on.
 */
using UnityEngine;

namespace SelteMex
{
	 internal interface IuserInIcentivizedCallback
	{



		void incentivizeUsers();
	}
}
