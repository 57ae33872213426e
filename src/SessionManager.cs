/*
 * Static session-wide state: current level, level count set by the JSON loader, customer index and
 * theater and seat choices.
 */
using UnityEngine;
using System.Collections.Generic;

public class SessionManager : MonoBehaviour 
{
	public static int currentLevel;
	public static int totalLevels;
	public static int currentCustomerIndex =0;
	public static List<string> bookedSeats = new List<string>();
	public static string selectedTheater;
	public static string bookingTheater;
	public static Sprite theater;

	public static string comingFrom;
}
