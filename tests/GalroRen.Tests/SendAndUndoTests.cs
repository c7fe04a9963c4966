using System.IO;
using System.Windows.Forms;
using GalroRen;
using Model;
using Xunit;

namespace GalroRen.Tests
{
	public class SendAndUndoTests : GridScreen
	{
		private void DeleteFirstSowOfChosenPen()
		{
			Ui.OnDialog<DeleteSowForm>(d =>
			{
				Ui.Get<ListBox>(d, "listBoxSows").SelectedIndex = 0;
				Ui.Click(d, "buttonDeleteSow");
			});
			Ui.Click(penGrid, "menuItemDeleteSow");
		}

		private void Undo(string button, string textBox, string text)
		{
			Ui.OnDialog<PenRollback>(d =>
			{
				Ui.OnDialog<UndoPenChanges>(u => Ui.Click(u, "buttonOK"));
				if (textBox != null)
					Ui.Type(d, textBox, text);
				Ui.Click(d, button);
			});
			Ui.Click(penGrid, "menuItemUndo");
		}

		[Fact]
		public void SendingHandsPensPenLogsAndSowsToTheServer()
		{
			TypeInto(6, 1, "20");
			ChooseSection(3);
			ChoosePen(1);
			DeleteFirstSowOfChosenPen();
			string info = null;
			Ui.OnDialog<SendPenData>(d =>
			{
				Ui.Click(d, "buttonOK");
				info = Ui.Get<Label>(d, "labelInfo").Text;
			});
			Ui.Click(penGrid, "menuItemSendPenData");

			Assert.Contains("Send sow done.", info);
			string pens = Server.Read("pens.txt");
			Assert.Contains("101;Weaner 1;21;9.5;0;20;1;!;", pens);
			Assert.Contains("301;Sow pen 1;11;210;0;0;4;!;", pens);
			Assert.Equal("S00302;302;2#S00303;303;2", Server.Read("sows.txt"));
			Assert.StartsWith("301;S00301;1;", Server.Read("penlogs.txt"));
			Assert.Empty(PenHolder.Instance.GetModifiedPens());
			Assert.Empty(PenLogHolder.Instance.PenLogList);
			Assert.Null(PenHolder.Instance.CheckSow("S00301"));
			Assert.False(XmlHolder.Instance.OldDataToSend);
			Assert.False(Ui.Get<MenuItem>(penGrid, "menuItemSendPenData").Enabled);
		}

		[Fact]
		public void UndoAllPutsBackTheDataLastReceived()
		{
			TypeInto(6, 1, "20");
			Undo("buttonDeleteAllOK", null, null);
			Assert.Equal(31, PenHolder.Instance.GetPen(1101).NoOfPigs);
			Assert.Equal(31, grid[6, 1]);
			Assert.Empty(PenHolder.Instance.GetModifiedPens());
			Assert.False(Ui.Get<MenuItem>(penGrid, "menuItemUndo").Enabled);
		}

		[Fact]
		public void UndoOfAPenWithDeadPigsGivesBackItsSavedCount()
		{
			ReportDeadPigs(2, "2", "10");
			Assert.Equal(30, PenInColumn(2).NoOfPigs);

			// An error dialog, if the undo fails, is closed so that the test fails rather than hangs.
			Ui.OnDialog<ErrorForm>(e => { });
			Undo("buttonDeleteSinglePenOK", "textBoxPenId", "102");
			Assert.Equal(32, PenInColumn(2).NoOfPigs);
			Assert.Empty(PenLogHolder.Instance.PenLogList);
			Assert.False(Ui.Get<MenuItem>(penGrid, "menuItemUndo").Enabled);
		}

		[Fact]
		public void UndoOfAPigMoveGivesThePigsBackToBothPens()
		{
			ChoosePen(1);
			MovePigs("102", "2", "9.5");
			Undo("buttonDeleteSinglePenOK", "textBoxPenId", "102");
			Assert.Equal(31, PenHolder.Instance.GetPen(1101).NoOfPigs);
			Assert.Equal(32, PenHolder.Instance.GetPen(1102).NoOfPigs);
			Assert.Empty(PenLogHolder.Instance.PenLogList);

			// Pen 301 is empty before the move, and empty again after its undo.
			MovePigs("301", "2", "9.55");
			Undo("buttonDeleteSinglePenOK", "textBoxPenId", "101");
			Pen emptied = PenHolder.Instance.GetPen(2301);
			Assert.Equal(new object[] { 0, 0.0 }, new object[] { emptied.NoOfPigs, emptied.Weight });
		}

		[Fact]
		public void UndoOnePenOrOneSowLeavesTheOtherChanges()
		{
			TypeInto(6, 1, "20");
			TypeInto(6, 2, "21");
			Undo("buttonDeleteSinglePenOK", "textBoxPenId", "101");
			Assert.Equal(31, PenHolder.Instance.GetPen(1101).NoOfPigs);
			Assert.Equal(21, PenHolder.Instance.GetPen(1102).NoOfPigs);

			ChooseSection(3);
			ChoosePen(1);
			DeleteFirstSowOfChosenPen();
			Undo("buttonDeleteSingleSowOK", "textBoxSowId", "S00301");
			Assert.Equal(SOW_EVENT.NO_EVENT, PenHolder.Instance.GetSow("S00301").SowEvent);
			Assert.Equal(21, PenHolder.Instance.GetPen(1102).NoOfPigs);
		}
	}
}
