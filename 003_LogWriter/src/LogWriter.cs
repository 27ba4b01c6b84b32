using System;
using System.IO;

namespace LogWriter
{
    /// <summary>
    /// Not synchronized; concurrent writes to the same file can fail to open and be dropped.
    /// </summary>
    public static class LogWriter
    {
        private static string mLogFilePath = "";                 // log file directory
        private const string ACTION_LOG_FILE_NAME = "Action.log"; // the general log file name
        private const string ERROR_LOG_FILE_NAME = "Error.log";   // the error log file name
        private const string DateTimeFormatString = "MM/dd/yyyy HH:mm:ss:fff";

        /// <summary>
        /// Set Log File Path
        /// </summary>
        /// <param name="LogFilePath"> the Log File Path</param>
        public static void SetLogPath(string LogFilePath)
        {
            // A directory that does not exist is ignored and the previous path stays in effect.
            if (Directory.Exists(LogFilePath))
            {
                mLogFilePath = LogFilePath;
            }
        }

        /// <summary>
        /// Write General Log Entry
        /// </summary>
        /// <param name="LogEntry"> the Log Entry</param>
        public static void WriteActionLogEntry(string LogEntry)
        {
            //get special folder
            string SpecialFolderPath = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            // The directory is checked again on each write because it may have been removed after
            // SetLogPath.
            if (!string.IsNullOrEmpty(mLogFilePath) && Directory.Exists(mLogFilePath))
            {
                SpecialFolderPath = mLogFilePath;
            }

            StreamWriter sw = GetLogFileStreamWriter(SpecialFolderPath + "\\" + ACTION_LOG_FILE_NAME);
            if (sw == null)
            {
                return;
            }
            string sEntry = DateTime.Now.ToString(DateTimeFormatString) + ": " + LogEntry;
            sw.WriteLine(sEntry);
            sw.Close();
        }

        /// <summary>
        /// Write Error Log Entry
        /// </summary>
        /// <param name="ErrorLogEntry"> the Error Log Entry</param>
        public static void WriteErrorLogEntry(Exception ErrorLogEntry)
        {
            //get special folder
            string SpecialFolderPath = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            if (!string.IsNullOrEmpty(mLogFilePath) && Directory.Exists(mLogFilePath))
            {
                SpecialFolderPath = mLogFilePath;
            }

            StreamWriter sw = GetLogFileStreamWriter(SpecialFolderPath + "\\" + ERROR_LOG_FILE_NAME);
            if (sw == null)
            {
                return;
            }
            // Only the innermost exception is written; outer wrapper messages and stacks are lost.
            // A null argument throws here; the file is closed all the same.
            try
            {
                string sEntry = DateTime.Now.ToString(DateTimeFormatString) + Environment.NewLine + ErrorLogEntry.GetBaseException().ToString();
                sw.WriteLine(sEntry);
            }
            finally
            {
                sw.Close();
            }
        }

        /// <summary>
        /// Get Log File Stream Writer
        /// </summary>
        /// <param name="LogFileName"> the Log File Name</param>
        private static StreamWriter GetLogFileStreamWriter(string LogFileName)
        {
            StreamWriter sw = null;
            try
            {
                if (File.Exists(LogFileName))
                {
                    FileInfo LogFile = new FileInfo(LogFileName);
                    // Rotation is checked before this write, so a file can grow past 4096 bytes by
                    // the current entry; the copy happens on the next call.
                    if (LogFile.Length >= 4096)
                    {
                        String newname;
                        DateTime d = DateTime.Now;
                        string datestring = d.ToString(DateTimeFormatString);
                        // Slashes and colons are not allowed in Windows file names, so the
                        // timestamp is made path-safe.
                        datestring = datestring.Replace("/", "_");
                        datestring = datestring.Replace(":", "_");
                        int i = 1;
                        newname = LogFileName + "_" + datestring + "_" + i;
                        // Several rotations within the same millisecond get distinct suffixes,
                        // e.g. Action.log_01_02_2024_13_05_07_123_1 then _2.
                        while (File.Exists(newname))
                        {
                            i++;
                            newname = LogFileName + "_" + datestring + "_" + i;
                        }
                        File.Copy(LogFileName, newname);
                        // The fresh file after rotation gets no OS or processor header; only a
                        // missing file does.
                        sw = File.CreateText(LogFileName);
                    }
                    else
                    {
                        sw = File.AppendText(LogFileName);
                    }
                }
                else
                {
                    sw = File.CreateText(LogFileName);
                    string sEntry = "OS Version: " + Environment.OSVersion.ToString();
                    sw.WriteLine(sEntry);
                    sEntry = "Processor Count: " + Environment.ProcessorCount.ToString();
                    sw.WriteLine(sEntry);
                }
            }
            catch (Exception)
            {
            }
            return sw;
        }
    }
}
