using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using C1.Win.C1FlexGrid;


namespace GalroRen
{
	/// <summary>
	/// Summary description for About.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		#region Private/protected members

		private const string version = "ObdeNix Pocket version ";
		private const string copyright = "Copyright© SELVEDEX-Ixvario 2004.";

		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.PictureBox pictureBox;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemClose;
		private System.Windows.Forms.Label labelWarning;
		private System.Windows.Forms.Label labelCopyright;

		#endregion
		#region Constructor
		public About()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Load the language data  
			this.Text = LanguageHolder.Instance.About_HeadLine;

			Version vers = Assembly.GetExecutingAssembly().GetName().Version;
			string versionNumber  = vers.Major + "." + vers.Minor + "." + vers.Build;
			
			labelVersion.Text = version + versionNumber;
			labelCopyright.Text = copyright;
			labelCopyright.Text += "\n" + LanguageHolder.Instance.About_Rights_Label;
			labelWarning.Text = LanguageHolder.Instance.About_Warning_Label;
			// The caption reuses the dead-pig form's close entry in LanguageHolder.
			menuItemClose.Text = LanguageHolder.Instance.DeadPigForm_Close_MenuItem;
		}
		#endregion
		#region Clean up
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Generer komponentdesignersupportkode - yderligere til den automatisk genererede kode i initializeComponent
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(About));
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.labelVersion = new System.Windows.Forms.Label();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemClose = new System.Windows.Forms.MenuItem();
			this.labelWarning = new System.Windows.Forms.Label();
			this.labelCopyright = new System.Windows.Forms.Label();
			// 
			// pictureBox
			// 
			this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
			this.pictureBox.Location = new System.Drawing.Point(16, 16);
			this.pictureBox.Size = new System.Drawing.Size(208, 40);
			// 
			// labelVersion
			// 
			this.labelVersion.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelVersion.Location = new System.Drawing.Point(16, 64);
			this.labelVersion.Size = new System.Drawing.Size(208, 24);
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
			// labelWarning
			// 
			this.labelWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
			this.labelWarning.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelWarning.Location = new System.Drawing.Point(16, 152);
			this.labelWarning.Size = new System.Drawing.Size(208, 104);
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(16, 96);
			this.labelCopyright.Size = new System.Drawing.Size(208, 40);
			// 
			this.Controls.Add(this.labelCopyright);
			this.Controls.Add(this.labelWarning);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.pictureBox);
			this.Menu = this.mainMenu;
			this.Text = "About";

		} // END InitializeComponent()
		#endregion
	
		private void MenuItemClose_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			this.Close();
		}
	}
}
