// Stands in for the outside licensing library (LicenseValidator and its enums) and its licence server,
// which can't be had. It always refuses: no licence file, trial licence or key validates, and activation
// never succeeds, so every licence check in the program stays in force.
using System;
using System.IO;
using System.Windows.Forms;

namespace App
{
    internal enum DisplayMode
    {
        Compact,
        Standard
    }

    /// <summary>
    /// What LoadLicense made of the text it was given.
    /// </summary>
    internal enum ExportMode
    {
        Invalid,
        KeyOnly
    }

    /// <summary>
    /// A licence's problems; None means a valid licence.
    /// </summary>
    internal enum PropertyFlags
    {
        None,
        NotLicensed
    }

    internal class LicenseValidator
    {
        private string licenseKeyFile;
        private string productId;

        public LicenseValidator(DisplayMode mode, string licenseKeyFile, string validationKey)
        {
            this.licenseKeyFile = licenseKeyFile;
        }

        public LicenseValidator(DisplayMode mode, string productId)
        {
            this.productId = productId;
        }

        public string LicenseServiceUrl { get; set; }

        public string TrialLicense { get; set; }

        public string ProductId
        {
            get { return productId; }
        }

        public string SettingsPath { get; set; }

        public string ProductName { get; set; }

        public string ProductVersion { get; set; }

        public string PublicKey { get; set; }

        public string Options { get; set; }

        /// <summary>
        /// The key text read from the licence file or set by the activation form.
        /// </summary>
        public string LicenseKey { get; set; }

        /// <summary>
        /// Always NotLicensed: nothing can be validated without the licensing library.
        /// </summary>
        public PropertyFlags LicenseStatus
        {
            get { return PropertyFlags.NotLicensed; }
        }

        public string RegisteredTo
        {
            get { return null; }
        }

        public string ProductCode
        {
            get { return null; }
        }

        public DateTime StartDate
        {
            get { return DateTime.MinValue; }
        }

        public DateTime ExpiryDate
        {
            get { return DateTime.MinValue; }
        }

        public bool HasTrialPeriod
        {
            get { return false; }
        }

        public bool HasTemplateLimit
        {
            get { return false; }
        }

        public int TemplateLimit
        {
            get { return 0; }
        }

        public int TemplatesUsed
        {
            get { return 0; }
        }

        public bool HasFormLimit
        {
            get { return false; }
        }

        public int FormLimit
        {
            get { return 0; }
        }

        public int FormsUsed
        {
            get { return 0; }
        }

        public bool HasReportLimit
        {
            get { return false; }
        }

        public int ReportLimit
        {
            get { return 0; }
        }

        public int ReportsUsed
        {
            get { return 0; }
        }

        /// <summary>
        /// Reads the key from the licence file when there is one; the key is never found valid.
        /// </summary>
        public bool ValidateLicense()
        {
            if (licenseKeyFile != null && File.Exists(licenseKeyFile))
                LicenseKey = File.ReadAllText(licenseKeyFile);
            return false;
        }

        /// <summary>
        /// The trial licence cannot be verified either, so the status stays NotLicensed.
        /// </summary>
        public void ApplyTrialLicense()
        {
        }

        public bool ActivationRequired()
        {
            return LicenseStatus != PropertyFlags.None;
        }

        public bool IsExpired()
        {
            return true;
        }

        public bool HasUsageLimits()
        {
            return false;
        }

        /// <summary>
        /// Shows the activation form; activation never succeeds, so the answer is always false.
        /// </summary>
        public bool ShowActivation(Form activationForm)
        {
            activationForm.ShowDialog();
            return false;
        }

        public ExportMode LoadLicense(string keyText, string other)
        {
            return ExportMode.Invalid;
        }

        /// <summary>
        /// There is no licence server to issue request codes.
        /// </summary>
        public string GetRequestCode()
        {
            return string.Empty;
        }

        public void Release()
        {
        }
    }
}
