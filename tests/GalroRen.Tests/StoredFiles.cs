using System;
using System.IO;
using System.Reflection;

namespace GalroRen.Tests
{
	/// <summary>
	/// Keeps the files beside the program as they were before a test and puts them back after it;
	/// Restart runs the program's start-up again, with the holders reading their files anew.
	/// </summary>
	public class StoredFiles : IDisposable
	{
		private static readonly string[] Names = { "Language.xml", "LoginLanguage.xml", "Settings.xml", "Profiles.xml",
			"Pens.xml", "Sows.xml", "AlteredPens.xml", "AlteredSows.xml", "PenLogs.xml", "USERDATA.txt" };

		public StoredFiles()
		{
			foreach (string name in Names)
			{
				if (File.Exists(Path(name)))
					File.Copy(Path(name), Path(name) + ".keep", true);
				else
					File.Delete(Path(name) + ".keep");
			}
			GeneralFunctions.IsConnected = false;
			Restart();
		}

		public static string Path(string name)
		{
			return GeneralFunctions.AppPath + name;
		}

		public static void Restart()
		{
			typeof(XmlHolder).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			Program.StartUp();
		}

		public virtual void Dispose()
		{
			foreach (string name in Names)
			{
				if (File.Exists(Path(name) + ".keep"))
					File.Copy(Path(name) + ".keep", Path(name), true);
				else
					File.Delete(Path(name));
			}
		}
	}
}
