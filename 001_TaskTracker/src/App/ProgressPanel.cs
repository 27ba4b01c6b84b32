using System.Windows.Forms;
using System.Drawing;

namespace App
{
	internal class ProgressPanel : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.ProgressBar progressBar;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		internal ProgressPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clamps value to 0..maximum, so 150 of 100 shows 100 and -5 shows 0.
		/// </summary>
		internal ProgressPanel(string message, int value, int maximum)
			: this()
		{
			if(value>maximum)
				value = maximum;
			if(value<0) 
				value = 0; 
			lblMessage.Text = message; 
			// Minimum and Maximum are set before Value, because the Value setter throws when
			// outside that range.
			progressBar.Minimum = 0; 
			// A negative maximum makes this setter throw.
			progressBar.Maximum = maximum; 
			progressBar.Value = value; 
		} 
 
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblMessage = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMessage.Location = new System.Drawing.Point(9, 10);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(179, 34);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "label1";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(9, 45);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(179, 20);
            this.progressBar.TabIndex = 1;
            // 
            // ProgressPanel
            // 
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblMessage);
            this.Name = "ProgressPanel";
            this.Size = new System.Drawing.Size(201, 78);
            this.ResumeLayout(false);
            
        }
		#endregion
	}
}
