/*
 * Shows one section's pens in a C1FlexGrid, either one row per pen (horizontal) or one column per
 * pen (vertical). ShowData queries PenHolder, sorts the pens and writes the active profile's
 * attribute columns, with a GridKey holding each pen's UID in the key row or column.
 * Grid_CellChanged finds the edited Pen through that key and the header text, validates the input
 * and flags unsent changes. Menu handlers open dialogs given the section and the last clicked
 * pen's UID. eventIsOn is cleared around programmatic grid writes so the CellChanged events they
 * raise are ignored.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Microsoft.WindowsCE.Forms;
using Model;
using Pen = Model.Pen;

namespace GalroRen
{
    /// <summary>
    /// The grid form that shows the pens of a section.
    /// </summary>
    public class PenGrid : Form
    {
        /// <summary>
        /// Layout depends on currentGridOrientation. In horizontal mode row 0 holds the attribute
        /// headers and column 0 holds each pen's GridKey. In vertical mode row 0 holds the keys and
        /// column 0 holds the headers. Cell [0,0] holds the turn label in both modes.
        /// </summary>
        private C1.Win.C1FlexGrid.C1FlexGrid grid;
        private MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItemProfiles;
        private System.Windows.Forms.MenuItem menuItemProfile1;
        private System.Windows.Forms.MenuItem menuItemProfile2;
        private System.Windows.Forms.MenuItem menuItemProfile3;
        private System.Windows.Forms.MenuItem menuItemProfile4;
        private System.Windows.Forms.MenuItem menuItemProfile5;
        private System.Windows.Forms.MenuItem menuItemSection;
        private System.Windows.Forms.MenuItem menuItemEditProfiles;
        private System.Windows.Forms.MenuItem menuItemFile;
        private System.Windows.Forms.MenuItem menuItemClose;
        private System.Windows.Forms.MenuItem menuItemMovePig;
        private System.Windows.Forms.MenuItem menuItemDeadPig;
        private System.Windows.Forms.MenuItem menuItemMoveSow;
        private System.Windows.Forms.MenuItem menuItemAddSow;
        private System.Windows.Forms.MenuItem menuItemDeleteSow;
        private System.Windows.Forms.MenuItem menuItemFindSow;
        /// <summary>
        /// Starts disabled in InitializeComponent. SetPenDataHasChanged enables it together with
        /// menuItemUndo, so both stay greyed until a pen is edited or the saved flag from XmlHolder
        /// says old data is waiting.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItemSendPenData;
        private System.Windows.Forms.MenuItem menuItemUndo;
        /// <summary>
        /// Attached to the grid. Its Dead Pig, Move Pig and sow items work on currentChosenPenUId,
        /// which GridCell_Click sets from the cell under the pointer.
        /// </summary>
        private System.Windows.Forms.ContextMenu contextMenu;
        /// <summary>
        /// Starts disabled. CheckCurrentSection enables it and brings it to front only when
        /// PenHolder reports no section ids at all.
        /// </summary>
        private System.Windows.Forms.Label labelPenError;
        /// <summary>
        /// Sized to the whole client area, 240 by 272. When brought to front it covers the grid,
        /// and the error label is then brought in front of it.
        /// </summary>
        private System.Windows.Forms.Label labelBlanket;
        /// <summary>
        /// The soft input panel. Changing its Enabled property raises EnabledChanged, and
        /// keyboard_EnabledChanged uses that event to shrink or restore the grid height.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel keyboard;

        /// <summary>
        /// The section whose pens are shown. It is restored from XmlHolder at start-up and may be
        /// replaced by CheckCurrentSection. ShowData overwrites it with its argument on each call.
        /// </summary>
        int currentSection;
        /// <summary>
        /// true means horizontal (pens are rows) and false means vertical (pens are columns).
        /// TurnGrid flips it, and CloseMenuItem_Click saves it.
        /// </summary>
        bool currentGridOrientation;
        /// <summary>
        /// The active profile. Its AttributeColumns list decides which pen properties ShowData and
        /// updateGrid write, and in what order. An empty list means all columns from
        /// AttributeColumnHolder.
        /// </summary>
        ProfileSetting currentProfileSetting;
        Pen penToEdit = new Pen();
        /// <summary>
        /// The login form that created this grid. The constructor hides it, and CloseMenuItem_Click
        /// makes it visible again after closing this form.
        /// </summary>
        private Login gridOwner;
        //When the user changes a Pen, this Pen will be the "Active Pen", so that for instance the MoveSow- and DeadPigsForm will show the right sow/Pen, and not the first sow/Pen in the grid.
        int currentChosenPenUId = 1;
        /// <summary>
        /// Written only by SetPenDataHasChanged, which also sets the Enabled state of the send and
        /// undo menu items, so the three values change together.
        /// </summary>
        bool penDataHasChanged = false;

        //Fix attempt after Invalid page fault 
        private bool eventIsOn = false;






        /// <summary>
        /// The order of calls matters here. InitializeComponent must create the menu items before
        /// their texts are set. CheckCurrentSection must correct currentSection before ShowData
        /// uses it. currentProfileSetting must be loaded before ShowData reads its
        /// AttributeColumns.
        /// </summary>
        public PenGrid(Login owner)
        {
            
            
            this.gridOwner = owner;
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            
            
            InitializeComponent();


            // InitializeComponent leaves these texts empty, so they are filled from LanguageHolder
            // here. The five profile items keep their designer texts until the loop below renames
            // them.
            this.Text = LanguageHolder.Instance.PenGrid_HeadLine;
            this.menuItemFile.Text = LanguageHolder.Instance.PenGrid_Menu_MenuItem;
            this.menuItemEditProfiles.Text = LanguageHolder.Instance.PenGrid_EditProfiles_MenuItem;
            this.menuItemSection.Text = LanguageHolder.Instance.PenGrid_ChooseSection_MenuItem;
            this.menuItemClose.Text = LanguageHolder.Instance.PenGrid_Close_MenuItem;
            this.menuItemProfiles.Text = LanguageHolder.Instance.PenGrid_ChooseProfile_MenuItem;
            this.menuItemDeadPig.Text = LanguageHolder.Instance.PenGrid_Grid_ContextMenu_DeadPigs_MenuItem;
            this.menuItemMovePig.Text = LanguageHolder.Instance.PenGrid_Grid_ContextMenu_MovePigs_MenuItem;
            this.menuItemMoveSow.Text = LanguageHolder.Instance.PenGrid_Grid_ContextMenu_MoveSow_MenuItem;
            this.menuItemAddSow.Text = LanguageHolder.Instance.PenGrid_Grid_ContextMenu_AddSow_MenuItem;
            this.menuItemDeleteSow.Text = LanguageHolder.Instance.PenGrid_Grid_ContextMenu_DeleteSow_MenuItem;
            this.menuItemFindSow.Text = LanguageHolder.Instance.PenGrid_Grid_ContextMenu_FindSow_MenuItem;
            this.menuItemSendPenData.Text = LanguageHolder.Instance.PenGrid_SendPenData_MenuItem;
            this.menuItemUndo.Text = LanguageHolder.Instance.PenGrid_Undo_MenuItem;


            
            //I read the current GridOrientation and Section from the last time I used the application. And then set these
            //"current variables", so that the program knows the situation. From now on these is only accessed, when the user opens the application again. 
            currentGridOrientation = XmlHolder.Instance.GridOrientation;
            // The restored section may no longer exist in PenHolder. CheckCurrentSection replaces
            // it with the first known section or, when there are no sections, shows the error
            // overlay and disables the grid.
            currentSection = XmlHolder.Instance.LastViewedSection;
            CheckCurrentSection();

            //Ids from the profiles, which is used by the profiles form.
            currentProfileSetting = XmlHolder.Instance.LastUsedProfile;

            //I need to read the old sentData. else I may find an error there, which doesent concern me right now.
            SetPenDataHasChanged(XmlHolder.Instance.OldDataToSend);
            
            //I ask to prepare the grid for visualization, and then I draw the Pens.
            ShowData(currentSection);

            //I read all the profiles, to see if I should change any texts on the main-form.
            foreach (ProfileSetting ps in ProfileHolder.Instance.ProfileSettings)
            {
                // Each SetProfileNameOnMenu call ends in RemoveFlags, which unchecks all five
                // profile items and resets the title to the bare headline. That is why the check
                // mark and the profile suffix are set only after this loop.
                SetProfileNameOnMenu(ps.ProfileId, ps.ProfileName);
            }
            //And then mark in the menu form which profile that is active, so that nothing will be
            //confusing in the menu form.
            SetMenuItemsChecked(currentProfileSetting.ProfileId);
            // Here the title gets " - " and the full profile name. The Profile click handlers
            // instead use "-" and shorten names of nine or more characters.
            this.Text = this.Text + " - " + currentProfileSetting.ProfileName;
            this.Update();
            Cursor.Current = Cursors.Default;
            // ShowData already ends with eventIsOn true. Setting it again here closes start-up,
            // and from then on Grid_CellChanged validates user edits.
            this.eventIsOn = true;
            this.gridOwner.Visible = false;

        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            base.Dispose(disposing);
        }
        
        #region Windows Forms Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.grid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItemDeadPig = new System.Windows.Forms.MenuItem();
            this.menuItemMovePig = new System.Windows.Forms.MenuItem();
            this.menuItemMoveSow = new System.Windows.Forms.MenuItem();
            this.menuItemAddSow = new System.Windows.Forms.MenuItem();
            this.menuItemDeleteSow = new System.Windows.Forms.MenuItem();
            this.menuItemFindSow = new System.Windows.Forms.MenuItem();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemFile = new System.Windows.Forms.MenuItem();
            this.menuItemClose = new System.Windows.Forms.MenuItem();
            this.menuItemSendPenData = new System.Windows.Forms.MenuItem();
            this.menuItemUndo = new System.Windows.Forms.MenuItem();
            this.menuItemSection = new System.Windows.Forms.MenuItem();
            this.menuItemEditProfiles = new System.Windows.Forms.MenuItem();
            this.menuItemProfiles = new System.Windows.Forms.MenuItem();
            this.menuItemProfile1 = new System.Windows.Forms.MenuItem();
            this.menuItemProfile2 = new System.Windows.Forms.MenuItem();
            this.menuItemProfile3 = new System.Windows.Forms.MenuItem();
            this.menuItemProfile4 = new System.Windows.Forms.MenuItem();
            this.menuItemProfile5 = new System.Windows.Forms.MenuItem();
            this.keyboard = new Microsoft.WindowsCE.Forms.InputPanel();
            this.labelPenError = new System.Windows.Forms.Label();
            this.labelBlanket = new System.Windows.Forms.Label();
            // 
            // grid
            // 
            this.grid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.grid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.grid.AutoResize = false;
            this.grid.BackColor = System.Drawing.SystemColors.Window;
            this.grid.Cols.Count = 28;
            this.grid.ContextMenu = this.contextMenu;
            this.grid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.grid.Rows.Count = 28;
            this.grid.Size = new System.Drawing.Size(240, 268);
            this.grid.Styles.Alternate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.grid.Styles.EmptyArea.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.grid.Styles.EmptyArea.Border.Color = System.Drawing.SystemColors.ControlDarkDark;
            this.grid.Styles.EmptyArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.grid.Styles.Fixed.BackColor = System.Drawing.SystemColors.Control;
            this.grid.Styles.Fixed.Border.Color = System.Drawing.SystemColors.ControlDark;
            this.grid.Styles.Fixed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.grid.Styles.Fixed.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid.Styles.Focus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.grid.Styles.Frozen.BackColor = System.Drawing.Color.Beige;
            this.grid.Styles.Frozen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.grid.Styles.Highlight.BackColor = System.Drawing.SystemColors.Highlight;
            this.grid.Styles.Highlight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.grid.Styles.Highlight.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.grid.Styles.Normal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.grid.Styles.Search.BackColor = System.Drawing.SystemColors.Highlight;
            this.grid.Styles.Search.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.grid.SupportInfo = "mQB8DnsBpgCUAIQOFAHfABYBEw4GAdgA8ADCD9sAywD+AOYP5ABFAS8BVA6hABcBtwDUD3UANAHlAGMO" +
                "KQHPAIgA6Q9iAVMBIwDND8cA/QA=";
            this.grid.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(this.Grid_CellChanged);
            this.grid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GridCell_Click);
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.Add(this.menuItemDeadPig);
            this.contextMenu.MenuItems.Add(this.menuItemMovePig);
            this.contextMenu.MenuItems.Add(this.menuItemMoveSow);
            this.contextMenu.MenuItems.Add(this.menuItemAddSow);
            this.contextMenu.MenuItems.Add(this.menuItemDeleteSow);
            this.contextMenu.MenuItems.Add(this.menuItemFindSow);
            // 
            // menuItemDeadPig
            // 
            this.menuItemDeadPig.Text = "";
            this.menuItemDeadPig.Click += new System.EventHandler(this.DeadPig_Click);
            // 
            // menuItemMovePig
            // 
            this.menuItemMovePig.Text = "";
            this.menuItemMovePig.Click += new System.EventHandler(this.MovePig_Click);
            // 
            // menuItemMoveSow
            // 
            this.menuItemMoveSow.Text = "";
            this.menuItemMoveSow.Click += new System.EventHandler(this.MoveSow_Click);
            // 
            // menuItemAddSow
            // 
            this.menuItemAddSow.Text = "";
            this.menuItemAddSow.Click += new System.EventHandler(this.AddSow_Click);
            // 
            // menuItemDeleteSow
            // 
            this.menuItemDeleteSow.Text = "";
            this.menuItemDeleteSow.Click += new System.EventHandler(this.DeleteSow_Click);
            // 
            // menuItemFindSow
            // 
            this.menuItemFindSow.Text = "";
            this.menuItemFindSow.Click += new System.EventHandler(this.FindSow_Click);
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemFile);
            this.mainMenu.MenuItems.Add(this.menuItemProfiles);
            // 
            // menuItemFile
            // 
            this.menuItemFile.MenuItems.Add(this.menuItemClose);
            this.menuItemFile.MenuItems.Add(this.menuItemSendPenData);
            this.menuItemFile.MenuItems.Add(this.menuItemUndo);
            this.menuItemFile.MenuItems.Add(this.menuItemSection);
            this.menuItemFile.MenuItems.Add(this.menuItemEditProfiles);
            this.menuItemFile.Text = "";
            // 
            // menuItemClose
            // 
            this.menuItemClose.Text = "";
            this.menuItemClose.Click += new System.EventHandler(this.CloseMenuItem_Click);
            // 
            // menuItemSendPenData
            // 
            this.menuItemSendPenData.Enabled = false;
            this.menuItemSendPenData.Text = "";
            this.menuItemSendPenData.Click += new System.EventHandler(this.MenuItemSendPenData_Click);
            // 
            // menuItemUndo
            // 
            this.menuItemUndo.Text = "";
            this.menuItemUndo.Click += new System.EventHandler(this.UndoMenu_Click);
            // 
            // menuItemSection
            // 
            this.menuItemSection.Text = "";
            this.menuItemSection.Click += new System.EventHandler(this.SectionMenu_Click);
            // 
            // menuItemEditProfiles
            // 
            this.menuItemEditProfiles.Text = "";
            this.menuItemEditProfiles.Click += new System.EventHandler(this.ProfilesMenu_Click);
            // 
            // menuItemProfiles
            // 
            this.menuItemProfiles.MenuItems.Add(this.menuItemProfile1);
            this.menuItemProfiles.MenuItems.Add(this.menuItemProfile2);
            this.menuItemProfiles.MenuItems.Add(this.menuItemProfile3);
            this.menuItemProfiles.MenuItems.Add(this.menuItemProfile4);
            this.menuItemProfiles.MenuItems.Add(this.menuItemProfile5);
            this.menuItemProfiles.Text = "";
            // 
            // menuItemProfile1
            // 
            this.menuItemProfile1.Text = "Profil 1";
            this.menuItemProfile1.Click += new System.EventHandler(this.Profile1_Click);
            // 
            // menuItemProfile2
            // 
            this.menuItemProfile2.Text = "Profil 2";
            this.menuItemProfile2.Click += new System.EventHandler(this.Profile2_Click);
            // 
            // menuItemProfile3
            // 
            this.menuItemProfile3.Text = "Profil 3";
            this.menuItemProfile3.Click += new System.EventHandler(this.Profile3_Click);
            // 
            // menuItemProfile4
            // 
            this.menuItemProfile4.Text = "Profil 4";
            this.menuItemProfile4.Click += new System.EventHandler(this.Profile4_Click);
            // 
            // menuItemProfile5
            // 
            this.menuItemProfile5.Text = "Profil 5";
            this.menuItemProfile5.Click += new System.EventHandler(this.Profile5_Click);
            // 
            // keyboard
            // 
            this.keyboard.EnabledChanged += new System.EventHandler(this.keyboard_EnabledChanged);
            // 
            // labelPenError
            // 
            this.labelPenError.Enabled = false;
            this.labelPenError.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelPenError.Location = new System.Drawing.Point(8, 112);
            this.labelPenError.Size = new System.Drawing.Size(224, 32);
            this.labelPenError.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelBlanket
            // 
            this.labelBlanket.Enabled = false;
            this.labelBlanket.Size = new System.Drawing.Size(240, 272);
            // 
            // PenGrid
            // 
            this.ClientSize = new System.Drawing.Size(240, 272);
            this.ControlBox = false;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.labelPenError);
            this.Controls.Add(this.labelBlanket);
            this.MaximizeBox = false;
            this.Menu = this.mainMenu;
            this.MinimizeBox = false;

        }
        #endregion

        //I use a list to build a datatable, because binding the datatable directly is too slow.
        private void createPenDataTable(ArrayList pensToShow)
        {
            //Tags.
            DataRow dr1;
            //To tablename.
            DataSet ds = new DataSet();
            // The table sits in its own DataSet under the name Pens and is read back by that name
            // at the end. Its 22 columns follow the same order as the attribute ids 1 to 22 that
            // ShowData switches on.
            DataTable dt = ds.Tables.Add("Pens");

            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Days", typeof(int));
            dt.Columns.Add("Weight", typeof(Double));
            dt.Columns.Add("NoOfSows", typeof(int));
            dt.Columns.Add("NoOfPigs", typeof(int));
            dt.Columns.Add("Mixture", typeof(int));
            // Deviation is a char column, matching the single-character value that Convert.ToChar
            // produces in Grid_CellChanged.
            dt.Columns.Add("Deviation", typeof(char));
            dt.Columns.Add("DeviationDays", typeof(int));
            dt.Columns.Add("DeviationPercent", typeof(int));
            dt.Columns.Add("DistributionQuantityKg", typeof(Double));
            dt.Columns.Add("PercentOfMaxDailyQuantity", typeof(Double));
            dt.Columns.Add("PenDays", typeof(int));
            dt.Columns.Add("Summation", typeof(Double));
            dt.Columns.Add("FixedQuantity", typeof(Double));
            dt.Columns.Add("ValveStatus", typeof(int));
            dt.Columns.Add("SectionId", typeof(int));
            dt.Columns.Add("CurveId", typeof(int));
            dt.Columns.Add("GroupId", typeof(int));
            dt.Columns.Add("NodeId", typeof(int));
            // TimeStamp is a string column. It holds the text that
            // GeneralFunctions.CreateTimeStamp produces when a pen is edited in the grid.
            dt.Columns.Add("TimeStamp", typeof(string));
            dt.Columns.Add("MultiphaseMixture", typeof(string));

            // Adds one DataRow per pen, in the order of pensToShow. An empty list yields a table
            // that has all 22 columns and no rows.
            foreach (Pen penToAdd in pensToShow)
            {
                dr1 = dt.NewRow();
                dr1["Id"] = penToAdd.Id;
                dr1["Name"] = penToAdd.Name;
                dr1["Days"] = penToAdd.Days;
                dr1["Weight"] = penToAdd.Weight;
                dr1["NoOfSows"] = penToAdd.NoOfSows;
                dr1["NoOfPigs"] = penToAdd.NoOfPigs;
                dr1["Mixture"] = penToAdd.Mixture;
                dr1["Deviation"] = penToAdd.Deviation;
                dr1["DeviationDays"] = penToAdd.DeviationDays;
                dr1["DeviationPercent"] = penToAdd.DeviationPercent;
                dr1["DistributionQuantityKg"] = penToAdd.DistributionQuantityKg;
                dr1["PercentOfMaxDailyQuantity"] = penToAdd.PercentOfMaxDailyQuantity;
                dr1["PenDays"] = penToAdd.PenDays;
                dr1["Summation"] = penToAdd.Summation;
                dr1["FixedQuantity"] = penToAdd.FixedQuantity;
                dr1["ValveStatus"] = penToAdd.ValveStatus;
                dr1["SectionId"] = penToAdd.SectionId;
                dr1["CurveId"] = penToAdd.CurveId;
                dr1["GroupId"] = penToAdd.GroupId;
                dr1["NodeId"] = penToAdd.NodeId;
                dr1["TimeStamp"] = penToAdd.TimeStamp;
                dr1["MultiphaseMixture"] = penToAdd.MultiphaseMixture;
                dt.Rows.Add(dr1);
            }
            // Each call replaces m_curPenDT with the newly built table, so the previous table is
            // no longer referenced from this form.
            this.m_curPenDT = ds.Tables["Pens"];
            
        }



        /// <summary>
        /// Holds the latest table from createPenDataTable and is null until that method has run.
        /// </summary>
        DataTable m_curPenDT = null;
        /// <summary>
        /// Setting up the grid, so that the grid will be visible on the screen.
        /// </summary>
        /// <param name="sectionToShow"></param>
        public void ShowData(int sectionToShow)
        {
            // The argument is stored first, so currentSection already names the section being
            // drawn. The dialogs opened later from the menus receive this value.
            currentSection = sectionToShow;
            //fix attempt
            eventIsOn = false;

            #region BindDataTable

            //This is how many attributeColumns to show. If user does'n have a prefered set, (the sizer equals zero), then all attributecolumns will be set...
            ArrayList attributeColumnsToShow;
            // An empty AttributeColumns list in the profile means no choice was made, so every
            // column in AttributeColumnHolder is shown. The chosen list is only read here.
            if (currentProfileSetting.AttributeColumns.Count == 0)
            {
                attributeColumnsToShow = AttributeColumnHolder.Instance.AttributeColumnList;
            }
            else
            {
                attributeColumnsToShow = currentProfileSetting.AttributeColumns;
            }

            // Redraw stays off while cells are filled one at a time. It is turned back on only in
            // the second try block, after the columns and rows have been autosized.
            grid.Redraw = false;

            //GIld bind tabel til datagriden
            ArrayList pensToShow = PenHolder.Instance.GetAllPensInASection(currentSection);
            // Rows or columns follow the order that SortPens returns. The key cells written at the
            // end use the same list, so each GridKey sits beside its own pen's values.
            pensToShow = GeneralFunctions.SortPens(pensToShow);
            // If filling throws, the grid is left partly written and the title bar reads
            // "ShowData". The second try block still runs after that.
            try
            {
                // Column 0 is set to 45 pixels. GridCell_Click treats clicks with X up to this
                // width as the turn or key area, so changing the width also moves that boundary.
                grid.Cols[0].Width = 45;

                //This If-statement determines the graphic outlook of the table.
                if (currentGridOrientation)
                {
                    //Horizontal
                    grid.Cols.Count = attributeColumnsToShow.Count + 1;
                    // One extra column and one extra row hold the headers and the keys. For
                    // example, 5 attribute columns and 12 pens give 6 columns and 13 rows. With no
                    // pens, only the header row remains.
                    grid.Rows.Count = pensToShow.Count + 1;
                    grid.ShowCursor = true;
                    // Cell [0,0] shows the label for the layout a click will switch to.
                    // GridCell_Click turns the grid when a click lands inside this cell.
                    grid[0, 0] = LanguageHolder.Instance.PenGrid_TurnGrid_CellButton_Vertical;
                    int i = 1;
                    int j = 1;
                    // i counts grid columns from 1, one per attribute in profile order, and j
                    // counts pen rows from 1. Each case resets j so the next attribute starts
                    // again at the first pen.
                    foreach (AttributeColumn ac in attributeColumnsToShow)
                    {
                        grid[0, i] = ac.GridName;
                        // ac.Id picks the Pen property in the same order as the columns of
                        // createPenDataTable, from 1 for Id to 22 for MultiphaseMixture. An
                        // unknown id falls to default, which leaves a column with a header and no
                        // values, while i still advances.
                        switch (ac.Id)
                        {
                            case 1:
                                foreach (Pen pen in pensToShow)
                                {
                                    // A cell is written only when it is empty or its stored value
                                    // differs under Equals. Equals compares boxed values, so a
                                    // cell holding the string "5" is not equal to the int 5 and is
                                    // rewritten. This happens after Grid_CellChanged has written a
                                    // value back as text.
                                    if(grid[j,i] == null || !grid[j,i].Equals(pen.Id))
                                    grid[j, i] = pen.Id;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 2:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.Name))
                                        grid[j, i] = pen.Name;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 3:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.Days))
                                        grid[j, i] = pen.Days;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 4:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.Weight))
                                        grid[j, i] = pen.Weight;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 5:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.NoOfSows))
                                        grid[j, i] = pen.NoOfSows;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 6:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.NoOfPigs))
                                        grid[j, i] = pen.NoOfPigs;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 7:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.Mixture))
                                        grid[j, i] = pen.Mixture;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 8:
                                foreach (Pen pen in pensToShow)
                                {
                                    // Deviation is written as a char. A cell that Grid_CellChanged
                                    // restored with ToString holds a string, so the comparison
                                    // finds a difference and puts the char back.
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.Deviation))
                                        grid[j, i] = pen.Deviation;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 9:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.DeviationDays))
                                        grid[j, i] = pen.DeviationDays;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 10:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.DeviationPercent))
                                        grid[j, i] = pen.DeviationPercent;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 11:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.DistributionQuantityKg))
                                        grid[j, i] = pen.DistributionQuantityKg;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 12:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.PercentOfMaxDailyQuantity))
                                        grid[j, i] = pen.PercentOfMaxDailyQuantity;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 13:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.PenDays))
                                        grid[j, i] = pen.PenDays;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 14:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.Summation))
                                        grid[j, i] = pen.Summation;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 15:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.FixedQuantity))
                                        grid[j, i] = pen.FixedQuantity;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 16:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.ValveStatus))
                                        grid[j, i] = pen.ValveStatus;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 17:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.SectionId))
                                        grid[j, i] = pen.SectionId;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 18:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.CurveId))
                                        grid[j, i] = pen.CurveId;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 19:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.GroupId))
                                        grid[j, i] = pen.GroupId;
                                    j++;
                                }

                                j = 1;
                                break;
                            case 20:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.NodeId))
                                        grid[j, i] = pen.NodeId;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 21:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.TimeStamp))
                                        grid[j, i] = pen.TimeStamp;
                                    j++;
                                }

                                j = 1;
                                break;
                            case 22:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.MultiphaseMixture))
                                        grid[j, i] = pen.MultiphaseMixture;
                                    j++;
                                }
                                
                                j = 1;
                                break;
                            default:
                                break;
                        }
                        // i advances for every attribute, the default case included, so column
                        // positions keep matching the profile's attribute order.
                        i++;
                    }
                    j = 1;
                    // The keys go into column 0 after all attribute columns are written.
                    // Grid_CellChanged, GridCell_Click and the selection check below cast this
                    // cell to GridKey, so each pen row needs one.
                    foreach (Pen pen in pensToShow)
                    {
                        grid[j++, 0] = new GridKey(pen.UID);

                    }


                }
                else //vertical
                {
                    //vertical
                    grid.Cols.Count = pensToShow.Count + 1;
                    // Vertical mode swaps the roles, with one column per pen and one row per
                    // attribute. For example, 5 attributes and 12 pens give 13 columns and 6 rows.
                    grid.Rows.Count = attributeColumnsToShow.Count + 1;
                    grid.ShowCursor = true;
                    // Here [0,0] shows the horizontal label, so a click on it turns the grid back
                    // to one row per pen.
                    grid[0, 0] = LanguageHolder.Instance.PenGrid_TurnGrid_CellButton_Horizontal.ToString();
                    int i = 1;
                    int j = 1;
                    foreach (AttributeColumn ac in attributeColumnsToShow)
                    {
                        // Headers go into column 0 of row i, one row per attribute in profile
                        // order.
                        grid[i, 0] = ac.GridName;
                        switch (ac.Id)
                        {
                            case 1:
                                foreach (Pen pen in pensToShow)
                                {
                                    // Unlike the horizontal branch, cells are written without a
                                    // comparison, so each value is rewritten on each call.
                                    grid[i, j] = pen.Id;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 2:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.Name;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 3:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.Days;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 4:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.Weight;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 5:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.NoOfSows;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 6:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.NoOfPigs;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 7:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.Mixture;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 8:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.Deviation;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 9:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.DeviationDays;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 10:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.DeviationPercent;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 11:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.DistributionQuantityKg;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 12:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.PercentOfMaxDailyQuantity;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 13:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.PenDays;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 14:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.Summation;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 15:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.FixedQuantity;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 16:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.ValveStatus;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 17:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.SectionId;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 18:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.CurveId;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 19:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.GroupId;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 20:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.NodeId;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 21:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.TimeStamp;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 22:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.MultiphaseMixture;
                                    j++;
                                }
                                j = 1;
                                break;
                            default:
                                break;
                        }
                        i++;
                    }
                    j = 1;
                    foreach (Pen pen in pensToShow)
                    {
                        // Keys sit in row 0 of each pen column. Grid_CellChanged and
                        // GridCell_Click read them from there in vertical mode.
                        grid[0, j++] = new GridKey(pen.UID);

                    }
                }
            }
            catch (Exception ex1)
            {
                this.Text = "ShowData";
            }
            #endregion
            
            // This block sizes the pen area and picks the active pen. It runs even when the
            // filling above threw.
            try
            {
                
                if (currentGridOrientation)
                {
                    
                    // AutoSizeCols fits columns 1 up to the attribute count to their contents with
                    // no extra space. Column 0 keeps its 45 pixels.
                    grid.AutoSizeCols(1, attributeColumnsToShow.Count, 0);
                    // RowSel above 0 means a pen row is selected, so the key in column 0 of that
                    // row names the active pen. With no selection, the first pen from a new
                    // PenHolder query is used instead. An empty section leaves currentChosenPenUId
                    // unchanged.
                    if (grid.RowSel > 0)
                    {
                        Row penRow = grid.Rows[grid.RowSel];
                        this.currentChosenPenUId = Convert.ToInt32(((GridKey)grid.GetData(penRow.Index, 0)).UID);
                    }
                    else
                    {
                        ArrayList pens = PenHolder.Instance.GetAllPensInASection(currentSection);
                        if (pens.Count > 0)
                        {
                            this.currentChosenPenUId = ((Pen)pens[0]).UID;
                        }
                    }
                }
                else //vertical
                {
                    // In vertical mode pens are columns, so the autosized range runs from column 1
                    // to the pen count.
                    grid.AutoSizeCols(1, pensToShow.Count, 0);
                    // ColSel above 0 means a pen column is selected, and its key in row 0 gives
                    // the active pen. Otherwise the first pen of the section is used, as in the
                    // horizontal branch.
                    if (grid.ColSel > 0)
                    {
                        Column penColumn = grid.Cols[grid.ColSel];
                        this.currentChosenPenUId = Convert.ToInt32(((GridKey)grid.GetData(0, penColumn.Index)).UID);
                    }
                    else
                    {
                        ArrayList pens = PenHolder.Instance.GetAllPensInASection(currentSection);
                        if (pens.Count > 0)
                        {
                            this.currentChosenPenUId = ((Pen)pens[0]).UID;
                        }
                    }
                }
                // Rows are autosized once all cells exist. The grid is then repainted with Redraw
                // on, so the batched changes appear together.
                grid.AutoSizeRows();
                grid.Update();
                grid.Redraw = true;
                this.Update();
            }
            catch (Exception ex1)
            {
                // On an exception the title is set to "ShowData". The steps after the failing one,
                // including turning Redraw back on, do not run.
                this.Text = "ShowData";
            }
            //fix attempt
            eventIsOn = true;
        }//end ShowData()




/// <summary>
/// Refills the grid for currentSection with the same layout and value rules as the first half of
/// ShowData. It does not take a section argument. It leaves Redraw, autosizing and
/// currentChosenPenUId unchanged.
/// </summary>
public void updateGrid()
        {
            // Cleared so that Grid_CellChanged ignores the CellChanged events raised by the cell
            // writes below.
            eventIsOn = false;

            //This is how many attributeColumns to show. If user does'n have a prefered set, (the sizer equals zero), then all attributecolumns will be set...
            ArrayList attributeColumnsToShow;
            // Same rule as in ShowData: an empty profile column list means all attribute columns
            // from AttributeColumnHolder are shown.
            if (currentProfileSetting.AttributeColumns.Count == 0)
            {
                attributeColumnsToShow = AttributeColumnHolder.Instance.AttributeColumnList;
            }
            else
            {
                attributeColumnsToShow = currentProfileSetting.AttributeColumns;
            }

            //GIld bind tabel til datagriden
            ArrayList pensToShow = PenHolder.Instance.GetAllPensInASection(currentSection);
            pensToShow = GeneralFunctions.SortPens(pensToShow);
            try
            {
                grid.Cols[0].Width = 45;

                //This If-statement determines the graphic outlook of the table.
                if (currentGridOrientation)
                {
                    //Horizontal
                    grid.Cols.Count = attributeColumnsToShow.Count + 1;
                    // The row count follows the pen count. Rows past the new count are dropped,
                    // and new rows start empty, so the null check below writes them.
                    grid.Rows.Count = pensToShow.Count + 1;
                    grid.ShowCursor = true;
                    grid[0, 0] = LanguageHolder.Instance.PenGrid_TurnGrid_CellButton_Vertical;
                    int i = 1;
                    int j = 1;
                    foreach (AttributeColumn ac in attributeColumnsToShow)
                    {
                        grid[0, i] = ac.GridName;
                        switch (ac.Id)
                        {
                            case 1:
                                foreach (Pen pen in pensToShow)
                                {
                                    // Same compare-before-write rule as ShowData: only empty cells
                                    // and cells that differ under Equals are written.
                                    if (grid[j,i] == null || !grid[j,i].Equals(pen.Id))
                                    grid[j, i] = pen.Id;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 2:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.Name))
                                        grid[j, i] = pen.Name;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 3:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.Days))
                                        grid[j, i] = pen.Days;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 4:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.Weight))
                                        grid[j, i] = pen.Weight;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 5:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.NoOfSows))
                                        grid[j, i] = pen.NoOfSows;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 6:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.NoOfPigs))
                                        grid[j, i] = pen.NoOfPigs;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 7:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.Mixture))
                                        grid[j, i] = pen.Mixture;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 8:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.Deviation))
                                        grid[j, i] = pen.Deviation;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 9:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.DeviationDays))
                                        grid[j, i] = pen.DeviationDays;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 10:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.DeviationPercent))
                                        grid[j, i] = pen.DeviationPercent;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 11:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.DistributionQuantityKg))
                                        grid[j, i] = pen.DistributionQuantityKg;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 12:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.PercentOfMaxDailyQuantity))
                                        grid[j, i] = pen.PercentOfMaxDailyQuantity;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 13:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.PenDays))
                                        grid[j, i] = pen.PenDays;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 14:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.Summation))
                                        grid[j, i] = pen.Summation;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 15:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.FixedQuantity))
                                        grid[j, i] = pen.FixedQuantity;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 16:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.ValveStatus))
                                        grid[j, i] = pen.ValveStatus;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 17:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.SectionId))
                                        grid[j, i] = pen.SectionId;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 18:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.CurveId))
                                        grid[j, i] = pen.CurveId;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 19:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.GroupId))
                                        grid[j, i] = pen.GroupId;
                                    j++;
                                }

                                j = 1;
                                break;
                            case 20:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.NodeId))
                                        grid[j, i] = pen.NodeId;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 21:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.TimeStamp))
                                        grid[j, i] = pen.TimeStamp;
                                    j++;
                                }

                                j = 1;
                                break;
                            case 22:
                                foreach (Pen pen in pensToShow)
                                {
                                    if (grid[j, i] == null || !grid[j, i].Equals(pen.MultiphaseMixture))
                                        grid[j, i] = pen.MultiphaseMixture;
                                    j++;
                                }
                                j = 1;
                                break;
                            default:
                                break;
                        }
                        i++;
                    }
                    j = 1;
                    foreach (Pen pen in pensToShow)
                    {
                        // Keys are rewritten for each row on every call, so each row's key matches
                        // the pen whose values were just written to it.
                        grid[j++, 0] = new GridKey(pen.UID);

                    }


                }
                else //vertical
                {
                    // Vertical layout, with one column per pen and one row per attribute. Every
                    // value cell is rewritten without a comparison.
                    grid.Cols.Count = pensToShow.Count + 1;
                    grid.Rows.Count = attributeColumnsToShow.Count + 1;
                    grid.ShowCursor = true;
                    grid[0, 0] = LanguageHolder.Instance.PenGrid_TurnGrid_CellButton_Horizontal.ToString();
                    int i = 1;
                    int j = 1;
                    foreach (AttributeColumn ac in attributeColumnsToShow)
                    {
                        grid[i, 0] = ac.GridName;
                        switch (ac.Id)
                        {
                            case 1:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.Id;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 2:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.Name;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 3:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.Days;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 4:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.Weight;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 5:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.NoOfSows;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 6:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.NoOfPigs;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 7:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.Mixture;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 8:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.Deviation;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 9:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.DeviationDays;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 10:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.DeviationPercent;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 11:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.DistributionQuantityKg;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 12:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.PercentOfMaxDailyQuantity;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 13:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.PenDays;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 14:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.Summation;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 15:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.FixedQuantity;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 16:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.ValveStatus;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 17:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.SectionId;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 18:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.CurveId;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 19:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.GroupId;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 20:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.NodeId;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 21:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.TimeStamp;
                                    j++;
                                }
                                j = 1;
                                break;
                            case 22:
                                foreach (Pen pen in pensToShow)
                                {
                                    grid[i, j] = pen.MultiphaseMixture;
                                    j++;
                                }
                                j = 1;
                                break;
                            default:
                                break;
                        }
                        i++;
                    }
                    j = 1;
                    foreach (Pen pen in pensToShow)
                    {
                        grid[0, j++] = new GridKey(pen.UID);

                    }
                }
            }
            catch (Exception ex1)
            {
                // The title reads "ShowData" here too, so a failure in this method is reported
                // under the same name as a failure in ShowData.
                this.Text = "ShowData";
            }
            eventIsOn = true;
        }


        /// <summary>
        /// When the user changes the value in a cell the grid it sends an event, and this event then calls this method. 
        /// I then write code to check the datavalue, and saving the "new" pen. I also check for secial datatypes. 
        /// For instance it is a bad thing to save "a" in an Int-field. So I check whether the type of the input is the right one,
        /// and if not, then just reset the old valye in the cell.
        /// </summary>
        private void Grid_CellChanged(object sender, RowColEventArgs e)
        {
            //@fix attempt
            if (eventIsOn)
            {
                // eventIsOn is the guard: while it is false this handler does nothing. That is how
                // ShowData, updateGrid, TurnGrid and the menu handlers keep their own cell writes
                // from being validated. The handler clears the flag itself because its write-backs
                // below raise CellChanged again.
                try
                {
                    // If an exception reaches the outer catch, eventIsOn stays false and later
                    // edits are ignored. It stays false until another method sets it true, for
                    // example GridCell_Click on the next mouse down.
                    eventIsOn = false;

                    //This is whgat the user wrote in the cell, which I now want to validate
                    string userInput = Convert.ToString(grid.GetData(grid.RowSel, grid.ColSel));

                    //This I need for switching. Because I then know which attributeColumn I need to validate on. 
                    //(Form the Properties names to the strings in LanguageHolder)
                    string colName ="";

                    // The edited cell is read through RowSel and ColSel rather than the event
                    // arguments. The selection must therefore still be on the edited cell when
                    // this event fires.
                    Pen penToFix;
                    //This is the key to unlock the Pen I want to write data to.
                    string dateString = GeneralFunctions.CreateTimeStamp(DateTime.Now);
                    // In horizontal mode, the pen comes from the GridKey in column 0 of the
                    // selected row, and the attribute from the header in row 0 of the selected
                    // column. Vertical mode reads them the other way round. If the selection is in
                    // a header row or column, the GridKey cast throws and the outer catch handles
                    // it.
                    if (currentGridOrientation)
                    {
                        Row penRow = grid.Rows[grid.RowSel];
                        penToFix = PenHolder.Instance.GetPen(((GridKey)grid.GetData(penRow.Index, 0)).UID);
                        colName = (string)grid.GetData(0, grid.ColSel);

                    }
                    else
                    {
                        
                        Column penColumn = grid.Cols[grid.ColSel];
                        penToFix = PenHolder.Instance.GetPen(((GridKey)grid.GetData(0, penColumn.Index)).UID);
                        colName = (string)grid.GetData(grid.RowSel,0);
                        
                    }

                    

                    // The header text is compared with each LanguageHolder grid name in turn. A
                    // header that matches none leaves the typed text in the cell and the pen
                    // unchanged. Read-only attributes such as Id just get the pen's current value
                    // written back as text, which undoes the edit.
                    if (colName == LanguageHolder.Instance.Pen_Properties_Id_GridName)
                    {
                        grid[grid.RowSel, grid.ColSel] = penToFix.Id.ToString();
                    }
                    // NodeId is read-only too, so the cell is reset to the pen's stored value.
                    if (colName == LanguageHolder.Instance.Pen_Properties_NodeId_GridName)
                    {
                        grid[grid.RowSel, grid.ColSel] = penToFix.NodeId.ToString();
                    }
                    // Name accepts any text, including an empty string from a cleared cell,
                    // because Convert.ToString turns a null cell into an empty string. The pen is
                    // marked changed even when the new name equals the old one.
                    if (colName == LanguageHolder.Instance.Pen_Properties_Name_GridName)
                    {
                        try
                        {
                            // The send and undo menu items become available as soon as any pen is
                            // edited.
                            this.SetPenDataHasChanged(true);
                            penToFix.Name = userInput;
                            penToFix.IsModified = true;
                            penToFix.TimeStamp = dateString;
                            grid[grid.RowSel, grid.ColSel] = penToFix.Name;
                        }
                        catch (Exception ex)
                        {
                            grid[grid.RowSel, grid.ColSel] = penToFix.Name;
                        }
                    }
                    // Integer fields are compared first and change the pen only when the value
                    // really differs. For example, with Days 40, input "41" updates the pen,
                    // stamps dateString and leaves "41" in the cell. Input "4x", or an empty cell,
                    // makes Convert.ToInt32 throw, and the catch writes "40" back.
                    if (colName == LanguageHolder.Instance.Pen_Properties_Days_GridName)
                    {
                        try
                        {
                            if (penToFix.Days != Convert.ToInt32(userInput))
                            {
                                this.SetPenDataHasChanged(true);
                                penToFix.Days = Convert.ToInt32(userInput);
                                penToFix.IsModified = true;
                                penToFix.TimeStamp = dateString;
                            }
                        }
                        catch (Exception ex)
                        {
                            grid[grid.RowSel, grid.ColSel] = penToFix.Days.ToString();
                        }

                    }
                    // Weight is parsed with GeneralFunctions.ConvertStringToDouble. If parsing
                    // throws, the old weight is written back as text. An equal parsed value
                    // changes nothing and leaves the typed text in the cell.
                    if (colName == LanguageHolder.Instance.Pen_Properties_Weight_GridName)
                    {
                        try
                        {
                            if (penToFix.Weight != GeneralFunctions.ConvertStringToDouble(userInput))
                            {
                                this.SetPenDataHasChanged(true);
                                penToFix.Weight = GeneralFunctions.ConvertStringToDouble(userInput);
                                penToFix.IsModified = true;
                                penToFix.TimeStamp = dateString;
                            }
                        }
                        catch (Exception ex)
                        {
                            grid[grid.RowSel, grid.ColSel] = penToFix.Weight.ToString();
                        }
                    }
                    // NoOfSows follows the same integer rule. Any value that Convert.ToInt32
                    // accepts is stored, including zero and negative numbers.
                    if (colName == LanguageHolder.Instance.Pen_Properties_NoOfSows_GridName)
                    {
                        try
                        {
                            if (penToFix.NoOfSows != Convert.ToInt32(userInput))
                            {
                                this.SetPenDataHasChanged(true);
                                penToFix.NoOfSows = Convert.ToInt32(userInput);
                                penToFix.IsModified = true;
                                penToFix.TimeStamp = dateString;
                            }
                        }
                        catch (Exception ex)
                        {
                            grid[grid.RowSel, grid.ColSel] = penToFix.NoOfSows.ToString();
                        }
                    }
                    // NoOfPigs uses the same compare, convert and restore steps as Days.
                    if (colName == LanguageHolder.Instance.Pen_Properties_NoOfPigs_GridName)
                    {
                        try
                        {
                            if (penToFix.NoOfPigs != Convert.ToInt32(userInput))
                            {
                                this.SetPenDataHasChanged(true);
                                penToFix.NoOfPigs = Convert.ToInt32(userInput);
                                penToFix.IsModified = true;
                                penToFix.TimeStamp = dateString;
                            }
                        }
                        catch (Exception ex)
                        {
                            grid[grid.RowSel, grid.ColSel] = penToFix.NoOfPigs.ToString();
                        }

                    }
                    // Mixture cannot be edited here, so the stored value is written back as text.
                    if (colName == LanguageHolder.Instance.Pen_Properties_Mixture_GridName)
                    {
                        grid[grid.RowSel, grid.ColSel] = penToFix.Mixture.ToString();                        
                    }
                    // Deviation takes exactly one character. Convert.ToChar throws on an empty
                    // string or on input longer than one character, and the catch then restores
                    // the old character. For example, "B" is accepted and "AB" is rejected.
                    if (colName == LanguageHolder.Instance.Pen_Properties_Deviation_GridName)
                    {
                        try
                        {
                            if (penToFix.Deviation != Convert.ToChar(userInput))
                            {
                                this.SetPenDataHasChanged(true);
                                penToFix.Deviation = Convert.ToChar(userInput);
                                penToFix.IsModified = true;
                                penToFix.TimeStamp = dateString;
                            }
                        }
                        catch (Exception ex)
                        {
                            grid[grid.RowSel, grid.ColSel] = penToFix.Deviation.ToString();
                        }
                    }
                    // DeviationDays, and DeviationPercent after it, are integers handled the same
                    // way as Days.
                    if (colName == LanguageHolder.Instance.Pen_Properties_DeviationDays_GridName)
                    {
                        try
                        {
                            if (penToFix.DeviationDays != Convert.ToInt32(userInput))
                            {
                                this.SetPenDataHasChanged(true);
                                penToFix.DeviationDays = Convert.ToInt32(userInput);
                                penToFix.IsModified = true;
                                penToFix.TimeStamp = dateString;
                            }
                        }
                        catch (Exception ex)
                        {
                            grid[grid.RowSel, grid.ColSel] = penToFix.DeviationDays.ToString();
                        }
                    }
                    if (colName == LanguageHolder.Instance.Pen_Properties_DeviationPercent_GridName)
                    {
                        try
                        {
                            if (penToFix.DeviationPercent != Convert.ToInt32(userInput))
                            {
                                this.SetPenDataHasChanged(true);
                                penToFix.DeviationPercent = Convert.ToInt32(userInput);
                                penToFix.IsModified = true;
                                penToFix.TimeStamp = dateString;
                            }
                        }
                        catch (Exception ex)
                        {
                            grid[grid.RowSel, grid.ColSel] = penToFix.DeviationPercent.ToString();
                        }
                    }
                    // DistributionQuantityKg, PercentOfMaxDailyQuantity, PenDays and Summation are
                    // all read-only in this handler and are reset to the pen's stored value.
                    if (colName == LanguageHolder.Instance.Pen_Properties_DistributionQuantityKg_GridName)
                    {
                        grid[grid.RowSel, grid.ColSel] = penToFix.DistributionQuantityKg.ToString();
                    }
                    if (colName == LanguageHolder.Instance.Pen_Properties_PercentOfMaxDailyQuantity_GridName)
                    {
                        grid[grid.RowSel, grid.ColSel] = penToFix.PercentOfMaxDailyQuantity.ToString();
                    }
                    if (colName == LanguageHolder.Instance.Pen_Properties_PenDays_GridName)
                    {
                        grid[grid.RowSel, grid.ColSel] = penToFix.PenDays.ToString();
                    }
                    if (colName == LanguageHolder.Instance.Pen_Properties_Summation_GridName)
                    {
                        grid[grid.RowSel, grid.ColSel] = penToFix.Summation.ToString();
                    }
                    // FixedQuantity uses the same double parsing as Weight. On failure,
                    // Convert.ToString writes the old value back.
                    if (colName == LanguageHolder.Instance.Pen_Properties_FixedQuantity_GridName)
                    {
                        try
                        {
                            if (penToFix.FixedQuantity != GeneralFunctions.ConvertStringToDouble(userInput))
                            {
                                this.SetPenDataHasChanged(true);
                                penToFix.FixedQuantity = GeneralFunctions.ConvertStringToDouble(userInput);
                                penToFix.IsModified = true;
                                penToFix.TimeStamp = dateString;

                            }
                        }
                        catch (Exception ex)
                        {
                            grid[grid.RowSel, grid.ColSel] = Convert.ToString(penToFix.FixedQuantity);
                        }
                    }
                    // TimeStamp cannot be typed over. It changes only when another field is
                    // edited, and then it takes dateString.
                    if (colName == LanguageHolder.Instance.Pen_Properties_TimeStamp_GridName)
                    {
                        grid[grid.RowSel, grid.ColSel] = penToFix.TimeStamp.ToString();
                    }
                    // ValveStatus stores any integer the input converts to, following the Days
                    // pattern.
                    if (colName == LanguageHolder.Instance.Pen_Properties_ValveStatus_GridName)
                    {
                        try
                        {
                            if (penToFix.ValveStatus != Convert.ToInt32(userInput))
                            {
                                this.SetPenDataHasChanged(true);
                                penToFix.ValveStatus = Convert.ToInt32(userInput);
                                penToFix.IsModified = true;
                                penToFix.TimeStamp = dateString;
                            }
                        }
                        catch (Exception ex)
                        {
                            grid[grid.RowSel, grid.ColSel] = penToFix.ValveStatus.ToString();
                        }

                    }
                    // MultiphaseMixture is read-only and is already a string, so it is written
                    // back without a ToString call.
                    if (colName == LanguageHolder.Instance.Pen_Properties_MultiphaseMixture_GridName)
                    {
                        grid[grid.RowSel, grid.ColSel] = penToFix.MultiphaseMixture;
                    }
                    // SectionId is read-only, so typing here cannot move a pen to another section.
                    if (colName == LanguageHolder.Instance.Pen_Properties_SectionId_GridName)
                    {
                        grid[grid.RowSel, grid.ColSel] = penToFix.SectionId.ToString();
                    }
                    // CurveId, and GroupId after it, use the same integer compare, convert and
                    // restore steps as Days.
                    if (colName == LanguageHolder.Instance.Pen_Properties_CurveId_GridName)
                    {
                        try
                        {
                            if (penToFix.CurveId != Convert.ToInt32(userInput))
                            {
                                this.SetPenDataHasChanged(true);
                                penToFix.CurveId = Convert.ToInt32(userInput);
                                penToFix.IsModified = true;
                                penToFix.TimeStamp = dateString;
                            }
                        }
                        catch (Exception ex)
                        {
                            grid[grid.RowSel, grid.ColSel] = penToFix.CurveId.ToString();
                        }
                    }
                    if (colName == LanguageHolder.Instance.Pen_Properties_GroupId_GridName)
                    {
                        try
                        {
                            if (penToFix.GroupId != Convert.ToInt32(userInput))
                            {
                                this.SetPenDataHasChanged(true);
                                penToFix.GroupId = Convert.ToInt32(userInput);
                                penToFix.IsModified = true;
                                penToFix.TimeStamp = dateString;
                            }

                        }
                        catch (Exception ex)
                        {
                            grid[grid.RowSel, grid.ColSel] = penToFix.GroupId.ToString();
                        }
                    }
                    //@fix attempt
                    eventIsOn = true;
                }
                catch (Exception ex1)
                {
                    // Any exception not caught by a field's own try, such as a failed GridKey cast
                    // or a missing pen, ends up here and puts the method name in the title bar.
                    this.Text = "Grid_CellChanged";
                }
            }
        }



        /// <summary>
        /// When the user changes the grid orientation, there will be all kind of events that interfers with this change. I know this is bad, but in a 3rd version this will maybe be updated.
        /// So i need to turn off these events temporary, while changing the grid.
        /// </summary>
        private void TurnGrid()
        {
            //fix attempt
            eventIsOn = false;

            // The keyboard is hidden first, which restores the full grid height before ShowData
            // lays the grid out again.
            this.ChangeGridSizeAndShowKeyboard(false);
            // Flipping the flag and calling ShowData rebuilds the whole grid in the other layout.
            // ShowData already ends with eventIsOn true, and this method sets it true again
            // afterwards.
            if (currentGridOrientation)
            {
                currentGridOrientation = false;
                ShowData(currentSection);
            }
            else // !gridorientation
            {
                currentGridOrientation = true;
                ShowData(currentSection);
            }
            //fix attempt
            eventIsOn = true;
        }

        /// <summary>
        /// The programs always opens with the first section. If this section is empty (Eg. if the ObdeNix for some reason has restarted and lost all its pens)
        /// then you won't have any Pen-data in the section. So this method changes the current section to one where there are Pens. 
        /// If there isent any pens, then both I and the user onlly gets a blank window with a Error-message in it.
        /// </summary>
        private void CheckCurrentSection()
        {
            // currentSection is kept only if it appears among PenHolder's section ids. For
            // example, a restored section 7 with ids 2, 3 and 5 switches to 2, the first id in the
            // list. With no ids at all it becomes 0 and the error overlay is shown.
            ArrayList sectionIds = PenHolder.Instance.GetSectionIds();
            bool keepCurrentSection = false;
            foreach (int id in sectionIds)
            {
                if (currentSection == id)
                {
                    keepCurrentSection = true;
                    break;
                }
            }
            if (keepCurrentSection == false)
            {
                if (sectionIds.Count > 0)
                {
                    currentSection = (int)sectionIds[0];
                    return;
                }
                else
                {
                    // Section 0 is used when no section exists. The constructor still calls
                    // ShowData with it afterwards, and the grid is drawn behind the blanket label.
                    currentSection = 0;
                    labelPenError.Text = LanguageHolder.Instance.PenGrid_PenError_Label;
                    // Both Enabled and BringToFront are needed here, because both labels start
                    // disabled. The blanket must sit above the grid, and the error label above the
                    // blanket.
                    this.labelBlanket.Enabled = true;
                    labelBlanket.BringToFront();
                    this.labelPenError.Enabled = true;
                    labelPenError.BringToFront();
                    
                    // Only the section item, the profile submenu and the grid are disabled. The
                    // other File menu items keep their current state.
                    this.menuItemSection.Enabled = false;
                    this.menuItemProfiles.Enabled = false;
                    this.grid.Enabled = false;
                    
                    return;
                }
            }
        }



        /// <summary>
        /// From version 1.0.038 and forth, I have to be able to change the size of the grid, so the user can see the keyboard and still use the grid. So when the keyboard
        /// shows, I change the grid's size, and when hide, I change back.. I know that this isnt the most flexible, but the goal has always been to have a simple grid
        /// </summary>
        /// <param name="showKeyboard"></param>
        private void ChangeGridSizeAndShowKeyboard(bool showKeyboard)
        {
            // Only the Enabled state is set here. The height change happens in
            // keyboard_EnabledChanged, which runs when the input panel reports the change.
            this.keyboard.Enabled = showKeyboard;
        }


        //This provides support to hide/show and keyboard while in the grid.
        private void keyboard_EnabledChanged(object sender, EventArgs e)
        {
            // The height switches between 268, the designer height of the grid, and 188, which
            // frees 80 pixels at the bottom while the keyboard is shown. The comparison skips
            // setting Height when it already has the wanted value.
            if (this.keyboard.Enabled)
            {
                if(grid.Height != 188)
                    grid.Height = 188;
            }
            else
            {
                if (grid.Height != 268)
                    grid.Height = 268;
            }
        }

        /// <summary>
        /// Called from the constructor with the saved flag and from Grid_CellChanged with true. It
        /// is public, so code outside this form can change the flag as well.
        /// </summary>
        public void SetPenDataHasChanged(bool changeOrNot)
        {
            this.menuItemSendPenData.Enabled = changeOrNot;
            this.menuItemUndo.Enabled = changeOrNot;
            this.penDataHasChanged = changeOrNot;
        }


        /// <summary>
        /// Read-only access to the section that is currently shown.
        /// </summary>
        public int CurrentSection { get { return currentSection; } }

        /// <summary>
        /// Profile ids 1 to 5 map to the five fixed menu items, and any other id renames nothing.
        /// RemoveFlags runs in every case, so callers must set the check mark and the title again
        /// afterwards.
        /// </summary>
        public void SetProfileNameOnMenu(int profileId, string newName)
        {
            switch (profileId)
            {
                case 1:
                    this.menuItemProfile1.Text = newName;
                    break;
                case 2:
                    this.menuItemProfile2.Text = newName;
                    break;
                case 3:
                    this.menuItemProfile3.Text = newName;
                    break;
                case 4:
                    this.menuItemProfile4.Text = newName;
                    break;

                case 5:
                    this.menuItemProfile5.Text = newName;
                    break;
            }
            RemoveFlags();
        }

        /// <summary>
        /// Unchecks all five profile items and resets the title to the headline alone, dropping any
        /// profile name suffix.
        /// </summary>
        public void RemoveFlags()
        {
            this.menuItemProfile1.Checked = false;
            this.menuItemProfile2.Checked = false;
            this.menuItemProfile3.Checked = false;
            this.menuItemProfile4.Checked = false;
            this.menuItemProfile5.Checked = false;
            this.Text = LanguageHolder.Instance.PenGrid_HeadLine;
        }

        /// <summary>
        /// Checks one profile item and unchecks the other four. An id outside 1 to 5 changes
        /// nothing, so the previous marks stay as they were.
        /// </summary>
        private void SetMenuItemsChecked(int trueFlag)
        {
            switch (trueFlag)
            {
                case 1:
                    this.menuItemProfile1.Checked = true;
                    this.menuItemProfile2.Checked = false;
                    this.menuItemProfile3.Checked = false;
                    this.menuItemProfile4.Checked = false;
                    this.menuItemProfile5.Checked = false;
                    break;
                case 2:
                    this.menuItemProfile1.Checked = false;
                    this.menuItemProfile2.Checked = true;
                    this.menuItemProfile3.Checked = false;
                    this.menuItemProfile4.Checked = false;
                    this.menuItemProfile5.Checked = false;
                    break;
                case 3:
                    this.menuItemProfile1.Checked = false;
                    this.menuItemProfile2.Checked = false;
                    this.menuItemProfile3.Checked = true;
                    this.menuItemProfile4.Checked = false;
                    this.menuItemProfile5.Checked = false;
                    break;
                case 4:
                    this.menuItemProfile1.Checked = false;
                    this.menuItemProfile2.Checked = false;
                    this.menuItemProfile3.Checked = false;
                    this.menuItemProfile4.Checked = true;
                    this.menuItemProfile5.Checked = false;
                    break;
                case 5:
                    this.menuItemProfile1.Checked = false;
                    this.menuItemProfile2.Checked = false;
                    this.menuItemProfile3.Checked = false;
                    this.menuItemProfile4.Checked = false;
                    this.menuItemProfile5.Checked = true;
                    break;
            }
        }

        
        /// <summary>
        /// Hides the keyboard, loads profile 1 from ProfileHolder, sets the title, redraws the
        /// current section with that profile's columns and moves the check mark. A name shorter
        /// than 9 characters appears in full. For example, "Finishers" has 9 characters and becomes
        /// "Finishe...".
        /// </summary>
        private void Profile1_Click(object sender, EventArgs e)
        {
            //fix attempt
            eventIsOn = false;

            ChangeGridSizeAndShowKeyboard(false);

            currentProfileSetting = ProfileHolder.Instance.GetProfileSetting(1);
            //Sets the header of the program.
            if (currentProfileSetting.ProfileName.Length < 9)
            {
                this.Text = LanguageHolder.Instance.PenGrid_HeadLine + "-" + currentProfileSetting.ProfileName;
            }
            else
            {
                // Substring(0, 7) cannot run past the end here, because this branch only runs for
                // names of 9 characters or more.
                string shortProfileName = currentProfileSetting.ProfileName.Substring(0, 7);
                this.Text = (LanguageHolder.Instance.PenGrid_HeadLine + "-" + shortProfileName) + "...";
            }
            ShowData(currentSection);
            // The check mark follows the ProfileId of the loaded setting rather than the clicked
            // item. It lands on item 1 only when GetProfileSetting(1) returns a setting whose id
            // is 1.
            SetMenuItemsChecked(currentProfileSetting.ProfileId);

            //fix attempt
            eventIsOn = true;
        }

        /// <summary>
        /// Same steps as Profile1_Click, using profile 2. The five handlers differ only in the id
        /// they pass to GetProfileSetting.
        /// </summary>
        private void Profile2_Click(object sender, EventArgs e)
        {
            //fix attempt
            eventIsOn = false;

            ChangeGridSizeAndShowKeyboard(false);

            currentProfileSetting = ProfileHolder.Instance.GetProfileSetting(2);
            //Sets the header of the program.
            if (currentProfileSetting.ProfileName.Length < 9)
            {
                this.Text = LanguageHolder.Instance.PenGrid_HeadLine + "-" + currentProfileSetting.ProfileName;
            }
            else
            {
                string shortProfileName = currentProfileSetting.ProfileName.Substring(0, 7);
                this.Text = (LanguageHolder.Instance.PenGrid_HeadLine + "-" + shortProfileName) + "...";
            }
            ShowData(currentSection);
            SetMenuItemsChecked(currentProfileSetting.ProfileId);

            //fix attempt
            eventIsOn = true;
        }

        /// <summary>
        /// Profile 3, with the same title rule and order of steps as Profile1_Click.
        /// </summary>
        private void Profile3_Click(object sender, EventArgs e)
        {
            //fix attempt
            eventIsOn = false;

            ChangeGridSizeAndShowKeyboard(false);

            currentProfileSetting = ProfileHolder.Instance.GetProfileSetting(3);
            //Sets the header of the program.
            if (currentProfileSetting.ProfileName.Length <9)
            {
                this.Text = LanguageHolder.Instance.PenGrid_HeadLine + "-" + currentProfileSetting.ProfileName;
            }
            else
            {
                string shortProfileName = currentProfileSetting.ProfileName.Substring(0, 7);
                this.Text = (LanguageHolder.Instance.PenGrid_HeadLine + "-" + shortProfileName) + "...";
            }
            ShowData(currentSection);
            SetMenuItemsChecked(currentProfileSetting.ProfileId);

            //fix attempt
            eventIsOn = true;
        }

        /// <summary>
        /// Profile 4, with the same title rule and order of steps as Profile1_Click.
        /// </summary>
        private void Profile4_Click(object sender, EventArgs e)
        {
            //fix attempt
            eventIsOn = false;

            ChangeGridSizeAndShowKeyboard(false);

            currentProfileSetting = ProfileHolder.Instance.GetProfileSetting(4);
            //Sets the header of the program.
            if (currentProfileSetting.ProfileName.Length < 9)
            {
                this.Text = LanguageHolder.Instance.PenGrid_HeadLine +"-" +currentProfileSetting.ProfileName;
            }
            else
            {
                string shortProfileName = currentProfileSetting.ProfileName.Substring(0, 7);
                this.Text = (LanguageHolder.Instance.PenGrid_HeadLine + "-" + shortProfileName) + "...";
            }
            ShowData(currentSection);
            SetMenuItemsChecked(currentProfileSetting.ProfileId);

            //fix attempt
            eventIsOn = true;
        }

        /// <summary>
        /// Profile 5, with the same title rule and order of steps as Profile1_Click.
        /// </summary>
        private void Profile5_Click(object sender, EventArgs e)
        {
            //fix attempt
            eventIsOn = false;

            ChangeGridSizeAndShowKeyboard(false);

            currentProfileSetting = ProfileHolder.Instance.GetProfileSetting(5);
            //Sets the header of the program.
            if (currentProfileSetting.ProfileName.Length < 9)
            {
                this.Text = LanguageHolder.Instance.PenGrid_HeadLine + "-" + currentProfileSetting.ProfileName;
            }
            else
            {
                string shortProfileName = currentProfileSetting.ProfileName.Substring(0, 7);
                this.Text = (LanguageHolder.Instance.PenGrid_HeadLine + "-" + shortProfileName) + "...";
            }
            ShowData(currentSection);
            SetMenuItemsChecked(currentProfileSetting.ProfileId);

            //fix attempt
            eventIsOn = true;
        }


        /// <summary>
        /// If the user wants to change one or the settings in a profile, he/she can click "EditProfiles".
        /// </summary>
        private void ProfilesMenu_Click(object sender, EventArgs e)
        {
            //fix attempt
            eventIsOn = false;

            // The keyboard is hidden and the wait cursor shown before the modal ProfileForm opens.
            // ProfileForm receives this form and the current profile setting, and ShowDialog
            // blocks until it closes.
            ChangeGridSizeAndShowKeyboard(false);

            Cursor.Current = Cursors.WaitCursor;
            ProfileForm pf = new ProfileForm(this, currentProfileSetting);
            pf.ShowDialog();
            Cursor.Current = Cursors.Default;

            //fix attempt
            eventIsOn = true;
        }

        /// <summary>
        /// Takes care of the Section. For every pen there belongs a section on every animal farm in ObdeNix. The section then
        /// tells, when and for how long the pen will recieve food. See infolink for more info on section. 
        /// </summary>
        private void SectionMenu_Click(object sender, EventArgs e)
        {

            //fix attempt
            eventIsOn = false;

            // SectionChoice receives this form and the section shown now. This method does not
            // call ShowData after the dialog closes, so a new section appears only when something
            // calls ShowData, which also updates currentSection.
            ChangeGridSizeAndShowKeyboard(false);

            Cursor.Current = Cursors.WaitCursor;
            SectionChoice sc = new SectionChoice(this, currentSection);
            sc.ShowDialog();

            Cursor.Current = Cursors.Default;

            //fix attempt
            eventIsOn = true;
        }

        /// <summary>
        /// This method is for closing the grid-window. I might change this to a complete shutdown of the entire
        /// programme, when the user hits the "Close"-button, since I allready have a corner cross where the user can return.
        /// </summary>
        private void CloseMenuItem_Click(object sender, EventArgs e)
        {
            //fix attempt
            eventIsOn = false;

            // Altered pen data is saved first, and then the section, profile id and orientation
            // are passed to SaveSettings. The constructor reads section, profile and orientation
            // from XmlHolder at the next start.
            ChangeGridSizeAndShowKeyboard(false);

            Cursor.Current = Cursors.WaitCursor;
            XmlHolder.Instance.SaveAlteredData();
            XmlHolder.Instance.SaveSettings(currentSection, currentProfileSetting.ProfileId, currentGridOrientation);

            // The statements after Close still run on this instance, so the login form becomes
            // visible again and eventIsOn is set even after the grid has closed.
            this.Close();
            this.gridOwner.Visible = true;

            //fix attempt
            eventIsOn = true;
        }

        /// <summary>
        /// DeadPigForm receives the section and currentChosenPenUId. That value comes from the last
        /// GridCell_Click or, after a redraw, from ShowData's selection check.
        /// </summary>
        private void DeadPig_Click(object sender, EventArgs e)
        {
            //fix attempt
            eventIsOn = false;

            ChangeGridSizeAndShowKeyboard(false);

            Cursor.Current = Cursors.WaitCursor;
            DeadPigForm dpf = new DeadPigForm(this, this.currentSection, this.currentChosenPenUId);
            dpf.ShowDialog();

            Cursor.Current = Cursors.Default;

            //fix attempt
            eventIsOn = true;
        }

        /// <summary>
        /// Same pattern as DeadPig_Click: hide the keyboard, show the wait cursor, open a modal
        /// dialog with the section and the active pen's UID, then restore the default cursor.
        /// </summary>
        private void MovePig_Click(object sender, EventArgs e)
        {
            //fix attempt
            eventIsOn = false;

            ChangeGridSizeAndShowKeyboard(false);

            Cursor.Current = Cursors.WaitCursor;
            MovePigForm mpf = new MovePigForm(this, this.currentSection, this.currentChosenPenUId);
            mpf.ShowDialog();

            Cursor.Current = Cursors.Default;

            //fix attempt
            eventIsOn = true;
        }

        /// <summary>
        /// The empty catch swallows any exception from building or showing the dialog. The cursor
        /// reset and eventIsOn = true are then skipped, so cell edits stay ignored until the next
        /// mouse down on the grid.
        /// </summary>
        private void MoveSow_Click(object sender, EventArgs e)
        {
            try
            {
                //fix attempt
                eventIsOn = false;

                ChangeGridSizeAndShowKeyboard(false);

                Cursor.Current = Cursors.WaitCursor;
                MoveSowForm msf = new MoveSowForm(this, this.currentSection, this.currentChosenPenUId);
                msf.ShowDialog();

                //When the form is done I can set back the cursor.
                Cursor.Current = Cursors.Default;


                //fix attempt
                eventIsOn = true;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// AddSowForm gets the same section and active-pen arguments as MoveSowForm. An exception
        /// here is also swallowed and skips the last two statements.
        /// </summary>
        private void AddSow_Click(object sender, EventArgs e)
        {
            try
            {
                //fix attempt
                eventIsOn = false;

                ChangeGridSizeAndShowKeyboard(false);

                Cursor.Current = Cursors.WaitCursor;
                AddSowForm asf = new AddSowForm(this, this.currentSection, this.currentChosenPenUId);
                asf.ShowDialog();

                Cursor.Current = Cursors.Default;

                //fix attempt
                eventIsOn = true;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// DeleteSowForm follows the same pattern and the same empty-catch behaviour as
        /// MoveSow_Click and AddSow_Click.
        /// </summary>
        private void DeleteSow_Click(object sender, EventArgs e)
        {
            try
            {
                //fix attempt
                eventIsOn = false;

                ChangeGridSizeAndShowKeyboard(false);

                Cursor.Current = Cursors.WaitCursor;
                DeleteSowForm dsf = new DeleteSowForm(this, this.currentSection, this.currentChosenPenUId);
                dsf.ShowDialog();

                Cursor.Current = Cursors.Default;

                //fix attempt
                eventIsOn = true;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// FindSowForm is created with no arguments, so unlike the other sow dialogs it gets
        /// neither the section nor the active pen.
        /// </summary>
        private void FindSow_Click(object sender, EventArgs e)
        {
            //fix attempt
            eventIsOn = false;

            ChangeGridSizeAndShowKeyboard(false);

            Cursor.Current = Cursors.WaitCursor;
            FindSowForm fsf = new FindSowForm();
            fsf.ShowDialog();

            Cursor.Current = Cursors.Default;

            //fix attempt
            eventIsOn = true;
        }

        /// <summary>
        /// Reachable only while the menu item is enabled, which means after
        /// SetPenDataHasChanged(true). SendPenData receives this form.
        /// </summary>
        private void MenuItemSendPenData_Click(object sender, EventArgs e)
        {
            //fix attempt
            eventIsOn = false;

            ChangeGridSizeAndShowKeyboard(false);

            Cursor.Current = Cursors.WaitCursor;
            SendPenData spf = new SendPenData(this);
            spf.ShowDialog();

            Cursor.Current = Cursors.Default;

            //fix attempt
            eventIsOn = true;
        }

        /// <summary>
        /// PenRollback is opened with this form. SetPenDataHasChanged enables and disables the Undo
        /// item together with the send item.
        /// </summary>
        private void UndoMenu_Click(object sender, EventArgs e)
        {
            //fix attempt
            eventIsOn = false;

            ChangeGridSizeAndShowKeyboard(false);

            Cursor.Current = Cursors.WaitCursor;
            PenRollback dpf = new PenRollback(this);
            dpf.ShowDialog();

            Cursor.Current = Cursors.Default;

            //fix attempt
            eventIsOn = true;
        }

        


        /// <summary>
        /// This runs on MouseDown, before the grid moves its selection. It therefore takes the
        /// pen from the cell under the click, not from RowSel and ColSel.
        /// </summary>
        private void GridCell_Click(object sender, MouseEventArgs e)
        {
            //fix attempt
            eventIsOn = false;
            //This method is for the fixed cell, the cell which turns the grid. If the user clicks the
            //grid and then chooses another cell, I show or hide the keyboard
            try
            {
                // The turn area runs from the top-left corner to column 0's width and one default
                // row height. For example, with column 0 at 45 and a DefaultSize of 20, a click at
                // (30, 10) turns the grid. The same click then also reaches the outer else branch
                // below, because X is not past column 0.
                if ((e.X <= this.grid.Cols[0].Width) && (e.Y <= this.grid.Rows.DefaultSize))
                {
                    // After TurnGrid the next check fails, because X lies inside column 0, so the
                    // else branch hides the keyboard again.
                    TurnGrid();
                }
                //This is somewhat primitive, but I need to get chat the user havn't clicked outside the table.
                if ( (e.X > this.grid.Cols[0].Width) && (e.Y <= (this.grid.Rows.DefaultSize * this.grid.Rows.Count)) )
                {
                    // The right edge of the table is the sum of all column widths, column 0
                    // included. For example, widths of 45, 60 and 70 give 175, so a click at X 200
                    // lies past the last column and hides the keyboard.
                    int tableWidth = 0;

                    //I'm forced to calculate the width of the grid, beacuse the size of the grid can change. I cannot simply have the width fixed...
                    foreach (C1.Win.C1FlexGrid.Column c in grid.Cols)
                    {
                        tableWidth += c.Width;
                    }

                    //But if the user clicked inside the grid, but not inside the cell with the "turn"-button,
                    //then I want the keyboard to show.
                    if ( (e.X <= tableWidth) && (e.Y > this.grid.Rows.DefaultSize))
                    {
                        // A click on a data cell shows the keyboard, and keyboard_EnabledChanged
                        // then shrinks the grid to 188 pixels.
                        this.ChangeGridSizeAndShowKeyboard(true);

                        // The pen under the click becomes the active pen. The Dead
                        // Pig, Move Pig and Sow dialogs receive its UID.
                        HitTestInfo hit = grid.HitTest(e.X, e.Y);
                        if (currentGridOrientation)
                        {
                            // The cast needs the key cell of the clicked row or column to hold a
                            // GridKey.
                            Row penRow = grid.Rows[hit.Row];
                            // In horizontal mode the pen's key is in column 0 of the clicked row.
                            currentChosenPenUId = ((GridKey)grid.GetData(penRow.Index, 0)).UID;
                        }
                        else
                        {
                            // In vertical mode the pen column is the clicked column.
                            Column penColumn = grid.Cols[hit.Column];
                            // In vertical mode the key sits in row 0 of the clicked column.
                            currentChosenPenUId = ((GridKey)grid.GetData(0, penColumn.Index)).UID;
                        }

                    }
                    else //dvs, så kunne brugeren ikke validere sin input, eller også har han bare klikket udenfor gridden og tastaturet uden særligt grund... Im not quite sure.
                    {//But this atleast solves the problem of the keyboard not disappearing, when the user clicks on a grid with m or more columns at the right side of the table.
                        // Reached when the click lands right of the last column or within the
                        // header row's height, so the keyboard is hidden.
                        this.ChangeGridSizeAndShowKeyboard(false);
                    }
                }
                else //Brugeren har klikket et sted, som ikke indikere at han vil redigere i den aktuelle celle.
                {
                    // Covers clicks in column 0 and clicks below the rows, where the row area is
                    // measured as Rows.Count times Rows.DefaultSize.
                    this.ChangeGridSizeAndShowKeyboard(false);
                }
            }
            catch (Exception exc) { this.Text = "GridCell_Click"; }
            //fix attempt
            eventIsOn = true;
        }

    }
}
