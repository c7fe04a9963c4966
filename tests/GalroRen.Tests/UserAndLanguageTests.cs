using System.IO;
using System.Linq;
using GalroRen;
using Xunit;

namespace GalroRen.Tests
{
	public class UserDataTests
	{
		[Fact]
		public void EncrypterRoundTripsOddAndEvenLengths()
		{
			Encrypter crypt = new Encrypter();
			foreach (string text in new[] { "anna;pw1#bo;pw2", "odd" })
			{
				string coded = crypt.EncryptString(text, "key");
				Assert.NotEqual(text, coded);
				Assert.Equal(text, crypt.Decrypt(coded, "key"));
			}
		}

		[Fact]
		public void StoredUsersAreCheckedWithAndWithoutPassword()
		{
			UserDataHolder.Instance.SaveUserData("anna;pw1#bo;pw2");
			Assert.True(UserDataHolder.Instance.DoesUserDataExists());
			Assert.True(UserDataHolder.Instance.CheckUserData("bo", "pw2", true));
			Assert.False(UserDataHolder.Instance.CheckUserData("bo", "wrong", true));
			Assert.True(UserDataHolder.Instance.CheckUserData("bo", "wrong", false));
			Assert.False(UserDataHolder.Instance.CheckUserData("carl", "", false));
		}
	}

	public class LanguageTests
	{
		public static void Start()
		{
			string dir = GeneralFunctions.AppPath;
			LanguageHolder.Instance.StartHolder(dir + "Language.xml", dir + "LoginLanguage.xml");
		}

		[Fact]
		public void ShippedFilesLoadAndANewLanguageIsWrittenAndReadBack()
		{
			string dir = GeneralFunctions.AppPath;
			File.Copy(dir + "Language.xml", dir + "Language.xml.keep", true);
			try
			{
				Start();
				Assert.Equal("UK", LanguageHolder.Instance.CurrentLanguage);
				Assert.Equal("Pens", LanguageHolder.Instance.PenGrid_HeadLine);
				Assert.Equal("Logon", LanguageHolder.Instance.Login_Logon_Button_Logon);

				string[] texts = Enumerable.Range(0, 205).Select(i => "t" + i).ToArray();
				LanguageHolder.Instance.SetNewLanguage(string.Join(";", texts), "DK");
				Assert.Equal("DK", LanguageHolder.Instance.CurrentLanguage);
				Assert.Equal("t0", LanguageHolder.Instance.PenGrid_HeadLine);
				Assert.Equal("t108", LanguageHolder.Instance.SendPenData_HeadLine);
				Assert.Equal("t204", LanguageHolder.Instance.Pen_Properties_NodeId_GridName);

				Assert.ThrowsAny<System.IndexOutOfRangeException>(() => LanguageHolder.Instance.SetNewLanguage("too;few", "UK"));
			}
			finally
			{
				File.Copy(dir + "Language.xml.keep", dir + "Language.xml", true);
			}
		}

		[Fact]
		public void LoginLanguageSwitchesAndIsRemembered()
		{
			string dir = GeneralFunctions.AppPath;
			File.Copy(dir + "LoginLanguage.xml", dir + "LoginLanguage.xml.keep", true);
			try
			{
				Start();
				LanguageHolder.Instance.SetNewLoginLanguage("DK");
				Assert.Equal("Log på", LanguageHolder.Instance.Login_Logon_Button_Logon);
				Assert.Equal("Offline", LanguageHolder.Instance.Login_Connection_Label_OfflineSentence);
				Start();
				Assert.Equal("DK", LanguageHolder.Instance.CurrentLoginLanguage);
				Assert.Equal("Bruger:", LanguageHolder.Instance.Login_User_Label);
			}
			finally
			{
				File.Copy(dir + "LoginLanguage.xml.keep", dir + "LoginLanguage.xml", true);
			}
		}
	}
}
