/*
 * Declares an empty class in the PELDERIX.Cinema namespace.
 */
using UnityEngine;

namespace PELDERIX.Cinema {
	public class Enums{
}
}
