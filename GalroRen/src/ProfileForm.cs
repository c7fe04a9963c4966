using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalroRen
{
    /// <summary>
    /// Form for editing the attribute columns of the profiles.
    /// </summary>
    public class ProfileForm : System.Windows.Forms.Form
    {
        #region private members
        private System.Windows.Forms.Button buttonRemoveColumn;
        private System.Windows.Forms.Button buttonAddColumn;
        private System.Windows.Forms.Button buttonHigher;
        private System.Windows.Forms.Button buttonLower;
        private System.Windows.Forms.Button buttonRemoveAll;
        private System.Windows.Forms.Button buttonAddAll;
        private System.Windows.Forms.ListBox listBoxAllAttributes;
        private System.Windows.Forms.ListBox listBoxProfileAttributes;
        private System.Windows.Forms.TextBox textBoxProfileName;

        private System.Windows.Forms.ComboBox comboBox;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItemClose;
        private System.Windows.Forms.Label labelProfiles;
        private System.Windows.Forms.Label labelProfileName;
        private System.Windows.Forms.Label labelEnd1;
        private System.Windows.Forms.Label labelEnd2;
        private Microsoft.WindowsCE.Forms.InputPanel keyboard;

        /// <summary>
        /// Master list of every attribute column. MyInitialize and the profile switch replace it
        /// with the holder's list; the rows of both list boxes are the columns' ProfileName
        /// strings, so names must be unique for the Remove and lookup calls to hit the right row.
        /// </summary>
        private System.Collections.ArrayList allAttributeColumns = new ArrayList();
        
        private PenGrid ownerGrid;
        /// <summary>
        /// Id of the profile being edited. Every button looks the profile up again by this id, so
        /// it must stay in step with the combo box and the name box.
        /// </summary>
        private int currentProfile;
        #endregion
        #region Public members
        /// <summary>
        /// The owner grid is later told about name changes and cleared of flags on close; the given
        /// profile decides which columns start in each list.
        /// </summary>
        public ProfileForm(PenGrid owner, Model.ProfileSetting currentProfileSetting )
        {
            ownerGrid = owner;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            ////////////////////////////////////////////////////////////////////////////
            // LANGUAGESUPPORT
            ////////////////////////////////////////////////////////////////////////////

            this.Text = LanguageHolder.Instance.ProfileForm_HeadLine;
            labelProfiles.Text = LanguageHolder.Instance.ProfileForm_CurrentProfile_Label;
            labelProfileName.Text = LanguageHolder.Instance.ProfileForm_ProfileName_Label;
            this.menuItemClose.Text = LanguageHolder.Instance.ProfileForm_Close_MenuItem;

            ////////////////////////////////////////////////////////////////////////////


            //Picks up and loads the current profile that was sent as a parameter
            MyInitialize(currentProfileSetting);
        }

        #endregion
        #region Private
        /// <summary>
        /// Sets up the initial profile of the profile form
        /// </summary>
        /// <param name="currentProfileSetting">Current profile</param>
        private void MyInitialize(Model.ProfileSetting currentProfileSetting)
        {
            // Any exception here is swallowed and only the form caption is set to the method name,
            // so a failed setup leaves partly filled lists with no other signal.
            try
            {
                //Should not change current profile during setup
                comboBox.SelectedIndexChanged -= new System.EventHandler(ComboBox1_SelectedIndexChanged);

                // Null is not checked; a null profile throws at once and falls into the catch.
                Model.ProfileSetting currentProfile = currentProfileSetting;

                this.currentProfile = currentProfile.ProfileId;

                //Sets the current profile in the profile name textbox
                this.textBoxProfileName.Text = currentProfile.ProfileName;

                //Populate all fields with their values
                //Picks up all the attribute columns
                allAttributeColumns = AttributeColumnHolder.Instance.AttributeColumnList; 
                //Fills the listbox with allAttributeColumns
                foreach(Model.AttributeColumn ac in allAttributeColumns)
                {
                    listBoxAllAttributes.Items.Add(ac.ProfileName);
                }
                //Checks in the attributes of the profile and fills the list box with all attributes that can be added (the others)
                if(currentProfile.AttributeColumns.Count>0)
                {
                    // A column name is shown in the profile list and dropped from the full list.
                    // Remove takes out only the first matching row, and a name that is not there
                    // is silently ignored.
                    foreach (Model.AttributeColumn acc in currentProfile.AttributeColumns)
                    {
                        listBoxProfileAttributes.Items.Add(acc.ProfileName);
                        listBoxAllAttributes.Items.Remove(acc.ProfileName);
                    }
                }
                //Selects the the first row of each list
                if(listBoxAllAttributes.Items.Count>0) {listBoxAllAttributes.SelectedItem=listBoxAllAttributes.Items[0]; }
                // Only the rows are selected here, not the profile; the combo box is filled after
                // this.
                if(listBoxProfileAttributes.Items.Count>0) {listBoxProfileAttributes.SelectedItem=listBoxProfileAttributes.Items[0]; }

                //Updates the two lists
                this.listBoxAllAttributes.Update();
                this.listBoxProfileAttributes.Update();

                //Fills the combobox for the profile selection and selects the current profile
                foreach(Model.ProfileSetting ps in ProfileHolder.Instance.ProfileSettings)
                {
                    // The combo box index is later turned into a profile id as index + 1, so this
                    // fill order has to match the ids: the first profile must have id 1, the
                    // second id 2, and so on.
                    comboBox.Items.Add(ps.ProfileName);
                }
                // Setting Text rather than SelectedIndex, while the handler is detached, keeps
                // this from counting as a user switch that would reload the lists.
                comboBox.Text =currentProfile.ProfileName;
                comboBox.Update();

                //Updates the viewing form
                this.Update();
                // Resets the wait cursor that the caller may have set before opening the form.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                //Activates "change profile" when some is selected
                comboBox.SelectedIndexChanged += new System.EventHandler(ComboBox1_SelectedIndexChanged);
            }
            catch (Exception)
            {
                // The method name goes in the caption as the only trace of the failure.
                this.Text= "MyInitialize";
            }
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
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemClose = new System.Windows.Forms.MenuItem();
            this.labelProfiles = new System.Windows.Forms.Label();
            this.buttonRemoveColumn = new System.Windows.Forms.Button();
            this.buttonAddColumn = new System.Windows.Forms.Button();
            this.listBoxAllAttributes = new System.Windows.Forms.ListBox();
            this.listBoxProfileAttributes = new System.Windows.Forms.ListBox();
            this.buttonHigher = new System.Windows.Forms.Button();
            this.buttonLower = new System.Windows.Forms.Button();
            this.labelProfileName = new System.Windows.Forms.Label();
            this.textBoxProfileName = new System.Windows.Forms.TextBox();
            this.buttonRemoveAll = new System.Windows.Forms.Button();
            this.buttonAddAll = new System.Windows.Forms.Button();
            this.keyboard = new Microsoft.WindowsCE.Forms.InputPanel();
            this.labelEnd1 = new System.Windows.Forms.Label();
            this.labelEnd2 = new System.Windows.Forms.Label();
            // 
            // comboBox
            // 
            this.comboBox.Location = new System.Drawing.Point(128, 8);
            this.comboBox.Size = new System.Drawing.Size(104, 21);
            this.comboBox.SelectedIndexChanged += new System.EventHandler(this.ComboBox1_SelectedIndexChanged);
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemClose);
            // 
            // menuItemClose
            // 
            this.menuItemClose.Text = "";
            this.menuItemClose.Click += new System.EventHandler(this.CloseMenuItem_Click);
            // 
            // labelProfiles
            // 
            this.labelProfiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelProfiles.Location = new System.Drawing.Point(8, 10);
            this.labelProfiles.Size = new System.Drawing.Size(112, 20);
            // 
            // buttonRemoveColumn
            // 
            this.buttonRemoveColumn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.buttonRemoveColumn.Location = new System.Drawing.Point(40, 148);
            this.buttonRemoveColumn.Size = new System.Drawing.Size(24, 24);
            this.buttonRemoveColumn.Text = "-";
            this.buttonRemoveColumn.Click += new System.EventHandler(this.ButtonRemoveColumn_Click);
            // 
            // buttonAddColumn
            // 
            this.buttonAddColumn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.buttonAddColumn.Location = new System.Drawing.Point(8, 148);
            this.buttonAddColumn.Size = new System.Drawing.Size(24, 24);
            this.buttonAddColumn.Text = "+";
            this.buttonAddColumn.Click += new System.EventHandler(this.ButtonAddColumn_Click);
            // 
            // listBoxAllAttributes
            // 
            this.listBoxAllAttributes.Location = new System.Drawing.Point(8, 56);
            this.listBoxAllAttributes.Size = new System.Drawing.Size(224, 93);
            // 
            // listBoxProfileAttributes
            // 
            this.listBoxProfileAttributes.Location = new System.Drawing.Point(8, 176);
            this.listBoxProfileAttributes.Size = new System.Drawing.Size(224, 93);
            // 
            // buttonHigher
            // 
            this.buttonHigher.Location = new System.Drawing.Point(192, 156);
            this.buttonHigher.Size = new System.Drawing.Size(16, 16);
            this.buttonHigher.Text = "+";
            this.buttonHigher.Click += new System.EventHandler(this.ButtonHigher_Click);
            // 
            // buttonLower
            // 
            this.buttonLower.Location = new System.Drawing.Point(216, 156);
            this.buttonLower.Size = new System.Drawing.Size(16, 16);
            this.buttonLower.Text = "-";
            this.buttonLower.Click += new System.EventHandler(this.ButtonLower_Click);
            // 
            // labelProfileName
            // 
            this.labelProfileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelProfileName.Location = new System.Drawing.Point(8, 34);
            this.labelProfileName.Size = new System.Drawing.Size(112, 20);
            // 
            // textBoxProfileName
            // 
            this.textBoxProfileName.Location = new System.Drawing.Point(128, 32);
            this.textBoxProfileName.Size = new System.Drawing.Size(104, 20);
            this.textBoxProfileName.Text = "";
            this.textBoxProfileName.LostFocus += new System.EventHandler(this.ProfileNameChanged);
            this.textBoxProfileName.GotFocus += new System.EventHandler(this.TextBoxProfileName_GotFocus);
            // 
            // buttonRemoveAll
            // 
            this.buttonRemoveAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.buttonRemoveAll.Location = new System.Drawing.Point(104, 148);
            this.buttonRemoveAll.Size = new System.Drawing.Size(24, 24);
            this.buttonRemoveAll.Text = "- -";
            this.buttonRemoveAll.Click += new System.EventHandler(this.ButtonRemoveAll_Click);
            // 
            // buttonAddAll
            // 
            this.buttonAddAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.buttonAddAll.Location = new System.Drawing.Point(72, 148);
            this.buttonAddAll.Size = new System.Drawing.Size(24, 24);
            this.buttonAddAll.Text = "++";
            this.buttonAddAll.Click += new System.EventHandler(this.ButtonAddAll_Click);
            // 
            // labelEnd1
            // 
            this.labelEnd1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelEnd1.Location = new System.Drawing.Point(120, 10);
            this.labelEnd1.Size = new System.Drawing.Size(12, 20);
            this.labelEnd1.Text = ":";
            // 
            // labelEnd2
            // 
            this.labelEnd2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelEnd2.Location = new System.Drawing.Point(120, 34);
            this.labelEnd2.Size = new System.Drawing.Size(12, 20);
            this.labelEnd2.Text = ":";
            // 
            // ProfileForm
            // 
            this.ControlBox = false;
            this.Controls.Add(this.buttonAddAll);
            this.Controls.Add(this.buttonRemoveAll);
            this.Controls.Add(this.textBoxProfileName);
            this.Controls.Add(this.labelProfileName);
            this.Controls.Add(this.buttonLower);
            this.Controls.Add(this.buttonHigher);
            this.Controls.Add(this.listBoxProfileAttributes);
            this.Controls.Add(this.listBoxAllAttributes);
            this.Controls.Add(this.buttonAddColumn);
            this.Controls.Add(this.buttonRemoveColumn);
            this.Controls.Add(this.labelProfiles);
            this.Controls.Add(this.comboBox);
            this.Controls.Add(this.labelEnd1);
            this.Controls.Add(this.labelEnd2);
            this.MaximizeBox = false;
            this.Menu = this.mainMenu;
            this.MinimizeBox = false;

        }
        #endregion
        #region eventHandlers
        #region Switch Profile event
        /// <summary>
        /// Handles the event when the user selects a new profile in the combo box.
        /// This means that the new profile becomes the current profile and that
        /// all new data becomes relevant for this new profile.
        /// </summary>
        private void ComboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // All handlers here share one pattern: errors only rename the caption, so the profile
            // model may already be changed when the lists are not.
            try
            {
                //Sets current profile (based on combobox) and picks it up
                currentProfile = comboBox.SelectedIndex + 1;
                // Relies on profile ids being 1-based and contiguous in combo order; for example,
                // combo index 2 loads profile id 3.
                Model.ProfileSetting cp = ProfileHolder.Instance.GetProfileSetting(currentProfile);

                //Sets the name
                textBoxProfileName.Text = cp.ProfileName;
    
                //Clears the lists
                listBoxAllAttributes.Items.Clear();
                // Both lists are rebuilt from scratch, so rows moved earlier stay moved only if
                // they were written to the profile model.
                listBoxProfileAttributes.Items.Clear();

                //Puts attributes in the form accordning to the profile chosen
                allAttributeColumns = AttributeColumnHolder.Instance.AttributeColumnList;
                //Fills the listbox with allAttributeColumns
                foreach(Model.AttributeColumn ac in allAttributeColumns)
                {
                    // The full list is reloaded each time, and then the columns that the profile
                    // holds are taken out of it.
                    listBoxAllAttributes.Items.Add(ac.ProfileName);
                }
                //Checks in the attributes of the profile and fills the list box with attributes that belong here
                if(cp.AttributeColumns.Count>0)
                {
                    foreach (Model.AttributeColumn acc in cp.AttributeColumns)
                    {
                        listBoxProfileAttributes.Items.Add(acc.ProfileName);
                        // Same rule as in setup: the profile's columns move from the full list to
                        // the profile list by name.
                        listBoxAllAttributes.Items.Remove(acc.ProfileName);
                    }
                    //Sets the first selected row
                    if(listBoxProfileAttributes.Items.Count>0) {listBoxProfileAttributes.SelectedItem=listBoxProfileAttributes.Items[0]; }
                }
                //Selects the first row
                if(listBoxAllAttributes.Items.Count>0) {listBoxAllAttributes.SelectedItem=listBoxAllAttributes.Items[0]; }

                //Updates all lists
                this.listBoxAllAttributes.Update();
                this.listBoxProfileAttributes.Update();
            }
            catch (Exception)
            {
                this.Text= "ComboBox1_SelectedIndexChanged";
            }
        }
        #endregion
        #region Attribute buttons
        /// <summary>
        /// Handles the event when the user clicks on the add single attribute button.
        /// This means that the currently selected attribute in the AllAttributes list
        /// is moved to the ProfileAttribute list (which will mean that the column
        /// becomes visible in the grid). 
        /// </summary>
        private void ButtonAddColumn_Click(object sender, System.EventArgs e)
        {
            // The profile model is changed first and the list boxes after it; if a later step
            // throws, the model already holds the new column.
            try
            {
                // With an empty full list there is nothing to add. A non-empty list with no
                // selection makes SelectedItem null, which throws and ends in the catch.
                if(listBoxAllAttributes.Items.Count>0)
                {
                    //If there is any attribute to be added

                    //Finds current profile and the atttribute column the user wants to add
                    //and adds the attribute to the current profile
                    Model.ProfileSetting cp = ProfileHolder.Instance.GetProfileSetting(currentProfile);
                    // Looks the column up by its display name, so this assumes that name matches
                    // exactly one column in the holder.
                    Model.AttributeColumn ac= AttributeColumnHolder.Instance.GetAttributeColumn(listBoxAllAttributes.SelectedItem.ToString());
                    // Appended at the end, so a newly added column becomes the last grid column,
                    // matching the row added to the profile list.
                    cp.AttributeColumns.Add(ac);

                    //Goes to the next or previous row when removing from the AllAttributes
                    int selectedIndex = listBoxAllAttributes.SelectedIndex;
                    // The index is read before the row is removed, since the selection is moved
                    // back from it afterwards.
                    listBoxProfileAttributes.Items.Add(listBoxAllAttributes.SelectedItem.ToString());
                    listBoxAllAttributes.Items.Remove(listBoxAllAttributes.SelectedItem);
                    if(listBoxAllAttributes.Items.Count>0)
                    {
                        //If there are more rows - old row in AllAttributesList is selected
                        //-1 is used because of problems with indexes where they start
                        //from 0 or 1 depending on how it is received from
                        if (listBoxAllAttributes.Items.Count>0 && selectedIndex ==0)
                        {
                            // When the first row was taken, the row now at index 0 is the old
                            // second row.
                            listBoxAllAttributes.SelectedItem = listBoxAllAttributes.Items[selectedIndex];
                        }
                        else
                        {
                            // Otherwise the row above the removed one is selected; for example,
                            // removing index 3 selects index 2.
                            listBoxAllAttributes.SelectedItem = listBoxAllAttributes.Items[selectedIndex-1];
                        }

                    }
                    //If this was the only row - select first row in ProfileAttributesList
                    if(listBoxProfileAttributes.Items.Count == 1)
                    {
                        // The first column added to an empty profile list gets selected so the
                        // arrow and remove buttons have a target.
                        listBoxProfileAttributes.SelectedItem = listBoxProfileAttributes.Items[0];
                    }

                    //Updates the lists
                    this.listBoxAllAttributes.Update();
                    this.listBoxProfileAttributes.Update();
                }

            }
            catch (Exception)
            {
                this.Text= "AddColumn_Click";
            }
        }

        /// <summary>
        /// Handles the event when the user clicks on the remove single attribute button.
        /// This means that the currently selected attribute in the ProfileAttribute list
        /// is moved to the AllAttribute list and the attribute will dissapear from the
        /// grid.
        /// </summary>
        private void ButtonRemoveColumn_Click(object sender, System.EventArgs e)
        {
            try
            {
                if(listBoxProfileAttributes.Items.Count>0)
                {
                    //If there is any attribute to be removed

                   
                    //Finds current profile and the atttribute column the user wants to remove
                    //and removes the attribute from the current profile
                    Model.ProfileSetting cp = ProfileHolder.Instance.GetProfileSetting(currentProfile);
                    // Matching by name, the loop below removes the first profile column with that
                    // name, and then stops because the ArrayList may not be changed while the
                    // foreach runs.
                    Model.AttributeColumn ac= AttributeColumnHolder.Instance.GetAttributeColumn(listBoxProfileAttributes.SelectedItem.ToString());
                    foreach (Model.AttributeColumn p in cp.AttributeColumns)
                    {
                        if(p.ProfileName == ac.ProfileName)
                        {
                            cp.AttributeColumns.Remove(p);
                            break;
                        }
                    }
                    
                    //Goes to the next or previous row when removing from the ProfileAttributes
                    int selectedIndex = listBoxProfileAttributes.SelectedIndex;
                    // The removed name is added to the end of the full list, not back at its first
                    // position.
                    listBoxAllAttributes.Items.Add(listBoxProfileAttributes.SelectedItem.ToString());
                    listBoxProfileAttributes.Items.Remove(listBoxProfileAttributes.SelectedItem);
                    if(listBoxProfileAttributes.Items.Count>0)
                    {
                        //If there are more rows - old row in ProfileAttributesList is selected
                        //-1 is used because of problems with indexes where they start
                        //from 0 or 1 depending on how it is received from
                        if (listBoxProfileAttributes.Items.Count>0 && selectedIndex ==0)
                        {
                            // Same selection rule as in add: stay at index 0, else step one row
                            // up.
                            listBoxProfileAttributes.SelectedItem = listBoxProfileAttributes.Items[selectedIndex];
                        }
                        else
                        {
                            listBoxProfileAttributes.SelectedItem = listBoxProfileAttributes.Items[selectedIndex-1];
                        }

                    }
                    //If this was the only row - select first row in AllAttributesList
                    if(listBoxAllAttributes.Items.Count == 1)
                    {
                        // If the full list was empty before, its only row is selected now.
                        listBoxAllAttributes.SelectedItem = listBoxAllAttributes.Items[0];
                    }

                    //Updates the lists
                    this.listBoxAllAttributes.Update();
                    this.listBoxProfileAttributes.Update();
                }

            }
            catch (Exception)
            {
                this.Text= "RemoveColumn_Click";
            }
        }

        /// <summary>
        /// Handles the event when the user clicks on the add all attribute button.
        /// This means that all attributes will be added to the grid, they will
        /// all become visible.
        /// </summary>
        private void ButtonAddAll_Click(object sender, System.EventArgs e)
        {
            try
            {

                //Picks up the current profile and sets the attributecolumns to all
                Model.ProfileSetting cp = ProfileHolder.Instance.GetProfileSetting(currentProfile);
                // The holder hands out a fresh copy of its list, so later add, remove or reorder
                // on this profile leaves the holder's columns and the other profiles alone.
                cp.AttributeColumns = AttributeColumnHolder.Instance.AttributeColumnList;

                //Clears all lists
                listBoxProfileAttributes.Items.Clear();
                listBoxAllAttributes.Items.Clear();

                //Fills the current profile list with all of its attributes
                foreach (Model.AttributeColumn acc in cp.AttributeColumns)
                {
                    // The full list is left empty, since every column now belongs to the profile.
                    listBoxProfileAttributes.Items.Add(acc.ProfileName);
                }
                //Selects the first row
                listBoxProfileAttributes.SelectedItem = listBoxProfileAttributes.Items[0];

                //Updates the lists
                this.listBoxAllAttributes.Update();
                this.listBoxProfileAttributes.Update();
            }
            catch (Exception)
            {
                this.Text= "AddAll_Click";
            }
        }

        /// <summary>
        /// Handles the event when the user clicks on the remove all attribute button.
        /// This means that all attributes from the grid will be removed and no data
        /// columns will be visible over the row markers.
        /// </summary>
        private void ButtonRemoveAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                //Picks up the current profile and clears the attribute columns 
                Model.ProfileSetting cp = ProfileHolder.Instance.GetProfileSetting(currentProfile);
                // A fresh empty list, so the holder's shared list is not cleared by this.
                cp.AttributeColumns = new ArrayList();

                //Clears both lists
                listBoxProfileAttributes.Items.Clear();
                listBoxAllAttributes.Items.Clear();
                //Fills the all attributes list
                foreach(Model.AttributeColumn ac in AttributeColumnHolder.Instance.AttributeColumnList)
                {
                    // Selecting Items[0] below throws if the holder has no columns, which the
                    // catch absorbs.
                    listBoxAllAttributes.Items.Add(ac.ProfileName);
                }
                //Selects the first row
                listBoxAllAttributes.SelectedItem = listBoxAllAttributes.Items[0];

                //Updates the lists
                this.listBoxAllAttributes.Update();
                this.listBoxProfileAttributes.Update();
            }
            catch (Exception)
            {
                this.Text= "RemoveAll_Click";
            }
        }
        #endregion
        #region Change priority
        /// <summary>
        /// Handles the event when the user clicks on the change priority down button.
        /// This means that the currently selected attribute in the ProfileAttributes 
        /// list will switch place with the attribute above it. This also means that
        /// the data column in the grid will switch place with the data column to the
        /// left of itself, direct affection of the grid.
        /// </summary>
        private void ButtonHigher_Click(object sender, System.EventArgs e)
        {
            try
            {
                if(listBoxProfileAttributes.Items.Count>0)
                {
                    //Only when there are attributes
                
                    string temp = listBoxProfileAttributes.SelectedItem.ToString();
                    // Up means a lower index: the row and the model column both move from i to
                    // i-1, the grid moving the column one step left.
                    int selectedIndex = listBoxProfileAttributes.SelectedIndex;
                    if(selectedIndex >0)
                    {
                        //Only if the selected attribut do have something above it
                        //Updates the list
                        listBoxProfileAttributes.Items.Remove(listBoxProfileAttributes.SelectedItem.ToString());
                        // Inserting at selectedIndex-1 after the remove puts the row just above
                        // its old neighbour; for example, index 2 goes to 1.
                        listBoxProfileAttributes.Items.Insert(selectedIndex-1,temp);
                        //Finds the profile and the attribute column and does the same switch for them
                        Model.ProfileSetting cp = ProfileHolder.Instance.GetProfileSetting(currentProfile);
                        Model.AttributeColumn ac= AttributeColumnHolder.Instance.GetAttributeColumn(temp);
                        int answer=0;
                        Model.AttributeColumn p = new Model.AttributeColumn();
                        foreach (Model.AttributeColumn acc in cp.AttributeColumns)
                        {
                            if(acc.ProfileName == ac.ProfileName)
                            {
                                p=acc;
                                // The index comes from the model list, which may differ from the
                                // list box index. The last name match wins.
                                answer = cp.AttributeColumns.IndexOf(p);
                            }
                        }
                        cp.AttributeColumns.Remove(p);
                        // Inserts at answer-1 of the list shortened by the remove; if the name was
                        // not found, answer is 0 and Insert(-1) throws.
                        cp.AttributeColumns.Insert(answer-1,p);
                        //Sets the selected row
                        listBoxProfileAttributes.SelectedItem = listBoxProfileAttributes.Items[selectedIndex-1];
                    }

                    //Updates the list
                    this.listBoxProfileAttributes.Update();
                }
            }
            catch(Exception)
            {
                this.Text= "Higher_Click";
            }
        }

        /// <summary>
        /// Handles the event when the user clicks on the change priority up button.
        /// This means that the currently selected attribute in the ProfileAttributes 
        /// list will switch place with the attribute below it. This also means that
        /// the data column in the grid will switch place with the data column to the
        /// right of itself, direct affection of the grid.
        /// </summary>
        private void ButtonLower_Click(object sender, System.EventArgs e)
        {

            try
            {
                if(listBoxProfileAttributes.Items.Count>0)
                {
                    //Only when there are attributes
                    
                    string temp = listBoxProfileAttributes.SelectedItem.ToString();
                    int selectedIndex = listBoxProfileAttributes.SelectedIndex;
                    // The last row cannot move down.
                    if(selectedIndex < listBoxProfileAttributes.Items.Count-1)
                    {
                        //Only when there are attributes below the current selected attribute
                        listBoxProfileAttributes.Items.Remove(listBoxProfileAttributes.SelectedItem);
                        // After the remove, inserting at selectedIndex+1 places the row below its
                        // old lower neighbour; for example, index 1 goes to 2.
                        listBoxProfileAttributes.Items.Insert(selectedIndex+1,temp);

                        //Finds the profile and the attribute column and does the same switch for them
                        Model.ProfileSetting cp = ProfileHolder.Instance.GetProfileSetting(currentProfile);
                        Model.AttributeColumn ac= AttributeColumnHolder.Instance.GetAttributeColumn(temp);
                        int answer=0;
                        Model.AttributeColumn p = new Model.AttributeColumn();
                        foreach (Model.AttributeColumn acc in cp.AttributeColumns)
                        {
                            if(acc.ProfileName == ac.ProfileName)
                            {
                                p=acc;
                                answer = cp.AttributeColumns.IndexOf(p);
                            }
                        }
                        cp.AttributeColumns.Remove(p);
                        // Inserts at answer+1 after the remove; this is valid only while answer+1
                        // does not exceed the shortened count, which holds when the model and the
                        // list box agree.
                        cp.AttributeColumns.Insert(answer+1,p);

                        //Sets the selected row
                        listBoxProfileAttributes.SelectedItem = listBoxProfileAttributes.Items[selectedIndex+1];
                    }
                
                    //Updates the list
                    this.listBoxProfileAttributes.Update();
                }
            }
            catch(Exception)
            {
                this.Text= "Lower_Click";
            }
        }
        #endregion
        #region Profile name
        /// <summary>
        /// Handles the event when the user changes the profile name. This will update
        /// the combobox where the profiles are selected, put the new profile name on the 
        /// top menu row in the grid and reach the new profile name in the profile setting class.
        /// </summary>
        private void ProfileNameChanged(object sender, System.EventArgs e)
        {
            // This runs on LostFocus, not on each keystroke, so the name is saved only when the
            // text box loses focus.
            try
            {
                //No need to change profiles during the nameing (due to setup that already has been done)
                comboBox.SelectedIndexChanged -= new System.EventHandler(ComboBox1_SelectedIndexChanged);

                //Finds the current profile
                Model.ProfileSetting cp = ProfileHolder.Instance.GetProfileSetting(currentProfile);
                //Max 16 characters is allowed (after that the profile name wont be able to fit in the
                //top row on the PDA).
                if(this.textBoxProfileName.Text.Length<17)
                {
                    //Sets the new name
                    cp.ProfileName = this.textBoxProfileName.Text;
    
                    //Updates the combobox for profile where the profiles can be switched
                    int answer = cp.ProfileId -1;
                    // The combo row for this profile is taken as ProfileId-1, the same 1-based id
                    // rule as the switch handler. The handler is detached around this so the
                    // replace does not start a reload.
                    comboBox.Items.RemoveAt(answer);
                    comboBox.Items.Insert(answer,cp.ProfileName);
                    comboBox.Text = cp.ProfileName;

                    //Puts the new name in the menu (in the top row)
                    ownerGrid.SetProfileNameOnMenu(cp.ProfileId,cp.ProfileName);
                }
                else
                {
                    //Sets the old name
                    this.textBoxProfileName.Text = cp.ProfileName;
                }
                // Hides the input panel that was shown when the text box got focus.
                this.keyboard.Enabled = false;
                //Activates profile switching
                comboBox.SelectedIndexChanged += new System.EventHandler(ComboBox1_SelectedIndexChanged);
            }
            catch(Exception)
            {
                this.Text= "ProfileNameChanged";
            }
        }
        #endregion

        #region Menu item
        /// <summary>
        /// Handles the event when the user clicks on the close menu item. This closes
        /// the form, goes back to the gridview.
        /// </summary>
        private void CloseMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The wait cursor stays on after the form closes; the grid side is expected to
                // reset it.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                this.keyboard.Enabled = false;
                // The owner grid is told before the form closes.
                ownerGrid.RemoveFlags();
                this.Close();
            }
            catch(Exception)
            {
                this.Text= "MenuItem_Click";
            }
        }
        #endregion

        #region Enable keyboard for profile naming
        /// <summary>
        /// Enables the keyboard when an event signals that the text box is in focus.
        /// </summary>
        private void TextBoxProfileName_GotFocus(object sender, System.EventArgs e)
        {
            this.keyboard.Enabled = true;
        }

        #endregion

        #endregion
    }
}
