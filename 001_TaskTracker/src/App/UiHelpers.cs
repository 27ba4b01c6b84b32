using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using TaskTracker;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Runtime.Remoting.Contexts;

namespace App
{
	internal static class UiHelpers
	{
		public const int CbShowDropDown = 0x014F;
		public const int CbGetDroppedState = 0x0157;

		/// <summary>
		/// The date format of report ranges and report file names: the short date.
		/// </summary>
		public const string DefDate = "d";

		[DllImport("User32.dll")]
		public static extern Int32 SendMessage(
			int hWnd, // handle to destination window
			int Msg, // message
			int wParam, // first message parameter
			int lParam // second message parameter
			);

		public static void ComboBoxOpenList(ComboBox cbo, bool Show )
		{
			int retval; 
            // 0x014F is CB_SHOWDROPDOWN. A wParam of 1 opens the list and 0 closes it. Reading
            // Handle creates the handle if needed.
            retval= SendMessage((int)cbo.Handle,UiHelpers.CbShowDropDown,Convert.ToInt32(Show),0);  
		}
		
		/// <summary>
		/// An empty combo or an out-of-range index leaves the selection unchanged instead of
		/// throwing.
		/// </summary>
		public static void SetComboIndex(ComboBox ComboToSet, int Index)
		{
			if ( ComboToSet.Items.Count == 0 )
				return;

			// Check invalid selection request
			if (Index > ComboToSet.Items.Count-1 
				|| Index < 0)
				return;

			ComboToSet.SelectedIndex = Index;
		}

		public static bool SetComboToID(ComboBox ComboToSet, ObjectTypes ComboType, int ObjectID )
		{
			if ( ComboToSet.Items.Count == 0 )
				return false;

			return true;
		}
		
		/// <summary>
		/// Each Value is "start;end" in the current culture's short date format, and readers split
		/// it on ';'. Example: on Wednesday the 24th the week starts Sunday the 21st, Last Week is
		/// the 14th to 20th, and entry 3 is the 7th to 13th.
		/// </summary>
		public static void FillDateRangeCombo(ComboBox DateRangeCombo)
		{
			NamedString[ ] DateRanges = new NamedString[10];

			// Current week starting point
			DateTime WeekStart = GetWeekStart(System.DateTime.Now);
			
			// Get Month range
			DateTime curMonthStart = new DateTime(System.DateTime.Now.Year,System.DateTime.Now.Month, 1);
			DateTime PrevMonthStart;
			DateTime PrevMonthEnd;

			DateRanges[0]  = new NamedString();
			DateRanges[0].Value = System.DateTime.Now.Date.ToString("d")  
				+ ";" + System.DateTime.Now.AddDays(1.0).Date.ToString("d");
			DateRanges[0].Display = "Today";
			
			DateRanges[1]  = new NamedString();
			DateRanges[1].Value = GetWeekStart(System.DateTime.Now).ToString("d") +
				";" + System.DateTime.Now.AddDays(1.0).ToString("d");
			DateRanges[1].Display = "Current Week";
			DateRanges[2]  = new NamedString();
			DateRanges[2].Value = WeekStart.Subtract( new TimeSpan(7, 0, 0, 0)).ToString("d") 
				+ ";" + WeekStart.Subtract( new TimeSpan(1, 0, 0, 0)  ).ToString("d");
			DateRanges[2].Display = "Last Week";
			
			// Entries 3 to 5 are the seven-day weeks two, three and four weeks back, shown by
			// their own dates.
			DateRanges[3]  = new NamedString();
			DateRanges[3].Value = WeekStart.Subtract( new TimeSpan(14, 0, 0, 0)).ToString("d") 
				+ ";" + WeekStart.Subtract( new TimeSpan(8, 0, 0, 0)  ).ToString("d");
			DateRanges[3].Display	= DateRanges[3].Value.Replace(";"," - ");
			DateRanges[4]  = new NamedString();
			DateRanges[4].Value = WeekStart.Subtract( new TimeSpan(21, 0, 0, 0)).ToString("d") 
				+ ";" + WeekStart.Subtract( new TimeSpan(15, 0, 0, 0)  ).ToString("d");
			DateRanges[4].Display = DateRanges[4].Value.Replace(";"," - ");
			DateRanges[5]  = new NamedString();
			DateRanges[5].Value = WeekStart.Subtract( new TimeSpan(28, 0, 0, 0)).ToString("d")  
				+ ";" + WeekStart.Subtract( new TimeSpan(22, 0, 0, 0)  ).ToString("d");
			DateRanges[5].Display = DateRanges[5].Value.Replace(";"," - ");
			DateRanges[6]  = new NamedString();
			DateRanges[6].Value = curMonthStart.ToString("d") 
				+ ";" + System.DateTime.Now.ToString("d");
			DateRanges[6].Display = "This Month";
			// The previous month runs from its first day to the day before this month's first day.
			PrevMonthStart = curMonthStart.AddMonths(-1);
			DateRanges[7]  = new NamedString();
			DateRanges[7].Value = PrevMonthStart.ToString("d") + ";" 
				+ curMonthStart.Subtract(new TimeSpan(1,0,0,0)).ToString("d");
			DateRanges[7].Display = "Last Month(" + DateRanges[7].Value.Replace(";"," - ") +")";
			DateRanges[8]  = new NamedString();
			// Entries 8 and 9 are whole months two and three months back.
			PrevMonthEnd = PrevMonthStart.AddMonths(-1);
			DateRanges[8].Value = PrevMonthEnd.ToString("d") 
				+ ";" + PrevMonthStart.Subtract(new TimeSpan(1,0,0,0)).ToString("d");
			DateRanges[8].Display = DateRanges[8].Value.Replace(";"," - ");
			DateRanges[9]  = new NamedString();
			DateRanges[9].Value = PrevMonthEnd.AddMonths(-1).ToString("d") 
				+ ";" + PrevMonthEnd.Subtract(new TimeSpan(1,0,0,0)).ToString("d");
			DateRanges[9].Display = DateRanges[9].Value.Replace(";"," - ");
			DateRangeCombo.Items.AddRange(DateRanges);
			DateRangeCombo.DisplayMember = "Display";
			DateRangeCombo.ValueMember = "Value";
			// Today is the initial selection.
			DateRangeCombo.SelectedIndex = 0;
		}


		public static void FillComboFromEnum(ComboBox ComboToFill, Type EnumType, int SelectedValue)
		{
			ComboToFill.Items.Clear();

			// Populate Enum
			string[] EnumNames = Enum.GetNames(EnumType);
			// This cast needs an enum whose underlying type is int, or it throws
			// InvalidCastException. GetNames and GetValues list members in the same order, so
			// index i pairs a name with its value.
			int[] EnumValues = (int[])Enum.GetValues(EnumType);

		    
			ComboToFill.DisplayMember = "Display";
			ComboToFill.ValueMember = "Value";
			for ( int i = 0; i < EnumNames.Length; i++)
			{
				NamedInteger GridItem = new NamedInteger(
                    EnumNames[i].Replace("_", " "), EnumValues[i]);
				ComboToFill.Items.Add(GridItem);
			}
			
			// Set Selected values
			for ( int i = 0; i < ComboToFill.Items.Count; i++)
			{
				if ( ((NamedInteger)ComboToFill.Items[i]).Value == SelectedValue )
				{
					ComboToFill.SelectedIndex = i;
					break;
				}
			}
		}

		/// <summary>
		/// Returns the Sunday on or before Input and keeps its time of day. Sunday returns Input
		/// unchanged.
		/// </summary>
		public static DateTime GetWeekStart(DateTime Input)
		{

			DateTime ReturnVal = Input;

			switch(Input.DayOfWeek)
			{
				case DayOfWeek.Monday:
					ReturnVal = Input.Subtract( new System.TimeSpan(1, 0, 0, 0));
					break;
				case DayOfWeek.Tuesday:
					ReturnVal = Input.Subtract( new System.TimeSpan(2, 0, 0, 0));
					break;
				case DayOfWeek.Wednesday:
					ReturnVal = Input.Subtract( new System.TimeSpan(3, 0, 0, 0));
					break;
				case DayOfWeek.Thursday:
					ReturnVal = Input.Subtract( new System.TimeSpan(4, 0, 0, 0));
					break;	
				case DayOfWeek.Friday:
					ReturnVal = Input.Subtract( new System.TimeSpan(5, 0, 0, 0));
					break;
				case DayOfWeek.Saturday:
					ReturnVal = Input.Subtract( new System.TimeSpan(6, 0, 0, 0));
					break;
				default:
					break;
			}

			return ReturnVal;

		}

		
		

	
		public static System.IO.Stream GetEmbeddedFile(string assemblyName, string fileName)
		{
			try
			{
				System.Reflection.Assembly assembly = System.Reflection.Assembly.Load(assemblyName);
				// Stream must be disposed by caller!
				System.IO.Stream fileStream = assembly.GetManifestResourceStream(fileName);
				if (fileStream == null)
					throw new Exception( "Could not load " + fileName + " from assembly " + assemblyName);
				return fileStream;
			}
			catch (Exception ex)
			{
				throw new Exception(assemblyName + " - error loading assembly: " + ex.Message);
			}
		}
		public static System.IO.Stream GetEmbeddedFile(System.Reflection.Assembly assembly, string fileName)
		{
			string assemblyName;
			assemblyName = assembly.GetName().Name;
			return GetEmbeddedFile(assemblyName, fileName);
		}
		
		public static System.IO.Stream GetEmbeddedFile(Type type, string fileName)
		{
			string assemblyName;
			assemblyName = type.Assembly.GetName().Name;
			return GetEmbeddedFile(assemblyName, fileName);
		}

		public static void MoveSelectedListBoxItems(ListBox SourceList, ListBox DestinationList)
		{
			// Walking backwards keeps RemoveAt from shifting indices not yet visited. Selected
			// items therefore reach the destination in reverse order.
			for (int i = SourceList.Items.Count - 1; i >= 0; i--)
			{
				if (SourceList.GetSelected(i))
				{
					int result = DestinationList.Items.Add(SourceList.Items[i]);
					SourceList.Items.RemoveAt(i);
				}
			}
		}

		public static Color RandomColor( int SeedValue )
		{
			// The same seed always gives the same colour.
			Random RandomNumber = new Random(SeedValue);
			Color RandomColor = Color.FromArgb(RandomNumber.Next(0,255),RandomNumber.Next(0,255),
				RandomNumber.Next(0,255));
			return RandomColor;

		}

		#region Security Validation

		public static string ValidationKey()
		{
			return "YOUR-VALIDATION-KEY";
		}

		public static string ThirtyDayLicense()
		{
			return "YOUR-TRIAL-LICENSE-STRING";
		}

		/// <summary>
		/// Location of the file that contains the license,
		/// in the application data folder of the user.
		/// </summary>
		public static string LicenseKeyFile()
		{
			// Application.UserAppDataPath creates the per-user folder if it does not exist.
			return Application.UserAppDataPath + "/LicenseKeyFile.txt";
		}

		public static string LicenseServiceURL()
		{
			return "http://productlicense.example/TaskTracker/servicelicense.asmx";
		}

		#endregion
		#region Miscellaneous Functions

		
		/// <summary>
		/// Gets the Subject of a Email Address.
		/// </summary>
		public static string GetSubjectFromString(string emailString)
		{
			// A null or malformed input is logged and returns an empty string. Input with neither
			// '<' nor '@' is returned unchanged.
			string subject = string.Empty;
			try
			{
				//For the subject to be true, the emailAddress should contain email address and Subject.
				//This function assumes emailString is in the format:  Some Name <emailAddress>
				if (emailString.Contains("<"))
				{
					string[] names = emailString.Split(new char[] { '<' }, StringSplitOptions.RemoveEmptyEntries);
					for (int i = 0; i <= names.GetUpperBound(0); i++)
					{
						if (names[i].StartsWith(">"))
						{
							subject = names[i].Replace("<",string.Empty);
							break;
						}
					}
				}
				else if (emailString.Contains("@"))
				{
					string[] names = emailString.Split(new char[] { '@' }, StringSplitOptions.RemoveEmptyEntries);
					if (names.GetUpperBound(0) < 1) return subject;

					string[] subDomainNames = names[1].Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
					if (subDomainNames.GetUpperBound(0) < 1)
						return subject;
					else
						subject = subDomainNames[1]; //The value before the dot (.) is the SubDomain
				}
				else
					subject = emailString;
			}
			catch (Exception ex)
			{
				LogWriter.LogWriter.WriteErrorLogEntry(ex);
			}
			return subject;
		}
		#endregion

	}
}
