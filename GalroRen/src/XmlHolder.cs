using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Model;

namespace GalroRen
{
	/// <summary>
	/// The program's local store: settings, profiles, pens, sows and pen logs, kept as XML files
	/// beside the program.
	/// </summary>
	public class XmlHolder
	{
		private static XmlHolder instance;

		private string settingsFile = GeneralFunctions.AppPath + "Settings.xml";
		private string profilesFile = GeneralFunctions.AppPath + "Profiles.xml";
		//The data as last received from or accepted by the server.
		private string pensFile = GeneralFunctions.AppPath + "Pens.xml";
		private string sowsFile = GeneralFunctions.AppPath + "Sows.xml";
		//The data as the user left it, changes not yet sent included.
		private string alteredPensFile = GeneralFunctions.AppPath + "AlteredPens.xml";
		private string alteredSowsFile = GeneralFunctions.AppPath + "AlteredSows.xml";
		private string penLogsFile = GeneralFunctions.AppPath + "PenLogs.xml";

		private XmlDocument settings = new XmlDocument();
		private ArrayList loadetProfileSettings;
		private string currentUser = "";

		#region constructor
		/// <summary>
		/// Reads the settings and the profiles; the profiles take their column names from
		/// AttributeColumnHolder, so it must be started first.
		/// </summary>
		private XmlHolder()
		{
			settings.XmlResolver = null;
			settings.Load(settingsFile);
			loadetProfileSettings = GetProfileSettingsFromFile();
		}
		#endregion

		#region properties
		public static XmlHolder Instance
		{
			get
			{
				if (instance == null)
					instance = new XmlHolder();
				return instance;
			}
		}

		public string ServerIPAddress
		{
			get{return GetSetting("ServerIPAddress");}
			set{SetSetting("ServerIPAddress", value);}
		}

		public int ServerPort
		{
			get{return Convert.ToInt32(GetSetting("ServerPort"));}
		}

		public bool GridOrientation
		{
			get{return Convert.ToBoolean(GetSetting("GridOrientation"));}
		}

		public int LastViewedSection
		{
			get{return Convert.ToInt32(GetSetting("LastViewedSection"));}
		}

		/// <summary>
		/// The very profile that ProfileHolder holds for the last used id.
		/// </summary>
		public ProfileSetting LastUsedProfile
		{
			get{return ProfileHolder.Instance.GetProfileSetting(Convert.ToInt32(GetSetting("LastUsedProfile")));}
		}

		/// <summary>
		/// Whether unsent changes were saved.
		/// </summary>
		public bool OldDataToSend
		{
			get{return Convert.ToBoolean(GetSetting("OldDataToSend"));}
			set{SetSetting("OldDataToSend", value.ToString());}
		}

		/// <summary>
		/// Whether the password is checked at logon.
		/// </summary>
		public bool PasswordVerificationIsOn
		{
			get{return Convert.ToBoolean(GetSetting("PasswordVerificationIsOn"));}
			set{SetSetting("PasswordVerificationIsOn", value.ToString());}
		}

		public ArrayList LoadetProfileSettings
		{
			get{return loadetProfileSettings;}
		}

		/// <summary>
		/// The user who is logged on; SetNewUserLanguage remembers the language for this user.
		/// </summary>
		public string CurrentUser
		{
			get{return currentUser;}
			set{currentUser = value;}
		}
		#endregion

		#region settings and profiles
		/// <summary>
		/// Saves the grid's state and the profiles as ProfileHolder holds them.
		/// </summary>
		public void SaveSettings(int section, int profileId, bool orientation)
		{
			GetElement("LastViewedSection").InnerText = section.ToString();
			GetElement("LastUsedProfile").InnerText = profileId.ToString();
			GetElement("GridOrientation").InnerText = orientation.ToString();
			settings.Save(settingsFile);

			XmlTextWriter writer = new XmlTextWriter(profilesFile, System.Text.Encoding.UTF8);
			writer.Formatting = Formatting.Indented;
			writer.WriteStartDocument();
			writer.WriteStartElement("Profiles");
			foreach (ProfileSetting ps in ProfileHolder.Instance.ProfileSettings)
			{
				writer.WriteStartElement("Profile");
				writer.WriteAttributeString("id", ps.ProfileId.ToString());
				writer.WriteAttributeString("name", ps.ProfileName);
				foreach (AttributeColumn ac in ps.AttributeColumns)
				{
					writer.WriteStartElement("Column");
					writer.WriteAttributeString("id", ac.Id.ToString());
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.WriteEndDocument();
			writer.Close();
		}

		/// <summary>
		/// Reads the profiles; each column is taken from AttributeColumnHolder by its id, so it
		/// carries the current language's names.
		/// </summary>
		public ArrayList GetProfileSettingsFromFile()
		{
			ArrayList profiles = new ArrayList();
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(profilesFile);
			foreach (XmlElement p in doc.GetElementsByTagName("Profile"))
			{
				ProfileSetting ps = new ProfileSetting(Convert.ToInt32(p.GetAttribute("id")), p.GetAttribute("name"));
				foreach (XmlElement c in p.GetElementsByTagName("Column"))
				{
					ps.AttributeColumns.Add(AttributeColumnHolder.Instance.GetAttributeColumn(Convert.ToInt32(c.GetAttribute("id"))));
				}
				profiles.Add(ps);
			}
			return profiles;
		}

		/// <summary>
		/// Remembers the program language chosen by the user who is logged on.
		/// </summary>
		public void SetNewUserLanguage(string language)
		{
			XmlElement userLanguage = FindUserLanguage(currentUser);
			if (userLanguage == null)
			{
				userLanguage = settings.CreateElement("UserLanguage");
				userLanguage.SetAttribute("user", currentUser);
				settings.DocumentElement.AppendChild(userLanguage);
			}
			userLanguage.InnerText = language;
			settings.Save(settingsFile);
		}

		/// <summary>
		/// The program language the user chose last, or "" when none was chosen.
		/// </summary>
		public string GetUserLanguage(string userName)
		{
			XmlElement userLanguage = FindUserLanguage(userName);
			return userLanguage == null ? "" : userLanguage.InnerText;
		}
		#endregion

		#region pens, sows and pen logs
		public void SaveAllPens(Hashtable pens)
		{
			Save(pensFile, typeof(Pen[]), ToArray(pens, typeof(Pen)));
		}

		public Hashtable LoadAllPens()
		{
			return LoadPens(pensFile);
		}

		public void SaveAllSows(Hashtable sows)
		{
			Save(sowsFile, typeof(Sow[]), ToArray(sows, typeof(Sow)));
		}

		public Hashtable LoadAllSows()
		{
			return LoadSows(sowsFile);
		}

		/// <summary>
		/// Saves the current pens, sows and pen logs, so that changes not yet sent survive a
		/// restart, and notes whether there are such changes.
		/// </summary>
		public void SaveAlteredData()
		{
			Save(alteredPensFile, typeof(Pen[]), ToArray(PenHolder.Instance.PenList, typeof(Pen)));
			Save(alteredSowsFile, typeof(Sow[]), ToArray(PenHolder.Instance.SowList, typeof(Sow)));
			Save(penLogsFile, typeof(PenLog[]), PenLogHolder.Instance.PenLogList.ToArray(typeof(PenLog)));
			OldDataToSend = PenHolder.Instance.GetModifiedPens().Count > 0 || PenHolder.Instance.GetModifiedSows().Count > 0
				|| PenLogHolder.Instance.PenLogList.Count > 0;
		}

		/// <summary>
		/// Fills PenHolder and PenLogHolder at start: the data as the user left it where it was
		/// saved, else the data last received.
		/// </summary>
		public void LoadAlteredData()
		{
			PenHolder.Instance.PenList = File.Exists(alteredPensFile) ? LoadPens(alteredPensFile) : LoadAllPens();
			PenHolder.Instance.SowList = File.Exists(alteredSowsFile) ? LoadSows(alteredSowsFile) : LoadAllSows();
			PenLogHolder.Instance.PenLogList = new ArrayList((PenLog[])Load(penLogsFile, typeof(PenLog[])));
		}
		#endregion

		#region methods
		private string GetSetting(string name)
		{
			return GetElement(name).InnerText;
		}

		private void SetSetting(string name, string value)
		{
			GetElement(name).InnerText = value;
			settings.Save(settingsFile);
		}

		private XmlElement GetElement(string name)
		{
			return settings.DocumentElement[name];
		}

		private XmlElement FindUserLanguage(string userName)
		{
			foreach (XmlElement userLanguage in settings.GetElementsByTagName("UserLanguage"))
			{
				if (userLanguage.GetAttribute("user") == userName)
					return userLanguage;
			}
			return null;
		}

		private Hashtable LoadPens(string file)
		{
			Hashtable pens = new Hashtable();
			foreach (Pen pen in (Pen[])Load(file, typeof(Pen[])))
			{
				pens[pen.UID] = pen;
			}
			return pens;
		}

		private Hashtable LoadSows(string file)
		{
			Hashtable sows = new Hashtable();
			foreach (Sow sow in (Sow[])Load(file, typeof(Sow[])))
			{
				sows[sow.Id] = sow;
			}
			return sows;
		}

		private static Array ToArray(Hashtable table, Type type)
		{
			return new ArrayList(table.Values).ToArray(type);
		}

		private static void Save(string file, Type type, object data)
		{
			using (StreamWriter writer = new StreamWriter(file))
			{
				new XmlSerializer(type).Serialize(writer, data);
			}
		}

		/// <summary>
		/// An empty array of the type when the file does not exist yet.
		/// </summary>
		private static object Load(string file, Type type)
		{
			if (!File.Exists(file))
				return Array.CreateInstance(type.GetElementType(), 0);
			using (StreamReader reader = new StreamReader(file))
			{
				return new XmlSerializer(type).Deserialize(reader);
			}
		}
		#endregion
	}
}
