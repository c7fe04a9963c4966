/*
 * Shows two confirmation dialogs for a pen grid: one sends local pen data, the other undoes local
 * changes. SendPenData sends pens, then pen logs, then sows through Connecter, and each step runs
 * only if the one before it succeeded. Only a full success clears the grid's changed flag and
 * XmlHolder.OldDataToSend. UndoPenChanges has one constructor per undo scenario, and each starts a
 * thread that blinks the warning header. On OK it loads the saved pens and sows from XmlHolder and
 * puts them back into PenHolder and PenLogHolder for the chosen scenario. Both buttons set
 * stopBlinking and then wait before closing, so the thread can leave its loop.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Model;
using Pen = Model.Pen;

namespace GalroRen
{
	public class SendPenData : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonNotOk;
		private System.Windows.Forms.Label labelQuestion;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.Label labelInfoHeadLine;

		/// <summary>
		/// Milliseconds the dialog stays open after a send, success or not, before it closes
		/// itself.
		/// </summary>
		private const int sleepTime = 3000;

		/// <summary>
		/// Used only to clear the grid's changed flag after all three sends succeed.
		/// </summary>
		private PenGrid gridOwner;


		/// <summary>
		/// The label texts are set after InitializeComponent, because the controls exist only from
		/// that point. The cursor is put back to Default here.
		/// </summary>
		public SendPenData(PenGrid ownerPenGrid)
		{
			gridOwner = ownerPenGrid;

			InitializeComponent();

			this.Text = LanguageHolder.Instance.SendPenData_HeadLine;
			this.labelQuestion.Text = LanguageHolder.Instance.SendPenData_Question_Label_QuestionSentence;
			this.buttonOK.Text = LanguageHolder.Instance.SendPenData_OK_Button;
			this.buttonNotOk.Text = LanguageHolder.Instance.SendPenData_NotOK_Button;
			Cursor.Current = Cursors.Default;
		}
		protected override void Dispose(bool disposing)
		{
				base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.buttonOK = new System.Windows.Forms.Button();
			this.labelQuestion = new System.Windows.Forms.Label();
			this.labelInfo = new System.Windows.Forms.Label();
			this.labelInfoHeadLine = new System.Windows.Forms.Label();
			this.buttonNotOk = new System.Windows.Forms.Button();
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(40, 80);
			this.buttonOK.Size = new System.Drawing.Size(64, 22);
			this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// labelQuestion
			// 
			this.labelQuestion.Font = new System.Drawing.Font("Microsoft Sans Serif", (System.Single)9.75, System.Drawing.FontStyle.Bold);
			this.labelQuestion.Location = new System.Drawing.Point(8, 40);
			this.labelQuestion.Size = new System.Drawing.Size(224, 24);
			this.labelQuestion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelInfo
			// 
			this.labelInfo.Location = new System.Drawing.Point(16, 136);
			this.labelInfo.Size = new System.Drawing.Size(216, 120);
			// 
			// labelInfoHeadLine
			// 
			this.labelInfoHeadLine.Location = new System.Drawing.Point(16, 112);
			this.labelInfoHeadLine.Size = new System.Drawing.Size(216, 22);
			this.labelInfoHeadLine.Visible = false;
			// 
			// buttonNotOk
			// 
			this.buttonNotOk.Location = new System.Drawing.Point(136, 80);
			this.buttonNotOk.Size = new System.Drawing.Size(64, 22);
			this.buttonNotOk.Click += new System.EventHandler(this.ButtonNotOk_Click);
			// 
			// SendPenData
			// 
			this.ControlBox = false;
			this.Controls.Add(this.buttonNotOk);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.labelQuestion);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelInfoHeadLine);
			this.MaximizeBox = false;
			this.MinimizeBox = false;

		}
		private void ButtonNotOk_Click(object sender, System.EventArgs e)
		{
			// The wait cursor is set before closing; both dialogs' constructors set it back to
			// Default.
			Cursor.Current = Cursors.WaitCursor;
			this.Close();
		}

		private void ButtonOK_Click(object sender, System.EventArgs e)
		{
			// Each flag starts false, so a step that is skipped counts as failed in the final
			// check.
			bool sendPensOK = false;
			bool sendPenLogsOK = false;
			bool sendSowsOK = false;

			// Update repaints at once: the sends run on the UI thread, so no paint happens until
			// this handler returns. The form itself is passed to each Connecter call, and
			// DisplayMessage is its public way to show progress text.
			this.labelInfoHeadLine.Text = LanguageHolder.Instance.SendPenData_InfoHeadLine_Label + " : ";
			this.labelInfoHeadLine.Visible = true;
			this.Update();
			sendPensOK = Connecter.Instance.SendPenData(this);

			// The steps are chained: if pens succeed but pen logs fail, sows are never sent and
			// the changed flags stay set.
			if (sendPensOK)
			{
				sendPenLogsOK = Connecter.Instance.SendPenLogData(this);
			}

			if (sendPenLogsOK)
			{
				sendSowsOK = Connecter.Instance.SendSowData(this);
			}

			if (sendPensOK && sendPenLogsOK && sendSowsOK)
			{
				gridOwner.SetPenDataHasChanged(false);
				XmlHolder.Instance.OldDataToSend = false;
			}

			// Sleep blocks the UI thread for the full 3 s before closing.
			System.Threading.Thread.Sleep(sleepTime);
			this.Close();
		}

		/// <summary>
		/// With overwriteMessage false the text is appended on a new line: "A", then "B", gives
		/// "A\nB". Update repaints now, because the caller may still be busy on the UI thread.
		/// </summary>
		public void DisplayMessage(String message, bool overwriteMessage)
		{
			if (overwriteMessage)
			{
				this.labelInfo.Text = message;
			}
			else
			{
				this.labelInfo.Text += "\n" + message;
			}

			this.Update();
		}
	}

	/// <summary>
	/// Confirmation dialog that undoes local changes. The constructor used picks the scenario and
	/// fills pen or sow; ButtonOK_Click then restores data for that scenario.
	/// </summary>
	public class UndoPenChanges : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonNotOk;
		private System.Windows.Forms.Label labelQuestion;
		private System.Windows.Forms.Label labelWarningHeader;
		private System.Windows.Forms.Label labelWarning;

		private const int sleepTime = 3000;
		private PenGrid gridOwner;
		/// <summary>
		/// Chooses the branch in ButtonOK_Click. pen and sow are set only by their matching
		/// constructors, and each branch reads only its own one.
		/// </summary>
		private UNDO_SCENARIO scenario;
		private Pen pen;
		private Sow sow;
		/// <summary>
		/// Filled in ButtonOK_Click from the saved XML data. penList is looked up by pen UID and
		/// sowList by sow Id.
		/// </summary>
		private System.Collections.Hashtable penList;
		private System.Collections.Hashtable sowList;
		private Thread warningThread;
		/// <summary>
		/// The only way out of LabelBlinker's loop; both buttons set it before closing.
		/// </summary>
		private bool stopBlinking = false;


		/// <summary>
		/// Undo-all variant. The warning shows three counts: pens with IsModified, sows whose
		/// SowEvent is not NO_EVENT, and every pen log. For example, "(3)" after the pen sentence
		/// means three modified pens.
		/// </summary>
		public UndoPenChanges(PenGrid ownerPenGrid, UNDO_SCENARIO scenario)
		{
			this.gridOwner = ownerPenGrid;
			this.scenario = scenario;

			InitializeComponent();

			int noOfAlteredPens = 0;
			int noOfPenLogs = PenLogHolder.Instance.PenLogList.Count;
			int noOfAlteredSows = 0;

			foreach (Pen altPen in PenHolder.Instance.PenList.Values)
			{
				if (altPen.IsModified)
				{
					noOfAlteredPens++;
				}
			}

			foreach (Sow altSow in PenHolder.Instance.SowList.Values)
			{
				if (altSow.SowEvent != SOW_EVENT.NO_EVENT)
				{
					noOfAlteredSows++;
				}
			}

			this.Text = LanguageHolder.Instance.UndoPenChanges_HeadLine;
			this.labelQuestion.Text = LanguageHolder.Instance.UndoPenChanges_Question_Label;
			this.labelWarningHeader.Text = LanguageHolder.Instance.UndoPenChanges_Warning_Label_WarningHeader;
			this.labelWarning.Text = LanguageHolder.Instance.UndoPenChanges_Warning_Label_AllPensSentence + " ("
				+ noOfAlteredPens + ").";
			this.labelWarning.Text += "\n" + LanguageHolder.Instance.UndoPenChanges_Warning_Label_AllSowsSentence + " ("
				+ noOfAlteredSows + ").";
			this.labelWarning.Text += "\n" + LanguageHolder.Instance.UndoPenChanges_Warning_Label_AllPenLogsSentence + " (" + noOfPenLogs + ").";
			this.buttonOK.Text = LanguageHolder.Instance.UndoPenChanges_OK_Button;
			this.buttonNotOk.Text = LanguageHolder.Instance.UndoPenChanges_NotOK_Button;
			Cursor.Current = Cursors.Default;

			// The blinker starts last, after all label texts are set.
			warningThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.LabelBlinker));
			warningThread.Start();
		}

		/// <summary>
		/// this.pen must be assigned before CheckPenLogsForPigs is called, because that method
		/// filters on its Id.
		/// </summary>
		public UndoPenChanges(PenGrid ownerPenGrid, UNDO_SCENARIO scenario, Pen pen)
		{
			this.gridOwner = ownerPenGrid;
			this.scenario = scenario;
			this.pen = pen;

			InitializeComponent();

			this.Text = LanguageHolder.Instance.UndoPenChanges_HeadLine;
			this.labelQuestion.Text = LanguageHolder.Instance.UndoPenChanges_Question_Label;
			this.labelWarningHeader.Text = LanguageHolder.Instance.UndoPenChanges_Warning_Label_WarningHeader;

			System.Collections.ArrayList penLogs = CheckPenLogsForPigs();

			if (penLogs.Count > 0)
			{
				this.labelWarning.Text = LanguageHolder.Instance.UndoPenChanges_Warning_Label_PrimaryPenSentence
					+ " " + this.pen.Id + ".";

				// The secondary-pens line is added once if any log moved pigs to a target pen
				// (MovedToId not 0); break keeps it to one line.
				foreach (PenLog penLog in penLogs)
				{
					if (penLog.MovedToId != 0)
					{
						this.labelWarning.Text += "\n" + LanguageHolder.Instance.UndoPenChanges_Warning_Label_SecondaryPensSentence;
						break;
					}
				}

				this.labelWarning.Text += "\n" + LanguageHolder.Instance.UndoPenChanges_Warning_Label_AffectedPenLogsSentence;
			}
			else
			{
				this.labelWarning.Text = LanguageHolder.Instance.UndoPenChanges_Warning_Label_PrimaryPenSentence
					+ " " + this.pen.Id;
			}

			this.buttonOK.Text = LanguageHolder.Instance.UndoPenChanges_OK_Button;
			this.buttonNotOk.Text = LanguageHolder.Instance.UndoPenChanges_NotOK_Button;
			Cursor.Current = Cursors.Default;

			warningThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.LabelBlinker));
			warningThread.Start();

		}

		/// <summary>
		/// Sow variant: the secondary-pens and affected-logs lines are always shown, whatever the
		/// logs contain.
		/// </summary>
		public UndoPenChanges(PenGrid ownerPenGrid, UNDO_SCENARIO scenario, Sow sow)
		{
			this.gridOwner = ownerPenGrid;
			this.scenario = scenario;
			this.sow = sow;

			InitializeComponent();

			this.Text = LanguageHolder.Instance.UndoPenChanges_HeadLine;
			this.labelQuestion.Text = LanguageHolder.Instance.UndoPenChanges_Question_Label;
			this.labelWarningHeader.Text = LanguageHolder.Instance.UndoPenChanges_Warning_Label_WarningHeader;
			this.labelWarning.Text = "Ændringer bliver fjernet på so " + this.sow.Id + ".";
			this.labelWarning.Text += "\n" + LanguageHolder.Instance.UndoPenChanges_Warning_Label_SecondaryPensSentence;
			this.labelWarning.Text += "\n" + LanguageHolder.Instance.UndoPenChanges_Warning_Label_AffectedPenLogsSentence;

			this.buttonOK.Text = LanguageHolder.Instance.UndoPenChanges_OK_Button;
			this.buttonNotOk.Text = LanguageHolder.Instance.UndoPenChanges_NotOK_Button;
			Cursor.Current = Cursors.Default;

			warningThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.LabelBlinker));
			warningThread.Start();

		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.buttonOK = new System.Windows.Forms.Button();
			this.labelQuestion = new System.Windows.Forms.Label();
			this.buttonNotOk = new System.Windows.Forms.Button();
			this.labelWarning = new System.Windows.Forms.Label();
			this.labelWarningHeader = new System.Windows.Forms.Label();
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(32, 144);
			this.buttonOK.Size = new System.Drawing.Size(64, 22);
			this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// labelQuestion
			// 
			this.labelQuestion.Font = new System.Drawing.Font("Microsoft Sans Serif", (System.Single)9.75, System.Drawing.FontStyle.Bold);
			this.labelQuestion.Location = new System.Drawing.Point(8, 112);
			this.labelQuestion.Size = new System.Drawing.Size(224, 24);
			this.labelQuestion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonNotOk
			// 
			this.buttonNotOk.Location = new System.Drawing.Point(144, 144);
			this.buttonNotOk.Size = new System.Drawing.Size(64, 22);
			this.buttonNotOk.Click += new System.EventHandler(this.ButtonNotOk_Click);
			// 
			// UndoPenChanges
			// 
			this.ControlBox = false;
			// 
			// labelWarning
			// 
			this.labelWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", (System.Single)8.25, System.Drawing.FontStyle.Regular);
			this.labelWarning.Location = new System.Drawing.Point(8, 24);
			this.labelWarning.Size = new System.Drawing.Size(224, 72);
			// 
			// labelWarningHeader
			// 
			this.labelWarningHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", (System.Single)8.25, System.Drawing.FontStyle.Bold);
			this.labelWarningHeader.ForeColor = Color.Red;
			this.labelWarningHeader.Location = new System.Drawing.Point(8, 8);
			this.labelWarningHeader.Size = new System.Drawing.Size(224, 16);
			this.Controls.Add(this.labelWarningHeader);
			this.Controls.Add(this.labelWarning);
			this.Controls.Add(this.buttonNotOk);
			this.Controls.Add(this.labelQuestion);
			this.Controls.Add(this.buttonOK);
			this.MaximizeBox = false;
			this.MinimizeBox = false;

		}
		private void ButtonNotOk_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			this.stopBlinking = true;

			// LabelBlinker spends at most 200 + 500 = 700 ms between checks of stopBlinking, so a
			// 1000 ms wait lets it see the flag before the form closes.
			System.Threading.Thread.Sleep(1000);

			this.Close();
		}

		private void ButtonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Both lists are loaded for every scenario. An exception here goes to the catch
				// and the dialog stays open.
				this.penList = XmlHolder.Instance.LoadAllPens();
				this.sowList = XmlHolder.Instance.LoadAllSows();

				Cursor.Current = Cursors.WaitCursor;

				switch (this.scenario)
				{
					// Undo all: the live tables are replaced with the saved copies and all pen
					// logs are dropped. Then the state is saved and the changed flags are cleared.
					case UNDO_SCENARIO.UNDO_ALL:

						PenHolder.Instance.PenList = this.penList;
						PenHolder.Instance.SowList = this.sowList;
						PenLogHolder.Instance.PenLogList = new System.Collections.ArrayList();
						XmlHolder.Instance.SaveAlteredData();
						this.gridOwner.SetPenDataHasChanged(false);
						XmlHolder.Instance.OldDataToSend = false;

						break;

					case UNDO_SCENARIO.UNDO_SINGLE_PEN:

						// After the pig moves are reversed, this pen's own entry is swapped for
						// the saved copy by UID. If the saved list has no such UID, changedPen is
						// null and the Add throws into the outer catch.
						if (CheckPenLogsAndReplacePens())
						{
							Pen changedPen = (Pen)this.penList[this.pen.UID];
							PenHolder.Instance.PenList.Remove(this.pen.UID);
							PenHolder.Instance.PenList.Add(changedPen.UID, changedPen);

							CheckForModifiedPensOrSows();
						}
						else
						{
							ErrorForm penErrorForm = new ErrorForm(ERROR_TYPE.OBJECT_RESET_FAILURE, null);
							penErrorForm.ShowDialog();
						}
						break;

					case UNDO_SCENARIO.UNDO_SINGLE_SOW:

						if (CheckPenLogsAndReplaceSows())
						{
							Sow changedSow = null;
							changedSow = (Sow)sowList[this.sow.Id];

							// A sow with no saved copy is only removed, not added back.
							PenHolder.Instance.SowList.Remove(this.sow.Id);

							if (changedSow != null)
							{
								PenHolder.Instance.SowList.Add(changedSow.Id, changedSow);
							}

							CheckForModifiedPensOrSows();
						}
						else
						{
							ErrorForm sowErrorForm = new ErrorForm(ERROR_TYPE.OBJECT_RESET_FAILURE, null);
							sowErrorForm.ShowDialog();
						}
						break;

					// An unknown scenario lands in the catch and is shown as a reset failure.
					default: throw new Exception();
				}

				this.gridOwner.updateGrid();
				// Same stop-and-wait as ButtonNotOk_Click, so the blinker leaves its loop before
				// Close.
				this.stopBlinking = true;

				System.Threading.Thread.Sleep(1000);
				this.Close();

			}
			catch (Exception exp)
			{
				ErrorForm errorForm = new ErrorForm(ERROR_TYPE.OBJECT_RESET_FAILURE, exp);
				errorForm.ShowDialog();
			}
		}

		/// <summary>
		/// Reverses the pig moves out of and into this pen. For each pig-move log, the target pen
		/// loses the moved pigs and the source pen gets them back. Returns false on any exception
		/// so the caller can show an error.
		/// </summary>
		private bool CheckPenLogsAndReplacePens()
		{
			try
			{
				System.Collections.ArrayList penLogs = CheckPenLogsForPigs();
				System.Collections.ArrayList alteredPens = new System.Collections.ArrayList();

				Pen pen = new Pen();
				Pen movedToPen = new Pen();

				if (penLogs.Count > 0)
				{
					foreach (PenLog penLog in penLogs)
					{
						// This repeats the filter in CheckPenLogsForPigs, so every log from that
						// list passes.
						if (penLog.PenId == this.pen.Id || penLog.MovedToId == this.pen.Id)
						{
							if (penLog.MovedToId != 0)
							{
								// The target pen is cloned from the holder, so the reversal works
								// on a copy. If an earlier log already altered that pen, the
								// working copy from alteredPens is used instead, so several logs
								// add up. The match is by Id only.
								movedToPen = PenHolder.Instance.GetPen(penLog.MovedToId, penLog.MovedToNodeId).clone();

								foreach (Pen alteredPen in alteredPens)
								{
									if (alteredPen.Id == penLog.MovedToId)
									{
										movedToPen = alteredPen;
										break;
									}
								}

								// The weight is recomputed before NoOfPigs changes, because
								// CalculateNewWeight divides by the pen's current count.
								this.CalculateNewWeight(movedToPen, penLog, true);
								movedToPen.NoOfPigs -= penLog.NoOfMoved;

								if (!alteredPens.Contains(movedToPen))
								{
									alteredPens.Add(movedToPen);
								}
							}

							// The source pen always gets the moved pigs back, whether or not the
							// move had a target pen.
							pen = PenHolder.Instance.GetPen(penLog.PenId, penLog.MovedFromNodeId).clone();

							foreach (Pen alteredPen in alteredPens)
							{
								if (alteredPen.Id == penLog.PenId)
								{
									pen = alteredPen;
									break;
								}

							}

							this.CalculateNewWeight(pen, penLog, false);
							pen.NoOfPigs += penLog.NoOfMoved;

							if (!alteredPens.Contains(pen))
							{
								alteredPens.Add(pen);
							}
						}
					}

					// Only the reversed logs are removed from the holder; logs about other pens
					// stay.
					foreach (PenLog penLog in penLogs)
					{
						PenLogHolder.Instance.PenLogList.Remove(penLog);
					}

					System.Collections.Hashtable currentPenList = PenHolder.Instance.PenList;

					foreach (Pen alteredPen in alteredPens)
					{
						Pen loadetPen = (Pen)this.penList[alteredPen.UID];

						// If the reversed pen matches the saved one on every compared field, the
						// saved object itself takes its place.
						if (ComparePens(alteredPen, loadetPen))
						{
							currentPenList.Remove(alteredPen.UID);
							currentPenList.Add(alteredPen.UID, loadetPen);
						}
						else
						{
							// Otherwise TimeStamp is rebuilt from "" by folding CompareTimeStamps
							// over each remaining log that names this pen as source or target.
							alteredPen.TimeStamp = "";

							foreach (PenLog penLog in PenLogHolder.Instance.PenLogList)
							{
								if ((alteredPen.Id == penLog.PenId) || (alteredPen.Id == penLog.MovedToId))
								{
									alteredPen.TimeStamp = GeneralFunctions.CompareTimeStamps(alteredPen.TimeStamp, penLog.TimeStamp);
								}
							}

							currentPenList.Remove(alteredPen.UID);
							currentPenList.Add(alteredPen.UID, alteredPen);
						}
					}
				}

				// Also returns true when no logs matched, in which case nothing was changed.
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Adjusts pen sow counts for the undone sow, then drops all of its pen logs. Any exception
		/// gives false.
		/// </summary>
		private bool CheckPenLogsAndReplaceSows()
		{
			try
			{
				Pen thePen = PenHolder.Instance.GetPen(this.sow.PenId, this.sow.NodeId);
				Sow changedSow = null;

				changedSow = (Sow)this.sowList[this.sow.Id];

				// The sow has no saved copy: its current pen loses one sow, but only if the count
				// is above 0 and the pen is modified.
				if (changedSow == null)
				{
					if ((thePen.NoOfSows > 0) && thePen.IsModified)
					{
						thePen.NoOfSows -= 1;
					}
				}
				else
				{
					Pen otherPen = PenHolder.Instance.GetPen(changedSow.PenId, changedSow.NodeId);

					if (this.sow.PenId != changedSow.PenId)
					{
						// The pen from the saved data gains a sow only below 49: 48 becomes 49,
						// and 49 stays.
						if ((otherPen.NoOfSows < 49) && otherPen.IsModified)
						{
							otherPen.NoOfSows += 1;
						}

						if ((thePen.NoOfSows > 0) && thePen.IsModified)
						{
							thePen.NoOfSows -= 1;
						}
					}
					else
					{
						if ((otherPen.NoOfSows < 49) && otherPen.IsModified)
						{
							otherPen.NoOfSows += 1;
						}
					}
				}

				// Matches are collected first because removing from an ArrayList while enumerating
				// it makes the enumerator throw InvalidOperationException.
				System.Collections.ArrayList delPenLogs = new System.Collections.ArrayList();

				foreach (PenLog penLog in PenLogHolder.Instance.PenLogList)
				{
					if (penLog.SowId == this.sow.Id)
					{
						delPenLogs.Add(penLog);
					}
				}

				foreach (PenLog penLog in delPenLogs)
				{
					PenLogHolder.Instance.PenLogList.Remove(penLog);
				}

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the logs whose SowId is the empty string and that have this.pen's Id as source
		/// or target. It reads this.pen, so only the single-pen path calls it.
		/// </summary>
		private System.Collections.ArrayList CheckPenLogsForPigs()
		{
			System.Collections.ArrayList penLogs = PenLogHolder.Instance.PenLogList;
			System.Collections.ArrayList affectedPigMoves = new System.Collections.ArrayList();

			foreach (PenLog aPenLog in penLogs)
			{
				if (aPenLog.SowId == "")
				{
					if (aPenLog.PenId == this.pen.Id || aPenLog.MovedToId == this.pen.Id)
					{
						affectedPigMoves.Add(aPenLog);
					}
				}
			}

			return affectedPigMoves;
		}

		/// <summary>
		/// Saves and clears the changed flags only when no pen is modified, no sow has SowEvent
		/// &gt; 0 and no pen logs remain. Otherwise the changed state stays.
		/// </summary>
		private void CheckForModifiedPensOrSows()
		{
			try
			{
				bool modificationFound = false;

				System.Collections.Hashtable penList = PenHolder.Instance.PenList;

				foreach (Pen aPen in penList.Values)
				{
					if (aPen.IsModified)
					{
						modificationFound = true;
						break;
					}
				}

				if (modificationFound == false)
				{
					System.Collections.Hashtable sowList = PenHolder.Instance.SowList;

					foreach (Sow aSow in sowList.Values)
					{
						if (aSow.SowEvent > 0)
						{
							modificationFound = true;
							break;
						}
					}
				}

				if (modificationFound == false)
				{
					System.Collections.ArrayList penLogs = PenLogHolder.Instance.PenLogList;

					if (penLogs.Count == 0)
					{
						XmlHolder.Instance.SaveAlteredData();
						this.gridOwner.SetPenDataHasChanged(false);
						XmlHolder.Instance.OldDataToSend = false;
					}
				}
			}
			catch (Exception exp)
			{
				ErrorForm errorForm = new ErrorForm(ERROR_TYPE.MODIFICATION_CHECK_FAILED, exp);
				errorForm.ShowDialog();
			}
		}

		/// <summary>
		/// Gives the average weight after adding or removing moved pigs, rounded to one decimal.
		/// For example, 10 pigs at 30 with 5 pigs at 20 added gives (300 + 100) / 15 = 26.7.
		/// Removing those same 5 pigs gives (300 - 100) / 5 = 40. A pen left empty gets 0, as in
		/// MovePigForm.
		/// </summary>
		private void CalculateNewWeight(Pen pen, PenLog penLog, bool subtractPigs)
		{
			double totalWeight = pen.NoOfPigs * pen.Weight;
			double moveWeight = penLog.NoOfMoved * penLog.AvgWeightMoved;
			double newWeight = 0;

			if (subtractPigs)
			{
				// If the move would leave zero or fewer pigs, newWeight stays 0.
				if (pen.NoOfPigs - penLog.NoOfMoved > 0)
				{
					newWeight = (totalWeight - moveWeight) / (pen.NoOfPigs - penLog.NoOfMoved);
				}
			}
			else
			{
				newWeight = (totalWeight + moveWeight) / (pen.NoOfPigs + penLog.NoOfMoved);
			}

			pen.Weight = GeneralFunctions.MathRound(newWeight, 1);
		}

		/// <summary>
		/// Equal only if all twelve listed fields match exactly. Fields not listed, such as UID and
		/// TimeStamp, are ignored. A null loadetPen throws, and CheckPenLogsAndReplacePens turns
		/// that into false.
		/// </summary>
		private bool ComparePens(Pen newPen, Pen loadetPen)
		{
			return (newPen.Name == loadetPen.Name)
				&& (newPen.Days == loadetPen.Days)
				&& (newPen.Weight == loadetPen.Weight)
				&& (newPen.NoOfSows == loadetPen.NoOfSows)
				&& (newPen.NoOfPigs == loadetPen.NoOfPigs)
				&& (newPen.Deviation == loadetPen.Deviation)
				&& (newPen.DeviationDays == loadetPen.DeviationDays)
				&& (newPen.DeviationPercent == loadetPen.DeviationPercent)
				&& (newPen.FixedQuantity == loadetPen.FixedQuantity)
				&& (newPen.ValveStatus == loadetPen.ValveStatus)
				&& (newPen.CurveId == loadetPen.CurveId)
				&& (newPen.GroupId == loadetPen.GroupId);
		}

		/// <summary>
		/// Runs on its own thread and loops until stopBlinking is set. The header is hidden for 200
		/// ms and shown for 500 ms; the label belongs to the form's thread, so each change is
		/// handed to it once the form's window exists.
		/// </summary>
		private void LabelBlinker()
		{
			while (!this.stopBlinking)
			{
				// BeginInvoke needs the form's window handle, so no change is posted before the
				// window exists.
				if (this.IsHandleCreated)
					this.BeginInvoke((MethodInvoker)delegate { this.labelWarningHeader.Visible = false; });

				System.Threading.Thread.Sleep(200);

				if (this.IsHandleCreated)
					this.BeginInvoke((MethodInvoker)delegate { this.labelWarningHeader.Visible = true; });

				// Once stop is set, the 500 ms wait is skipped and the loop exits at its next
				// check.
				if (!this.stopBlinking)
				{
					System.Threading.Thread.Sleep(500);
				}
			}
		}
	}
}
