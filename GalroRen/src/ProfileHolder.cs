using System.Collections;
using Model;

namespace GalroRen
{
	/// <summary>
	/// Summary description for ProfileHolder.
	/// </summary>
	public class ProfileHolder
	{
		private static ProfileHolder instance;
		private ArrayList profileSettings;
	
		#region constructor

		private ProfileHolder()
		{
		}

		#endregion
		
		#region properties

		public static ProfileHolder Instance
		{
			get
			{
				if (instance == null)
					instance = new ProfileHolder();

				return instance;
			}
		}

		public ArrayList ProfileSettings

		{
			get{return profileSettings;}
			set{profileSettings = value;}
		}

		#endregion

		#region methods
		/// <summary>
		/// Only ids 1 to 5 are looked up; any other id, or no match, gives a new default
		/// ProfileSetting.
		/// </summary>
		public Model.ProfileSetting GetProfileSetting(int id)
		{
			ProfileSetting profile = new ProfileSetting();
			if ((id > 0) && (id < 6))
			{
				// Throws if the settings were never loaded, because profileSettings starts null.
				foreach(Model.ProfileSetting p in profileSettings)
				{
					if (id == p.ProfileId)
					{
						profile = p;
					}
				}
			}
			return profile;
		}


		/// <summary>
		/// Method to read the profile settings directly from the file.
		/// </summary>
		public void StartHolder()
		{
			// Takes the settings already loaded by XmlHolder, while ReconfigureProfileSettings
			// reads them from file again.
			this.profileSettings = XmlHolder.Instance.LoadetProfileSettings;
		}

		/// <summary>
		/// Method to re-read the profile settings direct from file.
		/// </summary>
		public void ReconfigureProfileSettings()
		{
			this.profileSettings = XmlHolder.Instance.GetProfileSettingsFromFile();
		}



		#endregion
	}
}
