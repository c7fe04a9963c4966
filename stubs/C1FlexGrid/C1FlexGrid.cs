// Stand-in for the third-party C1FlexGrid grid control, which no registry here serves. It is a
// small grid of its own on the framework's DataGridView, with only the members the pen grid uses:
// row 0 and column 0 are fixed header cells, the other cells take typed values, and a changed cell
// raises CellChanged, whether the user or the code changed it.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
	public enum AllowDraggingEnum { None, Columns, Rows, Both }
	public enum AllowResizingEnum { None, Columns, Rows, Both }
	public enum AllowSortingEnum { None, SingleColumn, MultiColumn }
	public enum DrawModeEnum { Normal, OwnerDraw }

	public delegate void RowColEventHandler(object sender, RowColEventArgs e);

	public class RowColEventArgs : EventArgs
	{
		public RowColEventArgs(int row, int col)
		{
			Row = row;
			Col = col;
		}

		public int Row { get; private set; }
		public int Col { get; private set; }
	}

	public class C1FlexGrid : DataGridView
	{
		private bool redraw = true;
		private object valueBeforeEdit;

		public C1FlexGrid()
		{
			Rows = new RowCollection(this);
			Cols = new ColumnCollection(this);
			Styles = new CellStyleCollection();
			BorderStyle = BorderStyle.None;
			RowHeadersVisible = false;
			ColumnHeadersVisible = false;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			AllowUserToResizeRows = false;
			MultiSelect = false;
			SelectionMode = DataGridViewSelectionMode.CellSelect;
		}

		public event RowColEventHandler CellChanged;

		public new RowCollection Rows { get; private set; }
		public ColumnCollection Cols { get; private set; }
		public CellStyleCollection Styles { get; private set; }
		/// <summary>
		/// AllowDragging, AllowResizing and AllowSorting are only stored and change nothing in this
		/// stub. In C1FlexGrid they let the user drag, resize or sort rows and columns. Here
		/// columns are never sortable, whatever is set.
		/// </summary>
		public AllowDraggingEnum AllowDragging { get; set; }
		public AllowResizingEnum AllowResizing { get; set; }
		public AllowSortingEnum AllowSorting { get; set; }
		public bool AutoResize { get; set; }
		/// <summary>
		/// DrawMode is only stored. OwnerDraw brings no owner drawing of cells here, as it does in
		/// C1FlexGrid.
		/// </summary>
		public DrawModeEnum DrawMode { get; set; }
		public bool ShowCursor { get; set; }
		// An opaque string of the original control's; kept as it is set.
		public string SupportInfo { get; set; }

		public int RowSel
		{
			get { return CurrentCell == null ? -1 : CurrentCell.RowIndex; }
		}

		public int ColSel
		{
			get { return CurrentCell == null ? -1 : CurrentCell.ColumnIndex; }
		}

		/// <summary>
		/// Painting is held while Redraw is false.
		/// </summary>
		public bool Redraw
		{
			get { return redraw; }
			set
			{
				redraw = value;
				if (redraw)
					Invalidate();
			}
		}

		public new object this[int row, int col]
		{
			get { return base.Rows[row].Cells[col].Value; }
			set
			{
				base.Rows[row].Cells[col].Value = value;
				OnCellChanged(row, col);
			}
		}

		public object GetData(int row, int col)
		{
			return this[row, col];
		}

		/// <summary>
		/// The cell at a point of the grid, -1 where there is none.
		/// </summary>
		public new C1.Win.C1FlexGrid.HitTestInfo HitTest(int x, int y)
		{
			DataGridView.HitTestInfo hit = base.HitTest(x, y);
			return new C1.Win.C1FlexGrid.HitTestInfo(hit.RowIndex, hit.ColumnIndex);
		}

		/// <summary>
		/// Makes the columns from first to last as wide as their widest text, plus extra.
		/// </summary>
		public void AutoSizeCols(int first, int last, int extra)
		{
			for (int col = first; col <= last && col < ColumnCount; col++)
			{
				int width = 0;
				for (int row = 0; row < RowCount; row++)
					width = Math.Max(width, TextSize(row, col).Width);
				Cols[col].Width = width + 8 + extra;
			}
		}

		/// <summary>
		/// Makes every row as high as the highest text.
		/// </summary>
		public void AutoSizeRows()
		{
			int height = 0;
			for (int row = 0; row < RowCount; row++)
				for (int col = 0; col < ColumnCount; col++)
					height = Math.Max(height, TextSize(row, col).Height);
			Rows.DefaultSize = height + 6;
		}

		private Size TextSize(int row, int col)
		{
			return TextRenderer.MeasureText(Convert.ToString(this[row, col]), StyleOf(row, col).Font ?? Font);
		}

		private CellStyle StyleOf(int row, int col)
		{
			if (row == 0 || col == 0)
				return Styles.Fixed;
			return row % 2 == 0 ? Styles.Alternate : Styles.Normal;
		}

		private void OnCellChanged(int row, int col)
		{
			if (CellChanged != null)
				CellChanged(this, new RowColEventArgs(row, col));
		}

		/// <summary>
		/// Row 0 and column 0 are the fixed header cells, not editable.
		/// </summary>
		internal void LayOutFixedCells()
		{
			if (ColumnCount > 0)
			{
				base.Columns[0].ReadOnly = true;
				base.Columns[0].Frozen = true;
			}
			if (RowCount > 0)
			{
				base.Rows[0].ReadOnly = true;
				base.Rows[0].Frozen = true;
			}
			foreach (DataGridViewColumn column in base.Columns)
				column.SortMode = DataGridViewColumnSortMode.NotSortable;
			foreach (DataGridViewRow row in base.Rows)
				row.Height = Rows.DefaultSize;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (!Styles.EmptyArea.BackColor.IsEmpty)
				BackgroundColor = Styles.EmptyArea.BackColor;
			if (!Styles.Fixed.Border.Color.IsEmpty)
				GridColor = Styles.Fixed.Border.Color;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (redraw)
				base.OnPaint(e);
		}

		protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
		{
			e.Value = Convert.ToString(e.Value);
			e.FormattingApplied = true;
			CellStyle style = StyleOf(e.RowIndex, e.ColumnIndex);
			Apply(style.BackColor, Styles.Normal.BackColor, c => e.CellStyle.BackColor = c);
			Apply(style.ForeColor, Styles.Normal.ForeColor, c => e.CellStyle.ForeColor = c);
			Apply(Styles.Highlight.BackColor, Color.Empty, c => e.CellStyle.SelectionBackColor = c);
			Apply(Styles.Highlight.ForeColor, Color.Empty, c => e.CellStyle.SelectionForeColor = c);
			if ((style.Font ?? Styles.Normal.Font) != null)
				e.CellStyle.Font = style.Font ?? Styles.Normal.Font;
			base.OnCellFormatting(e);
		}

		private static void Apply(Color color, Color fallback, Action<Color> set)
		{
			if (!color.IsEmpty)
				set(color);
			else if (!fallback.IsEmpty)
				set(fallback);
		}

		protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
		{
			valueBeforeEdit = this[e.RowIndex, e.ColumnIndex];
			base.OnCellBeginEdit(e);
		}

		protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
		{
			base.OnCellEndEdit(e);
			if (Convert.ToString(valueBeforeEdit) != Convert.ToString(this[e.RowIndex, e.ColumnIndex]))
				OnCellChanged(e.RowIndex, e.ColumnIndex);
		}
	}

	public class HitTestInfo
	{
		public HitTestInfo(int row, int column)
		{
			Row = row;
			Column = column;
		}

		public int Row { get; private set; }
		public int Column { get; private set; }
	}

	/// <summary>
	/// A cell whose typed text is its new value, as a string, whatever it held before.
	/// </summary>
	internal class TextCell : DataGridViewTextBoxCell
	{
		public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
			System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
		{
			return Convert.ToString(formattedValue);
		}
	}

	public class Row
	{
		internal Row(int index)
		{
			Index = index;
		}

		public int Index { get; private set; }
	}

	public class Column
	{
		private C1FlexGrid grid;

		internal Column(C1FlexGrid grid, int index)
		{
			this.grid = grid;
			Index = index;
		}

		public int Index { get; private set; }

		public int Width
		{
			get { return ((DataGridView)grid).Columns[Index].Width; }
			set { ((DataGridView)grid).Columns[Index].Width = value; }
		}
	}

	public class RowCollection
	{
		private C1FlexGrid grid;
		private int defaultSize;

		internal RowCollection(C1FlexGrid grid)
		{
			this.grid = grid;
			defaultSize = grid.RowTemplate.Height;
		}

		public int Count
		{
			get { return grid.RowCount; }
			set
			{
				grid.RowCount = value;
				grid.LayOutFixedCells();
			}
		}

		/// <summary>
		/// The height of every row.
		/// </summary>
		public int DefaultSize
		{
			get { return defaultSize; }
			set
			{
				defaultSize = value;
				grid.RowTemplate.Height = value;
				grid.LayOutFixedCells();
			}
		}

		public Row this[int index]
		{
			// Each call returns a new Row that carries only its index. In C1FlexGrid a row is a
			// lasting object with its own settings, such as its height.
			get { return new Row(index); }
		}
	}

	public class ColumnCollection : IEnumerable
	{
		private C1FlexGrid grid;

		internal ColumnCollection(C1FlexGrid grid)
		{
			this.grid = grid;
		}

		public int Count
		{
			get { return grid.ColumnCount; }
			set
			{
				DataGridViewColumnCollection columns = ((DataGridView)grid).Columns;
				while (columns.Count < value)
					columns.Add(new DataGridViewColumn(new TextCell()));
				while (columns.Count > value)
					columns.RemoveAt(columns.Count - 1);
				grid.LayOutFixedCells();
			}
		}

		public Column this[int index]
		{
			// Each call returns a new Column that offers only its width. C1FlexGrid's columns
			// carry many more settings.
			get { return new Column(grid, index); }
		}

		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < Count; i++)
				yield return this[i];
		}
	}

	public class CellBorder
	{
		public Color Color { get; set; }
	}

	public class CellStyle
	{
		public CellStyle()
		{
			Border = new CellBorder();
		}

		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public Font Font { get; set; }
		public CellBorder Border { get; private set; }
	}

	public class CellStyleCollection
	{
		public CellStyleCollection()
		{
			Alternate = new CellStyle();
			EmptyArea = new CellStyle();
			Fixed = new CellStyle();
			// Focus, Frozen and Search are never applied to any cell in this stub, while
			// C1FlexGrid draws cells with them.
			Focus = new CellStyle();
			Frozen = new CellStyle();
			Highlight = new CellStyle();
			Normal = new CellStyle();
			Search = new CellStyle();
		}

		public CellStyle Alternate { get; private set; }
		public CellStyle EmptyArea { get; private set; }
		public CellStyle Fixed { get; private set; }
		public CellStyle Focus { get; private set; }
		public CellStyle Frozen { get; private set; }
		public CellStyle Highlight { get; private set; }
		public CellStyle Normal { get; private set; }
		public CellStyle Search { get; private set; }
	}
}
