/*
 * A Theater owns its Seats, each with status 0 for free or 1 for booked. A TicketOrder names one
 * theater and the seats taken.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using PELDERIX.Cinema;


public class Theater  
{

	public string Name;
	public Sprite image;
	public List<Seat> chairs;

	public Theater(string name,Sprite sp)
	{
		chairs = new List<Seat> ();
		Name = name;
		image = sp;
	}
}

public class Seat
{

	public int status;

	public string color;
	public int seatNo;
	public float price;

	//0 = free,
	//1 = booked

	public Seat(int status, int no,string color,float price)
	{
		this.status = status;
		this.color = color;
		this.price = price;
		seatNo = no;
	}

}

public class TicketOrder
{
	public Theater o_theater;
	public List<Seat> o_seats = new List<Seat>();

	/// <summary>
	/// An empty seat list gives 0. For example, seats priced 5 and 7.5 give 12.5.
	/// </summary>
	public float GetTotalPrice()
	{
		float total=0;
		for (int i=0; i<o_seats.Count; i++) {
			total += o_seats [i].price;
		}
		return total;
	}

}
