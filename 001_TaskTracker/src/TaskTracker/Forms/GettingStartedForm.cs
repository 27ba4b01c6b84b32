using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TaskTracker.Forms
{
    /// <summary>
    /// Shows the first steps for a new user. It only informs; closing it changes nothing.
    /// </summary>
    public class GettingStartedForm : Form
    {
        private IContainer components = null;
        private Label stepsLabel;
        private Button closeButton;

        public GettingStartedForm()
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
            this.stepsLabel = new System.Windows.Forms.Label();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // stepsLabel
            // 
            this.stepsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.stepsLabel.Location = new System.Drawing.Point(12, 9);
            this.stepsLabel.Name = "stepsLabel";
            this.stepsLabel.Size = new System.Drawing.Size(376, 150);
            this.stepsLabel.TabIndex = 0;
            this.stepsLabel.Text = "1. Add the kinds of work you do as activity types.\r\n\r\n" +
                "2. Add your tasks in the task list; a basic task has no subtasks.\r\n\r\n" +
                "3. Select a task and start the timer, or draw a time entry on the calendar.\r\n\r\n" +
                "4. Stop the timer when you finish; the day's summary shows where the time went.";
            // 
            // closeButton
            // 
            this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeButton.Location = new System.Drawing.Point(162, 168);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // GettingStartedForm
            // 
            this.AcceptButton = this.closeButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.stepsLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GettingStartedForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Getting Started";
            this.ResumeLayout(false);
        }
    }
}
