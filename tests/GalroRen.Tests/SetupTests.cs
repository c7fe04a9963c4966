using System.Linq;
using System.Windows.Forms;
using GalroRen;
using Xunit;

namespace GalroRen.Tests
{
	public class SetupTests : LoginScreen
	{
		private string SetIPAddress(params string[] parts)
		{
			string info = null;
			Ui.OnDialog<IPAddressSetup>(d =>
			{
				for (int i = 0; i < 4; i++)
					Ui.Type(d, "textBoxIP" + (i + 1), parts[i]);
				Ui.Click(d, "buttonOK");
				info = Ui.Get<Label>(d, "labelInfo").Text;
			});
			Ui.Click(login, "menuItemIPAddress");
			return info;
		}

		[Fact]
		public void AReachableAddressIsSavedAndBadInputIsRefused()
		{
			Assert.Equal("Wrong format. All numbers have three digits, even 000.", SetIPAddress("127", "0", "0", "300"));
			Assert.Equal("Could not convert to number.", SetIPAddress("127", "x", "0", "1"));
			Assert.Equal("The server did not respond. IP not set.", SetIPAddress("127", "0", "0", "2"));
			Assert.Equal("127.0.0.1", XmlHolder.Instance.ServerIPAddress);
			XmlHolder.Instance.ServerIPAddress = "127.0.0.3";
			Assert.Equal("The server responds - connection OK.", SetIPAddress("127", "0", "0", "1"));
			Restart();
			Assert.Equal("127.0.0.1", XmlHolder.Instance.ServerIPAddress);
		}

		private void ChooseLanguages(string language, string loginLanguage)
		{
			Ui.OnDialog<LanguageSetup>(d =>
			{
				if (language != null)
					Ui.Get<ComboBox>(d, "comboBoxLanguage").SelectedItem = language;
				if (loginLanguage != null)
					Ui.Get<ComboBox>(d, "comboBoxLoginLanguage").SelectedItem = loginLanguage;
			});
			Ui.Click(login, "menuItemLanguage");
		}

		[Fact]
		public void AChosenLanguageIsDownloadedAndRememberedForTheUser()
		{
			LogOn("anna", "1234");
			Ui.Click(Ui.Open<PenGrid>(), "menuItemClose");
			ChooseLanguages("DK", null);
			Assert.Equal("DK", LanguageHolder.Instance.CurrentLanguage);
			Assert.Equal("Stier", LanguageHolder.Instance.PenGrid_HeadLine);
			Assert.Equal("Grise", ((Model.AttributeColumn)ProfileHolder.Instance.GetProfileSetting(1).AttributeColumns[5]).GridName);
			Ui.Click(login, "buttonLogon");

			LogOn("bo", "5678");
			Ui.Click(Ui.Open<PenGrid>(), "menuItemClose");
			ChooseLanguages("UK", null);
			Assert.Equal("Pens", LanguageHolder.Instance.PenGrid_HeadLine);
			Ui.Click(login, "buttonLogon");

			LogOn("anna", "1234");
			Assert.Equal("DK", LanguageHolder.Instance.CurrentLanguage);
			Assert.Equal("Grise", Ui.Get<C1.Win.C1FlexGrid.C1FlexGrid>(Ui.Open<PenGrid>(), "grid")[6, 0]);
		}

		[Fact]
		public void TheLoginLanguageIsChosenAndKept()
		{
			ChooseLanguages(null, "DK");
			Assert.Equal("Log på", Ui.Get<Button>(login, "buttonLogon").Text);
			Restart();
			Assert.Equal("Log på", new Login().Controls.OfType<Button>().Single().Text);
		}

		[Fact]
		public void ThePasswordCheckCanBeTurnedOffAndStaysOff()
		{
			LogOn("supervisor", "0000");
			Ui.Click(Ui.Open<PenGrid>(), "menuItemClose");
			Ui.OnDialog<PasswordSetup>(d => Ui.Raise(Ui.Get<CheckBox>(d, "checkBox"), "OnClick"));
			Ui.Click(login, "menuItemPassword");
			Ui.Click(login, "buttonLogon");
			Restart();
			Assert.False(login.PasswordVerificationIsOn);
			Ui.Type(login, "textBoxUser", "anna");
			Ui.Type(login, "textBoxPassword", "forgotten");
			Ui.Click(login, "menuItemShowPenData");
			Ui.Open<PenGrid>();
		}

		[Fact]
		public void AboutOpensWithItsPicture()
		{
			bool picture = false;
			Ui.OnDialog<About>(d => picture = Ui.Get<PictureBox>(d, "pictureBox").Image != null);
			Ui.Click(login, "menuItemAbout");
			Assert.True(picture);
		}
	}
}
