/*
 * Shows a warning and a check box that turns the password check at login on or off, passing each
 * change straight to the Login form through SetPasswordStatus. The box starts checked and
 * disabled. It is enabled when verification is off, or when the user name is exactly "supervisor".
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace GalroRen
{
	public class PasswordSetup : System.Windows.Forms.Form
    {
        private CheckBox checkBox;
        private Label labelQuestion;
        private Label labelWarning;
        private MainMenu mainMenu;
        private MenuItem menuItemClose;
        
        Login login;
        bool passwordVerificationIsOn;
        string userName;

		public PasswordSetup(Login login, string userName, bool passwordIsOn)
		{
			this.login = login;
            this.passwordVerificationIsOn = passwordIsOn;
			this.userName = userName;
			InitializeComponent();

            this.Text = LanguageHolder.Instance.PasswordSetup_HeadLine;
            this.labelQuestion.Text = LanguageHolder.Instance.PasswordSetup_Question_Label;
            this.menuItemClose.Text = LanguageHolder.Instance.PasswordSetup_Close_MenuItem;
            this.labelWarning.Text = LanguageHolder.Instance.PasswordSetup_Warning_Label_WarningHeader + "\n" + LanguageHolder.Instance.PasswordSetup_Warning_Label_WarningSentence;
            
            // Setting Checked to false fires CheckStateChanged, whose handler reports false to
            // Login and disables the box for non-supervisors, so Enabled must be set after it.
            if (!this.passwordVerificationIsOn)
			{
				this.checkBox.Checked = false;
				this.checkBox.Enabled = true;
			}
			else
			{
				if (userName == "supervisor")
				{
					this.checkBox.Enabled = true;
				}
			}
        }
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemClose = new System.Windows.Forms.MenuItem();
            this.checkBox = new System.Windows.Forms.CheckBox();
            this.labelQuestion = new System.Windows.Forms.Label();
            this.labelWarning = new System.Windows.Forms.Label();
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
            // checkBox
            // 
            this.checkBox.Checked = true;
            this.checkBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox.Enabled = false;
            this.checkBox.Location = new System.Drawing.Point(192, 88);
            this.checkBox.Size = new System.Drawing.Size(16, 20);
            this.checkBox.CheckStateChanged += new System.EventHandler(this.CheckBox_CheckStateChanged);
            // 
            // labelQuestion
            // 
            this.labelQuestion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelQuestion.Location = new System.Drawing.Point(16, 88);
            this.labelQuestion.Size = new System.Drawing.Size(152, 24);
            // 
            // labelWarning
            // 
            this.labelWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelWarning.Location = new System.Drawing.Point(16, 16);
            this.labelWarning.Size = new System.Drawing.Size(208, 64);
            // 
            // PasswordSetup
            // 
            this.ControlBox = false;
            this.Controls.Add(this.labelWarning);
            this.Controls.Add(this.labelQuestion);
            this.Controls.Add(this.checkBox);
            this.MaximizeBox = false;
            this.Menu = this.mainMenu;
            this.MinimizeBox = false;

        }
		#endregion

		private void CloseMenu_Click(object sender, EventArgs e)
		{
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            this.Close();
        }

		/// <summary>
		/// A supervisor can toggle the box any number of times; any other user gets one change,
		/// after which the box is disabled.
		/// </summary>
		private void CheckBox_CheckStateChanged(object sender, EventArgs e)
		{
            if (this.userName == "supervisor")
            {
                this.login.SetPasswordStatus(this.checkBox.Checked);
            }
            else
            {
                this.checkBox.Enabled = false;
                this.login.SetPasswordStatus(this.checkBox.Checked);
            }
        }
	}
}
