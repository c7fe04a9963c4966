using System;
using System.Collections;
using System.IO;

namespace GalroRen
{
	/// <summary>
	/// Class to load, save, check and delete usernames and passwords.
	/// </summary>
	public class UserDataHolder
	{
		/// <summary>
		/// Constant for the crypt key
		/// </summary>
		private const string cryptKey = "CRYPT_KEY_PLACEHOLDER";			//Key for string encryption

		/// <summary>
		/// Instantiation of the instance holder.
		/// </summary>
		private static UserDataHolder instance;

		/// <summary>
		/// Defines the location and name of the "database"
		/// </summary>
		private string userdataFilePath = GeneralFunctions.AppPath+"USERDATA.txt";

		/// <summary>
		/// Private constructor to restrict other classes to get an instance.
		/// </summary>
		private UserDataHolder()
		{
		}

		/// <summary>
		/// Method to "return" an instance for this class.
		/// </summary>
		/// <value>UserDataHolder</value>
		public static UserDataHolder Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new UserDataHolder();
				}
				return instance;
			}
		}

		/// <summary>
		/// Method to check user/password combination.
		/// </summary>
		/// <param name="name">string</param>
		/// <param name="password">string</param>
		/// <param name="passwordIsOn">bool</param>
		/// <returns>bool</returns>
		public bool CheckUserData(string name, string password, bool passwordIsOn)
		{
			// An unreadable or missing file yields an empty list, so every login check then fails.
			var usersFromFile = this.LoadUserData();
			if (passwordIsOn)
			{
				foreach(Model.User user in usersFromFile)
				{
					if (user.UserName == name && user.Password == password)
					{
						return true;
					}
				}
			}
			else
			{
				foreach(Model.User user in usersFromFile)
				{
					if (user.UserName == name)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Method to save the usernames and passwords. A failure reaches the caller, and the file
		/// is closed either way.
		/// </summary>
		/// <param name="userdata">string</param>
		public void SaveUserData(string userdata)
		{
			Encrypter crypter = new Encrypter();
			string savedata = crypter.EncryptString(userdata, cryptKey);
			using (var writer = new StreamWriter(this.userdataFilePath))
			{
				writer.Write(savedata);
				writer.Flush();
			}
		}

		/// <summary>
		/// Method to check if the file contains user name and password.
		/// </summary>
		/// <returns>bool</returns>
		public bool DoesUserDataExists()
		{
			if (File.Exists(this.userdataFilePath))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Method to read the usernames and passwords from the data file.
		/// </summary>
		/// <returns>ArrayList</returns>
		private ArrayList LoadUserData()
		{
			try
			{
				if (File.Exists(this.userdataFilePath))
				{
					string decryptThis;
					using (var reader = new StreamReader(this.userdataFilePath))
					{
						decryptThis = reader.ReadToEnd();
					}
					var crypter = new Encrypter();
					var decryptedData = crypter.Decrypt(decryptThis, cryptKey);
					ArrayList users = new ArrayList();
					char[] lineSeparator = new char[]{'#'};
					char[] subStringSeparator = new char[]{';'};
					// A record without a ';' makes the whole load fail into an empty list,
					// rejecting all users.
					var userLines = decryptedData.Split(lineSeparator);

					foreach(string userLine in userLines)
					{
						var userValues = userLine.Split(subStringSeparator);
						Model.User newUser = new Model.User(userValues[0], userValues[1]);
						users.Add(newUser);
					}

					return users;
				}
				else
				{
					return new ArrayList();
				}
			}
			catch(Exception)
			{
				return new ArrayList();
			}
		}
	}
}
