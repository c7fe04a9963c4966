using System.Linq;
using System.Windows.Forms;
using GalroRen;
using Xunit;

namespace GalroRen.Tests
{
	/// <summary>
	/// The Login screen as the program shows it at start, with the server stand-in running.
	/// </summary>
	public class LoginScreen : StoredFiles
	{
		protected Login login;

		public LoginScreen()
		{
			Server.Start();
			login = new Login();
			login.Show();
		}

		public override void Dispose()
		{
			Ui.CloseAll();
			base.Dispose();
		}

		protected void LogOn(string user, string password)
		{
			Ui.Type(login, "textBoxUser", user);
			Ui.Type(login, "textBoxPassword", password);
			Ui.Click(login, "buttonLogon");
		}
	}

	public class LoginTests : LoginScreen
	{
		[Fact]
		public void StartUpLoadsTheTextsSettingsProfilesAndStoredData()
		{
			Assert.Equal("Logon", Ui.Get<Button>(login, "buttonLogon").Text);
			Assert.Equal("Status: Offline", Ui.Get<Label>(login, "labelConnection").Text);
			Assert.Equal(5, ProfileHolder.Instance.ProfileSettings.Count);
			Assert.Equal("Pigs", ((Model.AttributeColumn)XmlHolder.Instance.LastUsedProfile.AttributeColumns[5]).GridName);
			Assert.Empty(PenHolder.Instance.PenList);
		}

		[Fact]
		public void LogonDownloadsThePensAndOpensTheGrid()
		{
			LogOn("anna", "1234");
			Assert.Equal(16, PenHolder.Instance.PenList.Count);
			Assert.Equal(3, PenHolder.Instance.SowList.Count);
			PenGrid grid = Ui.Open<PenGrid>();
			Assert.False(login.Visible);
			Assert.Equal("Logoff", Ui.Get<Button>(login, "buttonLogon").Text);
			Assert.Equal("Status: Online", Ui.Get<Label>(login, "labelConnection").Text);

			Ui.Click(grid, "menuItemClose");
			Assert.True(login.Visible);
			Ui.Click(login, "buttonLogon");
			Assert.Equal("Logon", Ui.Get<Button>(login, "buttonLogon").Text);
		}

		[Fact]
		public void AWrongPasswordOrNoServerIsRefusedWithItsSentence()
		{
			LogOn("anna", "wrong");
			Assert.Equal("Could not accept user.", Ui.Get<Label>(login, "labelInfo").Text);
			Assert.Empty(Application.OpenForms.OfType<PenGrid>());

			XmlHolder.Instance.ServerIPAddress = "127.0.0.2";
			LogOn("anna", "1234");
			Assert.Equal("No connection to the server.\nServer IP: 127.0.0.2", Ui.Get<Label>(login, "labelInfo").Text);
			Assert.Equal("Logon", Ui.Get<Button>(login, "buttonLogon").Text);
		}

		[Fact]
		public void ShowPenDataOpensTheStoredDataForAKnownUserOnly()
		{
			LogOn("bo", "5678");
			Ui.Click(Ui.Open<PenGrid>(), "menuItemClose");
			Ui.Click(login, "buttonLogon");
			PenHolder.Instance.PenList.Clear();

			Restart();
			Ui.Type(login, "textBoxUser", "bo");
			Ui.Type(login, "textBoxPassword", "bad");
			Ui.Click(login, "menuItemShowPenData");
			Assert.Equal("Could not accept user.", Ui.Get<Label>(login, "labelInfo").Text);

			Ui.Type(login, "textBoxPassword", "5678");
			Ui.Click(login, "menuItemShowPenData");
			Ui.Open<PenGrid>();
			Assert.Equal(16, PenHolder.Instance.PenList.Count);
			Assert.Equal("Status: Offline", Ui.Get<Label>(login, "labelConnection").Text);
		}
	}
}
