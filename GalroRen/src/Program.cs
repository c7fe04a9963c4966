using System;
using System.Windows.Forms;

namespace GalroRen
{
	/// <summary>
	/// The program's start.
	/// </summary>
	public class Program
	{
		[STAThread]
		public static void Main()
		{
			StartUp();
			Application.Run(new Login());
		}

		/// <summary>
		/// Loads the language texts, the column names, the settings and profiles, and the stored
		/// pens, sows and pen logs.
		/// </summary>
		public static void StartUp()
		{
			LanguageHolder.Instance.StartHolder(GeneralFunctions.AppPath + "Language.xml", GeneralFunctions.AppPath + "LoginLanguage.xml");
			// The column names come from the language.
			AttributeColumnHolder.Instance.StartHolder();
			// XmlHolder reads the settings and profiles when it is first used.
			ProfileHolder.Instance.StartHolder();
			XmlHolder.Instance.LoadAlteredData();
		}
	}
}
