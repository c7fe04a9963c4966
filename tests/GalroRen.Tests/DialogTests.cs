using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalroRen;
using Model;
using Xunit;

namespace GalroRen.Tests
{
	public class PigDialogTests : GridScreen
	{
		[Fact]
		public void DeadPigsLowerThePensCountAndAreLogged()
		{
			ReportDeadPigs(1, "1", "9.5");
			Assert.Equal(30, PenInColumn(1).NoOfPigs);
			PenLog log = (PenLog)Assert.Single(PenLogHolder.Instance.PenLogList);
			Assert.Equal(new object[] { 101, 1, 9.5 }, new object[] { log.PenId, log.NoOfDead, log.AvgWeightDead });
		}

		[Fact]
		public void ARightClickOnAnotherPensCellOpensTheDialogForThatPen()
		{
			ChoosePen(3);
			ClickOnCell(6, 1, MouseButtons.Right);
			string shown = null;
			Ui.OnDialog<DeadPigForm>(d => shown = Ui.Get<Label>(d, "labelPen").Text + Ui.Get<Label>(d, "labelResourceData").Text);
			Ui.Click(penGrid, "menuItemDeadPig");
			Assert.Equal("Pen: 101: 31\n: 9.5 kg", shown);
		}

		[Fact]
		public void MovedPigsLeaveOnePenForAnother()
		{
			ChoosePen(1);
			MovePigs("102", "2", "9.5");
			Assert.Equal(29, PenInColumn(1).NoOfPigs);
			Assert.Equal(34, PenInColumn(2).NoOfPigs);
			Assert.Single(PenLogHolder.Instance.PenLogList);
		}

		[Fact]
		public void ARetypedTargetPenMustBeShownBeforePigsMove()
		{
			ChoosePen(1);
			Ui.OnDialog<MovePigForm>(d =>
			{
				Ui.Type(d, "textBoxPenTarget", "102");
				Ui.Click(d, "buttonShowDataTarget");
				Ui.Type(d, "textBoxPenTarget", "103");
				Ui.Type(d, "textBoxNumOfPigs", "2");
				Ui.Click(d, "buttonMovePigs");
			});
			Ui.Click(penGrid, "menuItemMovePig");
			Assert.Equal(new[] { 31, 32, 33 }, new[] { PenInColumn(1).NoOfPigs, PenInColumn(2).NoOfPigs, PenInColumn(3).NoOfPigs });
			Assert.Empty(PenLogHolder.Instance.PenLogList);
		}

		[Fact]
		public void ChoosingASectionShowsItsPens()
		{
			ChooseSection(2);
			Assert.Equal(8, grid.Cols.Count);
			Assert.Equal("Finisher 1", grid[2, 1]);
		}
	}

	public class SowDialogTests : GridScreen
	{
		public SowDialogTests()
		{
			ChooseSection(3);
			ChoosePen(1);
		}

		[Fact]
		public void AMovedSowIsInItsNewPen()
		{
			Ui.OnDialog<MoveSowForm>(d =>
			{
				Ui.Type(d, "textBoxNewPenId", "304");
				Ui.Click(d, "buttonMoveSow");
			});
			Ui.Click(penGrid, "menuItemMoveSow");
			Sow sow = PenHolder.Instance.GetSow("S00301");
			Assert.Equal(new object[] { 304, 2, SOW_EVENT.UPDATE }, new object[] { sow.PenId, sow.NodeId, sow.SowEvent });
			Assert.Equal(0, PenInColumn(1).NoOfSows);
			Assert.Equal(1, PenInColumn(4).NoOfSows);
		}

		[Fact]
		public void AnAddedSowIsInsertedAndAKnownOneRefused()
		{
			string refused = null;
			Ui.OnDialog<AddSowForm>(d =>
			{
				Ui.Type(d, "textBoxSowId", "S00999");
				Ui.Click(d, "buttonAddSow");
				Ui.Type(d, "textBoxSowId", "S00302");
				Ui.Click(d, "buttonAddSow");
				refused = Ui.Get<Label>(d, "labelError").Text;
				Ui.Type(d, "textBoxSowId", "S0=99");
				Ui.Click(d, "buttonAddSow");
			});
			Ui.Click(penGrid, "menuItemAddSow");
			Assert.Null(PenHolder.Instance.CheckSow("S0=99"));
			Assert.Equal(SOW_EVENT.INSERT, PenHolder.Instance.GetSow("S00999").SowEvent);
			Assert.Equal(2, PenInColumn(1).NoOfSows);
			Assert.Equal("Sow exists, please choose another sow. 302.", refused);
		}

		[Fact]
		public void ADeletedSowLeavesItsPen()
		{
			Ui.OnDialog<DeleteSowForm>(d =>
			{
				Ui.Get<ListBox>(d, "listBoxSows").SelectedIndex = 0;
				Ui.Click(d, "buttonDeleteSow");
			});
			Ui.Click(penGrid, "menuItemDeleteSow");
			Assert.Equal(SOW_EVENT.DELETE, PenHolder.Instance.GetSow("S00301").SowEvent);
			Assert.Equal(0, PenInColumn(1).NoOfSows);
			Assert.Equal(1, ((PenLog)Assert.Single(PenLogHolder.Instance.PenLogList)).NoOfDead);
		}

		[Fact]
		public void FindSowNamesItsPen()
		{
			string found = null, missing = null;
			Ui.OnDialog<FindSowForm>(d =>
			{
				Ui.Type(d, "textBoxSowId", "S00302");
				Ui.Click(d, "buttonFindSow");
				found = Ui.Get<Label>(d, "labelSearchResult").Text;
				Ui.Type(d, "textBoxSowId", "NOSOW");
				Ui.Click(d, "buttonFindSow");
				missing = Ui.Get<Label>(d, "labelSearchResult").Text;
			});
			Ui.Click(penGrid, "menuItemFindSow");
			Assert.Equal("Sow already exists on this pen. 302.", found);
			Assert.Equal("Sow does not exist.", missing);
		}
	}
}
