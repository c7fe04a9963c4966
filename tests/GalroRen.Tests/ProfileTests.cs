using System.Linq;
using System.Windows.Forms;
using GalroRen;
using Model;
using Xunit;

namespace GalroRen.Tests
{
	public class ProfileTests : GridScreen
	{
		[Fact]
		public void ChoosingAProfileShowsItsColumns()
		{
			Ui.Click(penGrid, "menuItemProfile2");
			Assert.Equal(new object[] { "Id", "Name", "Mix", "Dev", "DevDays", "Dev%" },
				Enumerable.Range(1, 6).Select(r => grid[r, 0]).ToArray());
		}

		[Fact]
		public void EditedProfilesAreKeptAcrossARestart()
		{
			Ui.OnDialog<ProfileForm>(d =>
			{
				Ui.Type(d, "textBoxProfileName", "Daily");
				Ui.Raise(Ui.Get<TextBox>(d, "textBoxProfileName"), "OnLostFocus");
				Ui.Get<ListBox>(d, "listBoxAllAttributes").SelectedItem = "Valve status";
				Ui.Click(d, "buttonAddColumn");
				Ui.Get<ListBox>(d, "listBoxProfileAttributes").SelectedItem = "Name";
				Ui.Click(d, "buttonRemoveColumn");
				Ui.Get<ListBox>(d, "listBoxProfileAttributes").SelectedItem = "Valve status";
				Ui.Click(d, "buttonHigher");
				Ui.Click(d, "menuItemClose");
			});
			Ui.Click(penGrid, "menuItemEditProfiles");
			Assert.Equal("Daily", Ui.Get<MenuItem>(penGrid, "menuItemProfile1").Text);
			Ui.Click(penGrid, "menuItemClose");

			Restart();
			ProfileSetting profile = ProfileHolder.Instance.GetProfileSetting(1);
			Assert.Equal("Daily", profile.ProfileName);
			Assert.Equal(new[] { 1, 3, 4, 5, 16, 6 }, profile.AttributeColumns.Cast<AttributeColumn>().Select(c => c.Id).ToArray());
		}

		[Fact]
		public void TheNextStartRestoresSectionOrientationProfileAndUnsentChanges()
		{
			ChooseSection(2);
			Ui.Click(penGrid, "menuItemProfile2");
			TypeInto(4, 1, "+");
			ClickAt(2, 2);
			Ui.Click(penGrid, "menuItemClose");
			Ui.CloseAll();
			PenHolder.Instance.PenList.Clear();

			Restart();
			login = new Login();
			login.Show();
			Ui.Type(login, "textBoxUser", "supervisor");
			Ui.Type(login, "textBoxPassword", "0000");
			Ui.Click(login, "menuItemShowPenData");
			FindGrid();
			Assert.Equal("V", grid[0, 0]);
			Assert.Equal("Finisher 1", grid[1, 2]);
			Assert.Equal("Mix", grid[0, 3]);
			Assert.Equal('+', PenHolder.Instance.GetPen(1201).Deviation);
			Assert.True(Ui.Get<MenuItem>(penGrid, "menuItemSendPenData").Enabled);
		}
	}
}
