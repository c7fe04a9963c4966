/*
 * Lets the user move some pigs from one pen to another and recalculate both pens' average weights.
 * The constructor loads the source pen by its UID and fills the captions from LanguageHolder.
 * Typing a pen number fills the node combo box, and ShowDataTarget_Click looks up the target pen
 * by pen number and node and then enables the move button. ButtonMovePigs_Click checks the count
 * and weight, updates both pens, adds a PenLog entry and flags the owning grid as changed. Any
 * edit of the target text resets the target, so a new pen must be shown again before the next
 * move.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.WindowsCE.Forms ;

using Model;

namespace GalroRen
{
	/// <summary>
	/// Form for moving pigs from one pen to another.
	/// </summary>
	public class MovePigForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonShowDataTarget;
		private System.Windows.Forms.Button buttonMovePigs;
		private System.Windows.Forms.TextBox textBoxPenTarget;
		private System.Windows.Forms.TextBox textBoxNumOfPigs;
		private System.Windows.Forms.TextBox textBoxWeight;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemClose;
		
		/// <summary>
		/// Each "Foot" label holds the sentences and its "Data" twin to the right holds the
		/// matching values. Both get the same number of "\n" breaks so that each value lines up
		/// with its sentence.
		/// </summary>
		private System.Windows.Forms.Label labelPenResource;
		private System.Windows.Forms.Label labelFootResource;
		private System.Windows.Forms.Label labelFootTarget;
		private System.Windows.Forms.Label labelPenTarget;
		private System.Windows.Forms.Label labelPigsToMove;
		private System.Windows.Forms.Label labelWeight;
		private System.Windows.Forms.Label labelNumOfPigs;

		/// <summary>
		/// Replaced in the constructor by the pen found for the chosen UID, and updated in place by
		/// ButtonMovePigs_Click.
		/// </summary>
		private Model.Pen resourcePen = new Model.Pen();
		/// <summary>
		/// A pen with Id 0 means that no target is chosen. The handlers put a new empty Pen here
		/// whenever the target text changes or a lookup fails.
		/// </summary>
		private Model.Pen targetPen = new Model.Pen();
		private System.Windows.Forms.Label labelFootResourceData;
		private System.Windows.Forms.Label labelFootTargetData;
		/// <summary>
		/// The on-screen keyboard. The focus handlers turn it on for typing, and the button and
		/// menu handlers turn it off again.
		/// </summary>
		private Microsoft.WindowsCE.Forms.InputPanel keyboard;
		private System.Windows.Forms.Label labelPcid;
		private System.Windows.Forms.ComboBox cmbPcIds;
		/// <summary>
		/// Used after a move to flag pen data as changed, and on close to refresh the grid.
		/// </summary>
		private PenGrid gridOwner;
		private int currentSectionInGrid = 0;

		public MovePigForm( PenGrid owner, int currentSection, int chosenPenUID)
		{
			// The source pen is fetched before the controls exist, because the captions below read
			// its NodeId, Id, SectionId, count and weight.
			resourcePen = PenHolder.Instance.GetPen(chosenPenUID);
			InitializeComponent();
			this.Text = LanguageHolder.Instance.MovePigForm_HeadLine;
			this.labelPenResource.Text = LanguageHolder.Instance.MovePigForm_Pen_Label;
			this.labelPigsToMove.Text = LanguageHolder.Instance.MovePigForm_PigsToBeMoved_Label + " :";
			this.labelNumOfPigs.Text = LanguageHolder.Instance.MovePigForm_NumOfPigs_Label + " :";
			this.textBoxNumOfPigs.Text = LanguageHolder.Instance.MovePigForm_NumOfPigs_TextBox;
			this.labelWeight.Text = LanguageHolder.Instance.MovePigForm_Weight_Label + " :";
			this.labelPenTarget.Text = LanguageHolder.Instance.MovePigForm_TargetPen_Label + " :";
			this.textBoxPenTarget.Text = LanguageHolder.Instance.MovePigForm_TargetPen_EnterPenId_TextBox;
			this.buttonShowDataTarget.Text = LanguageHolder.Instance.MovePigForm_ChoosePen_Button;
			this.buttonMovePigs.Text = LanguageHolder.Instance.MovePigForm_MovePigs_Button;
			this.menuItemClose.Text = LanguageHolder.Instance.MovePigForm_Close_MenuItem;
			labelPcid.Text = LanguageHolder.Instance.MovePigForm_NodeId + ": " + resourcePen.NodeId;

			try
			{
				// The pen's count and average weight are shown only when it has a positive
				// SectionId; otherwise the source labels and the weight box stay empty.
				if( resourcePen.SectionId > 0)
				{
					labelFootResource.Text = LanguageHolder.Instance.MovePigForm_Info_Label_BeforeRemoval_NumOfPigsSentence + "\n";
					labelFootResourceData.Text = ": " + resourcePen.NoOfPigs + "\n";
					labelFootResource.Text = labelFootResource.Text +
						LanguageHolder.Instance.MovePigForm_Info_Label_BeforeRemoval_AvgWeightSentence;
					labelFootResourceData.Text = labelFootResourceData.Text + ": " + resourcePen.Weight + " kg";
					// The source pen's average is offered as the default weight per moved pig.
					this.textBoxWeight.Text = resourcePen.Weight.ToString();
				}
			}
			catch( Exception)
			{
				this.Text = "Constructor";
			}
			gridOwner = owner;
			labelPenResource.Text = labelPenResource.Text + ": " + resourcePen.Id;
			currentSectionInGrid = currentSection;
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelPenResource = new System.Windows.Forms.Label();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemClose = new System.Windows.Forms.MenuItem();
			this.buttonShowDataTarget = new System.Windows.Forms.Button();
			this.labelFootResource = new System.Windows.Forms.Label();
			this.labelPenTarget = new System.Windows.Forms.Label();
			this.textBoxPenTarget = new System.Windows.Forms.TextBox();
			this.labelFootTarget = new System.Windows.Forms.Label();
			this.textBoxNumOfPigs = new System.Windows.Forms.TextBox();
			this.labelPigsToMove = new System.Windows.Forms.Label();
			this.buttonMovePigs = new System.Windows.Forms.Button();
			this.textBoxWeight = new System.Windows.Forms.TextBox();
			this.labelWeight = new System.Windows.Forms.Label();
			this.labelNumOfPigs = new System.Windows.Forms.Label();
			this.keyboard = new Microsoft.WindowsCE.Forms.InputPanel();
			this.labelFootResourceData = new System.Windows.Forms.Label();
			this.labelFootTargetData = new System.Windows.Forms.Label();
			this.labelPcid = new System.Windows.Forms.Label();
			this.cmbPcIds = new System.Windows.Forms.ComboBox();
			// 
			// labelPenResource
			// 
			this.labelPenResource.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelPenResource.Location = new System.Drawing.Point(8, 8);
			this.labelPenResource.Size = new System.Drawing.Size(80, 18);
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
			// buttonShowDataTarget
			// 
			this.buttonShowDataTarget.Location = new System.Drawing.Point(136, 152);
			this.buttonShowDataTarget.Size = new System.Drawing.Size(88, 22);
			this.buttonShowDataTarget.Click += new System.EventHandler(this.ShowDataTarget_Click);
			// 
			// labelFootResource
			// 
			this.labelFootResource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
			this.labelFootResource.Location = new System.Drawing.Point(8, 24);
			this.labelFootResource.Size = new System.Drawing.Size(168, 48);
			// 
			// labelPenTarget
			// 
			this.labelPenTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelPenTarget.Location = new System.Drawing.Point(8, 136);
			this.labelPenTarget.Size = new System.Drawing.Size(128, 20);
			// 
			// textBoxPenTarget
			// 
			this.textBoxPenTarget.Location = new System.Drawing.Point(8, 152);
			this.textBoxPenTarget.Size = new System.Drawing.Size(48, 22);
			this.textBoxPenTarget.Text = "";
			this.textBoxPenTarget.GotFocus += new System.EventHandler(this.FocusAchievedPenTarget);
			this.textBoxPenTarget.TextChanged += new System.EventHandler(this.textBoxPenTarget_TextChanged);
			// 
			// labelFootTarget
			// 
			this.labelFootTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
			this.labelFootTarget.Location = new System.Drawing.Point(8, 176);
			this.labelFootTarget.Size = new System.Drawing.Size(168, 56);
			// 
			// textBoxNumOfPigs
			// 
			this.textBoxNumOfPigs.Location = new System.Drawing.Point(8, 104);
			this.textBoxNumOfPigs.Size = new System.Drawing.Size(104, 22);
			this.textBoxNumOfPigs.Text = "";
			this.textBoxNumOfPigs.GotFocus += new System.EventHandler(this.FocusAchievedPigs);
			// 
			// labelPigsToMove
			// 
			this.labelPigsToMove.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelPigsToMove.Location = new System.Drawing.Point(8, 72);
			this.labelPigsToMove.Size = new System.Drawing.Size(168, 20);
			// 
			// buttonMovePigs
			// 
			this.buttonMovePigs.Enabled = false;
			this.buttonMovePigs.Location = new System.Drawing.Point(72, 232);
			this.buttonMovePigs.Size = new System.Drawing.Size(96, 22);
			this.buttonMovePigs.Click += new System.EventHandler(this.ButtonMovePigs_Click);
			// 
			// textBoxWeight
			// 
			this.textBoxWeight.Location = new System.Drawing.Point(128, 104);
			this.textBoxWeight.Size = new System.Drawing.Size(104, 22);
			this.textBoxWeight.Text = "";
			this.textBoxWeight.GotFocus += new System.EventHandler(this.FocusAchievedWeight);
			// 
			// labelWeight
			// 
			this.labelWeight.Location = new System.Drawing.Point(128, 88);
			// 
			// labelNumOfPigs
			// 
			this.labelNumOfPigs.Location = new System.Drawing.Point(8, 88);
			// 
			// labelFootResourceData
			// 
			this.labelFootResourceData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
			this.labelFootResourceData.Location = new System.Drawing.Point(184, 24);
			this.labelFootResourceData.Size = new System.Drawing.Size(48, 48);
			// 
			// labelFootTargetData
			// 
			this.labelFootTargetData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
			this.labelFootTargetData.Location = new System.Drawing.Point(184, 176);
			this.labelFootTargetData.Size = new System.Drawing.Size(48, 56);
			// 
			// labelPcid
			// 
			this.labelPcid.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelPcid.Location = new System.Drawing.Point(96, 8);
			this.labelPcid.Size = new System.Drawing.Size(80, 18);
			// 
			// cmbPcIds
			// 
			this.cmbPcIds.Location = new System.Drawing.Point(60, 152);
			this.cmbPcIds.Size = new System.Drawing.Size(52, 24);
			// 
			// MovePigForm
			// 
			this.ControlBox = false;
			this.Controls.Add(this.cmbPcIds);
			this.Controls.Add(this.labelPcid);
			this.Controls.Add(this.buttonMovePigs);
			this.Controls.Add(this.labelFootTargetData);
			this.Controls.Add(this.labelFootResourceData);
			this.Controls.Add(this.textBoxWeight);
			this.Controls.Add(this.textBoxNumOfPigs);
			this.Controls.Add(this.textBoxPenTarget);
			this.Controls.Add(this.labelPenTarget);
			this.Controls.Add(this.buttonShowDataTarget);
			this.Controls.Add(this.labelWeight);
			this.Controls.Add(this.labelNumOfPigs);
			this.Controls.Add(this.labelPigsToMove);
			this.Controls.Add(this.labelFootTarget);
			this.Controls.Add(this.labelFootResource);
			this.Controls.Add(this.labelPenResource);
			this.MaximizeBox = false;
			this.Menu = this.mainMenu;
			this.MinimizeBox = false;
			this.Load += new System.EventHandler(this.MovePigForm_Load);

		}
		#endregion
		/// <summary>
		/// Checks the typed pen number and the chosen node, then shows the target's count and
		/// weight. When the text is still one of the two placeholder prompts, no lookup is made and
		/// only the keyboard is hidden.
		/// </summary>
		private void ShowDataTarget_Click(object sender, System.EventArgs e)
		{
			try
			{
				if( textBoxPenTarget.Text != LanguageHolder.Instance.MovePigForm_TargetPen_EnterPenId_TextBox
					&& textBoxPenTarget.Text != LanguageHolder.Instance.MovePigForm_TargetPen_NoPenChosen_TextBox)
				{
					// Text that is not a number throws here, and the catch below clears the target
					// in the same way as a failed lookup.
					int penIdTarget = Convert.ToInt32(textBoxPenTarget.Text);
					// Returns -1 when the combo box text is empty or not a number, which the next
					// check treats as no node chosen.
					int chosenPcid = getselectedValueFromPcIdCmbBox();

					if( penIdTarget > 0 && chosenPcid != -1)
					{
						targetPen = PenHolder.Instance.GetPen( penIdTarget, chosenPcid);
						// A pen with a zero SectionId or Id counts as not found, and the source
						// pen itself is no target. The target is
						// then reset to an empty pen, so the Id check in ButtonMovePigs_Click
						// blocks the move.
						if( targetPen.SectionId > 0 && targetPen.Id > 0 && targetPen != resourcePen)
						{
							labelFootTarget.Text = LanguageHolder.Instance.MovePigForm_Info_Label_BeforeRemoval_ChosenPenSentence + "\n";
							labelFootTargetData.Text = ": " + targetPen.Id + "\n";
							labelFootTarget.Text = labelFootTarget.Text + LanguageHolder.Instance.MovePigForm_Info_Label_BeforeRemoval_NumOfPigsSentence + "\n";
							labelFootTargetData.Text = labelFootTargetData.Text + ": " + targetPen.NoOfPigs + "\n";
							labelFootTarget.Text = labelFootTarget.Text
								+ LanguageHolder.Instance.MovePigForm_Info_Label_BeforeRemoval_AvgWeightSentence;
							labelFootTargetData.Text = labelFootTargetData.Text
								+ ": " + targetPen.Weight + " kg";
							buttonMovePigs.Enabled = true;
						}
						else
						{
							targetPen = new Model.Pen();
							// Writing the prompt back raises textBoxPenTarget_TextChanged. Because
							// the prompt does not parse, that handler also clears the node list
							// and keeps the move button disabled.
							textBoxPenTarget.Text = LanguageHolder.Instance.MovePigForm_TargetPen_EnterPenId_TextBox;
						}
					}
					else
					{
						targetPen = new Model.Pen();
						textBoxPenTarget.Text = LanguageHolder.Instance.MovePigForm_TargetPen_EnterPenId_TextBox;
					}
				}
				if( keyboard.Enabled)
				{
					keyboard.Enabled = false;
				}
			}
			catch( Exception)
			{
				targetPen = new Model.Pen();
				textBoxPenTarget.Text = LanguageHolder.Instance.MovePigForm_TargetPen_EnterPenId_TextBox;
				if( keyboard.Enabled)
				{
					keyboard.Enabled = false;
				}
				// Forces a repaint so the reset prompt shows at once.
				this.Update();
			}
		}
		/// <summary>
		/// Reads the node id from the combo box text rather than from the selected item. A parse
		/// failure is swallowed and -1 is returned.
		/// </summary>
		private int getselectedValueFromPcIdCmbBox()
		{
			int tempSel = - 1;
			try
			{
				tempSel = Convert.ToInt32( this.cmbPcIds.Text);
			}
			catch ( Exception)
			{
			}
			return tempSel;
		}

		/// <summary>
		/// Moves the typed number of pigs at the typed weight per pig from the source pen to the
		/// target. It keeps the total weight of both pens balanced by working from averages.
		/// </summary>
		private void ButtonMovePigs_Click(object sender, System.EventArgs e)
		{
			int numOfMovedPigs;
			double resultWeightRes;
			double newWeightTarget;

			try
			{
				numOfMovedPigs = Convert.ToInt32( textBoxNumOfPigs.Text);
				// Parsed before any checks; a failure in either conversion goes straight to the
				// catch.
				double movingWeight = GeneralFunctions.ConvertStringToDouble( textBoxWeight.Text);
				
				if( targetPen.Id > 0
					&& textBoxNumOfPigs.Text != LanguageHolder.Instance.MovePigForm_TargetPen_EnterPenId_TextBox 
					&& textBoxNumOfPigs.Text != LanguageHolder.Instance.MovePigForm_TargetPen_NoPenChosen_TextBox)
				{
					// The number of pigs must be between 1 and the source pen's count, and the
					// entered weight between 0 and 999.9 kg. A count that does not parse throws
					// and is handled by the catch below, which resets the count box.
					if( numOfMovedPigs <= resourcePen.NoOfPigs && numOfMovedPigs > 0 && movingWeight >= 0 && movingWeight <= 999.9)
					{
						// Example: 10 pigs at 100 kg gives 1000 kg. Moving 4 at 120 kg removes 480
						// kg, leaving (1000 - 480) / 6 = 86.66... for the source, which MathRound
						// with 1 turns into the stored average.
						double resourceTotalWeight = resourcePen.NoOfPigs * resourcePen.Weight;
						double targetTotalWeight = targetPen.NoOfPigs * targetPen.Weight;
						// When every pig is moved, the source average is set to 0.0 rather than
						// dividing by zero.
						if( resourcePen.NoOfPigs - numOfMovedPigs > 0)
						{
							resultWeightRes = GeneralFunctions.MathRound((resourceTotalWeight - numOfMovedPigs * movingWeight) / (resourcePen.NoOfPigs - numOfMovedPigs), 1);
						}
						else
						{
							resultWeightRes = 0.0d;
						}
						// Continuing the example, a target of 5 pigs at 90 kg (450 kg) becomes
						// (450 + 480) / 9 = 103.33... before rounding.
						newWeightTarget = GeneralFunctions.MathRound((targetTotalWeight + numOfMovedPigs * movingWeight) /(targetPen.NoOfPigs + numOfMovedPigs), 1);
						// The moved weight may not exceed the source's total weight, and neither
						// new average may go above the 999.9 kg limit. If any of these fail,
						// nothing is changed and only the count box is reset.
						if( resourceTotalWeight >= numOfMovedPigs * movingWeight
							&& resultWeightRes <= 999.9
							&& newWeightTarget <= 999.9)
						{
							// A single time stamp is written to both pens and to the log entry, so
							// the three records share the same time.
							string timeStampString =  GeneralFunctions.CreateTimeStamp( DateTime.Now);
							resourcePen.TimeStamp = timeStampString;
							targetPen.TimeStamp = timeStampString;
							resourcePen.NoOfPigs -= numOfMovedPigs;
							targetPen.NoOfPigs += numOfMovedPigs;
							resourcePen.Weight = resultWeightRes;
							targetPen.Weight = newWeightTarget;
							resourcePen.IsModified = true;
							targetPen.IsModified = true;
							textBoxNumOfPigs.Text = LanguageHolder.Instance.MovePigForm_NumOfPigs_TextBox;
							labelFootResource.Text = LanguageHolder.Instance.MovePigForm_Info_Label_AfterRemoval_NumOfRemovedSentence + "\n";
							labelFootResourceData.Text = ": " + numOfMovedPigs + "\n";
							labelFootResource.Text = labelFootResource.Text + LanguageHolder.Instance.MovePigForm_Info_Label_AfterRemoval_NewNumOfPigsSentence + "\n";
							labelFootResourceData.Text = labelFootResourceData.Text + ": " + resourcePen.NoOfPigs + "\n";
							labelFootResource.Text = labelFootResource.Text
								+ LanguageHolder.Instance.MovePigForm_Info_Label_AfterRemoval_NewAvgWeightSentence;
							labelFootResourceData.Text = labelFootResourceData.Text
								+": " + resourcePen.Weight + " kg";

							labelFootTarget.Text = LanguageHolder.Instance.MovePigForm_Info_Label_BeforeRemoval_ChosenPenSentence + "\n";
							labelFootTargetData.Text = ": " + targetPen.Id + "\n";
							labelFootTarget.Text = labelFootTarget.Text + LanguageHolder.Instance.MovePigForm_Info_Label_AfterRemoval_NumOfAddedSentence + "\n";
							labelFootTargetData.Text = labelFootTargetData.Text + ": " + numOfMovedPigs + "\n";
							labelFootTarget.Text = labelFootTarget.Text + LanguageHolder.Instance.MovePigForm_Info_Label_AfterRemoval_NewNumOfPigsSentence+ "\n";
							labelFootTargetData.Text = labelFootTargetData.Text + ": " + targetPen.NoOfPigs + "\n";
							labelFootTarget.Text = labelFootTarget.Text
								+ LanguageHolder.Instance.MovePigForm_Info_Label_AfterRemoval_NewAvgWeightSentence;
							labelFootTargetData.Text = labelFootTargetData.Text
								+": " + targetPen.Weight + " kg";
							this.textBoxWeight.Text = resourcePen.Weight.ToString();
							// Passes the source Id, the moved count and weight, the target Id,
							// both NodeIds and the shared time stamp.
							PenLog tempPenLog = new PenLog( resourcePen.Id, "", 0, 0.0d,
								numOfMovedPigs, movingWeight, targetPen.Id, targetPen.NodeId, resourcePen.NodeId, timeStampString);
							PenLogHolder.Instance.PenLogList.Add( tempPenLog);
							this.gridOwner.SetPenDataHasChanged( true);
							// Focus moves to the show-target button and the move button is
							// disabled. A further move needs the target to be shown again with its
							// updated figures.
							this.buttonShowDataTarget.Focus();
							buttonMovePigs.Enabled = false;
						}
						else
						{
							textBoxNumOfPigs.Text = LanguageHolder.Instance.MovePigForm_NumOfPigs_TextBox;
						}
					}
					else
					{
						textBoxNumOfPigs.Text = LanguageHolder.Instance.MovePigForm_NumOfPigs_TextBox;
					}
					
					if( keyboard.Enabled)
					{
						keyboard.Enabled = false;
					}
				}
				else
				{
					// Reached when no target has been shown. Writing this prompt raises
					// textBoxPenTarget_TextChanged, which resets the target and the node list.
					textBoxPenTarget.Text = LanguageHolder.Instance.MovePigForm_TargetPen_NoPenChosen_TextBox;

					textBoxNumOfPigs.Text = LanguageHolder.Instance.MovePigForm_NumOfPigs_TextBox;
					if( keyboard.Enabled)
					{
						keyboard.Enabled = false;
					}
				}
			}
			catch( Exception )
			{
				textBoxNumOfPigs.Text = LanguageHolder.Instance.MovePigForm_NumOfPigs_TextBox;
				if( keyboard.Enabled)
				{
					keyboard.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Hides the keyboard, closes the form and then has the owner grid redraw itself.
		/// </summary>
		private void CloseMenu_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			
			if( keyboard.Enabled)
			{
				keyboard.Enabled = false;
			}
			this.Close();

			gridOwner.updateGrid();

		}
		/// <summary>
		/// The focus handlers clear the box on entry, so a prompt or default value never mixes with
		/// what is typed, and then show the keyboard.
		/// </summary>
		private void FocusAchievedPigs(object sender, System.EventArgs e)
		{
			this.textBoxNumOfPigs.Text = "";
			if( !keyboard.Enabled)
			{
				keyboard.Enabled = true;
			}
		}
		private void FocusAchievedPenTarget(object sender, System.EventArgs e)
		{
			this.textBoxPenTarget.Text = "";
			// The shown target details are also cleared, since they stop being valid once the pen
			// number is retyped.
			labelFootTarget.Text = "";
			labelFootTargetData.Text = "";
			if( !keyboard.Enabled)
			{
				keyboard.Enabled = true;
			}
		}
		private void FocusAchievedWeight(object sender, System.EventArgs e)
		{
			this.textBoxWeight.Text = "";
			if( !keyboard.Enabled)
			{
				keyboard.Enabled = true;
			}
		}

		private void MovePigForm_Load(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// As the target pen number is typed, the node combo box is filled with the nodes that have
		/// that pen. Non-numeric or zero text clears the list. The pen shown before is no longer
		/// the target, so moving waits until the new one is shown.
		/// </summary>
		private void textBoxPenTarget_TextChanged(object sender, System.EventArgs e)
		{
			targetPen = new Model.Pen();
			buttonMovePigs.Enabled = false;
			int pennr = 0;
			try
			{
				pennr = Convert.ToInt32( this.textBoxPenTarget.Text);
			}
			catch (Exception)
			{
			}
			if ( pennr != 0)
			{
				// The node list is rebuilt on every keystroke from the nodes that have a pen with
				// this number.
				this.cmbPcIds.DataSource = PenHolder.Instance.GetPenPcids( pennr);
			}
			else
			{
				this.cmbPcIds.DataSource = null;
			}


		}
		

	}
}
