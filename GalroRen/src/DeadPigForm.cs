/*
 * Records dead pigs taken out of one pen and updates that pen's count and average weight. The
 * constructor fetches the pen by UID from PenHolder. If the pen's SectionId is above zero, it
 * shows the current count and average weight. RemovePigsButton_Click parses the count and the
 * per-pig weight and checks them against the pen. It then writes the new count, average, timestamp
 * and modified flag to the pen, adds a PenLog to PenLogHolder and tells the owning PenGrid its
 * data changed. Closing from the menu hides the input panel, closes the form and asks the grid to
 * redraw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Microsoft.WindowsCE.Forms;


namespace GalroRen
{
	/// <summary>
	/// Summary description for DeadPigForm.
	/// </summary>
	public class DeadPigForm : System.Windows.Forms.Form
	{
		
		#region Private/protected members

		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemClose;
		private System.Windows.Forms.Button buttonRemovePigs;

		private System.Windows.Forms.TextBox textBoxNumOfPigs;
		private System.Windows.Forms.TextBox textBoxWeight;		
		
		private System.Windows.Forms.Label labelResource;
		private System.Windows.Forms.Label labelPen;
		private System.Windows.Forms.Label labelDeadPigs;
		private System.Windows.Forms.Label labelNumOfPigs;	
		private System.Windows.Forms.Label labelWeight;
		private System.Windows.Forms.Label labelResourceData;
	    private Microsoft.WindowsCE.Forms.InputPanel keyboard;

		private int currentSectionInGrid = 0;
		/// <summary>
		/// The constructor replaces this default with the pen returned for the chosen UID, and
		/// every later read and update goes through that object.
		/// </summary>
		private Model.Pen resourcePen = new Model.Pen();
		private PenGrid gridOwner;
		private System.Windows.Forms.Label labelPcid;

		#endregion

		public DeadPigForm(PenGrid owner, int currentSection, int chosenPenUID)
		{
			// Set the resource pen
			resourcePen = PenHolder.Instance.GetPen(chosenPenUID);

			// Required for Windows Form Designer support
			InitializeComponent();

			// Load the language data     
			this.Text = LanguageHolder.Instance.DeadPigForm_HeadLine;
			labelPen.Text = LanguageHolder.Instance.DeadPigForm_Pen_Label;
			labelDeadPigs.Text = LanguageHolder.Instance.DeadPigForm_DeadPigs_Label + " :";
			labelNumOfPigs.Text = LanguageHolder.Instance.DeadPigForm_NumOfPigs_Label + " :";
			textBoxNumOfPigs.Text = LanguageHolder.Instance.DeadPigForm_NumOfPigs_TextBox;
			labelWeight.Text = LanguageHolder.Instance.DeadPigForm_Weight_Label + " :";
			buttonRemovePigs.Text = LanguageHolder.Instance.DeadPigForm_RemovePigs_Button;
			menuItemClose.Text = LanguageHolder.Instance.DeadPigForm_Close_MenuItem;
			labelPcid.Text = LanguageHolder.Instance.DeadPigForm_PcId_Label + ": " + 
							 resourcePen.NodeId;
			
			// If filling the summary throws, the caption becomes "Constructor" and the rest of the
			// constructor still runs.
			try
			{
				// Get the in memory row resource
				if (resourcePen.SectionId > 0)
				{
					// labelResource holds the sentences and labelResourceData holds the matching
					// values in a narrow second column. Both are split with the same newlines so
					// each value sits beside its sentence.
					labelResource.Text = LanguageHolder.Instance.DeadPigForm_Info_Label_BeforeRemoval_NumOfPigsSentence + "\n";
					labelResourceData.Text = ": " + resourcePen.NoOfPigs + "\n";
					labelResource.Text += LanguageHolder.Instance.DeadPigForm_Info_Label_BeforeRemoval_AvgWeightSentence;
					labelResourceData.Text += ": " + resourcePen.Weight + " kg";
					// The weight box starts at the pen's current average, so that is the default
					// per-pig weight removed.
					textBoxWeight.Text = resourcePen.Weight.ToString();
				}
			} // END TRY
			catch (System.Exception)
			{
				this.Text = "Constructor";
			}
		
			// Set the caller
			gridOwner = owner;

			// Set the selected pen label
			labelPen.Text += ": " + resourcePen.Id;
			
			// Set the number of the current pen clicked or checkbox clicked
			this.currentSectionInGrid = currentSection;
			Cursor.Current = Cursors.Default;
		}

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
		///  Generated designer support code - not to be edited
		/// </summary>
		private void InitializeComponent()
		{
            this.labelPen = new System.Windows.Forms.Label();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemClose = new System.Windows.Forms.MenuItem();
            this.labelResource = new System.Windows.Forms.Label();
            this.labelDeadPigs = new System.Windows.Forms.Label();
            this.textBoxNumOfPigs = new System.Windows.Forms.TextBox();
            this.buttonRemovePigs = new System.Windows.Forms.Button();
            this.textBoxWeight = new System.Windows.Forms.TextBox();
            this.labelNumOfPigs = new System.Windows.Forms.Label();
            this.labelWeight = new System.Windows.Forms.Label();
            this.keyboard = new Microsoft.WindowsCE.Forms.InputPanel();
            this.labelResourceData = new System.Windows.Forms.Label();
            this.labelPcid = new System.Windows.Forms.Label();
            // 
            // labelPen
            // 
            this.labelPen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelPen.Location = new System.Drawing.Point(8, 8);
            this.labelPen.Size = new System.Drawing.Size(80, 20);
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
            // labelResource
            // 
            this.labelResource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.labelResource.Location = new System.Drawing.Point(8, 32);
            this.labelResource.Size = new System.Drawing.Size(168, 48);
            // 
            // labelDeadPigs
            // 
            this.labelDeadPigs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelDeadPigs.Location = new System.Drawing.Point(8, 80);
            this.labelDeadPigs.Size = new System.Drawing.Size(144, 20);
            // 
            // textBoxNumOfPigs
            // 
            this.textBoxNumOfPigs.Location = new System.Drawing.Point(8, 120);
            this.textBoxNumOfPigs.Size = new System.Drawing.Size(104, 22);
            this.textBoxNumOfPigs.Text = "";
            this.textBoxNumOfPigs.GotFocus += new System.EventHandler(this.FocusAchievedNumOfPigs);
            // 
            // buttonRemovePigs
            // 
            this.buttonRemovePigs.Location = new System.Drawing.Point(72, 152);
            this.buttonRemovePigs.Size = new System.Drawing.Size(96, 22);
            this.buttonRemovePigs.Click += new System.EventHandler(this.RemovePigsButton_Click);
            // 
            // textBoxWeight
            // 
            this.textBoxWeight.Location = new System.Drawing.Point(128, 120);
            this.textBoxWeight.Size = new System.Drawing.Size(104, 22);
            this.textBoxWeight.Text = "";
            this.textBoxWeight.GotFocus += new System.EventHandler(this.FocusAchievedWeight);
            // 
            // labelNumOfPigs
            // 
            this.labelNumOfPigs.Location = new System.Drawing.Point(8, 104);
            // 
            // labelWeight
            // 
            this.labelWeight.Location = new System.Drawing.Point(128, 104);
            // 
            // labelResourceData
            // 
            this.labelResourceData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.labelResourceData.Location = new System.Drawing.Point(184, 32);
            this.labelResourceData.Size = new System.Drawing.Size(48, 48);
            // 
            // labelPcid
            // 
            this.labelPcid.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelPcid.Location = new System.Drawing.Point(96, 8);
            this.labelPcid.Size = new System.Drawing.Size(80, 20);
            // DeadPigForm
            // 
            this.ControlBox = false;
            this.Controls.Add(this.labelPcid);
            this.Controls.Add(this.textBoxNumOfPigs);
            this.Controls.Add(this.textBoxWeight);
            this.Controls.Add(this.labelResourceData);
            this.Controls.Add(this.labelWeight);
            this.Controls.Add(this.labelNumOfPigs);
            this.Controls.Add(this.buttonRemovePigs);
            this.Controls.Add(this.labelDeadPigs);
            this.Controls.Add(this.labelPen);
            this.Controls.Add(this.labelResource);
            this.MaximizeBox = false;
            this.Menu = this.mainMenu;
            this.MinimizeBox = false;
        } // END InitializeComponent()
		#endregion
		
		private void CloseMenu_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			if (keyboard.Enabled)
				keyboard.Enabled = false;
			
			this.Close();
			// The grid is refreshed after this form closes, so it reflects any pen changes made
			// here.
			gridOwner.updateGrid();
		}

		private void RemovePigsButton_Click(object sender, System.EventArgs e)
		{
			
			int numOfRemovedPigs = 0;
			try
			{
				// Get the inputted values
				numOfRemovedPigs = System.Convert.ToInt32(textBoxNumOfPigs.Text);
				// A non-numeric count makes Convert.ToInt32 throw, which lands in the catch below
				// and resets the count box.
				double removedPigWeight = GeneralFunctions.ConvertStringToDouble(textBoxWeight.Text);
				
				// Check if the removed amount is < the updated amount and > 0 and the weight is not negative or too big
				if((numOfRemovedPigs <= resourcePen.NoOfPigs) &&
				   (numOfRemovedPigs > 0) &&
				   (removedPigWeight >= 0) &&
				   (removedPigWeight <= 999.9))
				{
					// Calculated new weight
					double totalOldWeight = resourcePen.NoOfPigs * resourcePen.Weight;
					double totalRemovedWeight = numOfRemovedPigs * removedPigWeight;
					double newPigWeight = 0;
					// When every pig is removed the divisor would be zero, so the average stays 0.
					// Example: 10 pigs at 80 kg is 800 kg; removing 2 at 50 kg leaves 700 kg over
					// 8 pigs, which is 87.5 kg.
					if (resourcePen.NoOfPigs - numOfRemovedPigs > 0)
						newPigWeight = GeneralFunctions.MathRound((totalOldWeight - totalRemovedWeight) / (resourcePen.NoOfPigs - numOfRemovedPigs), 1);
                    
					// Nothing changes if the removed weight exceeds the pen's total weight or the
					// new average passes 999.9. For example, 10 pigs at 100 kg with 9 removed at 0
					// kg leaves 1000 kg on one pig, so the removal is rejected.
					if ((totalOldWeight >= totalRemovedWeight) && (newPigWeight <= 999.9))
					{
						string timestamp = GeneralFunctions.CreateTimeStamp(System.DateTime.Now);
						
						// Update the pen/resource pen in memory - program logic
						resourcePen.TimeStamp = timestamp;
						// The count is reduced only after the new average has been computed from
						// the old count above.
						resourcePen.NoOfPigs = resourcePen.NoOfPigs -  numOfRemovedPigs;
						resourcePen.Weight = newPigWeight;
						resourcePen.IsModified = true;

						// Update the info label texts
						// Remove the pigs //
						textBoxNumOfPigs.Text = LanguageHolder.Instance.DeadPigForm_NumOfPigs_TextBox;
						// The summary switches from the before-removal view to removed count, new
						// count and new average.
						labelResource.Text = LanguageHolder.Instance.DeadPigForm_Info_Label_AfterRemoval_NumOfRemovedSentence + "\n";
						labelResourceData.Text = ": " + numOfRemovedPigs + "\n";
						// New number of Pigs //
						labelResource.Text += LanguageHolder.Instance.DeadPigForm_Info_Label_AfterRemoval_NewNumOfPigsSentence + "\n";
						labelResourceData.Text += ": " + resourcePen.NoOfPigs + "\n";
						// New avg weight //
						labelResource.Text += LanguageHolder.Instance.DeadPigForm_Info_Label_AfterRemoval_NewAvgWeightSentence;
						labelResourceData.Text += ": " + resourcePen.Weight + " kg";
						textBoxWeight.Text = resourcePen.Weight.ToString();
					
						// Create the log
						Model.PenLog pl = new Model.PenLog(resourcePen.Id, "", numOfRemovedPigs, 
							removedPigWeight,0,0d,0,0,resourcePen.NodeId, timestamp);
						// The log entry carries the pen, an empty sow id, the removed count and
						// the per-pig weight, stamped with the same timestamp as the pen.
						PenLogHolder.Instance.PenLogList.Add(pl);

						// Set signal
						gridOwner.SetPenDataHasChanged(true);
					}
					else // Removed weight too large relating to the pigs in the pen
					{
						// Only the count box is reset here; the input panel is turned off by the
						// check after this block.
						textBoxNumOfPigs.Text = LanguageHolder.Instance.DeadPigForm_NumOfPigs_TextBox;
					}
				}
				else
				{
					// Reset the text box
					textBoxNumOfPigs.Text = LanguageHolder.Instance.DeadPigForm_NumOfPigs_TextBox;

					// Deactivate keyboard
					if (keyboard.Enabled)
						keyboard.Enabled = false;
				}

				// Deactivate keyboard
				if (keyboard.Enabled)
					keyboard.Enabled = false;
			} // END big TRY
			catch(System.Exception)
			{
				// Reset the text box
				textBoxNumOfPigs.Text = LanguageHolder.Instance.DeadPigForm_NumOfPigs_TextBox;

				// Deactivate keyboard
				if (keyboard.Enabled)
					keyboard.Enabled = false;
			}
			
		} // END button click dead pig
		/// <summary>
		/// Focusing clears the placeholder text so the user types into an empty box, and it raises
		/// the input panel.
		/// </summary>
		private void FocusAchievedNumOfPigs(object sender, System.EventArgs e)
		{
			// Clear the field
			textBoxNumOfPigs.Text = "";
			
			// Activate keyboard
			if (keyboard.Enabled != true)
				keyboard.Enabled = true;
		}
		/// <summary>
		/// This also erases the prefilled average weight, so the user must re-enter a weight before
		/// removing pigs.
		/// </summary>
		private void FocusAchievedWeight(object sender, System.EventArgs e)
		{
			// Clear the field
			textBoxWeight.Text = "";

			// Activate keyboard
			if (keyboard.Enabled != true)
				keyboard.Enabled = true;
		}
	}
}
