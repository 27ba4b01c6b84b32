using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using TaskTracker;
using LogWriter;
using TaskTracker.Forms;
namespace App
{
    /// <summary>
    /// Collects tracked forms and split containers by key during a save and writes them to the
    /// per-user XML file. Restore looks entries up by the same keys.
    /// </summary>
    class PanelSettingsManager
    {
        //Dictionary to hold form & panel settings, will be resized by recursion
        Dictionary<string, Object> dcSplitContainers = new Dictionary<string, Object>();
        /// <summary>
        /// Plain concatenation, so FormPanelFilename has to begin with a path separator.
        /// </summary>
        string strUserFilename = Application.UserAppDataPath + GlobalVariables.FormPanelFilename;//xml file to hold settings per user
        public const string TrackPanelSettingsMarker = "TRACKPANELSETTINGS";// saved as tag to all forms/panels whose settings need to be restored
        public PanelSettingsManager()
        {

        }

        /// <summary>
        /// checks to see if form uses panel settings
        /// if so it checks MDI child forms and their panels recursively
        /// builds dictionary of forms and panels
        /// then new settings are written to file
        /// </summary>
        /// <param name="form"></param>
        public void SavePanelSettings(Form form)
        {
            // The form and its own split containers, as for each MDI child below.
            SaveChildFormPanelSettings(form);

            if (form.IsMdiContainer)
            {
                foreach (Form f in form.MdiChildren)
                {
                    SaveChildFormPanelSettings(f);
                }
            }
            // if settings file exists delete it, it should get replaced
            if (File.Exists(strUserFilename))
            {
                // The old file is deleted before the new one is written, so if writing throws, the
                // user is left with no saved settings.
                File.Delete(strUserFilename);
            }
            //write dictionary to new file
            bool bSuccess = SavePanelSettingsToFile(form, strUserFilename);
        }

        /// <summary>
        /// Only SplitContainers placed directly on the form are examined; panels directly on the
        /// form are not descended into.
        /// </summary>
        public void SaveChildFormPanelSettings(Form form)
        {
            //check to see if it should restore settings
            if (IsTrackSettingsTag( form))
            {
                dcSplitContainers[form.Name] = form;
            }
            //aggregate all the current panel/controls in current form using form.controls array
            foreach (Control control in form.Controls)
            {
                //save split containers in current form
                if (control.GetType() == typeof(SplitContainer ))
                {
                    if (IsTrackSettingsTag(control))
                    {
                        dcSplitContainers[GetKeyName(form,control)] = control;
                    }
                    SaveChildPanelSettings(form, control);
                }
            }//recursive foreach loop
        }
        public void SaveChildPanelSettings(Form form, Control container)
        {
            //aggregate all the current panel/controls in current form using form.controls array
            foreach (Control control in container.Controls)
            {
                // Tracked Panels are added to the dictionary, but SavePanelSettingsToFile writes
                // nothing for them.
                if (control.GetType() == typeof(Panel) || control.GetType() == typeof(SplitContainer))
                {
                    if (IsTrackSettingsTag(control))
                    {
                        dcSplitContainers[GetKeyName(form, control)] = control;
                    }
                    //recursively go through controls
                    SaveChildPanelSettings(form, control);
                }
                else if(control.GetType() == typeof( SplitterPanel ) )
                {
                    SaveChildPanelSettings(form, control);
                
                }
            }
        }

        /// <summary>
        /// Layout is a FORMPANELSETTINGS root with one PANELS element, and one CONTROL per entry
        /// holding SETTINGSTAG, TYPE and either form bounds and state or SPLITTERDISTANCE.
        /// </summary>
        public bool SavePanelSettingsToFile(Form form, String Filename)
        {
            XmlDocument xmlSettinsDocument = new XmlDocument();
            // write header
            XmlDeclaration xmldecl = xmlSettinsDocument.CreateXmlDeclaration("1.0", null, null);
            xmlSettinsDocument.AppendChild(xmldecl);

            // write element 1 - settings root
            XmlElement xmlOuterElement = xmlSettinsDocument.CreateElement("", "FORMPANELSETTINGS", "");
            xmlSettinsDocument.AppendChild(xmlOuterElement);

            // write element 1 - panel list
            XmlElement xmlFormPanelElement = xmlSettinsDocument.CreateElement("", "PANELS", "");
            xmlOuterElement.AppendChild(xmlFormPanelElement);

            // write Forms and Panel headers with settings
            foreach (KeyValuePair<string, Object> kv in dcSplitContainers)
            {
                // Every tracked form is written, the parent and its MDI children alike.
                if (kv.Value is Form)
                {
                    // write element 2 - Attributes to store - Called "control" may be form
                    XmlElement xmlPanelElement = xmlSettinsDocument.CreateElement("", "CONTROL", "");

                    // write element attribute for tags this is the name of the control or form being saved 
                    XmlAttribute xColTagAttribute = xmlSettinsDocument.CreateAttribute("", "SETTINGSTAG", "");
                    xColTagAttribute.Value = kv.Key;
                    xmlPanelElement.Attributes.Append(xColTagAttribute);

                    // write attribute type
                    XmlAttribute xColTypeAttribute = xmlSettinsDocument.CreateAttribute("", "TYPE", "");
                    xColTypeAttribute.Value = "FORM";
                    xmlPanelElement.Attributes.Append(xColTypeAttribute);

                    // A minimized or maximized form is stored with its normal bounds, which restore
                    // sets before the state.
                    Form trackedForm = (Form)kv.Value;
                    Rectangle normalBounds = trackedForm.WindowState == FormWindowState.Normal ? trackedForm.Bounds : trackedForm.RestoreBounds;

                    // write attribute width
                    XmlAttribute xFormWidthAttribute = xmlSettinsDocument.CreateAttribute("", "FORMWIDTH", "");
                    xFormWidthAttribute.Value = normalBounds.Width.ToString();
                    xmlPanelElement.Attributes.Append(xFormWidthAttribute);

                    // write attribute height
                    XmlAttribute xFormHeightAttribute = xmlSettinsDocument.CreateAttribute("", "FORMHEIGHT", "");
                    xFormHeightAttribute.Value = normalBounds.Height.ToString();
                    xmlPanelElement.Attributes.Append(xFormHeightAttribute);

                    // write attribute location X
                    XmlAttribute xFormLocationXAttribute = xmlSettinsDocument.CreateAttribute("", "FORMLOCATIONX", "");
                    xFormLocationXAttribute.Value = normalBounds.X.ToString();
                    xmlPanelElement.Attributes.Append(xFormLocationXAttribute);

                    // write attribute location Y
                    XmlAttribute xFormLocationYAttribute = xmlSettinsDocument.CreateAttribute("", "FORMLOCATIONY", "");
                    xFormLocationYAttribute.Value = normalBounds.Y.ToString();
                    xmlPanelElement.Attributes.Append(xFormLocationYAttribute);

                    // write attribute state
                    XmlAttribute xFormStateAttribute = xmlSettinsDocument.CreateAttribute("", "FORMSTATE", "");
                    // Stored as the enum's integer value.
                    xFormStateAttribute.Value = ((int)((Form)kv.Value).WindowState).ToString();
                    xmlPanelElement.Attributes.Append(xFormStateAttribute);

                    xmlFormPanelElement.AppendChild(xmlPanelElement);
                }
                else if (kv.Value.GetType() == typeof(SplitContainer))
                {
                    // write element 2 - Attributes to store
                    XmlElement xmlPanelElement = xmlSettinsDocument.CreateElement("", "CONTROL", "");

                    // write element attribute for tags this is the name of the control or form being saved 
                    XmlAttribute xColTagAttribute = xmlSettinsDocument.CreateAttribute("", "SETTINGSTAG", "");
                    xColTagAttribute.Value = kv.Key;
                    xmlPanelElement.Attributes.Append(xColTagAttribute);

                    // write attribute type
                    XmlAttribute xColTypeAttribute = xmlSettinsDocument.CreateAttribute("", "TYPE", "");
                    xColTypeAttribute.Value = "SPLITCONTAINER";
                    xmlPanelElement.Attributes.Append(xColTypeAttribute);

                    // write attribute splitter position
                    XmlAttribute xFormStateAttribute = xmlSettinsDocument.CreateAttribute("", "SPLITTERDISTANCE", "");
                    xFormStateAttribute.Value = ((SplitContainer)kv.Value).SplitterDistance.ToString();
                    xmlPanelElement.Attributes.Append(xFormStateAttribute);

                    xmlFormPanelElement.AppendChild(xmlPanelElement);
                }
            }
            xmlSettinsDocument.Save(Filename);
            return true;
        }
        /// <summary>
        /// Always returns true. A missing file leaves every form at its designer defaults.
        /// </summary>
        public bool RestorePanelSettings(Form form)
        {
            //is there a file there?
            if (!File.Exists(strUserFilename))
            {
                return true; //nothing to do
            }
            // stream the file into an xml document
            XmlDocument xmlSettingsDocument = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched.
            xmlSettingsDocument.XmlResolver = null;
            // A file that is not well-formed XML, a missing attribute, a non-numeric value or a
            // splitter distance outside the container's allowed range throws inside this block.
            // The error is logged and the file deleted, so the next restore uses defaults.
            try
            {
                xmlSettingsDocument.Load(strUserFilename);
                if (IsTrackSettingsTag (form))
                {
                    FormControlSettings objFormSettings = new FormControlSettings();
                    //get the setting for the form
                    if (GetFormSettingsFromXML(form.Name, xmlSettingsDocument, ref objFormSettings))
                    {
                        //after reading the xml, set the values for the things
                        form.Location = new Point(objFormSettings.FormLocationX, objFormSettings.FormLocationY);
                        form.Height = objFormSettings.FormHeight;
                        form.Width = objFormSettings.FormWidth;
                        // The stored number is cast to FormWindowState with no range check.
                        form.WindowState = (FormWindowState)(objFormSettings.FormState);
                    }
                }
                // if this form has mdi children it needs to be set on restore
                if (form.IsMdiContainer)
                {
                    foreach ( Form formChild in form.MdiChildren)
                    {
                        // Each child reloads the file itself. If a child's restore fails, the file
                        // is deleted there, so later children find no file and keep their
                        // defaults.
                        RestorePanelSettings(formChild);
                    }
                }
                // Keys use only the form name and the control's own name at any depth, so split
                // containers within one form need distinct names.
                for (int itr = 0; itr < form.Controls.Count; itr++)
                {
                    string strControlKey = GetKeyName (form, form.Controls[itr]);
                    //the form itself might be a split container or may just have split containers
                    if (form.Controls[itr].GetType() == typeof(SplitContainer))
                    {
                        SplitContainer spltContainer = (SplitContainer)form.Controls[itr];
                        SplitContainerControlSettings objSettings = new SplitContainerControlSettings();
                        if (GetSplitContainerSettingsFromXML(strControlKey, xmlSettingsDocument, ref objSettings))
                        {
                            // The setter throws when the distance does not fit the container's
                            // current size and minimum panel sizes, which lands in the catch
                            // below. The tag is not checked here, so any split container whose key
                            // is in the file is restored.
                            spltContainer.SplitterDistance = objSettings.SplitContainerSplitterDistance;
                        }
                        ApplyChildSplitContainer(form, form.Controls[itr], xmlSettingsDocument);//apply back turning these settings on
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.LogWriter.WriteErrorLogEntry(ex);
                //let process delete file
                if (File.Exists(strUserFilename))
                {
                    //remove old one
                    try
                    {
                        File.Delete(strUserFilename);
                    }
                    catch (Exception) { }
                }
            }

            return true;


        }
        private void ApplyChildSplitContainer(Form form, Control container, XmlDocument XMLSettingsDoc)
        {
            for (int itr = 0; itr < container.Controls.Count; itr++)
            {
                string strControlKey = GetKeyName (form,container.Controls[itr]);
                //the form itself might be a split container or may just have split containers
                if (container.Controls[itr].GetType() == typeof(SplitContainer))
                {
                    SplitContainer spltContainer = (SplitContainer)container.Controls[itr];
                    SplitContainerControlSettings objSettings = new SplitContainerControlSettings();
                    if (GetSplitContainerSettingsFromXML(strControlKey, XMLSettingsDoc, ref objSettings))
                    {
                        spltContainer.SplitterDistance = objSettings.SplitContainerSplitterDistance;
                    }
                    if (container.Controls[itr].GetType() != typeof(SplitterPanel) ||
                        container.Controls[itr].GetType() != typeof(Panel))
                    {
                        //recursive
                        ApplyChildSplitContainer(form, container.Controls[itr], XMLSettingsDoc);
                    }
                }
                else if (container.Controls[itr].GetType() == typeof(SplitterPanel) ||
                        container.Controls[itr].GetType() == typeof(Panel))
                {
                    //recursive
                    ApplyChildSplitContainer(form, container.Controls[itr], XMLSettingsDoc);
                }


            }
        }

        private bool GetSplitContainerSettingsFromXML(string strControlName, XmlDocument XMLSettingsDoc, ref SplitContainerControlSettings xmlData)
        {
            bool bRetVal = false;
            // The name is put inside single quotes in the XPath, so a form or control name
            // containing an apostrophe makes the query fail. In RestorePanelSettings that is
            // caught, and the file is deleted.
            XmlNode xcolnode = XMLSettingsDoc.SelectSingleNode("/FORMPANELSETTINGS/PANELS/CONTROL[@SETTINGSTAG='" + strControlName + "']");
            if (xcolnode != null)
            {
                // SelectSingleNode returns the first matching CONTROL, so a tag that appears twice
                // in the file uses the earlier entry.
                xmlData.SplitContainerSplitterDistance = Int32.Parse(xcolnode.Attributes.GetNamedItem("SPLITTERDISTANCE").Value);
                bRetVal = true;
            }
            return bRetVal;
        }
        private bool GetFormSettingsFromXML(string strControlName, XmlDocument XMLSettingsDoc, ref FormControlSettings xmlData)
        {
            bool bRetVal = false;
            //can now set width, height etc                    
            XmlNode xcolnode = XMLSettingsDoc.SelectSingleNode("/FORMPANELSETTINGS/PANELS/CONTROL[@SETTINGSTAG='" + strControlName + "']");
            if (xcolnode != null)
            {
                xmlData.FormHeight = Int32.Parse(xcolnode.Attributes.GetNamedItem("FORMHEIGHT").Value);
                xmlData.FormWidth = Int32.Parse(xcolnode.Attributes.GetNamedItem("FORMWIDTH").Value); ;
                xmlData.FormLocationX = Int32.Parse(xcolnode.Attributes.GetNamedItem("FORMLOCATIONX").Value);
                xmlData.FormLocationY = Int32.Parse(xcolnode.Attributes.GetNamedItem("FORMLOCATIONY").Value);
                xmlData.FormState = Int32.Parse(xcolnode.Attributes.GetNamedItem("FORMSTATE").Value);
                bRetVal = true;
            }
            return bRetVal;
        }
        /// <summary>
        /// For example, form "MainForm" and control "splitLeft" give "MainForm.splitLeft".
        /// </summary>
        private string  GetKeyName (Form dform, Control fcontrol  )
        {
            return dform.Name + "." + fcontrol.Name;
        }
        private bool IsTrackSettingsTag(Control control)
        {
            // The Tag is cast to string, so a non-string Tag throws InvalidCastException, and a
            // null Tag gives false. The match is case-sensitive.
            return (string)control.Tag == TrackPanelSettingsMarker;
        }
    }
}
