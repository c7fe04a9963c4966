using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using GalroRen;
using Model;
using Xunit;

namespace GalroRen.Tests
{
	/// <summary>
	/// The grid as a user reaches it: logged on against the server stand-in.
	/// </summary>
	public class GridScreen : LoginScreen
	{
		protected PenGrid penGrid;
		protected C1FlexGrid grid;

		public GridScreen()
		{
			LogOn("supervisor", "0000");
			FindGrid();
		}

		protected void FindGrid()
		{
			penGrid = Ui.Open<PenGrid>();
			grid = Ui.Get<C1FlexGrid>(penGrid, "grid");
		}

		/// <summary>
		/// Selects the cell and types the text into it, as a user does.
		/// </summary>
		protected void TypeInto(int row, int col, string text)
		{
			DataGridView view = grid;
			view.CurrentCell = view.Rows[row].Cells[col];
			view.BeginEdit(true);
			view.EditingControl.Text = text;
			view.EndEdit();
		}

		protected void ClickAt(int x, int y, MouseButtons button = MouseButtons.Left)
		{
			typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(grid, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
		}

		/// <summary>
		/// Selects a cell in the pen's column and clicks on it, which makes it the pen the
		/// dialogs work on.
		/// </summary>
		protected void ChoosePen(int col)
		{
			DataGridView view = grid;
			view.CurrentCell = view.Rows[1].Cells[col];
			ClickOnCell(1, col);
		}

		protected void ClickOnCell(int row, int col, MouseButtons button = MouseButtons.Left)
		{
			System.Drawing.Rectangle cell = ((DataGridView)grid).GetCellDisplayRectangle(col, row, false);
			ClickAt(cell.Right - 5, cell.Y + 5, button);
		}

		protected void ChooseSection(int section)
		{
			Ui.OnDialog<SectionChoice>(d => Ui.Get<ComboBox>(d, "comboBox").SelectedIndex = section - 1);
			Ui.Click(penGrid, "menuItemSection");
		}

		protected void ReportDeadPigs(int col, string count, string weight)
		{
			ChoosePen(col);
			Ui.OnDialog<DeadPigForm>(d =>
			{
				Ui.Type(d, "textBoxNumOfPigs", count);
				Ui.Type(d, "textBoxWeight", weight);
				Ui.Click(d, "buttonRemovePigs");
			});
			Ui.Click(penGrid, "menuItemDeadPig");
		}

		protected void MovePigs(string targetPen, string count, string weight)
		{
			Ui.OnDialog<MovePigForm>(d =>
			{
				Ui.Type(d, "textBoxPenTarget", targetPen);
				Ui.Click(d, "buttonShowDataTarget");
				Ui.Type(d, "textBoxNumOfPigs", count);
				Ui.Type(d, "textBoxWeight", weight);
				Ui.Click(d, "buttonMovePigs");
			});
			Ui.Click(penGrid, "menuItemMovePig");
		}

		protected Pen PenInColumn(int col)
		{
			return PenHolder.Instance.GetPen(((GridKey)grid.GetData(0, col)).UID);
		}
	}

	public class GridTests : GridScreen
	{
		[Fact]
		public void ShowsTheFirstSectionsPensOneColumnEach()
		{
			Assert.Equal(6, grid.Cols.Count);
			Assert.Equal(7, grid.Rows.Count);
			Assert.Equal("H", grid[0, 0]);
			Assert.Equal(new object[] { "Id", "Name", "Days", "Weight", "Sows", "Pigs" },
				new[] { grid[1, 0], grid[2, 0], grid[3, 0], grid[4, 0], grid[5, 0], grid[6, 0] });
			Assert.Equal("101", grid[0, 1].ToString());
			Assert.Equal("Weaner 1", grid[2, 1]);
			Assert.Equal(35, grid[6, 5]);
		}

		[Fact]
		public void ATypedValueIsStoredInThePenAndEnablesSend()
		{
			Assert.False(Ui.Get<MenuItem>(penGrid, "menuItemSendPenData").Enabled);
			TypeInto(6, 2, "40");
			Pen pen = PenInColumn(2);
			Assert.Equal(40, pen.NoOfPigs);
			Assert.True(pen.IsModified);
			Assert.True(Ui.Get<MenuItem>(penGrid, "menuItemSendPenData").Enabled);
			Assert.True(Ui.Get<MenuItem>(penGrid, "menuItemUndo").Enabled);
		}

		[Fact]
		public void ReadOnlyAndInvalidInputIsPutBack()
		{
			TypeInto(1, 3, "999");
			Assert.Equal("103", grid[1, 3].ToString());
			TypeInto(3, 3, "many");
			Assert.Equal("23", grid[3, 3].ToString());
			TypeInto(2, 3, "Wea;ner");
			Assert.Equal("Weaner 3", grid[2, 3]);
			TypeInto(6, 3, "1000");
			Assert.Equal(33, PenInColumn(3).NoOfPigs);
			Assert.Empty(PenHolder.Instance.GetModifiedPens());
		}

		[Fact]
		public void AClickInTheTopLeftCellTurnsTheGrid()
		{
			ClickAt(2, 2);
			Assert.Equal(6, grid.Rows.Count);
			Assert.Equal(7, grid.Cols.Count);
			Assert.Equal("V", grid[0, 0]);
			Assert.Equal("Pigs", grid[0, 6]);
			TypeInto(2, 6, "41");
			Assert.Equal(41, PenHolder.Instance.GetPen(((GridKey)grid.GetData(2, 0)).UID).NoOfPigs);

			ClickAt(2, 2);
			Assert.Equal("H", grid[0, 0]);
		}
	}
}
