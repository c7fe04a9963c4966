/*
 * Lets the user move one sow out of a given pen into another pen, chosen by pen id and PC id, then
 * tells the owning PenGrid that pen data changed. The constructor loads the source pen from
 * PenHolder, sets the localized texts and fills the sow list through showSows. Typing a pen id
 * refills the PC-id combo with that pen's PC ids. The move button resolves and checks the target
 * pen, rewrites the sow's pen and node, adjusts both pens' sow counters, appends a PenLog entry
 * and rebuilds the list. Closing hides the input panel and asks the grid to redraw.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Pen = Model.Pen;
using Microsoft.WindowsCE.Forms;
using Model;

namespace GalroRen
{
	/// <summary>
	/// Form for moving a sow from the current pen to another pen.
	/// </summary>
	public class MoveSowForm : System.Windows.Forms.Form
    {
        private ListBox listBoxSows;
        private TextBox textBoxNewPenId;
        private Button buttonMoveSow;
        private Label labelSowsInPen;
        private Label labelError;
        private MainMenu mainMenu;
        private MenuItem menuItemClose;
        private InputPanel keyboard;
        /// <summary>
        /// Sows last read for the source pen, including ones marked DELETE; only the ids of the
        /// others are shown in listBoxSows.
        /// </summary>
        private ArrayList sowsInPen;
        /// <summary>
        /// Grid that opened this form; it is notified after a move and redrawn on close.
        /// </summary>
        private PenGrid gridOwner;
        private Label labelMoveSow;
        private Label labelPcid;
        private Label labelPen;
        private ComboBox cbMoveToPcid;
        /// <summary>
        /// Source pen, looked up once by its UID; its counter, timestamp and modified flag are
        /// changed in place on each move.
        /// </summary>
        private Pen currentPen;
        private int currentSectionInGrid = 0;
        


            

		/// <summary>
		/// The pen is loaded before the labels are set and showSows runs, since both read its Id
		/// and NodeId; InitializeComponent must run before any control text is assigned, because it
		/// creates the controls.
		/// </summary>
		public MoveSowForm(PenGrid owner, int currentSection, int penUID)
		{
			gridOwner = owner;
            this.currentSectionInGrid = currentSection;
            this.currentPen = PenHolder.Instance.GetPen(penUID);
			InitializeComponent();
            this.Text = LanguageHolder.Instance.SowForms_HeadLineMove;
            this.labelPen.Text = LanguageHolder.Instance.SowForms_Pen_Label + ": " + this.currentPen.Id;
            this.labelPcid.Text = LanguageHolder.Instance.SowForms_PcId_Label + ": " + this.currentPen.NodeId;
            this.labelSowsInPen.Text = LanguageHolder.Instance.SowForms_SowsInPen_Label;
            this.labelMoveSow.Text = LanguageHolder.Instance.SowForms_MoveSow_Label;
            this.textBoxNewPenId.Text = LanguageHolder.Instance.SowForms_PenId_TextBox;
            this.buttonMoveSow.Text = LanguageHolder.Instance.SowForms_MoveSow_Button;
            this.menuItemClose.Text = LanguageHolder.Instance.SowForms_Close_MenuItem;

            // Restores the normal cursor once the form is built.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            this.showSows();
            ArrayList pcIdHeadLine = new ArrayList();
            pcIdHeadLine.Add(LanguageHolder.Instance.SowForms_Select_Pcid_combox);
            // Until a pen id is typed, the combo holds only a localized prompt entry, not a real
            // PC id.
            this.cbMoveToPcid.DataSource = pcIdHeadLine;
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose (disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.listBoxSows = new System.Windows.Forms.ListBox();
            this.buttonMoveSow = new System.Windows.Forms.Button();
            this.labelSowsInPen = new System.Windows.Forms.Label();
            this.textBoxNewPenId = new System.Windows.Forms.TextBox();
            this.keyboard = new Microsoft.WindowsCE.Forms.InputPanel();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemClose = new System.Windows.Forms.MenuItem();
            this.labelError = new System.Windows.Forms.Label();
            this.labelMoveSow = new System.Windows.Forms.Label();
            this.labelPcid = new System.Windows.Forms.Label();
            this.labelPen = new System.Windows.Forms.Label();
            this.cbMoveToPcid = new System.Windows.Forms.ComboBox();
            // 
            // listBoxSows
            // 
            this.listBoxSows.Location = new System.Drawing.Point(8, 64);
            this.listBoxSows.Size = new System.Drawing.Size(104, 82);
            // 
            // buttonMoveSow
            // 
            this.buttonMoveSow.Location = new System.Drawing.Point(128, 128);
            this.buttonMoveSow.Size = new System.Drawing.Size(96, 22);
            this.buttonMoveSow.Click += new System.EventHandler(this.ButtonMoveSow_Click);
            // 
            // labelSowsInPen
            // 
            this.labelSowsInPen.Location = new System.Drawing.Point(8, 48);
            // 
            // textBoxNewPenId
            // 
            this.textBoxNewPenId.Location = new System.Drawing.Point(128, 64);
            this.textBoxNewPenId.MaxLength = 3;
            this.textBoxNewPenId.Size = new System.Drawing.Size(96, 22);
            this.textBoxNewPenId.Text = "";
            this.textBoxNewPenId.GotFocus += new System.EventHandler(this.FocusAchievedNewPenId);
            this.textBoxNewPenId.TextChanged += new System.EventHandler(this.textBoxNewPenId_TextChanged);
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemClose);
            // 
            // menuItemClose
            // 
            this.menuItemClose.Text = "";
            this.menuItemClose.Click += new System.EventHandler(this.MenuItemClose_Click);
            // 
            // labelError
            // 
            this.labelError.Location = new System.Drawing.Point(8, 160);
            this.labelError.Size = new System.Drawing.Size(224, 40);
            // 
            // labelMoveSow
            // 
            this.labelMoveSow.Location = new System.Drawing.Point(128, 48);
            // 
            // labelPcid
            // 
            this.labelPcid.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelPcid.Location = new System.Drawing.Point(104, 16);
            this.labelPcid.Size = new System.Drawing.Size(80, 20);
            // 
            // labelPen
            // 
            this.labelPen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelPen.Location = new System.Drawing.Point(16, 16);
            this.labelPen.Size = new System.Drawing.Size(80, 20);
            // 
            // cbMoveToPcid
            // 
            this.cbMoveToPcid.Location = new System.Drawing.Point(128, 96);
            this.cbMoveToPcid.Size = new System.Drawing.Size(96, 24);
            // 
            // MoveSowForm
            // 
            this.ControlBox = false;
            this.Controls.Add(this.cbMoveToPcid);
            this.Controls.Add(this.labelPcid);
            this.Controls.Add(this.labelPen);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.textBoxNewPenId);
            this.Controls.Add(this.buttonMoveSow);
            this.Controls.Add(this.listBoxSows);
            this.Controls.Add(this.labelSowsInPen);
            this.Controls.Add(this.labelMoveSow);
            this.Menu = this.mainMenu;

        }
        #endregion

        /// <summary>
        /// Rebuilds the list from PenHolder in the order SortSows returns, skipping sows marked
        /// DELETE. It preselects the first entry, so the move button has a selection whenever the
        /// list is non-empty. On an exception the list stays as far as it got and only the input
        /// panel is hidden.
        /// </summary>
        private void showSows()
        {
            try
            {
                this.listBoxSows.Items.Clear();
                this.labelSowsInPen.Text = LanguageHolder.Instance.SowForms_SowsInPen_Label + " " + this.currentPen.Id + " :";
                this.sowsInPen = PenHolder.Instance.GetAllSowsInAPen(this.currentPen.Id, this.currentPen.NodeId);
                

                ArrayList sortedSows = PenHolder.SortSows(this.sowsInPen);
                foreach (Sow sow in sortedSows)
                {
                    if (sow.SowEvent != SOW_EVENT.DELETE)
                    {
                        this.listBoxSows.Items.Add(sow.Id);
                    }
                }

                if (this.listBoxSows.Items.Count > 0)
                {
                    this.listBoxSows.SelectedIndex = 0;
                }
            }
            catch (Exception)
            {
                if (this.keyboard.Enabled)
                {
                    this.keyboard.Enabled = false;
                }
            }
        }
   
        /// <summary>
        /// Any exception lands in the outer catch, which puts the prompt text back. That includes a
        /// pen id that is not a number, or the prompt entry still selected in the combo, since
        /// Convert.ToInt32 then throws. Moving to the same pen id and node, or from or to pen id 0,
        /// does nothing and shows no message.
        /// </summary>
        private void ButtonMoveSow_Click(object sender, EventArgs e)
        {
            try
            {
                Pen penTo = PenHolder.Instance.GetPen(Convert.ToInt32(this.textBoxNewPenId.Text),Convert.ToInt32(this.cbMoveToPcid.SelectedValue));
                // no move check
                if (this.currentPen.Id != penTo.Id || this.currentPen.NodeId != penTo.NodeId)
                {
                    // control if pens are valid
                    if (this.currentPen.Id != 0 && penTo.Id != 0)
                    {
                        
                        // if a pen already holds 50 sows or more dont move
                        ArrayList allPenSows = PenHolder.Instance.GetAllSowsInAPen(penTo.Id, penTo.NodeId); 
                        // Example: a target holding 49 sows accepts the move; one holding 50 shows
                        // the error text instead. The count is of every sow that GetAllSowsInAPen
                        // returns for that pen.
                        if (allPenSows.Count < 50)
                            {
                                this.labelError.Text = "";
                                if (this.listBoxSows.Items.Count > 0)
                                {
                                    // The index is valid here because the list always selects
                                    // index 0 whenever it has items.
                                    string sowId = (string)this.listBoxSows.Items[this.listBoxSows.SelectedIndex];
                                    Sow sowToMove = PenHolder.Instance.GetSow(sowId);
                                    // move sow from pen to pen
                                    sowToMove.PenId = penTo.Id;
                                    sowToMove.NodeId = penTo.NodeId;
                                    // The sow object is changed in place; the UPDATE mark keeps it
                                    // out of the DELETE filter used when lists are built.
                                    sowToMove.SowEvent = SOW_EVENT.UPDATE;    
                                    // One timestamp is shared by both pens and the log entry, so
                                    // all three record the same moment.
                                    string timeStamp = GeneralFunctions.CreateTimeStamp(DateTime.Now);

                                    // decrease oldpen sow counter
                                    if (this.currentPen.NoOfSows > 0)
                                    {
                                        this.currentPen.NoOfSows -= 1;
                                        this.currentPen.TimeStamp = timeStamp;
                                        this.currentPen.IsModified = true;
                                    }
                                    // increase new pen sow counter
                                    if (penTo.NoOfSows < 50)
                                    {
                                        penTo.NoOfSows += 1;
                                        penTo.TimeStamp = timeStamp;
                                        penTo.IsModified = true;
                                    }
                                    // Register sow move
                                    PenLogHolder.Instance.PenLogList.Add(new PenLog(this.currentPen.Id, sowToMove.Id, 0, 0, 0, 0, penTo.Id, penTo.NodeId, this.currentPen.NodeId, timeStamp));
                                    
                                    // Clearing the text box on the next line fires TextChanged,
                                    // which replaces this empty list with the prompt entry again.
                                    this.cbMoveToPcid.DataSource = new ArrayList();
                                    //Reset the textbox for PenId
                                    this.textBoxNewPenId.Text = "";
                                    // rebind listoxes
                                    try
                                    {
                                        // If this rebuild fails, the move itself is already done;
                                        // only the input panel is hidden and the grid is still
                                        // notified below.
                                        this.listBoxSows.Items.Clear();
                                        // Re-reads the source pen after the sow's PenId and NodeId
                                        // were changed above, sorted as in showSows.
                                        this.sowsInPen = PenHolder.Instance.GetAllSowsInAPen(this.currentPen.Id, this.currentPen.NodeId);

                                        foreach (Sow sow in PenHolder.SortSows(this.sowsInPen))
                                        {
                                            if (sow.SowEvent != SOW_EVENT.DELETE)
                                            {
                                                this.listBoxSows.Items.Add(sow.Id);
                                            }
                                        }

                                        if (this.listBoxSows.Items.Count > 0)
                                        {
                                            this.listBoxSows.SelectedIndex = 0;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        if (this.keyboard.Enabled)
                                        {
                                            this.keyboard.Enabled = false;
                                        }   
                                    }
                                    // Flags the grid so it knows pen data changed.
                                    this.gridOwner.SetPenDataHasChanged(true);                          
                                }
                            }
                            else
                            {
                                this.labelError.Text = LanguageHolder.Instance.SowForms_Error_Label_FiftySowsSentence;
                            }
                    }
                }
            }
            catch (Exception)
            {
                this.textBoxNewPenId.Text = LanguageHolder.Instance.SowForms_PenId_TextBox;
                if (this.keyboard.Enabled)
                {
                    this.keyboard.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Entering the box wipes whatever it holds, the prompt text included; a non-empty value
        /// cleared this way resets the combo to the prompt entry through TextChanged.
        /// </summary>
        private void FocusAchievedNewPenId(object sender, EventArgs e)
        {
            this.textBoxNewPenId.Text = "";
            if (!this.keyboard.Enabled)
            {
                this.keyboard.Enabled = true;
            }
        }

        /// <summary>
        /// Shows the wait cursor and hides the input panel before closing; the grid is redrawn only
        /// after Close returns.
        /// </summary>
        private void MenuItemClose_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (this.keyboard.Enabled)
            {
                this.keyboard.Enabled = false;
            }
            this.Close();
            this.gridOwner.updateGrid();
            
        }

        /// <summary>
        /// MaxLength limits the id to three characters. The PC ids of the typed pen are sorted in
        /// place with the default comparer before binding. Text that is not a number throws and is
        /// ignored, so the combo keeps its previous list.
        /// </summary>
        private void textBoxNewPenId_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.textBoxNewPenId.Text.Trim().Length > 0)
                {
                    Int32 penId = Convert.ToInt32(this.textBoxNewPenId.Text);
                    ArrayList pcids = PenHolder.Instance.GetPenPcids(penId);
                    pcids.Sort();
                    this.cbMoveToPcid.DataSource = pcids;
                }
                else
                {
                    ArrayList pcIdHeadLine = new ArrayList();
                    pcIdHeadLine.Add(LanguageHolder.Instance.SowForms_Select_Pcid_combox);
                    this.cbMoveToPcid.DataSource = pcIdHeadLine;
                }
            }
            catch(Exception)
            {
            }        
        }
	}
}
