namespace App
{
    /// <summary>
    /// A value with the text a list shows for it; both are properties so lists can bind them by name.
    /// </summary>
    internal class NamedString
    {
        public string Value { get; set; }

        public string Display { get; set; }
    }

    /// <summary>
    /// The kinds of object a combo box can list.
    /// </summary>
    internal enum ObjectTypes
    {
    }

    /// <summary>
    /// Which page the activation form opens on.
    /// </summary>
    internal enum ToggleState
    {
        Off,
        None
    }
}
