/*
 * Lets the user undo pen changes in one of three ways: everything, one pen picked by pen id and
 * pcid, or one sow picked by sow id. Each button disables the on-screen keyboard, shows a wait
 * cursor and checks the input through PenHolder. On success it opens an UndoPenChanges dialog
 * modally, passing the owning PenGrid and a scenario, then closes this form. Typing a pen id
 * refills the pcid combo with that pen's sorted pcids. Bad input puts the prompt sentences back
 * into the text boxes instead of raising an error.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using GalroRen;
using Model;

namespace GalroRen
{
	public class PenRollback : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemClose;
		private System.Windows.Forms.Label labelQuestion;
		private System.Windows.Forms.Label labelSinglePen;
		private System.Windows.Forms.Label labelSingleSow;
		private System.Windows.Forms.Label labelLine1;
		private System.Windows.Forms.Label labelLine2;
		private System.Windows.Forms.Button buttonDeleteAllOK;
		private System.Windows.Forms.Button buttonDeleteSinglePenOK;
		private System.Windows.Forms.Button buttonDeleteSingleSowOK;
		private System.Windows.Forms.TextBox textBoxPenId;
		private System.Windows.Forms.TextBox textBoxSowId;
		private Microsoft.WindowsCE.Forms.InputPanel keyboard;

		private System.Windows.Forms.ComboBox cbPcid;

		/// <summary>
		/// Grid passed on to every UndoPenChanges dialog this form opens.
		/// </summary>
		private  PenGrid gridOwner;


		public PenRollback(PenGrid owner)
		{
			gridOwner = owner;

			// Must run before the texts below are set, because the controls are created there.
			InitializeComponent();

			this.Text = LanguageHolder.Instance.PenRollback_HeadLine;
			labelQuestion.Text = LanguageHolder.Instance.PenRollback_Question_Label;
			labelSinglePen.Text = LanguageHolder.Instance.PenRollback_SinglePen_Label;
			labelSingleSow.Text = LanguageHolder.Instance.PenRollback_SingleSow_Label;
			buttonDeleteAllOK.Text = LanguageHolder.Instance.PenRollback_DeleteAllOK_Button;			
			buttonDeleteSinglePenOK.Text = LanguageHolder.Instance.PenRollback_DeleteSingleOK_Button;
			buttonDeleteSingleSowOK.Text = LanguageHolder.Instance.PenRollback_DeleteSingleSowOK_Button;
			menuItemClose.Text = LanguageHolder.Instance.PenRollback_Close_MenuItem;
			// Both boxes start with prompt sentences, which are cleared when the box gets focus.
			textBoxPenId.Text = LanguageHolder.Instance.PenRollback_PenId_TextBox_EnterPenIdSentence;
			textBoxSowId.Text = LanguageHolder.Instance.PenRollback_PenId_TextBox_EnterSowIdSentence;

			Cursor.Current = Cursors.Default;
			// A one-item list makes the combo show the prompt until a pen id is typed.
			ArrayList dummy = new ArrayList();
			dummy.Add(LanguageHolder.Instance.SowForms_Select_Pcid_combox);
			cbPcid.DataSource = dummy;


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
			this.labelLine1 = new System.Windows.Forms.Label();
			this.buttonDeleteAllOK = new System.Windows.Forms.Button();
			this.labelQuestion = new System.Windows.Forms.Label();
			this.labelSinglePen = new System.Windows.Forms.Label();
			this.textBoxPenId = new System.Windows.Forms.TextBox();
			this.keyboard = new Microsoft.WindowsCE.Forms.InputPanel();
			this.buttonDeleteSinglePenOK = new System.Windows.Forms.Button();
			this.buttonDeleteSingleSowOK = new System.Windows.Forms.Button();
			this.textBoxSowId = new System.Windows.Forms.TextBox();
			this.labelSingleSow = new System.Windows.Forms.Label();
			this.labelLine2 = new System.Windows.Forms.Label();
			this.cbPcid = new System.Windows.Forms.ComboBox();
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
			// labelLine1
			// 
			this.labelLine1.Location = new System.Drawing.Point(8, 184);
			this.labelLine1.Size = new System.Drawing.Size(224, 16);
			this.labelLine1.Text = "_____________________________________";
			// 
			// buttonDeleteAllOK
			// 
			this.buttonDeleteAllOK.Location = new System.Drawing.Point(80, 232);
			this.buttonDeleteAllOK.Size = new System.Drawing.Size(80, 22);
			this.buttonDeleteAllOK.Click += new System.EventHandler(this.ButtonDeleteAllOK_Click);
			// 
			// labelQuestion
			// 
			this.labelQuestion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelQuestion.Location = new System.Drawing.Point(8, 208);
			this.labelQuestion.Size = new System.Drawing.Size(224, 24);
			this.labelQuestion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelSinglePen
			// 
			this.labelSinglePen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelSinglePen.Location = new System.Drawing.Point(8, 16);
			this.labelSinglePen.Size = new System.Drawing.Size(224, 24);
			this.labelSinglePen.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// textBoxPenId
			// 
			this.textBoxPenId.Location = new System.Drawing.Point(8, 40);
			this.textBoxPenId.MaxLength = 3;
			this.textBoxPenId.Size = new System.Drawing.Size(128, 22);
			this.textBoxPenId.Text = "";
			this.textBoxPenId.GotFocus += new System.EventHandler(this.TextBoxPenId_GotFocus);
			this.textBoxPenId.TextChanged += new System.EventHandler(this.textBoxPenId_TextChanged);
			// 
			// buttonDeleteSinglePenOK
			// 
			this.buttonDeleteSinglePenOK.Location = new System.Drawing.Point(144, 64);
			this.buttonDeleteSinglePenOK.Size = new System.Drawing.Size(88, 22);
			this.buttonDeleteSinglePenOK.Click += new System.EventHandler(this.ButtonDeleteSinglePenOK_Click);
			// 
			// buttonDeleteSingleSowOK
			// 
			this.buttonDeleteSingleSowOK.Location = new System.Drawing.Point(152, 152);
			this.buttonDeleteSingleSowOK.Size = new System.Drawing.Size(80, 22);
			this.buttonDeleteSingleSowOK.Click += new System.EventHandler(this.ButtonDeleteSingleSowOK_Click);
			// 
			// textBoxSowId
			// 
			this.textBoxSowId.Location = new System.Drawing.Point(8, 152);
			this.textBoxSowId.Size = new System.Drawing.Size(136, 22);
			this.textBoxSowId.Text = "";
			this.textBoxSowId.GotFocus += new System.EventHandler(this.TextBoxSowId_GotFocus);
			// 
			// labelSingleSow
			// 
			this.labelSingleSow.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelSingleSow.Location = new System.Drawing.Point(8, 120);
			this.labelSingleSow.Size = new System.Drawing.Size(224, 24);
			this.labelSingleSow.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelLine2
			// 
			this.labelLine2.Location = new System.Drawing.Point(8, 96);
			this.labelLine2.Size = new System.Drawing.Size(224, 16);
			this.labelLine2.Text = "_____________________________________";
			// 
			// cbPcid
			// 
			this.cbPcid.Location = new System.Drawing.Point(8, 64);
			this.cbPcid.Size = new System.Drawing.Size(128, 24);

			// 
			// PenRollback
			// 
			this.Controls.Add(this.cbPcid);
			this.Controls.Add(this.labelLine2);
			this.Controls.Add(this.buttonDeleteSingleSowOK);
			this.Controls.Add(this.textBoxSowId);
			this.Controls.Add(this.labelSingleSow);
			this.Controls.Add(this.buttonDeleteSinglePenOK);
			this.Controls.Add(this.textBoxPenId);
			this.Controls.Add(this.labelSinglePen);
			this.Controls.Add(this.labelQuestion);
			this.Controls.Add(this.buttonDeleteAllOK);
			this.Controls.Add(this.labelLine1);
			this.Menu = this.mainMenu;

		}
		#endregion

		private void MenuItemClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void ButtonDeleteAllOK_Click(object sender, System.EventArgs e)
		{
			keyboard.Enabled = false;

			Cursor.Current = Cursors.WaitCursor;

			UndoPenChanges undoPenChanges = new UndoPenChanges(gridOwner, UNDO_SCENARIO.UNDO_ALL);
			// ShowDialog blocks until the undo dialog closes, so this form closes only afterwards.
			undoPenChanges.ShowDialog();
		
			Close();

			Cursor.Current = Cursors.Default;

		}

		private void TextBoxPenId_GotFocus(object sender, System.EventArgs e)
		{
		
			// Clearing removes the prompt or an earlier message; for the pen box it also fires
			// TextChanged, which resets the combo to the prompt item.
			textBoxPenId.Text = "";
			keyboard.Enabled = true;
		}


		private void TextBoxSowId_GotFocus(object sender, System.EventArgs e)
		{
		
			textBoxSowId.Text = "";
			keyboard.Enabled = true;
		}

		private void ButtonDeleteSinglePenOK_Click(object sender, System.EventArgs e)
		{
			keyboard.Enabled = false;

			Cursor.Current = Cursors.WaitCursor;
		

			try
			{
				// A prompt or message sentence in the box makes Convert throw, so the catch
				// restores both prompts.
				int penId = Convert.ToInt32(textBoxPenId.Text);
				// With an ArrayList data source and no ValueMember, SelectedValue is the selected
				// item itself.
				int pcid = Convert.ToInt32(cbPcid.SelectedValue);
				Model.Pen pen = PenHolder.Instance.GetPen(penId, pcid);

				// A pen with Id 0 is treated as no match for the pen id and pcid pair.
				if(pen.Id == 0)
				{
					textBoxPenId.Text = LanguageHolder.Instance.PenRollback_PenId_TextBox_NoSuchPenSentence;
				}
				else if(!pen.IsModified)
				{
					textBoxPenId.Text = LanguageHolder.Instance.PenRollback_PenId_TextBox_PenNotModifiedSentence;
				}
				else
				{
					UndoPenChanges undoPenChanges = new UndoPenChanges(gridOwner, UNDO_SCENARIO.UNDO_SINGLE_PEN, pen);
					undoPenChanges.ShowDialog();
		
					Close();

					Cursor.Current = Cursors.Default;
				}
			}
			catch(Exception)
			{
				textBoxPenId.Text = LanguageHolder.Instance.PenRollback_PenId_TextBox_EnterPenIdSentence;
				textBoxSowId.Text = LanguageHolder.Instance.PenRollback_PenId_TextBox_EnterSowIdSentence;
			}

			// Also resets the cursor after a message or after the catch.
			Cursor.Current = Cursors.Default;
		}

		private void ButtonDeleteSingleSowOK_Click(object sender, System.EventArgs e)
		{
			keyboard.Enabled = false;

			Cursor.Current = Cursors.WaitCursor;
		

			try
			{
				string sowId = textBoxSowId.Text;
				Sow sow = PenHolder.Instance.GetSow(sowId);

				// An empty Id is treated as not found, and NO_EVENT as nothing to undo.
				if(sow.Id == "")
				{
					textBoxSowId.Text = LanguageHolder.Instance.PenRollback_PenId_TextBox_NoSuchSowSentence;
				}
				else if(sow.SowEvent == SOW_EVENT.NO_EVENT)
				{
					textBoxSowId.Text = LanguageHolder.Instance.PenRollback_PenId_TextBox_SowNotModifiedSentence;
				}
				else
				{
					UndoPenChanges undoPenChanges = new UndoPenChanges(gridOwner, UNDO_SCENARIO.UNDO_SINGLE_SOW, sow);
					undoPenChanges.ShowDialog();
		
					Close();

					Cursor.Current = Cursors.Default;
				}
			}
			catch(Exception)
			{
				textBoxPenId.Text = LanguageHolder.Instance.PenRollback_PenId_TextBox_EnterPenIdSentence;
				textBoxSowId.Text = LanguageHolder.Instance.PenRollback_PenId_TextBox_EnterSowIdSentence;
			}

			Cursor.Current = Cursors.Default;

		}

	/// <summary>
	/// Runs on every edit, including text set by code. For example, typing "12" binds the sorted
	/// pcids of pen 12. Non-numeric text throws, and the empty catch leaves the combo as it was.
	/// </summary>
	private void textBoxPenId_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(textBoxPenId.Text.Trim().Length > 0)
				{
					int penId = Convert.ToInt32(textBoxPenId.Text);
					ArrayList pcids = PenHolder.Instance.GetPenPcids(penId);
					// Sorting keeps the pcid list in ascending order before it is bound.
					pcids.Sort();
					cbPcid.DataSource = pcids;
	
				}
				else
				{
					ArrayList dummy = new ArrayList();
					dummy.Add(LanguageHolder.Instance.SowForms_Select_Pcid_combox);
					cbPcid.DataSource = dummy;

				}
			}
			catch(Exception)
			{
			}

		}


	}
}
