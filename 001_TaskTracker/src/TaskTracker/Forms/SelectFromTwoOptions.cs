using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TaskTracker.Forms
{
    /// <summary>
    /// A small dialog that asks the user to pick one of two choices. The caller sets the title, the
    /// prompt and both choice texts, and reads Choice1.Checked after an OK.
    /// </summary>
    public class SelectFromTwoOptions : Form
    {
        private IContainer components = null;
        private Label promptLabel;
        public RadioButton Choice1;
        private RadioButton Choice2;
        private Button okButton;
        private Button cancelButton;

        public SelectFromTwoOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.promptLabel = new System.Windows.Forms.Label();
            this.Choice1 = new System.Windows.Forms.RadioButton();
            this.Choice2 = new System.Windows.Forms.RadioButton();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // promptLabel
            // 
            this.promptLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.promptLabel.Location = new System.Drawing.Point(12, 9);
            this.promptLabel.Name = "promptLabel";
            this.promptLabel.Size = new System.Drawing.Size(290, 32);
            this.promptLabel.TabIndex = 0;
            // 
            // Choice1
            // 
            this.Choice1.Checked = true;
            this.Choice1.Location = new System.Drawing.Point(24, 44);
            this.Choice1.Name = "Choice1";
            this.Choice1.Size = new System.Drawing.Size(278, 20);
            this.Choice1.TabIndex = 1;
            this.Choice1.TabStop = true;
            this.Choice1.UseVisualStyleBackColor = true;
            // 
            // Choice2
            // 
            this.Choice2.Location = new System.Drawing.Point(24, 68);
            this.Choice2.Name = "Choice2";
            this.Choice2.Size = new System.Drawing.Size(278, 20);
            this.Choice2.TabIndex = 2;
            this.Choice2.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(78, 100);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(159, 100);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // SelectFromTwoOptions
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(314, 135);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.Choice2);
            this.Controls.Add(this.Choice1);
            this.Controls.Add(this.promptLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectFromTwoOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        public string DialogTitle
        {
            set { this.Text = value; }
        }

        public string Prompt
        {
            set { promptLabel.Text = value; }
        }

        public string Choice1Text
        {
            set { Choice1.Text = value; }
        }

        public string Choice2Text
        {
            set { Choice2.Text = value; }
        }
    }
}
