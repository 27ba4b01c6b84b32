using System;
using System.Windows.Forms;
using System.Diagnostics;
using LogWriter;
using TaskTracker;
using TaskTracker.Forms;
using DataAccess;


namespace App
{
    /// <summary>
    /// Allows only one running copy, then settles the licence before the main form is created.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The count includes this process, so more than one match means another copy with the
            // same process name is running.
            string processName = Process.GetCurrentProcess().ProcessName;
            Process[] processes = Process.GetProcessesByName(processName);
            if(processes.Length > 1)
            {
                MessageBox.Show(StringTable.GetString(37722));
                return;
            }

            // These must run before any window is created, because
            // SetCompatibleTextRenderingDefault throws after that.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string validationKey = UiHelpers.ValidationKey();
            string trialLicense = UiHelpers.ThirtyDayLicense();
            string licenseKeyFile = UiHelpers.LicenseKeyFile();
            LicenseValidator validator = new LicenseValidator(DisplayMode.Compact, licenseKeyFile, validationKey);
            validator.LicenseServiceUrl = UiHelpers.LicenseServiceURL();

            // The built-in trial licence is applied only when the stored licence fails validation.
            if(validator.ValidateLicense() == false)
            {
                validator.TrialLicense = trialLicense;
                validator.ApplyTrialLicense();
            }

            // Even a valid licence shows the form when activation is still required.
            if(validator.LicenseStatus != PropertyFlags.None ||
                validator.ActivationRequired())
            {
                ActivationForm activationForm = new ActivationForm(validator);
                activationForm.LoadComplete = true;
                activationForm.LicenseKey = Application.ProductName;
                activationForm.LaunchTarget = StringTable.GetString(37789);
                
                // Declining activation exits without opening the main form.
                if(validator.ShowActivation(activationForm) == false)
                    return;
            }

            Application.Run(new TaskTracker.Forms.ParentForm());
        }
    }
}
