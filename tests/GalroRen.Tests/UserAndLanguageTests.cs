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

	public class LanguageTests : StoredFiles
	{
		[Fact]
		public void ShippedFilesLoadAndANewLanguageIsWrittenAndReadBack()
		{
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

		[Fact]
		public void LoginLanguageSwitchesAndIsRemembered()
		{
			LanguageHolder.Instance.SetNewLoginLanguage("DK");
			Assert.Equal("Log på", LanguageHolder.Instance.Login_Logon_Button_Logon);
			Assert.Equal("Offline", LanguageHolder.Instance.Login_Connection_Label_OfflineSentence);
			Restart();
			Assert.Equal("DK", LanguageHolder.Instance.CurrentLoginLanguage);
			Assert.Equal("Bruger:", LanguageHolder.Instance.Login_User_Label);
		}
	}
}
