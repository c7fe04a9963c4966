using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Collections;

namespace GalroRen
{
    public class SectionChoice : System.Windows.Forms.Form
    {
        #region private members
        private System.Windows.Forms.ComboBox comboBox;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItemClose;

        private PenGrid gridOwner;
        private System.Collections.ArrayList sectionIds;
        /// <summary>
        /// Section number shown first; it is used only to set the combo text.
        /// </summary>
        private int sectionToShowOnComboBox;
        #endregion

        #region Public members
        /// <summary>
        /// Takes the sections from the holder before the designer code runs, so the list is ready
        /// for the fill below.
        /// </summary>
        public SectionChoice(PenGrid owner, int currentSection)
        {
            gridOwner = owner;
            sectionToShowOnComboBox = currentSection;
            sectionIds = PenHolder.Instance.GetSectionIds();

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // InitializeComponent attaches the handler; it is detached while the items and text
            // are set so filling does not pick a section and close the form.
            comboBox.SelectedIndexChanged -= new System.EventHandler(ComboBox_SectionChosen);

            ////////////////////////////////////////////////////////////////////////////
            // LANGUAGESUPPORT
            ////////////////////////////////////////////////////////////////////////////

            this.Text = LanguageHolder.Instance.SectionChoise_HeadLine;
            label.Text = LanguageHolder.Instance.SectionChoise_ChooseSection_Label + " :";
            menuItemClose.Text = LanguageHolder.Instance.SectionChoise_Close_MenuItem;


            ////////////////////////////////////////////////////////////////////////////
            // Populates the comboBox with all the sections available for this notebook
            foreach(int sectionId in sectionIds)
            {
                // Each row is the localized word plus a space and the id; the handler reads the id
                // back from this text.
                comboBox.Items.Add(LanguageHolder.Instance.SectionChoise_Section_ComboBox + " " + sectionId);
            }

            //This makes the comboBox show the name of the section we sent with the constructor
            comboBox.Text = LanguageHolder.Instance.SectionChoise_Section_ComboBox + " " +sectionToShowOnComboBox.ToString();

            System.Windows.Forms.Cursor.Current = Cursors.Default;
            // Attached only after the combo text is set, so only a real user pick fires it.
            comboBox.SelectedIndexChanged +=new System.EventHandler(ComboBox_SectionChosen);

        }
        #endregion

        #region Visual
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support -
        /// modify using the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SectionChoice));
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.label = new System.Windows.Forms.Label();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemClose = new System.Windows.Forms.MenuItem();
            // 
            // comboBox
            // 
            this.comboBox.Location = new System.Drawing.Point(64, 128);
            this.comboBox.Size = new System.Drawing.Size(100, 21);
            this.comboBox.SelectedIndexChanged +=new System.EventHandler(ComboBox_SectionChosen);
            // 
            // labelSection
            // 
            this.label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.label.Location = new System.Drawing.Point(64, 96);
            this.label.Size = new System.Drawing.Size(152, 20);
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemClose);
            // 
            // menuItemClose
            // 
            this.menuItemClose.Text = "";
            this.menuItemClose.Click += new System.EventHandler(this.CloseMenu_Click);
            // 
            // SectionChoice
            // 
            this.ControlBox = false;
            this.Controls.Add(this.label);
            this.Controls.Add(this.comboBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Menu = this.mainMenu;
            this.MinimizeBox = false;

            #endregion
        }
        #region eventHanlders

        #region comboBox

        /// <summary>
        /// Handles the event when the user selects a new section in the combo box.
        /// This means that the new section becomes the current section and that
        /// all pens relevant for this section are sent to the grid so new pens
        /// can be added, or old pens changed.
        /// </summary>
        private void ComboBox_SectionChosen(object sender,System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor; 
            string item =(string)comboBox.Items[comboBox.SelectedIndex];
            // Parses the text after the last space of the row as the section id; for example,
            // "Section 123" gives 123.
            gridOwner.ShowData(Convert.ToInt32(item.Substring(item.LastIndexOf(' ')+1)));

            this.Close();
        }
        #endregion
        #region closeMenu

        /// <summary>
        /// Closes the form without making any changes.
        /// </summary>
        private void CloseMenu_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            this.Close();
        }

        #endregion
        #endregion
    }
}
