using System;

/* This exception is used through out the system.
 * See the intended use in the respectible methods. */
namespace Model
{
	//Denne exception bruges igennem hele systemet.
	//Se dens tilsigtede brug i de respektive metoder.

	public class DataValidatingException : System.ApplicationException
	{
		public DataValidatingException(string message) : base(message)
		{
		}
		
		/// <summary>
		/// Keeps the original exception as InnerException so its cause is not lost.
		/// </summary>
		public DataValidatingException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
