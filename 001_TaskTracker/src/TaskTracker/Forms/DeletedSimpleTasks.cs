using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TaskTracker.DatabaseObjects;
using Task = TaskTracker.DatabaseObjects.Task;

namespace TaskTracker.Forms
{
    /// <summary>
    /// Lists the basic tasks that were cancelled (deleted) and reopens the ones the user selects.
    /// The dialog ends with OK when at least one task was restored, so the caller reloads its
    /// tasks.
    /// </summary>
    public class DeletedSimpleTasks : Form
    {
        private IContainer components = null;
        private Label tasksLabel;
        private ListBox lbTasks;
        private Button restoreButton;
        private Button cancelButton;
        private Tasks tasks = new Tasks();

        public DeletedSimpleTasks()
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
            this.tasksLabel = new System.Windows.Forms.Label();
            this.lbTasks = new System.Windows.Forms.ListBox();
            this.restoreButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tasksLabel
            // 
            this.tasksLabel.Location = new System.Drawing.Point(7, 9);
            this.tasksLabel.Name = "tasksLabel";
            this.tasksLabel.Size = new System.Drawing.Size(320, 17);
            this.tasksLabel.TabIndex = 0;
            this.tasksLabel.Text = "Deleted basic tasks (select the ones to restore):";
            // 
            // lbTasks
            // 
            this.lbTasks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTasks.DisplayMember = "Name";
            this.lbTasks.FormattingEnabled = true;
            this.lbTasks.Location = new System.Drawing.Point(7, 29);
            this.lbTasks.Name = "lbTasks";
            this.lbTasks.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbTasks.Size = new System.Drawing.Size(330, 173);
            this.lbTasks.TabIndex = 1;
            this.lbTasks.ValueMember = "ID";
            this.lbTasks.SelectedIndexChanged += new System.EventHandler(this.lbTasks_SelectedIndexChanged);
            // 
            // restoreButton
            // 
            this.restoreButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.restoreButton.Enabled = false;
            this.restoreButton.Location = new System.Drawing.Point(95, 212);
            this.restoreButton.Name = "restoreButton";
            this.restoreButton.Size = new System.Drawing.Size(75, 23);
            this.restoreButton.TabIndex = 2;
            this.restoreButton.Text = "Restore";
            this.restoreButton.UseVisualStyleBackColor = true;
            this.restoreButton.Click += new System.EventHandler(this.restoreButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(176, 212);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // DeletedSimpleTasks
            // 
            this.AcceptButton = this.restoreButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(344, 243);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.restoreButton);
            this.Controls.Add(this.lbTasks);
            this.Controls.Add(this.tasksLabel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(280, 200);
            this.Name = "DeletedSimpleTasks";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Deleted Basic Tasks";
            this.Load += new System.EventHandler(this.DeletedSimpleTasks_Load);
            this.ResumeLayout(false);
        }

        private void DeletedSimpleTasks_Load(object sender, EventArgs e)
        {
            tasks.LoadDeletedSimpleTasksFromDB();

            lbTasks.Items.Clear();
            foreach (Task task in tasks)
                lbTasks.Items.Add(task);
        }

        private void lbTasks_SelectedIndexChanged(object sender, EventArgs e)
        {
            restoreButton.Enabled = (lbTasks.SelectedItems.Count > 0);
        }

        private void restoreButton_Click(object sender, EventArgs e)
        {
            foreach (Task task in lbTasks.SelectedItems)
            {
                // The reverse of cancelling a task in the main window: open again, not completed.
                task.Status = TaskStatus.Open;
                task.DateCompleted = DateTime.MinValue;
                task.Save();
            }

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
