using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using App;

namespace TaskTracker.Forms
{
	public class TaskForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Label labelRelatedFiles;
		private System.Windows.Forms.ListView listViewFiles;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripFiles;
		private System.Windows.Forms.ToolStripMenuItem menuItemManageFilesAdd;
		private System.Windows.Forms.ToolStripMenuItem menuItemManageFilesDelete;
		private System.Windows.Forms.ToolStripMenuItem menuItemManageFilesPaste;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem menuItemManageFilesOpen;
		private System.Windows.Forms.Panel panelTaskInfo;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.TextBox textBoxDescription;
		private System.Windows.Forms.Label labelTaskColor;
		private System.Windows.Forms.Label labelInheritedStatus;
		private System.Windows.Forms.Label labelActivityType;
		private System.Windows.Forms.ComboBox comboBoxType;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.ComboBox comboBoxStatus;
		private System.Windows.Forms.Button buttonEditTaskType;
		private System.Windows.Forms.Panel panelStatus;
		private System.Windows.Forms.Label labelParentTask;
		private System.Windows.Forms.ComboBox comboBoxParent;
		private System.Windows.Forms.Panel panelTimeDetails;
		private System.Windows.Forms.GroupBox groupBoxTime;
		private System.Windows.Forms.Label labelMinutes;
		private System.Windows.Forms.NumericUpDown numericUpDownDays;
		private System.Windows.Forms.Label labelSeconds;
		private System.Windows.Forms.Label labelHours;
		private System.Windows.Forms.Label labelEstimate;
		private System.Windows.Forms.NumericUpDown numericUpDownMinutes;
		private System.Windows.Forms.Label labelDays;
		private System.Windows.Forms.Label labelTimeEstimate;
		private System.Windows.Forms.NumericUpDown numericUpDownHours;
		private System.Windows.Forms.DateTimePicker dtpDeadline;
		private System.Windows.Forms.CheckBox checkBoxDeadline;
		private System.Windows.Forms.DateTimePicker dtpReminder;
		private System.Windows.Forms.CheckBox checkBoxReminder;
		private System.Windows.Forms.Panel panelFilesList;
		private System.Windows.Forms.Button buttonStart;
		private System.Windows.Forms.TextBox textBoxEstimateNote;
		private System.Windows.Forms.Button buttonClear;
		private System.Windows.Forms.Panel panelShowTimeDetails;
		private System.Windows.Forms.Label labelShowTimeDetails;
		private System.Windows.Forms.Button buttonExpandCompact;
		private System.Windows.Forms.ImageList imageListExpandCompactSprite;
		private System.Windows.Forms.Panel panelColorChoose;
		private System.Windows.Forms.Button buttonChangeColor;
		private System.Windows.Forms.Button buttonShowTimeEntries;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Code by the Windows Forms designer
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskForm));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.labelRelatedFiles = new System.Windows.Forms.Label();
			this.listViewFiles = new System.Windows.Forms.ListView();
			this.contextMenuStripFiles = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItemManageFilesAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemManageFilesDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemManageFilesPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemManageFilesOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.labelInheritedStatus = new System.Windows.Forms.Label();
			this.panelTaskInfo = new System.Windows.Forms.Panel();
			this.buttonChangeColor = new System.Windows.Forms.Button();
			this.panelColorChoose = new System.Windows.Forms.Panel();
			this.labelName = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.labelDescription = new System.Windows.Forms.Label();
			this.textBoxDescription = new System.Windows.Forms.TextBox();
			this.labelTaskColor = new System.Windows.Forms.Label();
			this.labelActivityType = new System.Windows.Forms.Label();
			this.comboBoxType = new System.Windows.Forms.ComboBox();
			this.buttonEditTaskType = new System.Windows.Forms.Button();
			this.labelStatus = new System.Windows.Forms.Label();
			this.comboBoxStatus = new System.Windows.Forms.ComboBox();
			this.panelStatus = new System.Windows.Forms.Panel();
			this.labelParentTask = new System.Windows.Forms.Label();
			this.comboBoxParent = new System.Windows.Forms.ComboBox();
			this.panelTimeDetails = new System.Windows.Forms.Panel();
			this.groupBoxTime = new System.Windows.Forms.GroupBox();
			this.textBoxEstimateNote = new System.Windows.Forms.TextBox();
			this.labelMinutes = new System.Windows.Forms.Label();
			this.numericUpDownDays = new System.Windows.Forms.NumericUpDown();
			this.labelSeconds = new System.Windows.Forms.Label();
			this.labelHours = new System.Windows.Forms.Label();
			this.labelEstimate = new System.Windows.Forms.Label();
			this.numericUpDownMinutes = new System.Windows.Forms.NumericUpDown();
			this.labelDays = new System.Windows.Forms.Label();
			this.labelTimeEstimate = new System.Windows.Forms.Label();
			this.numericUpDownHours = new System.Windows.Forms.NumericUpDown();
			this.dtpDeadline = new System.Windows.Forms.DateTimePicker();
			this.checkBoxDeadline = new System.Windows.Forms.CheckBox();
			this.dtpReminder = new System.Windows.Forms.DateTimePicker();
			this.checkBoxReminder = new System.Windows.Forms.CheckBox();
			this.panelFilesList = new System.Windows.Forms.Panel();
			this.buttonClear = new System.Windows.Forms.Button();
			this.buttonStart = new System.Windows.Forms.Button();
			this.panelShowTimeDetails = new System.Windows.Forms.Panel();
			this.labelShowTimeDetails = new System.Windows.Forms.Label();
			this.buttonExpandCompact = new System.Windows.Forms.Button();
			this.imageListExpandCompactSprite = new System.Windows.Forms.ImageList(this.components);
			this.buttonShowTimeEntries = new System.Windows.Forms.Button();
			this.contextMenuStripFiles.SuspendLayout();
			this.panelTaskInfo.SuspendLayout();
			this.panelStatus.SuspendLayout();
			this.panelTimeDetails.SuspendLayout();
			this.groupBoxTime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinutes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHours)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDays)).BeginInit();
			this.panelFilesList.SuspendLayout();
			this.panelShowTimeDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.buttonCancel.Location = new System.Drawing.Point(341, 548);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(87, 23);
			this.buttonCancel.TabIndex = 0;
			this.buttonCancel.Text = "&Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.buttonOK.Location = new System.Drawing.Point(249, 548);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(87, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Enabled = false;
			this.buttonRemove.Location = new System.Drawing.Point(607, 29);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(62, 23);
			this.buttonRemove.TabIndex = 26;
			this.buttonRemove.Text = "Remove";
			this.buttonRemove.UseVisualStyleBackColor = true;
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(607, 2);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(62, 23);
			this.buttonAdd.TabIndex = 25;
			this.buttonAdd.Text = "Add...";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// labelRelatedFiles
			// 
			this.labelRelatedFiles.Location = new System.Drawing.Point(12, 7);
			this.labelRelatedFiles.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
			this.labelRelatedFiles.Name = "labelRelatedFiles";
			this.labelRelatedFiles.Size = new System.Drawing.Size(72, 13);
			this.labelRelatedFiles.TabIndex = 23;
			this.labelRelatedFiles.Text = "Related Files:";
			this.labelRelatedFiles.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// listViewFiles
			// 
			this.listViewFiles.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.listViewFiles.AllowDrop = true;
			this.listViewFiles.ContextMenuStrip = this.contextMenuStripFiles;
			this.listViewFiles.Location = new System.Drawing.Point(91, 3);
			this.listViewFiles.MultiSelect = false;
			this.listViewFiles.Name = "listViewFiles";
			this.listViewFiles.Size = new System.Drawing.Size(510, 78);
			this.listViewFiles.TabIndex = 22;
			this.listViewFiles.UseCompatibleStateImageBehavior = false;
			this.listViewFiles.View = System.Windows.Forms.View.List;
			this.listViewFiles.SelectedIndexChanged += new System.EventHandler(this.listViewFiles_SelectedIndexChanged);
			this.listViewFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.listViewFiles_DragDrop);
			this.listViewFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewFiles_MouseDown);
			this.listViewFiles.DragOver += new System.Windows.Forms.DragEventHandler(this.listViewFiles_DragOver);
			// 
			// contextMenuStripFiles
			// 
			this.contextMenuStripFiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemManageFilesAdd,
            this.menuItemManageFilesDelete,
            this.toolStripSeparator1,
            this.menuItemManageFilesPaste,
            this.menuItemManageFilesOpen});
			this.contextMenuStripFiles.Name = "contextMenuStripFiles";
			this.contextMenuStripFiles.Size = new System.Drawing.Size(108, 98);
			// 
			// menuItemManageFilesAdd
			// 
			this.menuItemManageFilesAdd.Name = "menuItemManageFilesAdd";
			this.menuItemManageFilesAdd.Size = new System.Drawing.Size(107, 22);
			this.menuItemManageFilesAdd.Text = "Add...";
			this.menuItemManageFilesAdd.Click += new System.EventHandler(this.menuItemManageFilesAdd_Click);
			// 
			// menuItemManageFilesDelete
			// 
			this.menuItemManageFilesDelete.Enabled = false;
			this.menuItemManageFilesDelete.Name = "menuItemManageFilesDelete";
			this.menuItemManageFilesDelete.Size = new System.Drawing.Size(107, 22);
			this.menuItemManageFilesDelete.Text = "Delete";
			this.menuItemManageFilesDelete.Click += new System.EventHandler(this.menuItemManageFilesDelete_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(104, 6);
			// 
			// menuItemManageFilesPaste
			// 
			this.menuItemManageFilesPaste.Enabled = false;
			this.menuItemManageFilesPaste.Name = "menuItemManageFilesPaste";
			this.menuItemManageFilesPaste.Size = new System.Drawing.Size(107, 22);
			this.menuItemManageFilesPaste.Text = "Paste";
			this.menuItemManageFilesPaste.Click += new System.EventHandler(this.menuItemManageFilesPaste_Click);
			// 
			// menuItemManageFilesOpen
			// 
			this.menuItemManageFilesOpen.Enabled = false;
			this.menuItemManageFilesOpen.Name = "menuItemManageFilesOpen";
			this.menuItemManageFilesOpen.Size = new System.Drawing.Size(107, 22);
			this.menuItemManageFilesOpen.Text = "Open";
			this.menuItemManageFilesOpen.Click += new System.EventHandler(this.menuItemManageFilesOpen_Click);
			// 
			// labelInheritedStatus
			// 
			this.labelInheritedStatus.AutoSize = true;
			this.labelInheritedStatus.Location = new System.Drawing.Point(623, 7);
			this.labelInheritedStatus.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
			this.labelInheritedStatus.Name = "labelInheritedStatus";
			this.labelInheritedStatus.Size = new System.Drawing.Size(29, 13);
			this.labelInheritedStatus.TabIndex = 43;
			this.labelInheritedStatus.Text = "Color";
			this.toolTip1.SetToolTip(this.labelInheritedStatus, "Right click to choose a color.");
			// 
			// panelTaskInfo
			// 
			this.panelTaskInfo.Controls.Add(this.buttonChangeColor);
			this.panelTaskInfo.Controls.Add(this.panelColorChoose);
			this.panelTaskInfo.Controls.Add(this.labelName);
			this.panelTaskInfo.Controls.Add(this.textBoxName);
			this.panelTaskInfo.Controls.Add(this.labelDescription);
			this.panelTaskInfo.Controls.Add(this.textBoxDescription);
			this.panelTaskInfo.Controls.Add(this.labelTaskColor);
			this.panelTaskInfo.Controls.Add(this.labelActivityType);
			this.panelTaskInfo.Controls.Add(this.comboBoxType);
			this.panelTaskInfo.Controls.Add(this.buttonEditTaskType);
			this.panelTaskInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTaskInfo.Location = new System.Drawing.Point(0, 0);
			this.panelTaskInfo.Name = "panelTaskInfo";
			this.panelTaskInfo.Size = new System.Drawing.Size(684, 239);
			this.panelTaskInfo.TabIndex = 36;
			// 
			// buttonChangeColor
			// 
			this.buttonChangeColor.Location = new System.Drawing.Point(607, 178);
			this.buttonChangeColor.Name = "buttonChangeColor";
			this.buttonChangeColor.Size = new System.Drawing.Size(62, 23);
			this.buttonChangeColor.TabIndex = 43;
			this.buttonChangeColor.Text = "&Choose";
			this.buttonChangeColor.UseVisualStyleBackColor = true;
			this.buttonChangeColor.Click += new System.EventHandler(this.SetTaskColor);
			// 
			// panelColorChoose
			// 
			this.panelColorChoose.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelColorChoose.Location = new System.Drawing.Point(92, 181);
			this.panelColorChoose.Name = "panelColorChoose";
			this.panelColorChoose.Size = new System.Drawing.Size(509, 20);
			this.panelColorChoose.TabIndex = 42;
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(14, 10);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(72, 13);
			this.labelName.TabIndex = 32;
			this.labelName.Text = "Name:";
			this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(92, 6);
			this.textBoxName.MaxLength = 100;
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(577, 20);
			this.textBoxName.TabIndex = 33;
			// 
			// labelDescription
			// 
			this.labelDescription.Location = new System.Drawing.Point(14, 34);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(72, 13);
			this.labelDescription.TabIndex = 35;
			this.labelDescription.Text = "Description:";
			this.labelDescription.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.Location = new System.Drawing.Point(92, 31);
			this.textBoxDescription.MaxLength = 64000;
			this.textBoxDescription.Multiline = true;
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.Size = new System.Drawing.Size(577, 144);
			this.textBoxDescription.TabIndex = 34;
			// 
			// labelTaskColor
			// 
			this.labelTaskColor.Location = new System.Drawing.Point(14, 185);
			this.labelTaskColor.Name = "labelTaskColor";
			this.labelTaskColor.Size = new System.Drawing.Size(72, 13);
			this.labelTaskColor.TabIndex = 36;
			this.labelTaskColor.Text = "Task color:";
			this.labelTaskColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelActivityType
			// 
			this.labelActivityType.Location = new System.Drawing.Point(14, 211);
			this.labelActivityType.Name = "labelActivityType";
			this.labelActivityType.Size = new System.Drawing.Size(72, 13);
			this.labelActivityType.TabIndex = 40;
			this.labelActivityType.Text = "Activity Type";
			this.labelActivityType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxType
			// 
			this.comboBoxType.DisplayMember = "ActivityTypeName";
			this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxType.FormattingEnabled = true;
			this.comboBoxType.Location = new System.Drawing.Point(92, 207);
			this.comboBoxType.Name = "comboBoxType";
			this.comboBoxType.Size = new System.Drawing.Size(509, 21);
			this.comboBoxType.TabIndex = 39;
			this.comboBoxType.ValueMember = "ID";
			// 
			// buttonEditTaskType
			// 
			this.buttonEditTaskType.Location = new System.Drawing.Point(607, 205);
			this.buttonEditTaskType.Name = "buttonEditTaskType";
			this.buttonEditTaskType.Size = new System.Drawing.Size(62, 23);
			this.buttonEditTaskType.TabIndex = 41;
			this.buttonEditTaskType.Text = "Edit...";
			this.buttonEditTaskType.UseVisualStyleBackColor = true;
			this.buttonEditTaskType.Click += new System.EventHandler(this.buttonEditTaskType_Click);
			// 
			// labelStatus
			// 
			this.labelStatus.Location = new System.Drawing.Point(13, 7);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(72, 13);
			this.labelStatus.TabIndex = 38;
			this.labelStatus.Text = "Status";
			this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxStatus
			// 
			this.comboBoxStatus.DisplayMember = "Name";
			this.comboBoxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxStatus.FormattingEnabled = true;
			this.comboBoxStatus.Location = new System.Drawing.Point(91, 3);
			this.comboBoxStatus.Name = "comboBoxStatus";
			this.comboBoxStatus.Size = new System.Drawing.Size(510, 21);
			this.comboBoxStatus.TabIndex = 37;
			this.comboBoxStatus.ValueMember = "Value";
			// 
			// panelStatus
			// 
			this.panelStatus.Controls.Add(this.labelParentTask);
			this.panelStatus.Controls.Add(this.comboBoxParent);
			this.panelStatus.Controls.Add(this.comboBoxStatus);
			this.panelStatus.Controls.Add(this.labelStatus);
			this.panelStatus.Controls.Add(this.labelInheritedStatus);
			this.panelStatus.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelStatus.Location = new System.Drawing.Point(0, 239);
			this.panelStatus.Name = "panelStatus";
			this.panelStatus.Size = new System.Drawing.Size(684, 59);
			this.panelStatus.TabIndex = 38;
			// 
			// labelParentTask
			// 
			this.labelParentTask.Location = new System.Drawing.Point(15, 35);
			this.labelParentTask.Name = "labelParentTask";
			this.labelParentTask.Size = new System.Drawing.Size(72, 13);
			this.labelParentTask.TabIndex = 16;
			this.labelParentTask.Text = "Parent Task";
			this.labelParentTask.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxParent
			// 
			this.comboBoxParent.DisplayMember = "Name";
			this.comboBoxParent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxParent.FormattingEnabled = true;
			this.comboBoxParent.Location = new System.Drawing.Point(93, 31);
			this.comboBoxParent.Name = "comboBoxParent";
			this.comboBoxParent.Size = new System.Drawing.Size(508, 21);
			this.comboBoxParent.Sorted = true;
			this.comboBoxParent.TabIndex = 15;
			this.comboBoxParent.ValueMember = "ID";
			this.comboBoxParent.SelectedIndexChanged += new System.EventHandler(this.comboBoxParent_SelectedIndexChanged);
			// 
			// panelTimeDetails
			// 
			this.panelTimeDetails.Controls.Add(this.groupBoxTime);
			this.panelTimeDetails.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTimeDetails.Location = new System.Drawing.Point(0, 322);
			this.panelTimeDetails.Name = "panelTimeDetails";
			this.panelTimeDetails.Size = new System.Drawing.Size(684, 137);
			this.panelTimeDetails.TabIndex = 40;
			// 
			// groupBoxTime
			// 
			this.groupBoxTime.Controls.Add(this.textBoxEstimateNote);
			this.groupBoxTime.Controls.Add(this.labelMinutes);
			this.groupBoxTime.Controls.Add(this.numericUpDownDays);
			this.groupBoxTime.Controls.Add(this.labelSeconds);
			this.groupBoxTime.Controls.Add(this.labelHours);
			this.groupBoxTime.Controls.Add(this.labelEstimate);
			this.groupBoxTime.Controls.Add(this.numericUpDownMinutes);
			this.groupBoxTime.Controls.Add(this.labelDays);
			this.groupBoxTime.Controls.Add(this.labelTimeEstimate);
			this.groupBoxTime.Controls.Add(this.numericUpDownHours);
			this.groupBoxTime.Controls.Add(this.dtpDeadline);
			this.groupBoxTime.Controls.Add(this.checkBoxDeadline);
			this.groupBoxTime.Controls.Add(this.dtpReminder);
			this.groupBoxTime.Controls.Add(this.checkBoxReminder);
			this.groupBoxTime.Location = new System.Drawing.Point(91, 3);
			this.groupBoxTime.Name = "groupBoxTime";
			this.groupBoxTime.Size = new System.Drawing.Size(510, 131);
			this.groupBoxTime.TabIndex = 36;
			this.groupBoxTime.TabStop = false;
			// 
			// textBoxEstimateNote
			// 
			this.textBoxEstimateNote.BackColor = System.Drawing.SystemColors.Control;
			this.textBoxEstimateNote.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxEstimateNote.Location = new System.Drawing.Point(262, 93);
			this.textBoxEstimateNote.Multiline = true;
			this.textBoxEstimateNote.Name = "textBoxEstimateNote";
			this.textBoxEstimateNote.Size = new System.Drawing.Size(180, 30);
			this.textBoxEstimateNote.TabIndex = 35;
			this.textBoxEstimateNote.Text = "Time estimation is based on assuming a 24 hour work day.";
			// 
			// labelMinutes
			// 
			this.labelMinutes.Location = new System.Drawing.Point(85, 83);
			this.labelMinutes.Name = "labelMinutes";
			this.labelMinutes.Size = new System.Drawing.Size(50, 20);
			this.labelMinutes.TabIndex = 4;
			this.labelMinutes.Text = "Minutes";
			// 
			// numericUpDownDays
			// 
			this.numericUpDownDays.Location = new System.Drawing.Point(82, 105);
			this.numericUpDownDays.Name = "numericUpDownDays";
			this.numericUpDownDays.Size = new System.Drawing.Size(50, 20);
			this.numericUpDownDays.TabIndex = 5;
			// 
			// labelSeconds
			// 
			this.labelSeconds.Location = new System.Drawing.Point(143, 83);
			this.labelSeconds.Name = "labelSeconds";
			this.labelSeconds.Size = new System.Drawing.Size(50, 20);
			this.labelSeconds.TabIndex = 0;
			this.labelSeconds.Text = "Seconds";
			// 
			// labelHours
			// 
			this.labelHours.Location = new System.Drawing.Point(201, 83);
			this.labelHours.Name = "labelHours";
			this.labelHours.Size = new System.Drawing.Size(50, 20);
			this.labelHours.TabIndex = 1;
			this.labelHours.Text = "Hours";
			// 
			// labelEstimate
			// 
			this.labelEstimate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelEstimate.AutoSize = true;
			this.labelEstimate.Location = new System.Drawing.Point(22, 109);
			this.labelEstimate.Name = "labelEstimate";
			this.labelEstimate.Size = new System.Drawing.Size(47, 13);
			this.labelEstimate.TabIndex = 17;
			this.labelEstimate.Text = StringTable.Get(23720);
			// 
			// numericUpDownMinutes
			// 
			this.numericUpDownMinutes.Location = new System.Drawing.Point(198, 105);
			this.numericUpDownMinutes.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
			this.numericUpDownMinutes.Name = "numericUpDownMinutes";
			this.numericUpDownMinutes.Size = new System.Drawing.Size(50, 20);
			this.numericUpDownMinutes.TabIndex = 3;
			// 
			// labelDays
			// 
			this.labelDays.AutoSize = true;
			this.labelDays.Location = new System.Drawing.Point(22, 32);
			this.labelDays.Name = "labelDays";
			this.labelDays.Size = new System.Drawing.Size(49, 13);
			this.labelDays.TabIndex = 19;
			this.labelDays.Text = "Days:";
			// 
			// labelTimeEstimate
			// 
			this.labelTimeEstimate.AutoSize = true;
			this.labelTimeEstimate.Location = new System.Drawing.Point(22, 60);
			this.labelTimeEstimate.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
			this.labelTimeEstimate.Name = "labelTimeEstimate";
			this.labelTimeEstimate.Size = new System.Drawing.Size(52, 13);
			this.labelTimeEstimate.TabIndex = 25;
			this.labelTimeEstimate.Text = "Estimate:";
			// 
			// numericUpDownHours
			// 
			this.numericUpDownHours.Location = new System.Drawing.Point(140, 105);
			this.numericUpDownHours.Name = "numericUpDownHours";
			this.numericUpDownHours.Size = new System.Drawing.Size(50, 20);
			this.numericUpDownHours.TabIndex = 2;
			// 
			// dtpDeadline
			// 
			this.dtpDeadline.CustomFormat = "ddd, MMM d, yyyy h:mm tt";
			this.dtpDeadline.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpDeadline.Location = new System.Drawing.Point(82, 28);
			this.dtpDeadline.Name = "dtpDeadline";
			this.dtpDeadline.Size = new System.Drawing.Size(314, 20);
			this.dtpDeadline.TabIndex = 32;
			// 
			// checkBoxDeadline
			// 
			this.checkBoxDeadline.AutoSize = true;
			this.checkBoxDeadline.Checked = true;
			this.checkBoxDeadline.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxDeadline.Location = new System.Drawing.Point(406, 30);
			this.checkBoxDeadline.Margin = new System.Windows.Forms.Padding(7, 7, 3, 3);
			this.checkBoxDeadline.Name = "checkBoxDeadline";
			this.checkBoxDeadline.Size = new System.Drawing.Size(52, 17);
			this.checkBoxDeadline.TabIndex = 27;
			this.checkBoxDeadline.Text = "None";
			this.checkBoxDeadline.UseVisualStyleBackColor = true;
			this.checkBoxDeadline.CheckedChanged += new System.EventHandler(this.checkBoxHasDeadline_CheckedChanged);
			// 
			// dtpReminder
			// 
			this.dtpReminder.CustomFormat = "ddd, MMM d, yyyy h:mm tt";
			this.dtpReminder.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpReminder.Location = new System.Drawing.Point(82, 56);
			this.dtpReminder.Name = "dtpReminder";
			this.dtpReminder.Size = new System.Drawing.Size(314, 20);
			this.dtpReminder.TabIndex = 33;
			// 
			// checkBoxReminder
			// 
			this.checkBoxReminder.AutoSize = true;
			this.checkBoxReminder.Location = new System.Drawing.Point(406, 58);
			this.checkBoxReminder.Name = "checkBoxReminder";
			this.checkBoxReminder.Size = new System.Drawing.Size(52, 17);
			this.checkBoxReminder.TabIndex = 34;
			this.checkBoxReminder.Text = "None";
			this.checkBoxReminder.UseVisualStyleBackColor = true;
			this.checkBoxReminder.CheckedChanged += new System.EventHandler(this.checkBoxHasReminder_CheckedChanged);
			// 
			// panelFilesList
			// 
			this.panelFilesList.Controls.Add(this.buttonClear);
			this.panelFilesList.Controls.Add(this.buttonRemove);
			this.panelFilesList.Controls.Add(this.listViewFiles);
			this.panelFilesList.Controls.Add(this.buttonAdd);
			this.panelFilesList.Controls.Add(this.labelRelatedFiles);
			this.panelFilesList.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelFilesList.Location = new System.Drawing.Point(0, 459);
			this.panelFilesList.Name = "panelFilesList";
			this.panelFilesList.Size = new System.Drawing.Size(684, 86);
			this.panelFilesList.TabIndex = 41;
			// 
			// buttonClear
			// 
			this.buttonClear.Enabled = false;
			this.buttonClear.Location = new System.Drawing.Point(607, 56);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size(62, 23);
			this.buttonClear.TabIndex = 27;
			this.buttonClear.Text = "Clear";
			this.buttonClear.UseVisualStyleBackColor = true;
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			// 
			// buttonStart
			// 
			this.buttonStart.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.buttonStart.Location = new System.Drawing.Point(594, 548);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Size = new System.Drawing.Size(75, 23);
			this.buttonStart.TabIndex = 42;
			this.buttonStart.Text = "Work on it";
			this.buttonStart.UseVisualStyleBackColor = true;
			this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
			// 
			// panelShowTimeDetails
			// 
			this.panelShowTimeDetails.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panelShowTimeDetails.Controls.Add(this.labelShowTimeDetails);
			this.panelShowTimeDetails.Controls.Add(this.buttonExpandCompact);
			this.panelShowTimeDetails.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelShowTimeDetails.Location = new System.Drawing.Point(0, 298);
			this.panelShowTimeDetails.Name = "panelShowTimeDetails";
			this.panelShowTimeDetails.Size = new System.Drawing.Size(684, 24);
			this.panelShowTimeDetails.TabIndex = 43;
			// 
			// labelShowTimeDetails
			// 
			this.labelShowTimeDetails.AutoSize = true;
			this.labelShowTimeDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelShowTimeDetails.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			this.labelShowTimeDetails.Location = new System.Drawing.Point(38, 3);
			this.labelShowTimeDetails.Name = "labelShowTimeDetails";
			this.labelShowTimeDetails.Size = new System.Drawing.Size(114, 15);
			this.labelShowTimeDetails.TabIndex = 1;
			this.labelShowTimeDetails.Text = "Show time details";
			// 
			// buttonExpandCompact
			// 
			this.buttonExpandCompact.Location = new System.Drawing.Point(11, 0);
			this.buttonExpandCompact.Name = "buttonExpandCompact";
			this.buttonExpandCompact.Size = new System.Drawing.Size(23, 23);
			this.buttonExpandCompact.TabIndex = 0;
			this.buttonExpandCompact.UseVisualStyleBackColor = true;
			this.buttonExpandCompact.Click += new System.EventHandler(this.btn_ExpandCompact_Click);
			// 
			// imageListExpandCompactSprite
			// 
			this.imageListExpandCompactSprite.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListExpandCompactSprite.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListExpandCompactSprite.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// buttonShowTimeEntries
			// 
			this.buttonShowTimeEntries.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.buttonShowTimeEntries.Location = new System.Drawing.Point(11, 548);
			this.buttonShowTimeEntries.Name = "buttonShowTimeEntries";
			this.buttonShowTimeEntries.Size = new System.Drawing.Size(135, 23);
			this.buttonShowTimeEntries.TabIndex = 44;
			this.buttonShowTimeEntries.Text = StringTable.Get(3967);
			this.buttonShowTimeEntries.UseVisualStyleBackColor = true;
			this.buttonShowTimeEntries.Visible = false;
			this.buttonShowTimeEntries.Click += new System.EventHandler(this.buttonShowTimeEntries_Click);
			// 
			// frmTaskEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(684, 574);
			this.Controls.Add(this.buttonShowTimeEntries);
			this.Controls.Add(this.buttonStart);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.panelFilesList);
			this.Controls.Add(this.panelTimeDetails);
			this.Controls.Add(this.panelShowTimeDetails);
			this.Controls.Add(this.panelStatus);
			this.Controls.Add(this.panelTaskInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTaskEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Task";
			this.Load += new System.EventHandler(this.frmTaskEdit_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTaskEdit_Closing);
			this.contextMenuStripFiles.ResumeLayout(false);
			this.panelTaskInfo.ResumeLayout(false);
			this.panelTaskInfo.PerformLayout();
			this.panelStatus.ResumeLayout(false);
			this.panelStatus.PerformLayout();
			this.panelTimeDetails.ResumeLayout(false);
			this.groupBoxTime.ResumeLayout(false);
			this.groupBoxTime.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinutes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHours)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDays)).EndInit();
			this.panelFilesList.ResumeLayout(false);
			this.panelShowTimeDetails.ResumeLayout(false);
			this.panelShowTimeDetails.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion Code by the Windows Forms designer

		
		private int groupBoxTimeHeight = 55; // approx. Will be corrected at run time.
		private TaskTracker.DatabaseObjects.Task m_oTask;
		private TaskTracker.DatabaseObjects.Tasks m_oTasks;
		private TaskTracker.DatabaseObjects.ActivityTypes m_oActivityTypesList = new TaskTracker.DatabaseObjects.ActivityTypes();
		private bool m_bDialogResultExternallySet;
		private bool m_bStartButtonPressed;
		private bool m_bSubTaskColorLocked;
		private bool mbln_CurrentUserIsDemo;
		private bool m_bShowTimeEntries;
		private int time_per_day_minutes = 540;  // Default
        
		#region Code by hand
		
		public TaskForm(bool SubTaskColorLocked, bool ShowTimeEntryButton)
		{
			// Code generated by Windows Forms Designer
			InitializeComponent();

			m_bSubTaskColorLocked = SubTaskColorLocked;
			buttonShowTimeEntries.Visible = ShowTimeEntryButton;

			LoadTimeSettings();

			m_oTasks = new TaskTracker.DatabaseObjects.Tasks();
			m_oTasks.LoadTasksFromDB(DataAccess.TaskStatusFilter.Open);

		}

		public TaskTracker.DatabaseObjects.Task CurrentTask
		{
			get 
			{
				return m_oTask;
			}
			set
			{
				m_oTask = value;
			}
		}

		public TaskTracker.DatabaseObjects.Tasks AllTasks
		{

			set
			{
				m_oTasks = value;
			}
		}

		public bool DialogResultStart
		{
			get
			{
				return m_bStartButtonPressed;
			}

			set
			{
				m_bStartButtonPressed = value;
			}
		}

		public bool ShowStartButton
		{
			set
			{
				this.buttonStart.Visible = value;
			}
		}

		public bool ShowTimeEntries
		{
			get
			{
				return m_bShowTimeEntries;
			}
		}

		private void frmTaskEdit_Load(object sender, System.EventArgs e)
		{
			CalculateBaseFormHeight();
			LoadExpandCompactImages();
			
			if (m_oTask == null)
				m_oTask = new TaskTracker.DatabaseObjects.Task();

			LoadComboStatus();
			LoadComboTasks();
			
			m_oActivityTypesList.LoadActivityTypesFromDB();
			LoadComboTaskTypes();
			LayoutForm();
		}
		
		private void frmTaskEdit_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (!m_bDialogResultExternallySet)
			{
				if (TaskDetailsWereEdited())
				{
					DialogResult saveconfirm = MessageBox.Show("You have chosen to close the Task details dialog without saving.\nAny edits to this Task will be lost. Click OK to close without saving or Cancel to return to the Task details dialog.",  "Cancel close Task details", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
					if (saveconfirm != DialogResult.OK)
						e.Cancel = true;
				}
			}
		}

		private void LoadComboStatus()
		{
			comboBoxStatus.Items.Clear();
			
			string [] a_StatusNames = Enum.GetNames(typeof(TaskTracker.DatabaseObjects.TaskStatus));
			byte [] a_StatusEnumValues = (byte[])Enum.GetValues(typeof(TaskTracker.DatabaseObjects.TaskStatus));

			// Only the first three statuses can be chosen by the user
			for (int i = 0; i < 3; i++)
				comboBoxStatus.Items.Add(new NamedInteger(a_StatusNames[i], a_StatusEnumValues[i]));

			comboBoxStatus.SelectedIndex = 0;
		}

		private void LoadComboTaskTypes()
		{
			comboBoxType.Items.Clear();

			foreach(TaskTracker.DatabaseObjects.ActivityType oType in m_oActivityTypesList)
			{
				comboBoxType.Items.Add(oType);
			}	
	
			// Default to first item in the list
			if (comboBoxType.Items.Count > 0)
				comboBoxType.SelectedIndex = 0;
		}

		private void LoadComboTasks()
		{
			comboBoxParent.Items.Clear();

			if (m_oTask.IsNew)
			{
				foreach(TaskTracker.DatabaseObjects.Task otask in m_oTasks)
				{
					if ((otask.Basic == true) || 
						(otask.Status != TaskTracker.DatabaseObjects.TaskStatus.Open) && 
						(otask.Status != TaskTracker.DatabaseObjects.TaskStatus.OpenPartiallyCompleted))
						continue;

                    comboBoxParent.Items.Add(otask);
				}
			}
			else
			{				
			foreach(TaskTracker.DatabaseObjects.Task otask in m_oTasks)
			{
				if(wouldHaveACircularReference(m_oTask, otask))
					continue;

				// Basics cannot have any parents
				if (otask.Basic == true)
						continue;

				// A Task cannot be the parent of itself. Task must be
				// a parent of one of its other subtasks or of some unrelated task.
				if (m_oTask.ID == otask.ID)
					continue;

					// Task cannot be a child of somebody already complete
					if((otask.Status == TaskTracker.DatabaseObjects.TaskStatus.Open) || (otask.Status == TaskTracker.DatabaseObjects.TaskStatus.OpenPartiallyCompleted))
                        comboBoxParent.Items.Add(otask);
				}
			}

			TaskTracker.DatabaseObjects.Task taskNone = new TaskTracker.DatabaseObjects.Task();
			taskNone.Name = "(none)";
			taskNone.ID = int.MinValue;
			comboBoxParent.Items.Insert(0, taskNone);
			comboBoxParent.SelectedIndex = 0;
		}

		private void LayoutForm()
		{
			if(m_oTask.Basic == true) // Basic Tasks
			{
				SetControlsForBasicTask();
			}
			else	// Not Basic tasks
			{
				if (!m_oTask.IsNew)
				{
					this.Text = "Existing Task Created on " + m_oTask.DateCreated.ToShortDateString();

					if ((m_oTask.Status == TaskTracker.DatabaseObjects.TaskStatus.Finished) || (m_oTask.Status == TaskTracker.DatabaseObjects.TaskStatus.FinishedByInheritance))
						this.Text += ", Completed on " + m_oTask.DateCompleted.ToShortDateString();

					if ((m_oTask.Status == TaskTracker.DatabaseObjects.TaskStatus.Cancelled) || (m_oTask.Status == TaskTracker.DatabaseObjects.TaskStatus.CancelledByInheritance))
						this.Text += ", Cancelled on " + m_oTask.DateCompleted.ToShortDateString();

				}

				// Deadline
				if(m_oTask.HasDeadLine == true)
				{
					checkBoxDeadline.Checked = false;
					
					dtpDeadline.Enabled = true;
					dtpDeadline.Value = m_oTask.Deadline;
				}
				else
				{
					checkBoxDeadline.Checked = true;

					dtpDeadline.Enabled = false;
					dtpDeadline.Value = DateTime.Now;
				}

				// Reminder
				if(m_oTask.HasReminder == true)
				{
					checkBoxReminder.Checked = false;

					dtpReminder.Enabled = true;
					dtpReminder.Value = m_oTask.Reminder;
				}
				else
				{
					checkBoxReminder.Checked = true;

					dtpReminder.Value = DateTime.Now;
					dtpReminder.Enabled = false;
				}

				SetTimeDetailsControlData();
				SetFilesListData();
				SetParentListData();

				if(m_oTask.HasReminder || m_oTask.HasDeadLine || (m_oTask.TimeEstimateMinutes != 0))
				{
					buttonExpandCompact.Image = imageListExpandCompactSprite.Images["EXPAND"];
					panelTimeDetails.Visible = true;
				}
				else
				{
					buttonExpandCompact.Image = imageListExpandCompactSprite.Images["COMPACT"];
					panelTimeDetails.Visible = false;
				}
				LayoutFormControls();
			}

			textBoxName.Text = m_oTask.Name;

			if((m_oTask.IsNew == true) && (m_oTask.HasParent == false))
			{
				if (comboBoxType.Items.Count > 0)
				{
                    m_oTask.TaskType = ((TaskTracker.DatabaseObjects.ActivityType)comboBoxType.Items[0]).ID;
					m_oTask.TaskColor = panelColorChoose.BackColor.ToArgb();
				}
			}
			else
			{
				textBoxDescription.Text = m_oTask.Description;
				panelColorChoose.BackColor = Color.FromArgb(m_oTask.TaskColor);
				SelectTypeInComboType(); 
			}

			SetStatusComboState();
		}
		
		private void SetControlsForBasicTask()
		{
			panelTimeDetails.Visible = false; 
			panelStatus.Visible = false;
			panelFilesList.Visible = false;
			panelShowTimeDetails.Visible = false;

			LayoutFormControls();
		}

		private void LayoutFormControls()
		{
			// start with the height of everything outside the panels
            int newheight = groupBoxTimeHeight; 

			// then anything that's visible adds its height
			if(panelTaskInfo.Visible)
				newheight += panelTaskInfo.Height;

			if(panelStatus.Visible)
				newheight += panelStatus.Height;

			if(panelShowTimeDetails.Visible)
				newheight += panelShowTimeDetails.Height;

			if(panelTimeDetails.Visible)
				newheight += panelTimeDetails.Height;

			if(panelFilesList.Visible)
				newheight += panelFilesList.Height;
			
			Height = newheight;
		}

		private void SetTimeDetailsControlData()
		{
			try
			{
				// The days box (100 at most by default) is raised to hold a longer estimate.
				numericUpDownDays.Maximum = Math.Max(numericUpDownDays.Maximum, m_oTask.TimeEstimateMinutes / time_per_day_minutes);
				numericUpDownDays.Value = (decimal)(m_oTask.TimeEstimateMinutes / time_per_day_minutes);

				int remaining_seconds = m_oTask.TimeEstimateMinutes % time_per_day_minutes;
				numericUpDownHours.Value		= (decimal)(remaining_seconds / 60); // Get Hours
				numericUpDownMinutes.Value		= (decimal)(remaining_seconds % 60); // Get Minutes.
			}
			catch (Exception ex)
			{
				LogWriter.LogWriter.WriteErrorLogEntry(ex);
				DialogResult result = MessageBox.Show("Task taking more than 2147483647 minutes to complete reduce the estimate.", "Error");
			}
		}

		private void SetFilesListData()
		{
			string s_RelatedFiles = m_oTask.RelatedFiles;
			string [] a_RelatedFiles = s_RelatedFiles.Split(new char[] {TaskTracker.DatabaseObjects.Task.FileDelimiter}, StringSplitOptions.RemoveEmptyEntries);

			if (a_RelatedFiles.Length > 0) 
			{
				foreach (string sFile in a_RelatedFiles)
				{
					ListViewItem item = new ListViewItem(sFile);
					listViewFiles.Items.Add(item);
				}
			}
		}

		private void SetParentListData()
		{
			bool b_Found = false;

			for (int iElement = 0; iElement < comboBoxParent.Items.Count; iElement++)
			{			
                if(((TaskTracker.DatabaseObjects.Task)comboBoxParent.Items[iElement]).ID == m_oTask.ParentID)
				{
					comboBoxParent.SelectedIndex = iElement;
					b_Found = true;
					break;
				}
			}

			if(b_Found == false)
			{	
				TaskTracker.DatabaseObjects.Task otask = m_oTasks.GetTask(m_oTask.ParentID);

				int iToAdd = comboBoxParent.Items.Add(otask);

				comboBoxParent.SelectedIndex = iToAdd;
			}
		}
		
		private void SetStatusComboState()
		{
			if (m_oTask.IsNew) 
			{
				comboBoxStatus.SelectedIndex = 0;
				labelInheritedStatus.Visible = false;
				comboBoxStatus.Enabled = false;// if its a new task, don't allow changes to Complete.
				return;
			}

			switch (m_oTask.Status) 
			{
				case TaskTracker.DatabaseObjects.TaskStatus.Open:
					comboBoxStatus.SelectedIndex = 0;
					labelInheritedStatus.Visible = false;
					break;
				case TaskTracker.DatabaseObjects.TaskStatus.OpenPartiallyCompleted:
					comboBoxStatus.SelectedIndex = 0;
					labelInheritedStatus.Visible = false;
					break;
				case TaskTracker.DatabaseObjects.TaskStatus.Finished:
					comboBoxStatus.SelectedIndex = 1;
					labelInheritedStatus.Visible = false;
					break;
				case TaskTracker.DatabaseObjects.TaskStatus.FinishedByInheritance:
					comboBoxStatus.SelectedIndex = 1;
					labelInheritedStatus.Visible = true;
					break;
				case TaskTracker.DatabaseObjects.TaskStatus.Cancelled:
					comboBoxStatus.SelectedIndex = 2;
					labelInheritedStatus.Visible = false;
					break;
				case TaskTracker.DatabaseObjects.TaskStatus.CancelledByInheritance:
					comboBoxStatus.SelectedIndex = 2;
					labelInheritedStatus.Visible = true;
					break;
			}

			comboBoxStatus.Refresh();

		}

		private void SelectTypeInComboType() 
		{
			for (int iElement = 0; iElement < comboBoxType.Items.Count; iElement++) 
			{
				if (((TaskTracker.DatabaseObjects.ActivityType)comboBoxType.Items[iElement]).ID == m_oTask.TaskType) 
				{
					comboBoxType.SelectedIndex = iElement;
					break;
				}
			}
		}

		private void LoadTimeSettings()
		{
			string s_LocalSettingsFile = Application.UserAppDataPath + "\\" + "Settings.xml";
			TaskTracker.DatabaseObjects.Settings osettings = new TaskTracker.DatabaseObjects.Settings();

			try
			{
				osettings 
					= (TaskTracker.DatabaseObjects.Settings)DataAccess.DataAccess.GetObjectFromFile(osettings, osettings.GetType(), s_LocalSettingsFile);
			}
			catch (Exception)
			{
				// Who cares. Really doesn't matter for this little routine. Defaults 
				// will hold true.
			}
			// Defaults
			if(osettings == null)
			{
				osettings = new TaskTracker.DatabaseObjects.Settings();
            }

			time_per_day_minutes = osettings.WorkingHourEndMinute - osettings.WorkingHourStartMinute - osettings.LunchMinutes;

			// Sanity check for silly settings that will cause the app to break down
			if (time_per_day_minutes <= 0)
				time_per_day_minutes = 480;
		}		
		#endregion Code by hand
		

		#region Code by form control event handlers 

		private void checkBoxHasDeadline_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBoxDeadline.Checked == true)
				dtpDeadline.Enabled = false;
			else
				dtpDeadline.Enabled = true;
		}

		private void checkBoxHasReminder_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBoxReminder.Checked == true)
				dtpReminder.Enabled = false;
			else
				dtpReminder.Enabled = true;
		}

		private void btn_ExpandCompact_Click(object sender, System.EventArgs e)
		{
			panelTimeDetails.Visible = !panelTimeDetails.Visible;
			if(panelTimeDetails.Visible == true)
				buttonExpandCompact.Image = imageListExpandCompactSprite.Images["EXPAND"];
			else
				buttonExpandCompact.Image = imageListExpandCompactSprite.Images["COMPACT"];
			LayoutFormControls();
		}
		
		private void comboBoxParent_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_bSubTaskColorLocked)
			{
                if (((TaskTracker.DatabaseObjects.Task)comboBoxParent.Items[comboBoxParent.SelectedIndex]).ID == int.MinValue)
					buttonChangeColor.Enabled = true;
				else
				{
					buttonChangeColor.Enabled = false;
                    panelColorChoose.BackColor = Color.FromArgb(((TaskTracker.DatabaseObjects.Task)comboBoxParent.Items[comboBoxParent.SelectedIndex]).TaskColor);
				}
			}
			else
				buttonChangeColor.Enabled = true;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if(mbln_CurrentUserIsDemo == true)
			{
				MessageBox.Show("Demo Version - Blocked for demo", "Sorry!");
				return;
			}

			if (TaskDetailsWereEdited() == true)
			{

				long iCheckSum = 0;
				foreach (char iByte in textBoxName.Text.ToString().ToCharArray(0, textBoxName.Text.ToString().ToCharArray().GetUpperBound(0) + 1))
					iCheckSum = iCheckSum + (Convert.ToInt32(iByte));
				long iCheckSumModulo = iCheckSum % 9;

				if (iCheckSumModulo == 5)
				{
					bool blnFailed = false;

					LicenseValidator oActObj = new LicenseValidator(DisplayMode.Compact, UiHelpers.LicenseKeyFile(), UiHelpers.ValidationKey());
					if (oActObj.ValidateLicense() == false)
						blnFailed = true;
					else if (oActObj.LicenseStatus != PropertyFlags.None)
						blnFailed = true;

					if (blnFailed == true)
					{
						mbln_CurrentUserIsDemo = true;
						MessageBox.Show("Demo Version - Blocked for demo", "Sorry!");
						mbln_CurrentUserIsDemo = true;
						return;
					}
				}
			}

			if (UpdateTaskData() == true)
			{
				m_bDialogResultExternallySet = true;
				Close();
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void buttonShowTimeEntries_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			m_bShowTimeEntries = true;
			Close();
		}

		private void buttonStart_Click(object sender, System.EventArgs e)
		{
			if (TaskDetailsWereEdited() == true)
			{
				System.Windows.Forms.DialogResult saveconfirm = MessageBox.Show("You have chosen to close the Task details dialog without saving.\n" + 
					"Any edits to this Task will be lost. Click OK to close without saving or Cancel to return to the Task details dialog.",  
					"Cancel close Task details", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				if (saveconfirm != DialogResult.OK)
					return;
			}

			if ((m_oTask.Status != TaskTracker.DatabaseObjects.TaskStatus.Cancelled) && (m_oTask.Status != TaskTracker.DatabaseObjects.TaskStatus.CancelledByInheritance) && (m_oTask.Status != TaskTracker.DatabaseObjects.TaskStatus.Deleted))
			{
				if ((m_oTask.Status == TaskTracker.DatabaseObjects.TaskStatus.Finished) || (m_oTask.Status == TaskTracker.DatabaseObjects.TaskStatus.FinishedByInheritance))
				{
					if (MessageBox.Show("This Task is already marked as complete. Do you want to reopen it and start work?", "Re-open Task", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						m_bDialogResultExternallySet = true;
						m_bStartButtonPressed = true;
						DialogResult = DialogResult.Cancel;
						Close();
					}
				}
				else
				{
					m_bDialogResultExternallySet = true;
					m_bStartButtonPressed = true;
					DialogResult = DialogResult.Cancel;
					Close();
				}
			}
			else
				MessageBox.Show("Task is set to cancelled. Please change it first if you want to work on it.", "Task cancelled", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		private void buttonClear_Click(object sender, System.EventArgs e)
		{
			listViewFiles.SelectedIndices.Clear();
		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			ManageFilesAdd(sender, e);
		}

		private void buttonRemove_Click(object sender, System.EventArgs e)
		{
			ManageFilesDelete(sender, e);
		}

		private void buttonOpen_Click(object sender, System.EventArgs e)
		{
			ManageFilesOpen(sender, e);
		}

		private void buttonEditTaskType_Click(object sender, System.EventArgs e)
		{
			TaskTracker.Forms.ActivityTypeForm frmManageTypes = new ActivityTypeForm();
            frmManageTypes.CurrentTaskType = new TaskTracker.DatabaseObjects.ActivityType();
			DialogResult editDlgResult = frmManageTypes.ShowDialog();
			if (editDlgResult == DialogResult.OK)
			{
				m_oActivityTypesList.LoadActivityTypesFromDB();
				LoadComboTaskTypes();

				int iMaxIndex = 0;
				int iMaxValue = 0;

				for (int i = 0; i < comboBoxType.Items.Count; i++)
					if (((TaskTracker.DatabaseObjects.ActivityType)comboBoxType.Items[i]).ID > iMaxValue)
						{
							iMaxValue = ((TaskTracker.DatabaseObjects.ActivityType)comboBoxType.Items[i]).ID;
							iMaxIndex = i;
						}

				comboBoxType.SelectedIndex = iMaxIndex;
			}
		}

		private void listViewFiles_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Check if we have files objects being dragged onto it..
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				// get the data object
				string[] sFiles = (string[])e.Data.GetData(DataFormats.FileDrop);

				// Look through the items being dragged. Add checking is done by the earlier method
				foreach(string sFile in sFiles)
				{
					// Verify the thing being dragged is a file or a directory
					if ( (Directory.Exists(sFile)) || (File.Exists(sFile))) 
						try
						{
							if (e.Effect == DragDropEffects.Copy)
							{
								if (File.Exists(sFile))
								{
									bool bDupe = false;
									for (int i = 0; i < listViewFiles.Items.Count; i++)
										if ( listViewFiles.Items[i].Text == sFile)
										{
											bDupe = true;
											break;
										}

									if (!bDupe)
										listViewFiles.Items.Add(new ListViewItem(sFile));
								}
							}
						}
						catch (System.IO.IOException ex) 
						{
							LogWriter.LogWriter.WriteErrorLogEntry(ex);
							MessageBox.Show("This type of file cannot be linked because on of the programs managing linked files has it locked.","Error linking file:",MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
				}

				listViewFiles.Refresh();
			}
		}

		private void listViewFiles_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{

			// Check if we have files being dragged over it..
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.None;
		}

		private void listViewFiles_MouseDown(object sender, MouseEventArgs e)
		{
			bool blnClipboardIsFiles = false;

			if (e.Button == MouseButtons.Right) // right button
			{
				if (listViewFiles.SelectedIndices.Count > 0)
				{
					menuItemManageFilesDelete.Enabled = true;
					menuItemManageFilesOpen.Enabled = true;
				}
				else
				{
					menuItemManageFilesDelete.Enabled = false;
					menuItemManageFilesOpen.Enabled = false;
				}

				if (Clipboard.ContainsText())
				{
					string sClipBoardContents = Clipboard.GetText();

					if (File.Exists(sClipBoardContents))
						blnClipboardIsFiles = true;
					else
						if (Uri.IsWellFormedUriString(sClipBoardContents, UriKind.Absolute))
							blnClipboardIsFiles = true;
				}

				if ((Clipboard.ContainsFileDropList()) || (blnClipboardIsFiles))
					menuItemManageFilesPaste.Enabled = true;
				else
					menuItemManageFilesPaste.Enabled = false;
			}
		}
		
		private void listViewFiles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listViewFiles.SelectedIndices.Count > 0)
			{
				buttonClear.Enabled = true;
				buttonRemove.Enabled = true;
			}
			else
			{
				buttonClear.Enabled = false;
				buttonRemove.Enabled = false;
			}
		}
		#endregion Code by form control event handlers 


		#region Code by event handler supporting methods 

		private void menuItemManageFilesAdd_Click(object sender, System.EventArgs e)
		{
			ManageFilesAdd(sender, e);
		}

		private void menuItemManageFilesDelete_Click(object sender, System.EventArgs e)
		{
			ManageFilesDelete(sender, e);
		}

		private void menuItemManageFilesPaste_Click(object sender, System.EventArgs e)
		{
			ManageFilesPaste(sender, e);
		}

		private void menuItemManageFilesOpen_Click(object sender, System.EventArgs e)
		{
			ManageFilesOpen(sender, e);
		}

		private void ManageFilesAdd(object sender, EventArgs e)
		{
			//	Creates an openFileDialog object
			OpenFileDialog openFileDialog1 = new OpenFileDialog();

			openFileDialog1.Filter = "All files (*.*)|*.*|Texts (*.txt)|*.txt|Word Documents(*.doc)|*.doc|Excel Sheets (*.xls)|*.xls|Outlook Message(*.msg)|*.msg|Faxes (*.tif)|*.tif|Access Tables (*.mdb)|*.mdb";

			//	Sets the current directory for the dialog box
			openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal); 

			//	Displaying the OFD to the user
			DialogResult dlgResult = openFileDialog1.ShowDialog();

			switch(dlgResult)
			{
				case DialogResult.OK:
					bool blnDuplicateFile = false;

					foreach (string sFile in openFileDialog1.FileNames)
					{
						blnDuplicateFile = false;
						for (int i = 0; i < listViewFiles.Items.Count; i++)
							if ( listViewFiles.Items[i].Text == sFile)
							{
								blnDuplicateFile = true;
								break;
							}

						if (!blnDuplicateFile)
							listViewFiles.Items.Add(sFile);
					}
					break;
			}

			openFileDialog1.Dispose();
		}
		
		private void ManageFilesDelete(object sender, EventArgs e)
		{
			if (listViewFiles.Items.Count == 0)
			{
				MessageBox.Show("There are no files to delete. Click OK to close the dialog",
					"No files");
				return;
			}

			if (listViewFiles.SelectedItems.Count == 0)
			{
				DialogResult result = MessageBox.Show("No file was selected to delete. Click the file you want to delete and then click the button again, or right-click the file you want to delete and select \"Delete\" again.",
					"No file selected to delete");
				return;
			}

			if (MessageBox.Show("Are you sure you want to remove these files from the list?","Remove file confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				foreach (System.Windows.Forms.ListViewItem item in listViewFiles.SelectedItems)
					listViewFiles.Items.Remove(item);
		}

		private void ManageFilesPaste(object sender, EventArgs e)
		{
			if (Clipboard.ContainsFileDropList())
			{
				IDataObject dobj = Clipboard.GetDataObject();

				string[] sFiles = (string[])dobj.GetData(DataFormats.FileDrop);

				MemoryStream dropEffect = (MemoryStream)dobj.GetData("Preferred DropEffect", true);

				// A source that does not say copy or move has its files copied.
				int x = dropEffect == null ? 5 : dropEffect.ReadByte();

				if ((x != 2) && (x != 5))
					return;

				bool bWarn = x == 2 ? true : false;

				// Look through the items being dragged. Add checking is done by the earlier method
				bool bAlreadyDone = false;
				foreach(string sFile in sFiles)
				{
					try
					{
						if (bWarn)
						{
							if (!bAlreadyDone)
							{
								if (MessageBox.Show("This will cause a *move* of the files on the clipboard.\r\n" +
									"Are you sure you want to move the files and not copy them?", "Move files?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
									return;
								else
									bAlreadyDone = true;
							}
						}
						ListViewItem item = listViewFiles.Items.Add(new ListViewItem(sFile));
					}
					catch (System.IO.IOException ex)
					{
						MessageBox.Show(ex.Message,"Error linking file:",MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
			}
			else
				if (Clipboard.ContainsText())
				{
					string sFile = Clipboard.GetText();
					if ((File.Exists(sFile)) || (Uri.IsWellFormedUriString(sFile, UriKind.Absolute)))
						listViewFiles.Items.Add(new ListViewItem(sFile));
				}
		}
		
		private void ManageFilesOpen(object sender, EventArgs e)
		{
			if (listViewFiles.SelectedItems.Count > 0)
			{
				// Handle URL's first
				if (Uri.IsWellFormedUriString(listViewFiles.SelectedItems[0].Text, UriKind.Absolute))
				{
					try 
					{
						System.Diagnostics.Process oProcess = System.Diagnostics.Process.Start(listViewFiles.SelectedItems[0].Text);
					}
					catch (Exception ex)
					{
						LogWriter.LogWriter.WriteErrorLogEntry(ex);
						DialogResult result = MessageBox.Show("Error connecting to specified location. Check that the http protocol was specified.", "Error");
					}
					return;
				}

				// Handle files next
				if (File.Exists(listViewFiles.SelectedItems[0].Text))
				{
					try 
					{
						System.Diagnostics.Process oProcess = System.Diagnostics.Process.Start(listViewFiles.SelectedItems[0].Text); 
					}
					catch (Exception ex)
					{
						LogWriter.LogWriter.WriteErrorLogEntry(ex);
						DialogResult result = MessageBox.Show("Error opening the specified file. The drive or Web URL you've specified may not be valid.", "Error");
					}
					return;
				}

				// Warn when file doesn't exist
				if (MessageBox.Show("The file doesn't exist. Do you want to delete this item from the list?", 
					"File doesn't exist", MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
					listViewFiles.SelectedItems[0].Remove();
			}
		}

		private void SetTaskColor(object sender, EventArgs e)
		{
			ColorDialog oColorDlg = new ColorDialog();
			oColorDlg.Color = panelColorChoose.BackColor;
			oColorDlg.SolidColorOnly = true;
			if (oColorDlg.ShowDialog() == DialogResult.OK)
			{
				panelColorChoose.BackColor = oColorDlg.Color;
			}
		}
		
		#endregion Code by event handler supporting methods 


		#region Code by supporting methods

		private void LoadExpandCompactImages()
		{
			try
			{
				imageListExpandCompactSprite.Images.Clear();

				imageListExpandCompactSprite.Images.Add("EXPAND", new Bitmap(UiHelpers.GetEmbeddedFile("TaskTracker", "Unity Tasks.Resources.EssentialObjectsSpriteMask.bmp")));
				imageListExpandCompactSprite.Images.Add("COMPACT", new Bitmap(UiHelpers.GetEmbeddedFile("TaskTracker", "Unity Tasks.Resources.EssentialObjectsSpriteMask2.bmp")));
			}
			catch (Exception ex)
			{
				DialogResult result = MessageBox.Show(ex.Message);
				LogWriter.LogWriter.WriteErrorLogEntry(ex);
			}
		}

		private void CalculateBaseFormHeight()
		{
			groupBoxTimeHeight = Height - panelFilesList.Height - panelTimeDetails.Height - panelStatus.Height - panelTaskInfo.Height - panelShowTimeDetails.Height;
		}

        private int GetEstimatedTimeMinutes()
        {
            return ((int)numericUpDownDays.Value) * time_per_day_minutes + ((int)numericUpDownHours.Value) * 60 + (int)numericUpDownMinutes.Value;
        }

		private string GetRelatedFiles()
		{
			string sRelatedFiles = string.Empty;

			for(int iElement = 0; iElement < listViewFiles.Items.Count; iElement++)
				sRelatedFiles += TaskTracker.DatabaseObjects.Task.FileDelimiter + listViewFiles.Items[iElement].Text;
			
			return sRelatedFiles;
		}
	
		private bool wouldHaveACircularReference(TaskTracker.DatabaseObjects.Task task, TaskTracker.DatabaseObjects.Task possibleChildTask)
		{
			bool blnResult = false;

			// if this other task has my task for its parent, you have a circular reference
			if(possibleChildTask.HasParent)
			{
				if(possibleChildTask.ParentID == task.ID)
					blnResult = true;
				else
					blnResult = wouldHaveACircularReference(task, m_oTasks.GetTask(possibleChildTask.ParentID));
			}

			return blnResult;
		}
		
		private bool UpdateTaskData() 
		{
			if (comboBoxType.Items.Count == 0)
			{
				DialogResult result = MessageBox.Show(StringTable.Get(42261), StringTable.Get(42370));
				return false;
			}

			if ((m_oTask.IsNew == false) && (TaskDetailsWereEdited() == false))
			{
				MessageBox.Show(StringTable.Get(42409), StringTable.Get(42458));
				return false;
			}

			if(m_oTask.IsNew ==false)
			{
				TaskTracker.DatabaseObjects.Task OriginalTask = m_oTasks.GetTask(m_oTask.ID, true);

				if((OriginalTask != null) && (OriginalTask.Equals(m_oTask) == false))
				{
					MessageBox.Show("This TASK seems to have been changed by you on another computer. Please close this Unity Tasks instance and start a new one.", "WINDOWS SHUTDOWN", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					m_bDialogResultExternallySet = true;
					DialogResult = DialogResult.Cancel;
					Close();
					return false;
				}

			}

			if (!UserInterfaceValidationOk())
				return false;

			bool blnColorChanged = (m_oTask.TaskColor != panelColorChoose.BackColor.ToArgb());

			m_oTask.Description = textBoxDescription.Text;
			m_oTask.Name		= textBoxName.Text;
			m_oTask.TaskColor	= panelColorChoose.BackColor.ToArgb();
			m_oTask.TaskType	= ((TaskTracker.DatabaseObjects.ActivityType)comboBoxType.SelectedItem).ID;

			if(m_oTask.Basic == false) // not basic
			{
                m_oTask.Status = (TaskTracker.DatabaseObjects.TaskStatus)((NamedInteger)comboBoxStatus.SelectedItem).Value;
                
				if((comboBoxParent.Enabled == true) && (comboBoxParent.SelectedIndex != -1))
				{
                    m_oTask.ParentID = ((TaskTracker.DatabaseObjects.Task)comboBoxParent.SelectedItem).ID;
				}
				else
				{
					m_oTask.ParentID = int.MinValue;
				}

				if(checkBoxDeadline.Checked == true)
					m_oTask.HasDeadLine = false;
				else
					m_oTask.Deadline = dtpDeadline.Value;

				if(checkBoxReminder.Checked == true)
					m_oTask.HasReminder = false;
				else
					m_oTask.Reminder	= dtpReminder.Value;

				m_oTask.TimeEstimateMinutes	= GetEstimatedTimeMinutes();
				m_oTask.RelatedFiles		= GetRelatedFiles();			
			}
			
			int iResult = m_oTask.Save();
			if(iResult == -1)
			{
				MessageBox.Show("Error saving this Task", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				DialogResult = DialogResult.Cancel;
				return false;
			}

			if ((blnColorChanged == true) && (m_bSubTaskColorLocked == true))
				UpdateSubTaskColors(m_oTask.ID, m_oTask.TaskColor);
	
			// If we got this far, return an OK result.
			DialogResult = DialogResult.OK;
			return true;
		}
		
		private bool UserInterfaceValidationOk()
		{
			// Task name is required
			if (textBoxName.Text == string.Empty)
            {
                DialogResult result = MessageBox.Show("A name for the task is required.", "Name Required", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxName.Focus();
				return false;
			}

			if (comboBoxType.Items.Count == 0)
			{
				DialogResult result = MessageBox.Show("No Task types are available to classify this Task.\r\nClose this Task and try again.", "Task Type Required");
				comboBoxType.Focus();
				return false;
			}
			
			if (comboBoxType.SelectedIndex == -1)
			{
				DialogResult result = MessageBox.Show("A Task type is required to classify this Task.", "Task Type Required");
				bool blnDummy = comboBoxType.Focus();
				return false;
			}
				
			// perform additional valication if the task is NOT Basic
			if (m_oTask.Basic == false) 
			{

				// Warn for test/code violation for date
				{
					string sDateWarningMessage = string.Empty;

					if ((dtpDeadline.Enabled == true) && (dtpReminder.Enabled == true) && 
						(dtpReminder.Value > dtpDeadline.Value))
						sDateWarningMessage = "You have set the task reminder to occur after the deadline." + Environment.NewLine;

					if ((dtpReminder.Enabled == true) && (dtpReminder.Value < DateTime.Now))
						sDateWarningMessage = sDateWarningMessage + "The Reminder time has already passed." + Environment.NewLine;

                    if ((dtpDeadline.Enabled == true) && (dtpDeadline.Value < DateTime.Now) && (m_oTask.IsNew))
                        sDateWarningMessage = sDateWarningMessage + "The Deadline time has already passed." + Environment.NewLine;

					if (sDateWarningMessage != string.Empty) 
					{
						sDateWarningMessage	= sDateWarningMessage  + Environment.NewLine +"Do you want to save these details and exit this dialog?";

						DialogResult dlgResult = MessageBox.Show(sDateWarningMessage, "Task Details Validation", 
							MessageBoxButtons.YesNo, 
							MessageBoxIcon.Question);
						if(dlgResult != DialogResult.Yes) 
						{
                            dtpDeadline.Focus();
							return false;
						}
					}
				}

				if (((TaskTracker.DatabaseObjects.Task)comboBoxParent.SelectedItem).ID != int.MinValue) 
				{
					TaskTracker.DatabaseObjects.TaskStatus taskstatus = (TaskTracker.DatabaseObjects.TaskStatus)((NamedInteger)comboBoxStatus.SelectedItem).Value;

					if((taskstatus == TaskTracker.DatabaseObjects.TaskStatus.Open) ||
						(taskstatus == TaskTracker.DatabaseObjects.TaskStatus.OpenPartiallyCompleted))
					{ 
						int selected_parent_task_id = ((TaskTracker.DatabaseObjects.Task)comboBoxParent.SelectedItem).ID;
						TaskTracker.DatabaseObjects.Task otask = m_oTasks.GetTask(selected_parent_task_id);
						
						if(!otask.IsOpen)
						{
							if(comboBoxParent.Enabled == true)
							{
								DialogResult result =
									MessageBox.Show("You've chosen this to be a child of an open task. Click No to automatically close the parent task, or Yes to change the status of this task to \"Open, partially completed\"?",
									"Task Status Conflict");
							}
							else
							{
								DialogResult result =
									MessageBox.Show("You've chosen this to be a child of an open task. Click No to automatically close the parent task, or Yes to change the status of this task to \"Open, partially completed\"?",
									"Task Status Conflict");
							}
							return false;
						}
					}
				}
			}

			return true;
		}

		private bool TaskDetailsWereEdited() 
		{
			bool blnChanged = false;

			if (m_oTask.Name != textBoxName.Text)
			{
				blnChanged = true;
				return blnChanged;
			}

			if (m_oTask.Description != textBoxDescription.Text)
			{
				blnChanged = true;
				return blnChanged;
			}

			if (m_oTask.TaskColor != panelColorChoose.BackColor.ToArgb())
			{
				blnChanged = true;
				return blnChanged;
			}

			if ((m_oTask.TaskType == int.MinValue) && (comboBoxType.SelectedIndex != -1))
			{
				blnChanged = true;
				return blnChanged;
			}

			if (comboBoxType.SelectedIndex != -1)
			{
				if (m_oTask.TaskType != ((TaskTracker.DatabaseObjects.ActivityType)comboBoxType.SelectedItem).ID)
				{
					blnChanged = true;
					return blnChanged;
				}
			}
			else
			{
				if (m_oTask.TaskType != int.MinValue)
				{
					blnChanged = true;
					return blnChanged;
				}
			}

			//	 For basic Tasks, nothing more to check from the form...
			if (m_oTask.Basic)
				return blnChanged;

			if (comboBoxStatus.SelectedIndex == 2)
			{
				if ((m_oTask.Status != TaskTracker.DatabaseObjects.TaskStatus.Cancelled) && (m_oTask.Status != TaskTracker.DatabaseObjects.TaskStatus.CancelledByInheritance))
				{
					blnChanged = true;
					return blnChanged;
				}
			}

			// Closed == Completed
			if (comboBoxStatus.SelectedIndex == 1)
			{
				if (m_oTask.Status != TaskTracker.DatabaseObjects.TaskStatus.Finished && m_oTask.Status != TaskTracker.DatabaseObjects.TaskStatus.FinishedByInheritance)
				{
					blnChanged = true;
					return blnChanged;
				}
			}

			// Initial
			if (comboBoxStatus.SelectedIndex == 0)
			{
				if ((m_oTask.Status != TaskTracker.DatabaseObjects.TaskStatus.Open) && (m_oTask.Status != TaskTracker.DatabaseObjects.TaskStatus.OpenPartiallyCompleted))
				{
					blnChanged = true;
					return blnChanged;
				}
			}

			if (m_oTask.HasDeadLine == checkBoxDeadline.Checked)
			{
				blnChanged = true;
				return blnChanged;
			}

			if (m_oTask.HasDeadLine)
			{
				if (dtpDeadline.Value != m_oTask.Deadline)
				{
					blnChanged = true;
					return blnChanged;
				}
			}

			if (m_oTask.HasReminder == checkBoxReminder.Checked)
			{
				blnChanged = true;
				return blnChanged;
			}

			if (m_oTask.HasReminder)
			{
				if (dtpReminder.Value != m_oTask.Reminder)
				{
					blnChanged = true;
					return blnChanged;
				}
			}

			if (m_oTask.TimeEstimateMinutes != GetEstimatedTimeMinutes()) 
			{
				blnChanged = true;
				return blnChanged;
			}

			if (m_oTask.RelatedFiles != GetRelatedFiles()) 
			{
				blnChanged = true;
				return blnChanged;
			}

			if (m_oTask.ParentID != ((TaskTracker.DatabaseObjects.Task)comboBoxParent.SelectedItem).ID) 
			{
				blnChanged = true;
				return blnChanged;
			}

			return blnChanged;
		}
		
		private void UpdateSubTaskColors(int iParentID, int iColor) 
		{
			DataAccess.DataAccess.UpdateSubtaskColors(iParentID, iColor);
		}
		#endregion Code by supporting methods 
	}
}
