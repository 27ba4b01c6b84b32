/*
 * Shows a licensing dialog that switches among four panels: an information page, a key-entry page,
 * a request-code page and a confirmation page, all sharing one content area beside a left panel of
 * usage meters. Every switch goes through ShowPanel, which rebuilds the left panel, hides every
 * panel, fills the chosen one from the current Session, then docks it to fill the form. Activation
 * builds a new LicenseValidator from the current Session's settings, loads the entered text into
 * it and swaps it into Session only when its status is None. Load must run first, because it
 * builds the panel array that ShowPanel walks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.IO;
using System.Diagnostics;

namespace App
{
    /// <summary>
    /// Modal form whose DialogResult is forced to OK on closing unless the quit button was used;
    /// the caller can read Session, LoadComplete and the other properties afterwards.
    /// </summary>
    internal class ActivationForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel leftPanel;
        private System.Windows.Forms.Button enterKeyButton;
        private System.Windows.Forms.Button webSiteButton;
        internal System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Label infoTitleLabel;
        private System.Windows.Forms.Label enterKeyLabel;
        private System.Windows.Forms.Label webSiteLabel;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Panel infoPanel;
        private System.Windows.Forms.Panel enterKeyPanel;
        private System.Windows.Forms.Button activateButton;
        private System.Windows.Forms.Button pasteButton;
        private System.Windows.Forms.Button loadFileButton;
        private System.Windows.Forms.TextBox keyTextBox;
        private System.Windows.Forms.Label enterKeyTitleLabel;
        private System.Windows.Forms.Button enterKeyBackButton;
        private System.Windows.Forms.Label errorLabel;
        private System.Windows.Forms.Panel registeredPanel;
        private System.Windows.Forms.Label registeredToLabel;
        private System.Windows.Forms.Label registeredTitleLabel;
        internal System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Label quitLabel;
        private System.Windows.Forms.Button quitButton;
        private System.Windows.Forms.Button requestCodeButton;
        private System.Windows.Forms.Panel requestPanel;
        private System.Windows.Forms.Label requestLabel;
        private System.Windows.Forms.Button requestBackButton;
        private System.Windows.Forms.Button copyButton;
        private System.Windows.Forms.TextBox requestCodeTextBox;
        /// <summary>
        /// Text spliced into the window title and into most panel captions; it is exposed unchanged
        /// through LicenseKey.
        /// </summary>
        private string licenseKey;
        /// <summary>
        /// Current validator; nearly every panel reads it, and a successful activation releases it
        /// and replaces it with a new one.
        /// </summary>
        internal LicenseValidator Session;
        /// <summary>
        /// Built in ActivationForm_Load; ShowPanel iterates it, so no panel switch can work before
        /// Load has run.
        /// </summary>
        private System.Windows.Forms.Panel[] panels;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Defaults to Off, so Load opens the key-entry panel unless a caller sets Mode to None
        /// first, which opens the information panel.
        /// </summary>
        private ToggleState mode = ToggleState.Off;
        /// <summary>
        /// Decides whether the request-code button shows on the key-entry panel;
        /// PrepareEnterKeyPanel reapplies it on every visit.
        /// </summary>
        private bool continueAllowed = false;
        /// <summary>
        /// Target passed to LaunchExternal by the web-site button; callers may replace it through
        /// LaunchTarget.
        /// </summary>
        private string launchTarget = StringTable.GetString(99009);

        /// <summary>
        /// Together with HasTrialPeriod, decides whether the days-left meter is drawn and whether
        /// the left panel shows at all.
        /// </summary>
        internal bool LicenseLoaded = false;
        /// <summary>
        /// Set only by the quit button, so ActivationForm_Closing can tell that close apart from
        /// every other way of closing.
        /// </summary>
        private bool quitRequested = false;

        /// <summary>
        /// Leaves Session null, so a caller using this overload must assign Session before the form
        /// loads, since Load reads it through UpdateLeftPanel.
        /// </summary>
        internal ActivationForm()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the controls exist before the session is
        /// stored.
        /// </summary>
        public ActivationForm(
            LicenseValidator session)
            : this()
        {
            this.Session = session;
        }


        /// <summary>
        /// Character whitelist used by KeepAllowedChars when a loaded result is key-only.
        /// </summary>
        internal static readonly string AllowedChars = 
            StringTable.GetString(94584);

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.leftPanel = new System.Windows.Forms.Panel();
            this.enterKeyButton = new System.Windows.Forms.Button();
            this.webSiteButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.infoTitleLabel = new System.Windows.Forms.Label();
            this.enterKeyLabel = new System.Windows.Forms.Label();
            this.webSiteLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.infoPanel = new System.Windows.Forms.Panel();
            this.quitLabel = new System.Windows.Forms.Label();
            this.quitButton = new System.Windows.Forms.Button();
            this.enterKeyPanel = new System.Windows.Forms.Panel();
            this.requestCodeButton = new System.Windows.Forms.Button();
            this.errorLabel = new System.Windows.Forms.Label();
            this.enterKeyBackButton = new System.Windows.Forms.Button();
            this.activateButton = new System.Windows.Forms.Button();
            this.pasteButton = new System.Windows.Forms.Button();
            this.loadFileButton = new System.Windows.Forms.Button();
            this.keyTextBox = new System.Windows.Forms.TextBox();
            this.enterKeyTitleLabel = new System.Windows.Forms.Label();
            this.registeredPanel = new System.Windows.Forms.Panel();
            this.CloseButton = new System.Windows.Forms.Button();
            this.registeredToLabel = new System.Windows.Forms.Label();
            this.registeredTitleLabel = new System.Windows.Forms.Label();
            this.requestPanel = new System.Windows.Forms.Panel();
            this.requestBackButton = new System.Windows.Forms.Button();
            this.copyButton = new System.Windows.Forms.Button();
            this.requestCodeTextBox = new System.Windows.Forms.TextBox();
            this.requestLabel = new System.Windows.Forms.Label();
            this.infoPanel.SuspendLayout();
            this.enterKeyPanel.SuspendLayout();
            this.registeredPanel.SuspendLayout();
            this.requestPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // leftPanel
            // 
            this.leftPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel.Location = new System.Drawing.Point(0, 0);
            this.leftPanel.Name = StringTable.GetString(95202);
            this.leftPanel.Size = new System.Drawing.Size(196, 466);
            this.leftPanel.TabIndex = 3;
            // 
            // enterKeyButton
            // 
            this.enterKeyButton.Location = new System.Drawing.Point(19, 178);
            this.enterKeyButton.Name = StringTable.GetString(95233);
            this.enterKeyButton.Size = new System.Drawing.Size(150, 29);
            this.enterKeyButton.TabIndex = 1;
            this.enterKeyButton.Text = StringTable.GetString(95264);
            this.enterKeyButton.Click += new System.EventHandler(this.EnterKeyButton_Click);
            // 
            // webSiteButton
            // 
            this.webSiteButton.Location = new System.Drawing.Point(19, 265);
            this.webSiteButton.Name = StringTable.GetString(95297);
            this.webSiteButton.Size = new System.Drawing.Size(150, 29);
            this.webSiteButton.TabIndex = 2;
            this.webSiteButton.Text = StringTable.GetString(95320);
            this.webSiteButton.Click += new System.EventHandler(this.WebSiteButton_Click);
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(19, 99);
            this.OkButton.Name = StringTable.GetString(95343);
            this.OkButton.Size = new System.Drawing.Size(150, 29);
            this.OkButton.TabIndex = 0;
            this.OkButton.Text = StringTable.GetString(95374);
            // 
            // infoTitleLabel
            // 
            this.infoTitleLabel.Font = new System.Drawing.Font(StringTable.GetString(777), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.infoTitleLabel.Location = new System.Drawing.Point(15, 10);
            this.infoTitleLabel.Name = StringTable.GetString(95413);
            this.infoTitleLabel.Size = new System.Drawing.Size(414, 36);
            this.infoTitleLabel.TabIndex = 2;
            this.infoTitleLabel.Text = StringTable.GetString(95436);
            // 
            // enterKeyLabel
            // 
            this.enterKeyLabel.Location = new System.Drawing.Point(15, 133);
            this.enterKeyLabel.Name = StringTable.GetString(95455);
            this.enterKeyLabel.Size = new System.Drawing.Size(411, 39);
            this.enterKeyLabel.TabIndex = 4;
            this.enterKeyLabel.Text = StringTable.GetString(95486);
            this.enterKeyLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // webSiteLabel
            // 
            this.webSiteLabel.Location = new System.Drawing.Point(15, 220);
            this.webSiteLabel.Name = StringTable.GetString(95537);
            this.webSiteLabel.Size = new System.Drawing.Size(411, 42);
            this.webSiteLabel.TabIndex = 4;
            this.webSiteLabel.Text = StringTable.GetString(95486);
            this.webSiteLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(15, 55);
            this.statusLabel.Name = StringTable.GetString(95558);
            this.statusLabel.Size = new System.Drawing.Size(414, 41);
            this.statusLabel.TabIndex = 4;
            this.statusLabel.Text = StringTable.GetString(95589);
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.infoTitleLabel);
            this.infoPanel.Controls.Add(this.statusLabel);
            this.infoPanel.Controls.Add(this.enterKeyButton);
            this.infoPanel.Controls.Add(this.quitLabel);
            this.infoPanel.Controls.Add(this.webSiteLabel);
            this.infoPanel.Controls.Add(this.quitButton);
            this.infoPanel.Controls.Add(this.webSiteButton);
            this.infoPanel.Controls.Add(this.enterKeyLabel);
            this.infoPanel.Controls.Add(this.OkButton);
            this.infoPanel.Location = new System.Drawing.Point(230, 27);
            this.infoPanel.Name = StringTable.GetString(95652);
            this.infoPanel.Size = new System.Drawing.Size(446, 390);
            this.infoPanel.TabIndex = 5;
            // 
            // quitLabel
            // 
            this.quitLabel.Location = new System.Drawing.Point(15, 299);
            this.quitLabel.Name = StringTable.GetString(95695);
            this.quitLabel.Size = new System.Drawing.Size(411, 42);
            this.quitLabel.TabIndex = 4;
            this.quitLabel.Text = StringTable.GetString(95486);
            this.quitLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // quitButton
            // 
            this.quitButton.Location = new System.Drawing.Point(19, 344);
            this.quitButton.Name = StringTable.GetString(95710);
            this.quitButton.Size = new System.Drawing.Size(150, 29);
            this.quitButton.TabIndex = 3;
            this.quitButton.Text = StringTable.GetString(95739);
            this.quitButton.Click += new System.EventHandler(this.QuitButton_Click);
            // 
            // enterKeyPanel
            // 
            this.enterKeyPanel.Controls.Add(this.requestCodeButton);
            this.enterKeyPanel.Controls.Add(this.errorLabel);
            this.enterKeyPanel.Controls.Add(this.enterKeyBackButton);
            this.enterKeyPanel.Controls.Add(this.activateButton);
            this.enterKeyPanel.Controls.Add(this.pasteButton);
            this.enterKeyPanel.Controls.Add(this.loadFileButton);
            this.enterKeyPanel.Controls.Add(this.keyTextBox);
            this.enterKeyPanel.Controls.Add(this.enterKeyTitleLabel);
            this.enterKeyPanel.Location = new System.Drawing.Point(203, 157);
            this.enterKeyPanel.Name = StringTable.GetString(95764);
            this.enterKeyPanel.Size = new System.Drawing.Size(446, 389);
            this.enterKeyPanel.TabIndex = 7;
            // 
            // requestCodeButton
            // 
            this.requestCodeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.requestCodeButton.Location = new System.Drawing.Point(273, 196);
            this.requestCodeButton.Name = StringTable.GetString(95795);
            this.requestCodeButton.Size = new System.Drawing.Size(158, 30);
            this.requestCodeButton.TabIndex = 13;
            this.requestCodeButton.Text = StringTable.GetString(95836);
            this.requestCodeButton.Click += new System.EventHandler(this.RequestCodeButton_Click);
            // 
            // errorLabel
            // 
            this.errorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.errorLabel.ForeColor = System.Drawing.Color.Red;
            this.errorLabel.Location = new System.Drawing.Point(12, 229);
            this.errorLabel.Name = StringTable.GetString(95879);
            this.errorLabel.Size = new System.Drawing.Size(423, 30);
            this.errorLabel.TabIndex = 10;
            this.errorLabel.Text = StringTable.GetString(95928);
            // 
            // enterKeyBackButton
            // 
            this.enterKeyBackButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.enterKeyBackButton.Location = new System.Drawing.Point(287, 350);
            this.enterKeyBackButton.Name = StringTable.GetString(95941);
            this.enterKeyBackButton.Size = new System.Drawing.Size(148, 27);
            this.enterKeyBackButton.TabIndex = 5;
            this.enterKeyBackButton.Text = StringTable.GetString(95984);
            this.enterKeyBackButton.Click += new System.EventHandler(this.EnterKeyBackButton_Click);
            // 
            // activateButton
            // 
            this.activateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.activateButton.Location = new System.Drawing.Point(11, 197);
            this.activateButton.Name = StringTable.GetString(95999);
            this.activateButton.Size = new System.Drawing.Size(149, 29);
            this.activateButton.TabIndex = 3;
            this.activateButton.Text = StringTable.GetString(96018);
            this.activateButton.Click += new System.EventHandler(this.ActivateButton_Click);
            // 
            // pasteButton
            // 
            this.pasteButton.Location = new System.Drawing.Point(13, 40);
            this.pasteButton.Name = StringTable.GetString(96045);
            this.pasteButton.Size = new System.Drawing.Size(156, 33);
            this.pasteButton.TabIndex = 1;
            this.pasteButton.Text = StringTable.GetString(96088);
            this.pasteButton.Click += new System.EventHandler(this.PasteButton_Click);
            // 
            // loadFileButton
            // 
            this.loadFileButton.Location = new System.Drawing.Point(175, 40);
            this.loadFileButton.Name = StringTable.GetString(96129);
            this.loadFileButton.Size = new System.Drawing.Size(132, 33);
            this.loadFileButton.TabIndex = 0;
            this.loadFileButton.Text = StringTable.GetString(96160);
            this.loadFileButton.Click += new System.EventHandler(this.LoadFileButton_Click);
            // 
            // keyTextBox
            // 
            this.keyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.keyTextBox.Location = new System.Drawing.Point(10, 79);
            this.keyTextBox.Multiline = true;
            this.keyTextBox.Name = StringTable.GetString(96195);
            this.keyTextBox.Size = new System.Drawing.Size(421, 112);
            this.keyTextBox.TabIndex = 2;
            // 
            // enterKeyTitleLabel
            // 
            this.enterKeyTitleLabel.Location = new System.Drawing.Point(12, 8);
            this.enterKeyTitleLabel.Name = StringTable.GetString(96224);
            this.enterKeyTitleLabel.Size = new System.Drawing.Size(429, 29);
            this.enterKeyTitleLabel.TabIndex = 4;
            this.enterKeyTitleLabel.Text = StringTable.GetString(96243);
            // 
            // registeredPanel
            // 
            this.registeredPanel.Controls.Add(this.CloseButton);
            this.registeredPanel.Controls.Add(this.registeredToLabel);
            this.registeredPanel.Controls.Add(this.registeredTitleLabel);
            this.registeredPanel.Location = new System.Drawing.Point(214, 117);
            this.registeredPanel.Name = StringTable.GetString(96270);
            this.registeredPanel.Size = new System.Drawing.Size(464, 299);
            this.registeredPanel.TabIndex = 8;
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CloseButton.Location = new System.Drawing.Point(22, 50);
            this.CloseButton.Name = StringTable.GetString(96299);
            this.CloseButton.Size = new System.Drawing.Size(150, 29);
            this.CloseButton.TabIndex = 5;
            this.CloseButton.Text = StringTable.GetString(96330);
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // registeredToLabel
            // 
            this.registeredToLabel.Location = new System.Drawing.Point(19, 90);
            this.registeredToLabel.Name = StringTable.GetString(96357);
            this.registeredToLabel.Size = new System.Drawing.Size(409, 190);
            this.registeredToLabel.TabIndex = 4;
            this.registeredToLabel.Text = StringTable.GetString(26814);
            // 
            // registeredTitleLabel
            // 
            this.registeredTitleLabel.Font = new System.Drawing.Font(StringTable.GetString(777), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.registeredTitleLabel.Location = new System.Drawing.Point(19, 11);
            this.registeredTitleLabel.Name = StringTable.GetString(96384);
            this.registeredTitleLabel.Size = new System.Drawing.Size(411, 36);
            this.registeredTitleLabel.TabIndex = 3;
            this.registeredTitleLabel.Text = StringTable.GetString(95436);
            this.registeredTitleLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // requestPanel
            // 
            this.requestPanel.Controls.Add(this.requestBackButton);
            this.requestPanel.Controls.Add(this.copyButton);
            this.requestPanel.Controls.Add(this.requestCodeTextBox);
            this.requestPanel.Controls.Add(this.requestLabel);
            this.requestPanel.Location = new System.Drawing.Point(295, 10);
            this.requestPanel.Name = StringTable.GetString(96437);
            this.requestPanel.Size = new System.Drawing.Size(448, 379);
            this.requestPanel.TabIndex = 9;
            // 
            // requestBackButton
            // 
            this.requestBackButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.requestBackButton.Location = new System.Drawing.Point(289, 341);
            this.requestBackButton.Name = StringTable.GetString(96478);
            this.requestBackButton.Size = new System.Drawing.Size(148, 27);
            this.requestBackButton.TabIndex = 6;
            this.requestBackButton.Text = StringTable.GetString(95984);
            this.requestBackButton.Click += new System.EventHandler(this.RequestBackButton_Click);
            // 
            // copyButton
            // 
            this.copyButton.Location = new System.Drawing.Point(8, 97);
            this.copyButton.Name = StringTable.GetString(96535);
            this.copyButton.Size = new System.Drawing.Size(160, 28);
            this.copyButton.TabIndex = 2;
            this.copyButton.Text = StringTable.GetString(96570);
            this.copyButton.Click += new System.EventHandler(this.CopyButton_Click);
            // 
            // requestCodeTextBox
            // 
            this.requestCodeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.requestCodeTextBox.Location = new System.Drawing.Point(7, 73);
            this.requestCodeTextBox.Name = StringTable.GetString(96605);
            this.requestCodeTextBox.ReadOnly = true;
            this.requestCodeTextBox.Size = new System.Drawing.Size(428, 21);
            this.requestCodeTextBox.TabIndex = 1;
            // 
            // requestLabel
            // 
            this.requestLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.requestLabel.Location = new System.Drawing.Point(6, 15);
            this.requestLabel.Name = StringTable.GetString(96632);
            this.requestLabel.Size = new System.Drawing.Size(431, 51);
            this.requestLabel.TabIndex = 0;
            this.requestLabel.Text = StringTable.GetString(96673);
            // 
            // ActivationForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(834, 466);
            this.Controls.Add(this.requestPanel);
            this.Controls.Add(this.infoPanel);
            this.Controls.Add(this.enterKeyPanel);
            this.Controls.Add(this.registeredPanel);
            this.Controls.Add(this.leftPanel);
            this.Font = new System.Drawing.Font(StringTable.GetString(96917), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.GetString(96932);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringTable.GetString(96973);
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ActivationForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ActivationForm_Closing);
            this.infoPanel.ResumeLayout(false);
            this.enterKeyPanel.ResumeLayout(false);
            this.enterKeyPanel.PerformLayout();
            this.registeredPanel.ResumeLayout(false);
            this.requestPanel.ResumeLayout(false);
            this.requestPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        public string LicenseKey
        {
            get
            {
                return licenseKey;
            }
            set
            {
                licenseKey = value;
            }
        }


        public ToggleState Mode
        {
            get
            {
                return mode;
            }
            set
            {
                mode = value;
            }
        }

        public bool ContinueAllowed
        {
            get { return continueAllowed; }
            set { continueAllowed = value; }
        }

        public string LaunchTarget
        { get { return launchTarget; }
          set { launchTarget = value; }
        }

        /// <summary>
        /// Second name for the LicenseLoaded field; both read and write the same flag.
        /// </summary>
        public bool LoadComplete
        {
            get
            {
                return LicenseLoaded;
            }
            set
            {
                LicenseLoaded = value;
            }
        }



        private void EnterKeyButton_Click(
            object sender,
            System.EventArgs e)
        {
            ShowPanel(enterKeyPanel);
        }

        /// <summary>
        /// Order matters here: the left panel is rebuilt first, then every panel is hidden and
        /// undocked so only one ever fills the area, then the chosen one is filled from Session
        /// before it becomes visible.
        /// </summary>
        private void ShowPanel(System.Windows.Forms.Panel
            panel)
        {

            UpdateLeftPanel();

            // hide all panels
            foreach (System.Windows.Forms.Panel item in
                panels)
            {
                item.Visible = false;
                item.Dock = System.Windows.Forms.DockStyle.None;
            }

            if (panel == infoPanel)
            {
                PrepareInfoPanel();
            }
            else if (panel == enterKeyPanel)
            {
                PrepareEnterKeyPanel();
            }
            else if (panel == registeredPanel)
            {
                PrepareRegisteredPanel();
            }
            else if (panel == requestPanel)
            {
                PrepareRequestPanel();
            }

            // Docking with Fill after undocking the others lets the chosen panel take all the
            // space left beside leftPanel.
            panel.Visible = true;
            panel.Dock = System.Windows.Forms.DockStyle.Fill;

            PerformLayout();
        }

        private void PrepareRequestPanel()
        {
            // Asks the session for a fresh request code on each visit, so the copy button always
            // copies the current value.
            requestCodeTextBox.Text =
                Session.GetRequestCode();
        }

        private void PrepareInfoPanel()
        {

            infoTitleLabel.Text = StringTable.GetString(96988) + licenseKey + StringTable.GetString(47079);
            enterKeyLabel.Text = StringTable.GetString(97039) + licenseKey + StringTable.GetString(97092);
            webSiteLabel.Text = StringTable.GetString(97254) + licenseKey + StringTable.GetString(97279);
            quitLabel.Text = StringTable.GetString(97356) + licenseKey + StringTable.GetString(97373);

            // Only a session that is not expired and whose expiry is not yet past gets the normal
            // status text; otherwise the status turns red and OK is disabled, so the dialog cannot
            // be accepted from this panel.
            if (!Session.IsExpired() &&
                System.DateTime.Now <= Session.ExpiryDate)
            {
                statusLabel.Text = StringTable.GetString(97808) + licenseKey + StringTable.GetString(97871);
            }
            else
            {
                statusLabel.Text = StringTable.GetString(97454);
                statusLabel.ForeColor = System.Drawing.Color.Red;
                OkButton.Enabled = false;
            }
        }

        private void PrepareEnterKeyPanel()
        {
            enterKeyTitleLabel.Text = StringTable.GetString(97972) + licenseKey + StringTable.GetString(98019);
            // Hides any error left over from an earlier activation attempt whenever the key-entry
            // panel is shown again.
            errorLabel.Visible = false;
            requestCodeButton.Visible = this.continueAllowed;
        }

        private void PrepareRegisteredPanel()
        {

            registeredTitleLabel.Text = StringTable.GetString(98034) + licenseKey + StringTable.GetString(47079);

            // The registered-to line appears only when the session carries a non-empty name, and
            // is hidden rather than shown blank otherwise.
            if (!IsNullOrEmpty(Session.RegisteredTo))
            {
                registeredToLabel.Text = StringTable.GetString(98085) + Session.RegisteredTo;
                registeredToLabel.Visible = true;
            }
            else
            {
                registeredToLabel.Visible = false;
            }
        }

        /// <summary>
        /// Rebuilt from scratch on every panel switch: the old meters are cleared, then one
        /// ProgressPanel is added per limit that applies, each docked to the top.
        /// </summary>
        private void UpdateLeftPanel()
        {
            // hide left panel if empty
            if ((Session.ProductCode == null) ||
                (Session.ProductCode == string.Empty) ||
                ((!Session.HasUsageLimits()) &&
                ((!LicenseLoaded) ||
                (!Session.HasTrialPeriod))))
            {
                leftPanel.Visible = false;
                return;
            }
            else
            {
                leftPanel.Visible = true;
                leftPanel.Controls.Clear();
                if (LicenseLoaded &&
                    Session.HasTrialPeriod)
                {

                    // add tasks days left
                    int daysLeft = (Session.ExpiryDate.Date -
                        System.DateTime.Now.Date).Days;
                    // After expiry the difference goes negative, so it is clamped to show zero
                    // days rather than a negative count.
                    if (daysLeft < 0)
                    {
                        daysLeft = 0;
                    }
                    string tasksText = string.Format(
                        StringTable.GetString(98154),
                        Session.ExpiryDate.
                        ToString(StringTable.GetString(98241)),
                        daysLeft);
                    ProgressPanel tasksPanel =
                        new ProgressPanel(tasksText,
                        daysLeft,
                        (Session.ExpiryDate.Date -
                        Session.StartDate.Date).Days);
                    leftPanel.Controls.Add(tasksPanel);
                    tasksPanel.Dock = System.Windows.Forms.DockStyle.Top;
                }

                // add templates left
                if (Session.HasTemplateLimit)
                {

                    // Usage can exceed the limit; for example, a limit of 10 with 13 used gives
                    // -3, which is clamped to 0 below.
                    int remaining = (Session.TemplateLimit
                        - Session.TemplatesUsed);
                    if (remaining < 0)
                    {
                        remaining = 0;
                    }
                    string templatesText = string.Format(
                        StringTable.GetString(98264),
                        remaining,
                        Session.TemplateLimit);
                    ProgressPanel templatesPanel
                        = new ProgressPanel(templatesText,
                        remaining, Session.TemplateLimit);
                    leftPanel.Controls.Add(templatesPanel);
                    templatesPanel.Dock = System.Windows.Forms.DockStyle.Top;
                }

                // add forms left
                if (Session.HasFormLimit)
                {
                    // Same remaining-count and clamp rule as the template meter, applied to forms.
                    int remaining = (Session.FormLimit
                        - Session.FormsUsed);
                    if (remaining < 0)
                    {
                        remaining = 0;
                    }
                    string formsText = string.Format(
                        StringTable.GetString(98317),
                        remaining,
                        Session.FormLimit);
                    ProgressPanel formsPanel
                        = new ProgressPanel(formsText,
                        remaining, Session.FormLimit);
                    leftPanel.Controls.Add(formsPanel);
                    formsPanel.Dock = System.Windows.Forms.DockStyle.Top;
                }

                // add reports left
                if (Session.HasReportLimit)
                {

                    // Same remaining-count and clamp rule as the template meter, applied to
                    // reports.
                    int remaining = (Session.ReportLimit
                        - Session.ReportsUsed);
                    if (remaining < 0)
                    {
                        remaining = 0;
                    }
                    string reportsText = string.Format(
                        StringTable.GetString(98396),
                        remaining,
                        Session.ReportLimit);
                    ProgressPanel reportsPanel =
                        new ProgressPanel(reportsText, 
                            remaining, 
                            Session.ReportLimit);
                    leftPanel.Controls.Add(reportsPanel);
                    reportsPanel.Dock = System.Windows.Forms.DockStyle.Top;
                }
            }
        }


        private void ActivationForm_Load(object sender,
            System.EventArgs e)
        {

            // Sizes the client area to the left panel plus the info panel, so each docked panel
            // starts at the info panel's size.
            ClientSize = new System.Drawing.Size(
                leftPanel.Width +
                infoPanel.Width,
                infoPanel.Height);

            // Uses the resulting outer size as the minimum, so the window can grow but never
            // shrink below its first layout.
            MinimumSize = Size;

            // Must be filled before the ShowPanel calls below, since ShowPanel loops over this
            // array.
            panels =
                new System.Windows.Forms.Panel[] {
                    enterKeyPanel,
                    infoPanel,
                    registeredPanel,
                    requestPanel
            };

            Text = licenseKey;
            if (mode ==
                ToggleState.None)
            {
                ShowPanel(infoPanel);
            }
            else
            {
                ShowPanel(enterKeyPanel);
            }
        }

        private void LoadFileButton_Click(object sender,
            System.EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dialog =
                new System.Windows.Forms.OpenFileDialog();
            // Only an OK result reads the chosen file; its whole text replaces the key box, and
            // the using block closes the reader even if reading throws.
            if (dialog.ShowDialog(this) ==
                System.Windows.Forms.DialogResult.OK)
            {
                using (System.IO.StreamReader reader =
                    System.IO.File.OpenText(dialog.FileName))
                {
                    keyTextBox.Text = reader.ReadToEnd();
                }
            }
        }

        private void PasteButton_Click(object sender,
            System.EventArgs e)
        {
            System.Windows.Forms.IDataObject data =
                System.Windows.Forms.Clipboard.GetDataObject();

            // Asks for text with format conversion allowed; the as-cast leaves the key box empty
            // when the clipboard holds nothing readable as a string.
            keyTextBox.Text =
                data.GetData(
                System.Windows.Forms.DataFormats.Text, true) as string;
        }

        private void ActivateButton_Click(object sender,
            System.EventArgs e)
        {
            // Empty input shows an error and never builds a validator, so Session is untouched.
            if (IsNullOrEmpty(keyTextBox.Text))
            {
                errorLabel.Text = StringTable.GetString(98488);
                errorLabel.Visible = true;
            }
            else
            {
                errorLabel.Text = StringTable.GetString(98640);
                // Pumps pending messages so the form can repaint before the possibly slow license
                // load.
                System.Windows.Forms.Application.DoEvents();
                // A separate validator is built and given the current session's settings, so a
                // failed attempt leaves the existing Session usable.
                LicenseValidator validator = new
                    LicenseValidator(DisplayMode.Standard,
                    Session.ProductId);
                validator.SettingsPath =
                    Session.SettingsPath;
                validator.ProductName =
                    Session.ProductName;
                validator.ProductVersion =
                    Session.ProductVersion;
                validator.PublicKey =
                    Session.PublicKey;
                validator.Options =
                    Session.Options;

                ExportMode result =
                    validator.LoadLicense(
                    keyTextBox.Text, string.Empty);

                // An Invalid result stops here with an error, and Session keeps its old validator.
                if (result ==
                    ExportMode.Invalid)
                {
                    errorLabel.Text = StringTable.GetString(98689);
                    errorLabel.Visible = true;
                    return;
                }

                // For a key-only result the validator's key is reset to the entered text with
                // every character outside AllowedChars removed.
                if (result ==
                    ExportMode.KeyOnly)
                {
                    validator.LicenseKey =
                        KeepAllowedChars(
                        keyTextBox.Text);
                }

                // Only a None status counts as success: the old session is released and replaced,
                // and callers see the new validator through Session.
                if (validator.LicenseStatus ==
                    PropertyFlags.None)
                {
                    Session.Release();
                    Session = validator;
                }

                // Any other status keeps the old Session and shows an error instead of the
                // confirmation panel.
                if (validator.LicenseStatus !=
                    PropertyFlags.None)
                {
                    errorLabel.Text = StringTable.GetString(98847);
                    errorLabel.Visible = true;
                    return;
                }

                // Reached only after the swap above, so the confirmation panel is filled from the
                // newly accepted validator.
                ShowPanel(registeredPanel);
            }
        }

        private void EnterKeyBackButton_Click(object sender,
            System.EventArgs e)
        {
            ShowPanel(infoPanel);
        }

        private void CloseButton_Click(object sender,
            System.EventArgs e)
        {
            Close();
        }

        private void QuitButton_Click(object sender,
            System.EventArgs e)
        {
            // Marking the quit first stops ActivationForm_Closing from turning this close into an
            // OK result.
            quitRequested = true;
            Close();
        }

        private void WebSiteButton_Click(object sender,
            System.EventArgs e)
        {
            // Every launch failure is swallowed, so a missing handler or a bad target leaves the
            // dialog open and unchanged.
            try
            {
                // visit license web site
                LaunchExternal(launchTarget);
            }
            catch
            { }
        }

        private void ActivationForm_Closing(object sender,
            System.ComponentModel.CancelEventArgs e)
        {
            // Any close other than Quit, including the title-bar button, reports OK; after Quit
            // the DialogResult is left as it is.
            if (!quitRequested)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void RequestCodeButton_Click(object sender,
            System.EventArgs e)
        {
            ShowPanel(requestPanel);
        }

        private void CopyButton_Click(object sender,
            System.EventArgs e)
        {
            // Puts the request code on the clipboard as plain text.
            System.Windows.Forms.DataObject data = new
                System.Windows.Forms.DataObject(System.Windows.Forms.DataFormats.Text,
                requestCodeTextBox.Text);
            System.Windows.Forms.Clipboard.SetDataObject(data);
        }

        private void RequestBackButton_Click(object sender,
            System.EventArgs e)
        {
            ShowPanel(enterKeyPanel);
        }


        /// <summary>
        /// Treats null and a zero-length array alike.
        /// </summary>
        internal static bool IsNullOrEmpty(System.Array array)
        {
            return ((array == null) ||
                    (array.Length == 0));
        }
        /// <summary>
        /// Treats null and a zero-length string alike.
        /// </summary>
        internal static bool IsNullOrEmpty(string value)
        {
            return ((value == null) || 
                (value.Length == 0));
        }

        /// <summary>
        /// Keeps input order and drops every character not found in AllowedChars; for example, if
        /// AllowedChars were "AB1", then "A-B 1" gives "AB1"; empty input gives an empty string,
        /// and null input fails because value.Length is read first.
        /// </summary>
        internal static string KeepAllowedChars(string value)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (AllowedChars.IndexOf(c) != -1)
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        internal static void LaunchExternal(string target)
        {
            // The empty second argument means no command-line arguments are passed.
            ProcessStartInfo psi = new ProcessStartInfo(target, string.Empty);

            //Set the use of the Operating System Shell
            psi.UseShellExecute = true;
            // Shell execution lets the target be opened by whatever handler the shell associates
            // with it, using the verb from the string table, in a maximized window; any exception
            // reaches the caller.
            psi.Verb = StringTable.GetString(91557);
            psi.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
            System.Diagnostics.Process.Start(psi);
        }

    }
}
