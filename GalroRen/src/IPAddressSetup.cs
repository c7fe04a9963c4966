/*
 * Lets the user enter a new server IP address in four numeric boxes and keeps it only after a
 * connection check succeeds. The boxes are filled from XmlHolder's stored address at start and
 * again after each failed attempt, so a rejected entry shows the stored address again. The
 * on-screen keyboard is switched on when a box gains focus and switched off before validation or
 * closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace GalroRen
{
	public class IPAddressSetup : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemClose;
		private System.Windows.Forms.Label labelDelimiter1;
		private System.Windows.Forms.Label labelDelimiter2;
		private System.Windows.Forms.Label labelDelimiter3;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.Label labelEnterIP;
		private System.Windows.Forms.Label labelCurrentIPText;
		private System.Windows.Forms.Label labelCurrentIPNumber;
		private System.Windows.Forms.TextBox textBoxIP1;
		private System.Windows.Forms.TextBox textBoxIP3;
		private System.Windows.Forms.TextBox textBoxIP2;
		private System.Windows.Forms.TextBox textBoxIP4;
		private System.Windows.Forms.Button buttonOK;
		/// <summary>
		/// Soft input panel, enabled by TextBox_GotFocus and disabled by the OK and Close handlers.
		/// </summary>
		private Microsoft.WindowsCE.Forms.InputPanel keyboard;		

		/// <summary>
		/// Holds the stored address after ReInitializeTextBoxes runs, and the new address after a
		/// successful check.
		/// </summary>
		private string ipAddressString = "";

		public IPAddressSetup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.ReInitializeTextBoxes();

			//
			// localization of labels, menu items and buttons
			//
			this.Text = LanguageHolder.Instance.IPAddressSetup_HeadLine;
			this.labelCurrentIPText.Text = LanguageHolder.Instance.IPAddressSetup_CurrentIP_Label + " :";
			// Shows the address stored in XmlHolder, which changes only when ButtonOK_Click
			// succeeds.
			this.labelCurrentIPNumber.Text = XmlHolder.Instance.ServerIPAddress;
			this.labelEnterIP.Text = LanguageHolder.Instance.IPAddressSetup_EnterIP_Label + " :";
			this.buttonOK.Text = LanguageHolder.Instance.IPAddressSetup_OK_Button;
			this.menuItemClose.Text = LanguageHolder.Instance.IPAddressSetup_Close_MenuItem;			
		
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
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemClose = new System.Windows.Forms.MenuItem();
			this.labelEnterIP = new System.Windows.Forms.Label();
			this.textBoxIP1 = new System.Windows.Forms.TextBox();
			this.textBoxIP3 = new System.Windows.Forms.TextBox();
			this.textBoxIP2 = new System.Windows.Forms.TextBox();
			this.textBoxIP4 = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.labelDelimiter3 = new System.Windows.Forms.Label();
			this.labelDelimiter2 = new System.Windows.Forms.Label();
			this.labelDelimiter1 = new System.Windows.Forms.Label();
			this.labelInfo = new System.Windows.Forms.Label();
			this.keyboard = new Microsoft.WindowsCE.Forms.InputPanel();
			this.labelCurrentIPText = new System.Windows.Forms.Label();
			this.labelCurrentIPNumber = new System.Windows.Forms.Label();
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
			// labelEnterIP
			// 
			this.labelEnterIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelEnterIP.Location = new System.Drawing.Point(8, 64);
			this.labelEnterIP.Size = new System.Drawing.Size(224, 20);
			// 
			// textBoxIP1
			// 
			this.textBoxIP1.Location = new System.Drawing.Point(8, 96);
			this.textBoxIP1.Size = new System.Drawing.Size(32, 20);
			this.textBoxIP1.Text = "";
			this.textBoxIP1.GotFocus += new System.EventHandler(this.TextBox_GotFocus);
			// 
			// textBoxIP3
			// 
			this.textBoxIP3.Location = new System.Drawing.Point(136, 96);
			this.textBoxIP3.Size = new System.Drawing.Size(32, 20);
			this.textBoxIP3.Text = "";
			this.textBoxIP3.GotFocus += new System.EventHandler(this.TextBox_GotFocus);
			// 
			// textBoxIP2
			// 
			this.textBoxIP2.Location = new System.Drawing.Point(72, 96);
			this.textBoxIP2.Size = new System.Drawing.Size(32, 20);
			this.textBoxIP2.Text = "";
			this.textBoxIP2.GotFocus += new System.EventHandler(this.TextBox_GotFocus);
			// 
			// textBoxIP4
			// 
			this.textBoxIP4.Location = new System.Drawing.Point(200, 96);
			this.textBoxIP4.Size = new System.Drawing.Size(32, 20);
			this.textBoxIP4.Text = "";
			this.textBoxIP4.GotFocus += new System.EventHandler(this.TextBox_GotFocus);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(80, 136);
			this.buttonOK.Size = new System.Drawing.Size(80, 22);
			this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// labelDelimiter3
			// 
			this.labelDelimiter3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.labelDelimiter3.Location = new System.Drawing.Point(176, 96);
			this.labelDelimiter3.Size = new System.Drawing.Size(16, 24);
			this.labelDelimiter3.Text = " .";
			// 
			// labelDelimiter2
			// 
			this.labelDelimiter2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.labelDelimiter2.Location = new System.Drawing.Point(112, 96);
			this.labelDelimiter2.Size = new System.Drawing.Size(16, 24);
			this.labelDelimiter2.Text = " .";
			// 
			// labelDelimiter1
			// 
			this.labelDelimiter1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.labelDelimiter1.Location = new System.Drawing.Point(48, 96);
			this.labelDelimiter1.Size = new System.Drawing.Size(16, 24);
			this.labelDelimiter1.Text = " .";
			// 
			// labelInfo
			// 
			this.labelInfo.Location = new System.Drawing.Point(16, 176);
			this.labelInfo.Size = new System.Drawing.Size(208, 72);
			// 
			// labelCurrentIPText
			// 
			this.labelCurrentIPText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelCurrentIPText.Location = new System.Drawing.Point(8, 8);
			this.labelCurrentIPText.Size = new System.Drawing.Size(224, 20);
			// 
			// labelCurrentIPNumber
			// 
			this.labelCurrentIPNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular);
			this.labelCurrentIPNumber.Location = new System.Drawing.Point(8, 32);
			this.labelCurrentIPNumber.Size = new System.Drawing.Size(224, 20);
			// 
			// IPAddressSetup
			// 
			this.ControlBox = false;
			this.Controls.Add(this.labelCurrentIPNumber);
			this.Controls.Add(this.labelCurrentIPText);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxIP4);
			this.Controls.Add(this.textBoxIP2);
			this.Controls.Add(this.textBoxIP3);
			this.Controls.Add(this.textBoxIP1);
			this.Controls.Add(this.labelEnterIP);
			this.Controls.Add(this.labelDelimiter3);
			this.Controls.Add(this.labelDelimiter2);
			this.Controls.Add(this.labelDelimiter1);
			this.MaximizeBox = false;
			this.Menu = this.mainMenu;
			this.MinimizeBox = false;
		}
		#endregion

		#region DELEGATES AND EVENTS

		private void CloseMenu_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			if(this.keyboard.Enabled)
			{
				this.keyboard.Enabled = false;
			}
			this.Close();
		}

		private void ButtonOK_Click(object sender, EventArgs e)
		{
			if(this.keyboard.Enabled)
			{
				this.keyboard.Enabled = false;
			}
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// Convert.ToInt32 throws on empty or non-numeric text such as "1a" and on values
				// beyond Int32. Every such exception lands in the catch below, which reports a
				// conversion problem rather than a range problem.
				int ip1 = Convert.ToInt32(this.textBoxIP1.Text);
				int ip2 = Convert.ToInt32(this.textBoxIP2.Text);
				int ip3 = Convert.ToInt32(this.textBoxIP3.Text);
				int ip4 = Convert.ToInt32(this.textBoxIP4.Text);
				// Example: 192, 168, 1, 300 all parse, but 300 fails this check, so the mismatch
				// message is shown and the boxes revert.
				if(ip1>=0 && ip1<=255 && ip2>=0 && ip2<=255 && ip3>=0 && ip3<=255 && ip4>=0 && ip4<=255)
				{
					this.labelInfo.Text = LanguageHolder.Instance.IPAddressSetup_Info_Label_ConnectingSentence;
					// Forces a repaint so the connecting message is visible while CheckIPAddress
					// runs on the UI thread.
					this.Update();
					string tmpIPAddressString = ip1+"."+ip2+"."+ip3+"."+ip4;
					// Nothing is stored unless the check passes, so on failure the boxes revert to
					// the unchanged stored address.
					if(!Connecter.Instance.CheckIPAddress(tmpIPAddressString))
					{
						ReInitializeTextBoxes();
						this.labelInfo.Text = LanguageHolder.Instance.IPAddressSetup_Info_Label_NoConnectionSentence;
						Cursor.Current = Cursors.Default;
						return;
					}
					ipAddressString = tmpIPAddressString;
					this.labelCurrentIPNumber.Text = ipAddressString;
					// Persisting through XmlHolder makes later ReInitializeTextBoxes calls and
					// later openings of this form start from this address.
					XmlHolder.Instance.ServerIPAddress = ipAddressString;
					this.labelInfo.Text = LanguageHolder.Instance.IPAddressSetup_Info_Label_GotConnectionSentence;					
				}
				else
				{
					this.labelInfo.Text = LanguageHolder.Instance.IPAddressSetup_Info_Label_NumberMismatchSentence;
					ReInitializeTextBoxes();
				}
				Cursor.Current = Cursors.Default;
			}
			catch(Exception)
			{
				this.labelInfo.Text = LanguageHolder.Instance.IPAddressSetup_Info_Label_NumberConversionSentence;
				ReInitializeTextBoxes();
				Cursor.Current = Cursors.Default;
			}
		}

		private void TextBox_GotFocus(object sender, System.EventArgs e)
		{
			if(!this.keyboard.Enabled)
			{
				this.keyboard.Enabled = true;
			}
		}

		#endregion

		#region METHODS

		/// <summary>
		/// Splits the stored address on '.' and indexes parts 0 to 3 directly, so the stored string
		/// must have at least four dot-separated parts; any further parts are ignored. This also
		/// resets ipAddressString to the stored value.
		/// </summary>
		private void ReInitializeTextBoxes()
		{
			ipAddressString = XmlHolder.Instance.ServerIPAddress;
			string [] ipAddressParts = ipAddressString.Split('.');
			this.textBoxIP1.Text = ipAddressParts[0];
			this.textBoxIP2.Text = ipAddressParts[1];
			this.textBoxIP3.Text = ipAddressParts[2];
			this.textBoxIP4.Text = ipAddressParts[3];
		}

		#endregion
	}
}
