/*
 * Logs a user on against the server through Connecter or, offline, checks the name and password
 * against the stored pen data through UserDataHolder, and then opens the pen grid. Both paths set
 * the active user, here and in XmlHolder.CurrentUser, and set GeneralFunctions.IsConnected.
 * SetTexts reads both to pick the button caption and the online or offline line, so it runs after
 * every change to either. The menu opens the dialogs for the server address, the language and the
 * password. Messages go to the info label, which starts hidden.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace GalroRen
{
	/// <summary>
	/// The first screen: logs a user on to the server, or opens the stored pen data, and leads to
	/// the setup screens.
	/// </summary>
	public class Login : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelUser;
		private System.Windows.Forms.TextBox textBoxUser;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Label labelActiveUser;
		private System.Windows.Forms.Button buttonLogon;
		private System.Windows.Forms.Label labelInfoHeadLine;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Label labelConnection;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemMenu;
		private System.Windows.Forms.MenuItem menuItemShowPenData;
		private System.Windows.Forms.MenuItem menuItemSetup;
		private System.Windows.Forms.MenuItem menuItemIPAddress;
		private System.Windows.Forms.MenuItem menuItemLanguage;
		private System.Windows.Forms.MenuItem menuItemPassword;
		private System.Windows.Forms.MenuItem menuItemAbout;
		private System.Windows.Forms.MenuItem menuItemClose;

		//The user who is logged on, "" when none is.
		private string activeUser = "";

		public Login()
		{
			InitializeComponent();
			SetTexts();
			// The info heading and text stay hidden until a refused offline logon in
			// ShowPenData_Click shows them.
			InfoLabelVisibility(false);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.labelUser = new System.Windows.Forms.Label();
			this.textBoxUser = new System.Windows.Forms.TextBox();
			this.labelPassword = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.labelActiveUser = new System.Windows.Forms.Label();
			this.buttonLogon = new System.Windows.Forms.Button();
			this.labelInfoHeadLine = new System.Windows.Forms.Label();
			this.labelInfo = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.labelConnection = new System.Windows.Forms.Label();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemMenu = new System.Windows.Forms.MenuItem();
			this.menuItemShowPenData = new System.Windows.Forms.MenuItem();
			this.menuItemSetup = new System.Windows.Forms.MenuItem();
			this.menuItemIPAddress = new System.Windows.Forms.MenuItem();
			this.menuItemLanguage = new System.Windows.Forms.MenuItem();
			this.menuItemPassword = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.menuItemClose = new System.Windows.Forms.MenuItem();
			// 
			// labelUser
			// 
			this.labelUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelUser.Location = new System.Drawing.Point(8, 16);
			this.labelUser.Size = new System.Drawing.Size(88, 20);
			// 
			// textBoxUser
			// 
			this.textBoxUser.Location = new System.Drawing.Point(104, 16);
			this.textBoxUser.Size = new System.Drawing.Size(128, 21);
			this.textBoxUser.TabIndex = 0;
			// 
			// labelPassword
			// 
			this.labelPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelPassword.Location = new System.Drawing.Point(8, 48);
			this.labelPassword.Size = new System.Drawing.Size(88, 20);
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(104, 48);
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(128, 21);
			this.textBoxPassword.TabIndex = 1;
			// 
			// labelActiveUser
			// 
			this.labelActiveUser.Location = new System.Drawing.Point(8, 80);
			this.labelActiveUser.Size = new System.Drawing.Size(144, 20);
			// 
			// buttonLogon
			// 
			this.buttonLogon.Location = new System.Drawing.Point(160, 78);
			this.buttonLogon.Size = new System.Drawing.Size(72, 22);
			this.buttonLogon.TabIndex = 2;
			this.buttonLogon.Click += new System.EventHandler(this.ButtonLogon_Click);
			// 
			// labelInfoHeadLine
			// 
			this.labelInfoHeadLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelInfoHeadLine.Location = new System.Drawing.Point(8, 112);
			this.labelInfoHeadLine.Size = new System.Drawing.Size(224, 20);
			// 
			// labelInfo
			// 
			this.labelInfo.Location = new System.Drawing.Point(8, 132);
			this.labelInfo.Size = new System.Drawing.Size(224, 84);
			// 
			// labelVersion
			// 
			this.labelVersion.Location = new System.Drawing.Point(8, 224);
			this.labelVersion.Size = new System.Drawing.Size(224, 16);
			// 
			// labelConnection
			// 
			this.labelConnection.Location = new System.Drawing.Point(8, 244);
			this.labelConnection.Size = new System.Drawing.Size(224, 16);
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.Add(this.menuItemMenu);
			// 
			// menuItemMenu
			// 
			this.menuItemMenu.MenuItems.Add(this.menuItemShowPenData);
			this.menuItemMenu.MenuItems.Add(this.menuItemSetup);
			this.menuItemMenu.MenuItems.Add(this.menuItemAbout);
			this.menuItemMenu.MenuItems.Add(this.menuItemClose);
			// 
			// menuItemShowPenData
			// 
			this.menuItemShowPenData.Click += new System.EventHandler(this.ShowPenData_Click);
			// 
			// menuItemSetup
			// 
			this.menuItemSetup.MenuItems.Add(this.menuItemIPAddress);
			this.menuItemSetup.MenuItems.Add(this.menuItemLanguage);
			this.menuItemSetup.MenuItems.Add(this.menuItemPassword);
			// 
			// menuItemIPAddress
			// 
			this.menuItemIPAddress.Click += new System.EventHandler(this.IPAddress_Click);
			// 
			// menuItemLanguage
			// 
			this.menuItemLanguage.Click += new System.EventHandler(this.Language_Click);
			// 
			// menuItemPassword
			// 
			this.menuItemPassword.Click += new System.EventHandler(this.Password_Click);
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Click += new System.EventHandler(this.About_Click);
			// 
			// menuItemClose
			// 
			this.menuItemClose.Click += new System.EventHandler(this.Close_Click);
			// 
			// Login
			// 
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.labelConnection);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.labelInfoHeadLine);
			this.Controls.Add(this.buttonLogon);
			this.Controls.Add(this.labelActiveUser);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.labelPassword);
			this.Controls.Add(this.textBoxUser);
			this.Controls.Add(this.labelUser);
			this.MaximizeBox = false;
			this.Menu = this.mainMenu;
			this.MinimizeBox = false;
			this.Text = "Login";
		}
		#endregion

		#region DELEGATES AND EVENTS

		private void ButtonLogon_Click(object sender, EventArgs e)
		{
			// The same button logs off while someone is logged on. Clearing activeUser makes
			// SetTexts turn the caption back to the logon text and the status line to offline.
			if (activeUser != "")
			{
				// Log off.
				SetActiveUser("");
				GeneralFunctions.IsConnected = false;
				SetTexts();
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			string user = this.textBoxUser.Text;
			// The result goes into GeneralFunctions.IsConnected before anything else, so the
			// status line SetTexts draws below matches it.
			GeneralFunctions.IsConnected = Connecter.Instance.GetServerData(this, user, this.textBoxPassword.Text);
			if (GeneralFunctions.IsConnected)
			{
				SetActiveUser(user);
				// The program language this user chose last is fetched when another is in use.
				string language = XmlHolder.Instance.GetUserLanguage(user);
				// The user's stored language is loaded only when three things hold: one was
				// stored, it differs from the current one, and GetLanguage reports success. Only
				// then are the profile settings reconfigured.
				if (language != "" && language != LanguageHolder.Instance.CurrentLanguage && Connecter.Instance.GetLanguage(language))
				{
					ProfileHolder.Instance.ReconfigureProfileSettings();
				}
				// SetTexts runs after any language switch, so every caption comes in the language
				// now in use.
				SetTexts();
				OpenGrid();
			}
			else
			{
				// Only when the info text is exactly the no-connection sentence is the stored
				// server address appended to it on a new line. Any other message is left as it is.
				if (this.labelInfo.Text == LanguageHolder.Instance.Login_Info_Label_NoConnectionSentence)
				{
					DisplayMessage(LanguageHolder.Instance.Login_Info_Label_ServerIPSentence + " " + XmlHolder.Instance.ServerIPAddress, false);
				}
				SetTexts();
			}
			// The cursor is reset after either outcome.
			Cursor.Current = Cursors.Default;
		}

		private void ShowPenData_Click(object sender, EventArgs e)
		{
			string user = this.textBoxUser.Text;
			// Offline logon needs both stored user data and CheckUserData's acceptance of the
			// typed name and password. The current verification setting is passed along with them.
			if (UserDataHolder.Instance.DoesUserDataExists()
				&& UserDataHolder.Instance.CheckUserData(user, this.textBoxPassword.Text, PasswordVerificationIsOn))
			{
				SetActiveUser(user);
				// No server was asked, so the status line must show offline.
				GeneralFunctions.IsConnected = false;
				SetTexts();
				OpenGrid();
			}
			else
			{
				InfoLabelVisibility(true);
				// A refusal replaces whatever the info label held with the denial sentence.
				DisplayMessage(LanguageHolder.Instance.Login_Info_Label_UserDeniedSentence, true);
			}
		}

		private void IPAddress_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			new IPAddressSetup().ShowDialog();
		}

		private void Language_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			// The dialog gets this form. After it closes, SetTexts redraws the captions in
			// whatever language is then current.
			new LanguageSetup(this).ShowDialog();
			SetTexts();
		}

		private void Password_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			// The dialog gets the active user, which is "" when nobody is logged on, and the
			// current verification setting.
			new PasswordSetup(this, activeUser, PasswordVerificationIsOn).ShowDialog();
		}

		private void About_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			new About().ShowDialog();
		}

		private void Close_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#endregion

		#region METHODS

		/// <summary>
		/// Whether the password is checked at logon; kept with the settings.
		/// </summary>
		public bool PasswordVerificationIsOn
		{
			// Read from the settings on each access, so a change made through SetPasswordStatus
			// shows at once.
			get{return XmlHolder.Instance.PasswordVerificationIsOn;}
		}

		public void SetPasswordStatus(bool passwordIsOn)
		{
			// XmlHolder writes the settings file on every set, so the choice survives a restart.
			XmlHolder.Instance.PasswordVerificationIsOn = passwordIsOn;
		}

		public void InfoLabelVisibility(bool visible)
		{
			this.labelInfoHeadLine.Visible = visible;
			this.labelInfo.Visible = visible;
			// Update repaints at once, so the change shows even while a long call keeps the
			// message loop busy.
			this.Update();
		}

		/// <summary>
		/// true replaces the info text, false appends it on a new line.
		/// </summary>
		public void DisplayMessage(string message, bool overwriteMessage)
		{
			if (overwriteMessage)
			{
				this.labelInfo.Text = message;
			}
			else
			{
				// For example, text "A" with message "B" becomes "A\nB".
				this.labelInfo.Text += "\n" + message;
			}
			this.Update();
		}

		private void SetActiveUser(string user)
		{
			this.activeUser = user;
			// XmlHolder keeps the same name, and SetNewUserLanguage files a chosen language under
			// it.
			XmlHolder.Instance.CurrentUser = user;
		}

		/// <summary>
		/// Sets the texts in the login language, the active user and the connection status.
		/// </summary>
		private void SetTexts()
		{
			this.labelUser.Text = LanguageHolder.Instance.Login_User_Label;
			this.labelPassword.Text = LanguageHolder.Instance.Login_Password_Label;
			this.labelActiveUser.Text = LanguageHolder.Instance.Login_ActiveUser_Label + " " + activeUser;
			// An empty activeUser gives the logon caption, and any name gives the logoff caption.
			this.buttonLogon.Text = activeUser == "" ? LanguageHolder.Instance.Login_Logon_Button_Logon : LanguageHolder.Instance.Login_Logon_Button_Logoff;
			this.labelInfoHeadLine.Text = LanguageHolder.Instance.Login_InfoHeadLine_Label;
			this.menuItemMenu.Text = LanguageHolder.Instance.Login_Menu_MenuItem;
			this.menuItemShowPenData.Text = LanguageHolder.Instance.Login_ShowPenData_MenuItem;
			this.menuItemSetup.Text = LanguageHolder.Instance.Login_Setup_MenuItem;
			this.menuItemIPAddress.Text = LanguageHolder.Instance.Login_IPAddress_MenuItem;
			this.menuItemLanguage.Text = LanguageHolder.Instance.Login_Language_MenuItem;
			this.menuItemPassword.Text = LanguageHolder.Instance.Login_Password_MenuItem;
			this.menuItemAbout.Text = LanguageHolder.Instance.Login_About_MenuItem;
			this.menuItemClose.Text = LanguageHolder.Instance.Login_Close_MenuItem;

			Version vers = Assembly.GetExecutingAssembly().GetName().Version;
			this.labelVersion.Text = LanguageHolder.Instance.Login_Version_Label + vers.Major + "." + vers.Minor + "." + vers.Build;
			this.labelConnection.Text = LanguageHolder.Instance.Login_Connection_Label_StatusSentence + " "
				+ (GeneralFunctions.IsConnected ? LanguageHolder.Instance.Login_Connection_Label_OnlineSentence : LanguageHolder.Instance.Login_Connection_Label_OfflineSentence);
		}

		/// <summary>
		/// The grid hides this form while it is open and shows it again when it closes.
		/// </summary>
		private void OpenGrid()
		{
			Cursor.Current = Cursors.WaitCursor;
			// Show is non-modal, so this returns at once while the grid stays open. The grid gets
			// this form.
			new PenGrid(this).Show();
		}

		#endregion
	}
}
