/*
 * Holds one entry of the error history: the error code and the date and time it occurred.
 */
using System;

namespace OpenthermDataProject.Models
{
	public class OpenThermError
	{
		public int ErrorNumber { get; set; }
		public DateTime Date { get; set; }
	}
}
