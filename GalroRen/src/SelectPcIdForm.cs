/*
 * Shows a small dialog whose combo box is bound to a caller-supplied list of pc ids. OK parses the
 * selected entry into an int exposed through PcId and closes with DialogResult.OK. Cancel closes
 * with DialogResult.Cancel and leaves PcId at 0, so callers read PcId only after OK.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalroRen
{
    /// <summary>
    /// Lets the user pick a pc id from a list.
    /// </summary>
    public class SelectPcIdForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblSelectPcId;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.ComboBox cmbpcids;
        private System.Windows.Forms.Button btnCancel;

        public int PcId
        {
            get
            {
                return pcid;
            }
        }
        
        /// <summary>
        /// Stays 0 unless OK is pressed.
        /// </summary>
        private int pcid = 0;

        public SelectPcIdForm(ArrayList pcIdsAL)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            cmbpcids.DataSource = pcIdsAL;

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblSelectPcId = new System.Windows.Forms.Label();
            this.cmbpcids = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            // 
            // lblSelectPcId
            // 
            this.lblSelectPcId.Location = new System.Drawing.Point(24, 16);
            this.lblSelectPcId.Size = new System.Drawing.Size(208, 20);
            this.lblSelectPcId.Text = "Select pcid:";
            // 
            // cmbpcids
            // 
            this.cmbpcids.Location = new System.Drawing.Point(24, 48);
            this.cmbpcids.Size = new System.Drawing.Size(100, 24);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(72, 88);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(152, 88);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SelectPcIdForm
            // 
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.ClientSize = new System.Drawing.Size(240, 128);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cmbpcids);
            this.Controls.Add(this.lblSelectPcId);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "SelectPcIdForm";

        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // The selected entry is parsed from its text, so each list entry must print as a whole
            // number, as "42" gives 42.
            this.pcid = Convert.ToInt32(cmbpcids.SelectedValue.ToString());
            this.DialogResult  = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
