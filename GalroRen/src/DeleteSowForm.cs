/*
 * Shows the sows of one pen that are not marked deleted, and lets the user mark a selected sow as
 * deleted. The constructor looks up the pen by its UID through PenHolder, fills the localized
 * labels, then calls showSows to fill the list. A delete flags the sow with SOW_EVENT.DELETE,
 * lowers the pen's sow count, adds a CHANGE_OUT pen log entry, refills the list and tells the
 * owning PenGrid that pen data changed. Closing from the menu closes the form and then asks the
 * grid to update.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Model;

namespace GalroRen {
    public class DeleteSowForm : System.Windows.Forms.Form {
        private System.Windows.Forms.ListBox listBoxSows;
        private System.Windows.Forms.Button buttonDeleteSow;
        private System.Windows.Forms.Label labelSowsInPen;
        private System.Windows.Forms.Label labelDeleteSow;
        private System.Windows.Forms.Label labelError;
        private Microsoft.WindowsCE.Forms.InputPanel keyboard;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItemClose;
        /// <summary>
        /// Last result of GetAllSowsInAPen, replaced on every fill. It still holds sows flagged
        /// DELETE, which are filtered out only when the list box is filled.
        /// </summary>
        private ArrayList sowsInPen;
        private System.Windows.Forms.Label labelPcid;
        private System.Windows.Forms.Label labelPen;
        /// <summary>
        /// Grid that opened this form. It gets SetPenDataHasChanged(true) after each delete and
        /// updateGrid when the form closes.
        /// </summary>
        private PenGrid gridOwner;
        private Model.Pen currentPen = null;

        private int currentSectionInGrid = 0;

        public DeleteSowForm(PenGrid owner, int currentSection, int penUID) {
            this.gridOwner = owner;
            this.currentSectionInGrid = currentSection;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The pen must be resolved before the labels and showSows run, since they read its Id
            // and NodeId.
            currentPen = PenHolder.Instance.GetPen(penUID);
            labelPen.Text = LanguageHolder.Instance.SowForms_Pen_Label + ": " + currentPen.Id;
            labelPcid.Text = LanguageHolder.Instance.SowForms_PcId_Label + ": " + currentPen.NodeId;

            Text = LanguageHolder.Instance.SowForms_HeadLineDelete;
            labelSowsInPen.Text = LanguageHolder.Instance.SowForms_SowsInPen_Label;
            labelDeleteSow.Text = LanguageHolder.Instance.SowForms_DeleteSow_Label;
            buttonDeleteSow.Text = LanguageHolder.Instance.SowForms_DeleteSow_Button;
            menuItemClose.Text = LanguageHolder.Instance.SowForms_Close_MenuItem;

            Cursor.Current = Cursors.Default;

            showSows();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }

        /// <summary>
        /// The list box holds sow Id strings, which ButtonDeleteSow_Click casts back to string to
        /// look the sow up again. Deleted sows stay in the pen's data with SowEvent DELETE, so this
        /// filter is what removes them from view.
        /// </summary>
        private void showSows() {
            labelError.Text = "";
            listBoxSows.Items.Clear();
            labelSowsInPen.Text = LanguageHolder.Instance.SowForms_SowsInPen_Label + " " + currentPen.Id + " :";
            sowsInPen = PenHolder.Instance.GetAllSowsInAPen(currentPen.Id, currentPen.NodeId);
            ArrayList sortedSows = PenHolder.SortSows(sowsInPen);
            foreach (Sow sow in sortedSows) {
                if (sow.SowEvent != SOW_EVENT.DELETE) {
                    listBoxSows.Items.Add(sow.Id);
                }
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.listBoxSows = new System.Windows.Forms.ListBox();
            this.buttonDeleteSow = new System.Windows.Forms.Button();
            this.labelSowsInPen = new System.Windows.Forms.Label();
            this.keyboard = new Microsoft.WindowsCE.Forms.InputPanel();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemClose = new System.Windows.Forms.MenuItem();
            this.labelError = new System.Windows.Forms.Label();
            this.labelDeleteSow = new System.Windows.Forms.Label();
            this.labelPcid = new System.Windows.Forms.Label();
            this.labelPen = new System.Windows.Forms.Label();
            // 
            // listBoxSows
            // 
            this.listBoxSows.Location = new System.Drawing.Point(8, 56);
            this.listBoxSows.Size = new System.Drawing.Size(104, 93);
            // 
            // buttonDeleteSow
            // 
            this.buttonDeleteSow.Location = new System.Drawing.Point(128, 56);
            this.buttonDeleteSow.Size = new System.Drawing.Size(96, 22);
            this.buttonDeleteSow.Click += new System.EventHandler(this.ButtonDeleteSow_Click);
            // 
            // labelSowsInPen
            // 
            this.labelSowsInPen.Location = new System.Drawing.Point(8, 40);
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
            this.labelError.Location = new System.Drawing.Point(8, 208);
            this.labelError.Size = new System.Drawing.Size(224, 40);
            // 
            // labelDeleteSow
            // 
            this.labelDeleteSow.Location = new System.Drawing.Point(128, 40);
            // 
            // labelPcid
            // 
            this.labelPcid.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelPcid.Location = new System.Drawing.Point(96, 16);
            this.labelPcid.Size = new System.Drawing.Size(80, 20);
            // 
            // labelPen
            // 
            this.labelPen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelPen.Location = new System.Drawing.Point(8, 16);
            this.labelPen.Size = new System.Drawing.Size(80, 20);
            // 
            // DeleteSowForm
            // 
            this.ControlBox = false;
            this.Controls.Add(this.labelPcid);
            this.Controls.Add(this.labelPen);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.buttonDeleteSow);
            this.Controls.Add(this.listBoxSows);
            this.Controls.Add(this.labelSowsInPen);
            this.Controls.Add(this.labelDeleteSow);
            this.Menu = this.mainMenu;
        }

        /// <summary>
        /// Does nothing unless the list has a selected row. The sow is looked up again by its
        /// listed Id, and its pen is found from the sow's own PenId and NodeId. An empty sow Id or
        /// a pen Id of 0 skips the delete and shows the localized error instead.
        /// </summary>
        private void ButtonDeleteSow_Click(object sender, System.EventArgs e) {
            this.labelError.Text = "";

            if (this.listBoxSows.Items.Count > 0 && this.listBoxSows.SelectedIndex >= 0) {
                string sowIdFromList = (string)this.listBoxSows.Items[this.listBoxSows.SelectedIndex];
                Sow deletableSow = PenHolder.Instance.GetSow(sowIdFromList);
                // This local shadows the currentPen field, so the count change, the log entry and
                // the refill all use the sow's pen.
                Model.Pen currentPen = PenHolder.Instance.GetPen(deletableSow.PenId, deletableSow.NodeId);

                if (deletableSow.Id != "" && currentPen.Id != 0) {
                    string currentTimeStamp = GeneralFunctions.CreateTimeStamp(DateTime.Now);
                    deletableSow.SowEvent = SOW_EVENT.DELETE;

                    // The count is only lowered while it is positive, so it cannot go below zero.
                    // With NoOfSows 0 the pen keeps 0 and is not marked modified, but the sow is
                    // still flagged and logged.
                    if (currentPen.NoOfSows > 0) {
                        currentPen.NoOfSows -= 1;
                        currentPen.TimeStamp = currentTimeStamp;
                        currentPen.IsModified = true;
                    }

                    // Records the sow leaving the pen with the same timestamp as the pen change.
                    // The other numeric fields are zero.
                    PenLogHolder.Instance.PenLogList.Add(new PenLog(currentPen.Id, deletableSow.Id, (int)PenLogHolder.PenChange.CHANGE_OUT, 0.0, 0, 0.0, 0, 0, currentPen.NodeId, currentTimeStamp));

                    try {
                        listBoxSows.Items.Clear();
                        // This refill is sorted as the first fill in showSows.
                        this.sowsInPen = PenHolder.Instance.GetAllSowsInAPen(currentPen.Id, currentPen.NodeId);
                        foreach (Sow sow in PenHolder.SortSows(this.sowsInPen)) {
                            if (sow.SowEvent != SOW_EVENT.DELETE) {
                                listBoxSows.Items.Add(sow.Id);
                            }
                        }
                        //Selects the first item in the list to display the rest of the pen information in this pen
                        if (listBoxSows.Items.Count > 0) {
                            listBoxSows.SelectedIndex = 0;
                        }
                    }
                    catch (Exception) {
                        // If the refill throws, the only recovery is hiding the on-screen
                        // keyboard. The sow is already flagged and logged at this point.
                        if (keyboard.Enabled) {
                            keyboard.Enabled = false;
                        }
                    }

                    // Reached whether or not the refill succeeded, so the grid always learns of
                    // the delete.
                    gridOwner.SetPenDataHasChanged(true);
                }
                else {
                    this.labelError.Text = LanguageHolder.Instance.SowForms_Error_Label_CouldNotDeleteSentence;
                }
            }
        }

        private void FocusAchievedPenId(object sender, System.EventArgs e) {
            if (!keyboard.Enabled) {
                keyboard.Enabled = true;
            }
        }

        private void MenuItemClose_Click(object sender, System.EventArgs e) {
            Cursor.Current = Cursors.WaitCursor;
            if (keyboard.Enabled) {
                keyboard.Enabled = false;
            }
            this.Close();
            // Runs after Close, so the grid refreshes with the counts changed while this form was
            // open.
            this.gridOwner.updateGrid();
        }
    }
}
