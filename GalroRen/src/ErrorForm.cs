/*
 * Shows an error message in a label, with an OK button that closes the form. The constructor
 * stores the error type and exception, sets the localized OK text, then calls DisplayError to
 * build the title and message from the type. Only MODIFICATION_CHECK_FAILED and MAIN_CATCH_INVOKED
 * produce text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Model;

namespace GalroRen {
    public class ErrorForm : System.Windows.Forms.Form {
        private System.Windows.Forms.Label labelErrorMessage;
        private System.Windows.Forms.Button buttonOK;
        private ERROR_TYPE errorType;
        /// <summary>
        /// Read only in the MAIN_CATCH_INVOKED branch, where its Message is used directly, so it
        /// must not be null for that type.
        /// </summary>
        private Exception exception;

        /// <summary>
        /// e is read only for ERROR_TYPE.MAIN_CATCH_INVOKED. For other types it may be null.
        /// </summary>
        public ErrorForm(ERROR_TYPE errorType, Exception e) {
            this.errorType = errorType;
            this.exception = e;
            // Required for Windows Form Designer support
            InitializeComponent();
            buttonOK.Text = LanguageHolder.Instance.ErrorForm_OK_Button;
            DisplayError();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>		
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelErrorMessage = new System.Windows.Forms.Label();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(88, 208);
            this.buttonOK.Size = new System.Drawing.Size(64, 22);
            this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // labelErrorMessage
            // 
            this.labelErrorMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelErrorMessage.Location = new System.Drawing.Point(8, 48);
            this.labelErrorMessage.Size = new System.Drawing.Size(224, 144);
            // 
            // ErrorForm
            // 
            this.Controls.Add(this.labelErrorMessage);
            this.Controls.Add(this.buttonOK);
        }

        /// <summary>
        /// The message starts with the enum name. For MODIFICATION_CHECK_FAILED, the localized
        /// header follows the enum name with no separator, and the conflict and no-change sentences
        /// each go on their own line.
        /// </summary>
        private void DisplayError() {
            switch (errorType) {
                case ERROR_TYPE.MODIFICATION_CHECK_FAILED:
                    this.Text = "ERROR...";
                    labelErrorMessage.Text = errorType.ToString();
                    labelErrorMessage.Text += LanguageHolder.Instance.ErrorForm_ErrorMessage_Label_ErrorHeader;
                    labelErrorMessage.Text += "\n";
                    labelErrorMessage.Text += LanguageHolder.Instance.ErrorForm_ErrorMessage_Label_ConflictSentence;
                    labelErrorMessage.Text += "\n";
                    labelErrorMessage.Text += LanguageHolder.Instance.ErrorForm_ErrorMessage_Label_NoChangeSentence;
                    break;
                case ERROR_TYPE.MAIN_CATCH_INVOKED:
                    // This runs after the constructor set the localized button text, so this
                    // branch shows fixed English text instead.
                    this.buttonOK.Text = "OK";
                    this.Text = "ERROR...";
                    labelErrorMessage.Text = errorType.ToString() + "\n";
                    labelErrorMessage.Text += "Main has caught an Exception\n";
                    labelErrorMessage.Text += "Type: " + exception.Message;
                    break;
                default:
                    // Any other type leaves the title and message empty.
                    return;
            }
        }

        private void ButtonOK_Click(object sender, System.EventArgs e) {
            this.Close();
        }
    }
}
