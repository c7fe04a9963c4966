/*
 * Offers two sow lookups: by sow Id, or by pen Id plus a PC id chosen in a combo box. Typing a pen
 * Id refills the combo box with that pen's PC ids from PenHolder. Show Sows reads the pen Id and
 * the selected PC id to list the pen's sows that are not flagged deleted. Both searches reveal the
 * hidden label and list on success. On any exception they hide them and put the localized
 * placeholder text back in both text boxes. Focusing a text box clears it and shows the input
 * panel, while each search and Close hide the panel.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Model;

namespace GalroRen {
    public class FindSowForm : System.Windows.Forms.Form {
        private Microsoft.WindowsCE.Forms.InputPanel keyboard;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItemClose;
        private System.Windows.Forms.Button buttonFindSow;
        private System.Windows.Forms.Button buttonShowSows;
        private System.Windows.Forms.TextBox textBoxSowId;
        private System.Windows.Forms.TextBox textBoxPenId;
        private System.Windows.Forms.Label labelFindSow;
        private System.Windows.Forms.Label labelSowsInPen;
        private System.Windows.Forms.Label labelSearchResult;
        private System.Windows.Forms.Label labelFindSowViaPen;
        /// <summary>
        /// Holds the PC ids of the typed pen. Its SelectedValue is converted to an int node id in
        /// ButtonShowSows_Click.
        /// </summary>
        private System.Windows.Forms.ComboBox cbMoveToPcid;
        private System.Windows.Forms.ListBox listBoxSows;
        public FindSowForm() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            Text = LanguageHolder.Instance.SowForms_HeadLineFind;
            labelFindSow.Text = LanguageHolder.Instance.SowForms_FindSow_Label;
            labelFindSowViaPen.Text = LanguageHolder.Instance.SowForms_ShowSows_Label;
            buttonFindSow.Text = LanguageHolder.Instance.SowForms_FindSow_Button;
            buttonShowSows.Text = LanguageHolder.Instance.SowForms_ShowSows_Button;
            textBoxSowId.Text = LanguageHolder.Instance.SowForms_SowId_TextBox;
            textBoxPenId.Text = LanguageHolder.Instance.SowForms_PenId_TextBox;
            menuItemClose.Text = LanguageHolder.Instance.SowForms_Close_MenuItem;
            // The combo box starts with a single localized prompt entry. textBoxPenId_TextChanged
            // replaces it once the pen text changes.
            ArrayList selectPcidCombo = new ArrayList();
            selectPcidCombo.Add(LanguageHolder.Instance.SowForms_Select_Pcid_combox);
            cbMoveToPcid.DataSource = selectPcidCombo;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.buttonFindSow = new System.Windows.Forms.Button();
            this.textBoxSowId = new System.Windows.Forms.TextBox();
            this.labelFindSow = new System.Windows.Forms.Label();
            this.keyboard = new Microsoft.WindowsCE.Forms.InputPanel();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemClose = new System.Windows.Forms.MenuItem();
            this.labelSearchResult = new System.Windows.Forms.Label();
            this.listBoxSows = new System.Windows.Forms.ListBox();
            this.labelSowsInPen = new System.Windows.Forms.Label();
            this.textBoxPenId = new System.Windows.Forms.TextBox();
            this.buttonShowSows = new System.Windows.Forms.Button();
            this.labelFindSowViaPen = new System.Windows.Forms.Label();
            this.cbMoveToPcid = new System.Windows.Forms.ComboBox();
            // 
            // buttonFindSow
            // 
            this.buttonFindSow.Location = new System.Drawing.Point(128, 32);
            this.buttonFindSow.Size = new System.Drawing.Size(96, 22);
            this.buttonFindSow.Click += new System.EventHandler(this.ButtonFindSow_Click);
            // 
            // textBoxSowId
            // 
            this.textBoxSowId.Location = new System.Drawing.Point(8, 32);
            this.textBoxSowId.MaxLength = 6;
            this.textBoxSowId.Size = new System.Drawing.Size(104, 22);
            this.textBoxSowId.Text = "";
            this.textBoxSowId.GotFocus += new System.EventHandler(this.FocusAchievedSowId);
            // 
            // labelFindSow
            // 
            this.labelFindSow.Location = new System.Drawing.Point(8, 16);
            this.labelFindSow.Size = new System.Drawing.Size(136, 20);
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
            // labelSearchResult
            // 
            this.labelSearchResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelSearchResult.Location = new System.Drawing.Point(8, 144);
            this.labelSearchResult.Size = new System.Drawing.Size(224, 16);
            // 
            // listBoxSows
            // 
            this.listBoxSows.Location = new System.Drawing.Point(64, 184);
            this.listBoxSows.Size = new System.Drawing.Size(104, 66);
            this.listBoxSows.Visible = false;
            // 
            // labelSowsInPen
            // 
            this.labelSowsInPen.Location = new System.Drawing.Point(64, 168);
            this.labelSowsInPen.Size = new System.Drawing.Size(152, 20);
            this.labelSowsInPen.Visible = false;
            // 
            // textBoxPenId
            // 
            this.textBoxPenId.Location = new System.Drawing.Point(8, 80);
            this.textBoxPenId.MaxLength = 3;
            this.textBoxPenId.Size = new System.Drawing.Size(104, 22);
            this.textBoxPenId.Text = "";
            this.textBoxPenId.GotFocus += new System.EventHandler(this.FocusAchievedPenId);
            this.textBoxPenId.TextChanged += new System.EventHandler(this.textBoxPenId_TextChanged);
            // 
            // buttonShowSows
            // 
            this.buttonShowSows.Location = new System.Drawing.Point(128, 112);
            this.buttonShowSows.Size = new System.Drawing.Size(96, 22);
            this.buttonShowSows.Click += new System.EventHandler(this.ButtonShowSows_Click);
            // 
            // labelFindSowViaPen
            // 
            this.labelFindSowViaPen.Location = new System.Drawing.Point(8, 64);
            this.labelFindSowViaPen.Size = new System.Drawing.Size(136, 20);
            // 
            // cbMoveToPcid
            // 
            this.cbMoveToPcid.Location = new System.Drawing.Point(8, 112);
            this.cbMoveToPcid.Size = new System.Drawing.Size(104, 24);
            // 
            // FindSowForm
            // 
            this.ControlBox = false;
            this.Controls.Add(this.cbMoveToPcid);
            this.Controls.Add(this.textBoxPenId);
            this.Controls.Add(this.buttonShowSows);
            this.Controls.Add(this.labelFindSowViaPen);
            this.Controls.Add(this.listBoxSows);
            this.Controls.Add(this.labelSowsInPen);
            this.Controls.Add(this.labelSearchResult);
            this.Controls.Add(this.textBoxSowId);
            this.Controls.Add(this.buttonFindSow);
            this.Controls.Add(this.labelFindSow);
            this.Menu = this.mainMenu;
        }

        /// <summary>
        /// A sow counts as found only when its PenId is above 0 and it is not flagged DELETE.
        /// Otherwise the list is hidden and a does-not-exist message is shown. Any exception resets
        /// both text boxes and hides the results.
        /// </summary>
        private void ButtonFindSow_Click(object sender, System.EventArgs e) {
            try {
                this.listBoxSows.Items.Clear();
                string sowId = this.textBoxSowId.Text;
                Sow sowToFind = PenHolder.Instance.GetSow(sowId);

                if (sowToFind.PenId > 0 && sowToFind.SowEvent != SOW_EVENT.DELETE) {
                    this.labelSearchResult.Text = LanguageHolder.Instance.SowForms_Error_Label_SowExistsOnPenSentence + " " + sowToFind.PenId + ".";
                    listBoxSows.Items.Clear();
                    this.labelSowsInPen.Text = LanguageHolder.Instance.SowForms_AllSowsInPen_Label + " " + sowToFind.PenId + " :";
                    // The pen is fetched by both the sow's PenId and its NodeId, so its pen mates
                    // come from that same pen and node.
                    ArrayList sowsInPen = PenHolder.Instance.GetAllSowsInAPen(sowToFind.PenId, sowToFind.NodeId);
                    ArrayList sortedSows = PenHolder.SortSows(sowsInPen);
                    foreach (Sow sow in sortedSows) {
                        if (sow.SowEvent != SOW_EVENT.DELETE) {
                            listBoxSows.Items.Add(sow.Id);
                        }
                    }
                    this.labelSowsInPen.Visible = true;
                    this.listBoxSows.Visible = true;
                }
                else {
                    this.labelSowsInPen.Visible = false;
                    this.listBoxSows.Visible = false;
                    this.labelSearchResult.Text = LanguageHolder.Instance.SowForms_Error_Label_SowDoesNotExistsSentence;
                }
                if (keyboard.Enabled) {
                    keyboard.Enabled = false;
                }
            }
            catch (Exception) {
                this.textBoxSowId.Text = LanguageHolder.Instance.SowForms_SowId_TextBox;
                this.textBoxPenId.Text = LanguageHolder.Instance.SowForms_PenId_TextBox;
                this.labelSearchResult.Text = "";
                this.labelSowsInPen.Visible = false;
                this.listBoxSows.Visible = false;
                if (keyboard.Enabled) {
                    keyboard.Enabled = false;
                }
            }
        }

        private void ButtonShowSows_Click(object sender, System.EventArgs e) {
            try {
                this.labelSearchResult.Text = "";
                this.listBoxSows.Items.Clear();
                // Non-numeric text such as "12a" throws here and lands in the catch, which resets
                // the form. "12" gives pen 12.
                int penId = System.Convert.ToInt32(this.textBoxPenId.Text);
                // A null SelectedValue converts to 0. A non-numeric entry throws and is handled by
                // the catch.
                int nodeId = System.Convert.ToInt32(cbMoveToPcid.SelectedValue);
                this.labelSowsInPen.Text = LanguageHolder.Instance.SowForms_AllSowsInPen_Label + " " + penId + " :";
                ArrayList sowsInPen = PenHolder.SortSows(PenHolder.Instance.GetAllSowsInAPen(penId, nodeId));

                foreach (Sow sow in sowsInPen) {
                    if (sow.SowEvent != SOW_EVENT.DELETE) {
                        listBoxSows.Items.Add(sow.Id);
                    }
                }

                this.labelSowsInPen.Visible = true;
                this.listBoxSows.Visible = true;

                if (keyboard.Enabled) {
                    keyboard.Enabled = false;
                }
            }
            catch (Exception) {
                this.textBoxPenId.Text = LanguageHolder.Instance.SowForms_PenId_TextBox;
                this.textBoxSowId.Text = LanguageHolder.Instance.SowForms_SowId_TextBox;
                this.labelSearchResult.Text = "";
                this.labelSowsInPen.Visible = false;
                this.listBoxSows.Visible = false;
                if (keyboard.Enabled) {
                    keyboard.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Clearing on focus removes the placeholder text, so the user types into an empty box.
        /// </summary>
        private void FocusAchievedSowId(object sender, System.EventArgs e) {
            this.textBoxSowId.Text = "";
            if (!keyboard.Enabled) {
                keyboard.Enabled = true;
            }
        }

        private void FocusAchievedPenId(object sender, System.EventArgs e) {
            // When this changes the text, textBoxPenId_TextChanged runs and empties the PC id list
            // until a new pen Id is typed.
            this.textBoxPenId.Text = "";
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
        }

        /// <summary>
        /// For "7" the combo box gets GetPenPcids(7), and blank text gives an empty list. Text that
        /// fails to convert is caught silently, so the combo box keeps its previous list.
        /// </summary>
        private void textBoxPenId_TextChanged(object sender, System.EventArgs e) {
            try {
                if (this.textBoxPenId.Text.Trim().Length > 0) {
                    int id = Convert.ToInt32(this.textBoxPenId.Text);
                    ArrayList pcids = PenHolder.Instance.GetPenPcids(id);
                    cbMoveToPcid.DataSource = pcids;
                }
                else {
                    cbMoveToPcid.DataSource = new ArrayList(); // Clear items
                }
            }
            catch (Exception) { }
        }
    }
}
