//Denne klasse indeholder global indstillinger.

namespace Model
{
	public class GlobalSettings
	{
		#region statics
		//Illegale karakterer. 
		private static char[] illegalCharacters = 
			new char[]{'=', '(', ')', ',', '"', ';', '<', '>', '#', '\''};
		#endregion


		#region ACCESSORS (SET, GET).

		//Illegale karakterer.
		public static char[] IllegalCharacters
		{
			// Returns the one shared array, so changing an element changes it for every caller.
			get
			{
				return illegalCharacters;
			}
		}
		#endregion
	}
}
