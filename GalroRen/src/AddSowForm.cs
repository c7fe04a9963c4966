using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Microsoft.WindowsCE.Forms;
using Model;

namespace GalroRen
{
	/// <summary>
	/// Summary description for AddSowForm.
	/// </summary>
	public class AddSowForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox listBoxSows;
		private System.Windows.Forms.TextBox textBoxSowId;
		private System.Windows.Forms.Button buttonAddSow;
		private Microsoft.WindowsCE.Forms.InputPanel keyboard;

		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemClose;
		private System.Windows.Forms.Label labelSowsInPen;
		private System.Windows.Forms.Label labelError;
		
		private int currentSectionInGrid = 0;
		private System.Collections.ArrayList sowsInPen;
		private PenGrid gridOwner;
		private System.Windows.Forms.Label labelAddSow;
		private System.Windows.Forms.Label labelPen;
		private System.Windows.Forms.Label labelPcid;
		private Model.Pen currentPen;

		/// <summary>
		/// Adds sows to one pen, which is looked up by penUID. The pen must be loaded before the
		/// labels and showSows(), since both read its Id and NodeId. currentSection is only stored.
		/// </summary>
		public AddSowForm(PenGrid owner, int currentSection, int penUID)
		{
			gridOwner = owner;
			currentSectionInGrid = currentSection;

			
			// Required for Windows Form Designer support
			InitializeComponent();

			currentPen = PenHolder.Instance.GetPen(penUID);
			labelPen.Text = LanguageHolder.Instance.SowForms_Pen_Label + ": " + currentPen.Id;
			labelPcid.Text = LanguageHolder.Instance.SowForms_PcId_Label + ": " + currentPen.NodeId;

			// Load the language data  
			this.Text = LanguageHolder.Instance.SowForms_HeadLineAdd;
			labelSowsInPen.Text = LanguageHolder.Instance.SowForms_SowsInPen_Label;
			labelAddSow.Text = LanguageHolder.Instance.SowForms_AddSow_Label;
			// The ID box starts with a prompt from the language data. Focusing it clears the
			// prompt (see FocusAchievedSowId).
			textBoxSowId.Text = LanguageHolder.Instance.SowForms_SowId_TextBox;
			buttonAddSow.Text = LanguageHolder.Instance.SowForms_AddSow_Button;
			menuItemClose.Text = LanguageHolder.Instance.SowForms_Close_MenuItem;
			Cursor.Current = Cursors.Default;

			showSows();
			
			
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
			this.listBoxSows = new System.Windows.Forms.ListBox();
			this.buttonAddSow = new System.Windows.Forms.Button();
			this.textBoxSowId = new System.Windows.Forms.TextBox();
			this.labelSowsInPen = new System.Windows.Forms.Label();
			this.keyboard = new Microsoft.WindowsCE.Forms.InputPanel();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemClose = new System.Windows.Forms.MenuItem();
			this.labelError = new System.Windows.Forms.Label();
			this.labelAddSow = new System.Windows.Forms.Label();
			this.labelPen = new System.Windows.Forms.Label();
			this.labelPcid = new System.Windows.Forms.Label();
			// 
			// listBoxSows
			// 
			this.listBoxSows.Location = new System.Drawing.Point(8, 56);
			this.listBoxSows.Size = new System.Drawing.Size(104, 80);
			// 
			// buttonAddSow
			// 
			this.buttonAddSow.Location = new System.Drawing.Point(128, 88);
			this.buttonAddSow.Size = new System.Drawing.Size(96, 22);
			this.buttonAddSow.Click += new System.EventHandler(this.ButtonAddSow_Click);
			// 
			// textBoxSowId
			// 
			this.textBoxSowId.Location = new System.Drawing.Point(128, 56);
			this.textBoxSowId.MaxLength = 6;
			this.textBoxSowId.Size = new System.Drawing.Size(96, 20);
			this.textBoxSowId.Text = "";
			this.textBoxSowId.GotFocus += new System.EventHandler(this.FocusAchievedSowId);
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
			// labelAddSow
			// 
			this.labelAddSow.Location = new System.Drawing.Point(128, 40);
			// 
			// labelPen
			// 
			this.labelPen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelPen.Location = new System.Drawing.Point(8, 16);
			this.labelPen.Size = new System.Drawing.Size(80, 20);
			// 
			// labelPcid
			// 
			this.labelPcid.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelPcid.Location = new System.Drawing.Point(96, 16);
			this.labelPcid.Size = new System.Drawing.Size(80, 20);
			// AddSowForm
			// 
			this.ControlBox = false;
			this.Controls.Add(this.labelPcid);
			this.Controls.Add(this.labelPen);
			this.Controls.Add(this.labelError);
			this.Controls.Add(this.textBoxSowId);
			this.Controls.Add(this.buttonAddSow);
			this.Controls.Add(this.listBoxSows);
			this.Controls.Add(this.labelSowsInPen);
			this.Controls.Add(this.labelAddSow);
			this.Menu = this.mainMenu;
			this.Load += new System.EventHandler(this.AddSowForm_Load);
		} // END InitializeComponent()
		#endregion
		
		/// <summary>
		/// Rebuilds the list from memory in sorted order. Sows whose event is DEAD_SOW stay in the
		/// pen data but are not listed.
		/// </summary>
		private void showSows()
		{
			// Clean error info
			labelError.Text = "";
			
			// List the sows in pen label
			listBoxSows.Items.Clear();
			labelSowsInPen.Text = LanguageHolder.Instance.SowForms_SowsInPen_Label + " " + currentPen.Id + " :";

			// Read the sows in selected pen from user tables in memory
			sowsInPen = PenHolder.Instance.GetAllSowsInAPen(currentPen.Id, currentPen.NodeId);

			// Sorting the sows accendingly
			System.Collections.ArrayList listSorted = PenHolder.SortSows( sowsInPen );
			

			// Show the sows
			foreach ( Sow sowIn in listSorted )
			{
				if (sowIn.SowEvent != Model.SOW_EVENT.DELETE) 
					{
						listBoxSows.Items.Add(sowIn.Id);
					}
			} // END foreach
			
		} // END showSows()

		/// <summary>
		/// Does nothing when the pen Id is 0. An empty ID throws on purpose so the catch block
		/// resets the text box and hides the keyboard.
		/// </summary>
		private void ButtonAddSow_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (currentPen.Id != 0)
				{
					Sow sres = null;
					labelError.Text = "";
					// The fifty-sow limit counts the listed living sows, not NoOfSows, so dead
					// sows do not take a place.
					if (listBoxSows.Items.Count<50)
					{
						string newSowId = textBoxSowId.Text;
						// Empty ?
						if (newSowId == "")
							throw new Exception();

						// Check if the SOW exists in the Sows table in memory.
						sres = PenHolder.Instance.CheckSow(newSowId);
						// An ID may be used when no sow has it or when its sow is dead. Otherwise
						// the error names the pen that already holds it.
						if ((sres == null) || (sres.SowEvent == Model.SOW_EVENT.DELETE))
						{
							// Add the Sow
							string timestamp = GeneralFunctions.CreateTimeStamp(System.DateTime.Now);
							Sow sw = new Sow(newSowId, currentPen.Id, 
											currentPen.NodeId, 
											Model.SOW_EVENT.INSERT);
							

							// Insert the sow into the table in memory
							if (PenHolder.Instance.AddSow( sw ))
							{
								// Update the no of sows if it is less than 50
								if (currentPen.NoOfSows < 50)
								{
									// NoOfSows is capped at 50 on its own, so the stored count
									// never goes above fifty even if it differs from the list.
									currentPen.NoOfSows = currentPen.NoOfSows + 1;
									currentPen.TimeStamp = timestamp;
									currentPen.IsModified = true;
								}

								// Add a pen_log
								PenLog penLog = new PenLog(currentPen.Id, sw.Id, 0,0,0,0,0,0,currentPen.NodeId, timestamp);
								PenLogHolder.Instance.PenLogList.Add(penLog);

								// Set text boxtext to empty
								textBoxSowId.Text = "";
									
								// Redisplay the table
								try
								{
									// Show the sows
									listBoxSows.Items.Clear();
								
									// Read the sows in selected pen from user tables in memory
									this.sowsInPen = PenHolder.Instance.GetAllSowsInAPen(currentPen.Id, currentPen.NodeId);
										
									// Sorted as in showSows.
									foreach ( Sow sowIn in PenHolder.SortSows( sowsInPen ) ) 
									{
										if (sowIn.SowEvent != Model.SOW_EVENT.DELETE) 
										{
											listBoxSows.Items.Add(sowIn.Id);
										}
									} // END foreach
								} // END TRY
								catch (System.Exception)
								{
									// Deactivate keyboard if labels dont update
									if (keyboard.Enabled)
										keyboard.Enabled = false;
								}

								// The owning grid is flagged as changed only after the sow was
								// stored in memory.
								gridOwner.SetPenDataHasChanged(true);
							} // END succesfully insertion of sow into memory
							else
							{
								// Error updating the in memory table
								labelError.Text = LanguageHolder.Instance.SowForms_Error_Label_TableErrorSentence;
							}
						} // END if (SOW not already in pen)
						else
						{
							// Disable keyboard
							keyboard.Enabled = false;

							// Show error message about inserting same sow again
							labelError.Text = LanguageHolder.Instance.SowForms_Error_Label_SowExistsSentence + " " + 
								sres.PenId + ".";
						} // END if sow already used
					} // END if less than 50 sows/pen					
					else
					{
						// Disable keyboard
						keyboard.Enabled = false;

						// Show error
						labelError.Text = LanguageHolder.Instance.SowForms_Error_Label_FiftySowsSentence;
					}
				} // END if pen chosen
			} // END big try
			catch(System.Exception)
			{
				// Reset the text box
				textBoxSowId.Text = "Indtast so id";

				// Deactivate keyboard
				if (keyboard.Enabled)
					keyboard.Enabled = false;
			}			
		}
		/// <summary>
		/// Focusing the box clears it, prompt included, so the user always types into an empty
		/// field.
		/// </summary>
		private void FocusAchievedSowId(object sender, System.EventArgs e)
		{
			// Clear the field
			textBoxSowId.Text = "";

			if (keyboard.Enabled != true)
				keyboard.Enabled = true;
		}

		/// <summary>
		/// The input panel is hidden before closing so it does not stay over the grid. The grid is
		/// refreshed after Close so it shows the changes made here.
		/// </summary>
		private void MenuItemClose_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			if (keyboard.Enabled)
				keyboard.Enabled = false;
			
			// Close the form
			this.Close();

			// Update the pen grid
			gridOwner.updateGrid();

		}

		private void AddSowForm_Load(object sender, System.EventArgs e)
		{
		
		}
	
	}
}
