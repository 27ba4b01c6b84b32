namespace TaskTracker.Reports
{
    /// <summary>
    /// A new value for the text run of a report definition whose Label is ControlTypeName and whose
    /// Value is ControlInstanceName.
    /// </summary>
    public class ReportUpdateDefinition
    {
        private string controlTypeName;
        private string controlInstanceName;
        private string newValue;

        public ReportUpdateDefinition(string controlTypeName, string controlInstanceName, string newValue)
        {
            this.controlTypeName = controlTypeName;
            this.controlInstanceName = controlInstanceName;
            this.newValue = newValue;
        }

        public string ControlTypeName
        {
            get { return controlTypeName; }
        }

        public string ControlInstanceName
        {
            get { return controlInstanceName; }
        }

        public string NewValue
        {
            get { return newValue; }
        }
    }
}
