/*
 * Lets the user pick the interface language, whose list is fetched through Connecter, and the
 * login language held by LanguageHolder, each from its own combo box. The constructor fills both
 * boxes while their change handlers are detached and then reattaches them, so filling the boxes
 * does not trigger a switch. A chosen interface language is loaded through Connecter and then
 * saved via ProfileHolder and XmlHolder, after which the form's texts are re-read from
 * LanguageHolder. Status text goes through DisplayMessage, which either replaces the info label or
 * appends to it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;


namespace GalroRen
{
	public class LanguageSetup : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemClose;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.Label labelInfoHeadLine;
		private System.Windows.Forms.Label labelLanguage;
		private System.Windows.Forms.Label labelLoginLanguage;
		private System.Windows.Forms.ComboBox comboBoxLanguage;		
		private System.Windows.Forms.ComboBox comboBoxLoginLanguage;		

		private Login loginForm;
		/// <summary>
		/// Both lists are assigned from LanguageHolder in the constructor and used only to fill the
		/// combo boxes.
		/// </summary>
		ArrayList languages = new ArrayList();
		ArrayList loginLanguages = new ArrayList();
		/// <summary>
		/// Holds the language last applied successfully and is compared against each new selection.
		/// </summary>
		string currentLanguage = "";
		string currentLoginLanguage = "";
		/// <summary>
		/// Milliseconds the UI thread sleeps after a successful language switch, while the info
		/// headline is still shown.
		/// </summary>
		int sleepTime = 500;

		public LanguageSetup(Login login)
		{
			//
			// Required for Windows Form Designer support
			//
			this.loginForm = login;
			InitializeComponent();

			//
			// avoid Losing Focus events
			//
			this.comboBoxLanguage.SelectedIndexChanged -= new System.EventHandler(this.ComboBoxLanguage_LanguageChosen);
			// Detaches the handlers that InitializeComponent attached, so adding items and setting
			// Text below cannot fire a language switch.
			this.comboBoxLoginLanguage.SelectedIndexChanged -= new System.EventHandler(this.ComboBoxLoginLanguage_LanguageChosen);

			//
			// localization of labels, menu items and buttons
			//
			this.Text = LanguageHolder.Instance.LanguageSetup_HeadLine;
			this.labelLanguage.Text = LanguageHolder.Instance.LanguageSetup_ChooseLanguage_Label + " :";
			this.labelLoginLanguage.Text = LanguageHolder.Instance.LanguageSetup_ChooseLoginLanguage_Label + " :";			
			this.menuItemClose.Text = LanguageHolder.Instance.LanguageSetup_Close_MenuItem;

			//
			// set available login languages into combobox
			//
			this.loginLanguages = LanguageHolder.Instance.LoginLanguages;
			foreach(string item in this.loginLanguages)
			{
				this.comboBoxLoginLanguage.Items.Add(item);
			}
			this.currentLoginLanguage = LanguageHolder.Instance.CurrentLoginLanguage;
			this.comboBoxLoginLanguage.Text = this.currentLoginLanguage;

			//
			// set available languages into combobox and
			// set display text
			//
			if(!Connecter.Instance.GetAllLanguages(this))
			{
				// If the language list cannot be fetched, the interface-language box stays
				// disabled and its handler is never reattached, but the login-language box still
				// works.
				this.comboBoxLanguage.Enabled = false;
				this.labelLanguage.Enabled = false;
				this.DisplayMessage(LanguageHolder.Instance.LanguageSetup_Info_Label_NoLanguageSentence , true);
			}
			else
			{
				this.languages = LanguageHolder.Instance.Languages;				
				foreach(string item in this.languages)
				{				
					this.comboBoxLanguage.Items.Add(item);
				}
				this.currentLanguage = LanguageHolder.Instance.CurrentLanguage;
				this.comboBoxLanguage.Text = currentLanguage;
				Cursor.Current = Cursors.Default;

				//
				// enable Losing Focus events
				//
				this.DisplayMessage("", true);
				// Reattached only on this successful path.
				this.comboBoxLanguage.SelectedIndexChanged += new System.EventHandler(this.ComboBoxLanguage_LanguageChosen);
			}
			// The login-language handler is reattached whether or not the language list was
			// fetched.
			this.comboBoxLoginLanguage.SelectedIndexChanged += new System.EventHandler(this.ComboBoxLoginLanguage_LanguageChosen);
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
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemClose = new System.Windows.Forms.MenuItem();
			this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
			this.labelLanguage = new System.Windows.Forms.Label();
			this.labelInfo = new System.Windows.Forms.Label();
			this.labelInfoHeadLine = new System.Windows.Forms.Label();
			this.comboBoxLoginLanguage = new System.Windows.Forms.ComboBox();
			this.labelLoginLanguage = new System.Windows.Forms.Label();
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
			// comboBoxLanguage
			// 
			this.comboBoxLanguage.Location = new System.Drawing.Point(136, 88);
			this.comboBoxLanguage.Size = new System.Drawing.Size(96, 21);
			this.comboBoxLanguage.SelectedIndexChanged += new System.EventHandler(this.ComboBoxLanguage_LanguageChosen);
			// 
			// labelLanguage
			// 
			this.labelLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelLanguage.Location = new System.Drawing.Point(8, 88);
			this.labelLanguage.Size = new System.Drawing.Size(120, 20);
			// 
			// labelInfo
			// 
			this.labelInfo.Location = new System.Drawing.Point(8, 152);
			this.labelInfo.Size = new System.Drawing.Size(224, 112);
			// 
			// labelInfoHeadLine
			// 
			this.labelInfoHeadLine.Location = new System.Drawing.Point(8, 128);
			this.labelInfoHeadLine.Size = new System.Drawing.Size(224, 22);
			this.labelInfoHeadLine.Text = "Info : ";
			this.labelInfoHeadLine.Visible = false;
			// 
			// comboBoxLoginLanguage
			// 
			this.comboBoxLoginLanguage.Location = new System.Drawing.Point(136, 48);
			this.comboBoxLoginLanguage.Size = new System.Drawing.Size(96, 21);
			this.comboBoxLoginLanguage.SelectedIndexChanged += new System.EventHandler(this.ComboBoxLoginLanguage_LanguageChosen);
			// 
			// labelLoginLanguage
			// 
			this.labelLoginLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelLoginLanguage.Location = new System.Drawing.Point(8, 48);
			this.labelLoginLanguage.Size = new System.Drawing.Size(120, 20);
			// 
			// LanguageSetup
			// 
			this.ControlBox = false;
			this.Controls.Add(this.comboBoxLoginLanguage);
			this.Controls.Add(this.labelLoginLanguage);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.comboBoxLanguage);
			this.Controls.Add(this.labelLanguage);
			this.Controls.Add(this.labelInfoHeadLine);
			this.MaximizeBox = false;
			this.Menu = this.mainMenu;
			this.MinimizeBox = false;
		}
		#endregion

		#region DELEGATES AND EVENTS

		private void CloseMenu_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			this.Close();
		}

		private void ComboBoxLanguage_LanguageChosen(object sender, System.EventArgs e)
		{
			// Detached while this handler runs so that resetting comboBoxLanguage.Text on failure
			// does not re-enter it; both exits reattach it.
			this.comboBoxLanguage.SelectedIndexChanged -= new System.EventHandler(this.ComboBoxLanguage_LanguageChosen);
			this.labelInfo.Text = "";
			Cursor.Current = Cursors.WaitCursor;
			string newLanguage = (string)comboBoxLanguage.Items[comboBoxLanguage.SelectedIndex];
			// Reselecting the current language does nothing beyond the cursor and handler steps.
			if(currentLanguage != newLanguage)
			{
				this.labelInfoHeadLine.Visible = true;
				if(!Connecter.Instance.GetLanguage(this, newLanguage))
				{
					// Appends rather than overwrites, so text already in the info label stays
					// above the failure note.
					this.DisplayMessage(LanguageHolder.Instance.LanguageSetup_Info_Label_NoChangeSentence, false);
					// currentLanguage is unchanged here, so the box shows the old language and the
					// next comparison still uses it.
					this.comboBoxLanguage.Text = currentLanguage;
					Cursor.Current = Cursors.Default;
					//
					// enable Losing Focus events
					//
					this.comboBoxLanguage.SelectedIndexChanged += new System.EventHandler(this.ComboBoxLanguage_LanguageChosen);
					return;
				}
				// These two calls run only after GetLanguage has succeeded.
				ProfileHolder.Instance.ReconfigureProfileSettings();
				XmlHolder.Instance.SetNewUserLanguage(newLanguage);			
				// Blocks the UI thread for sleepTime (500 ms) before the headline is hidden and
				// the info area is cleared.
				System.Threading.Thread.Sleep(this.sleepTime);
				this.labelInfoHeadLine.Visible = false;
				this.DisplayMessage("", true);
				//
				// localization of labels, menu items and buttons
				//
				this.Text = LanguageHolder.Instance.LanguageSetup_HeadLine;
				// The labels are re-read from LanguageHolder after the switch, so they show the
				// strings now held there.
				this.labelLanguage.Text = LanguageHolder.Instance.LanguageSetup_ChooseLanguage_Label + " :";
				this.labelLoginLanguage.Text = LanguageHolder.Instance.LanguageSetup_ChooseLoginLanguage_Label + " :";			
				this.menuItemClose.Text = LanguageHolder.Instance.LanguageSetup_Close_MenuItem;
				// Updated last and only on success.
				this.currentLanguage = newLanguage;
			}
			Cursor.Current = Cursors.Default;
			//
			// enable Losing Focus events
			//
			this.comboBoxLanguage.SelectedIndexChanged += new System.EventHandler(this.ComboBoxLanguage_LanguageChosen);
		}

		private void ComboBoxLoginLanguage_LanguageChosen(object sender, System.EventArgs e)
		{
			this.comboBoxLoginLanguage.SelectedIndexChanged -= new System.EventHandler(this.ComboBoxLoginLanguage_LanguageChosen);			
			// There is no comparison with the current login language, so reselecting the same
			// entry still calls SetNewLoginLanguage; this form's own labels are not changed.
			string language = (string)comboBoxLoginLanguage.Items[comboBoxLoginLanguage.SelectedIndex];
			LanguageHolder.Instance.SetNewLoginLanguage(language);			
			this.comboBoxLoginLanguage.SelectedIndexChanged += new System.EventHandler(this.ComboBoxLoginLanguage_LanguageChosen);
		}

		#endregion

		#region METHODS

		/// <summary>
		/// With overwriteMessage true the label is replaced, and an empty message clears it. With
		/// false the message is appended after a line break, so "A" followed by "B" gives "A\nB".
		/// Update repaints at once, so the text shows even while the caller keeps the UI thread
		/// busy.
		/// </summary>
		public void DisplayMessage(string message, bool overwriteMessage)
		{
			if(overwriteMessage)
			{
				this.labelInfo.Text = message;
			}
			else
			{
				this.labelInfo.Text += "\n" + message;
			}
			this.Update();
		}

		#endregion
	}
}
