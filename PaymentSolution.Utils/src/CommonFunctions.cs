/*
 * Reads log directories and API addresses from the application settings once, when the class is
 * first used, and writes plain-text log files with one file per day for an acquirer server, two
 * issuer servers and errors. Each writer first checks that its directory exists and silently does
 * nothing if it does not, so CreateRootAndSubDirectoryDirectory should run before any logging. If
 * the day's file is missing, the writer creates it with a header; otherwise it appends. Directory
 * settings are joined to file names by plain concatenation, so each needs a trailing separator.
 */
using System;
using System.Configuration;
using System.IO;

namespace PaymentSolution.Utils
{
    public static class CommonFunctions
    {
        /// <summary>
        /// A missing key gives null here, and Directory.Exists returns false for null, so the
        /// matching logger then writes nothing. Without a trailing separator, "C:\Logs\Acq" would
        /// give "C:\Logs\Acq2024-01-05__AcquirerServerLog.txt" inside C:\Logs.
        /// </summary>
        public static readonly string acquirerDir = ConfigurationManager.AppSettings["AcquirerBankDir"];
        public static readonly string issuerDir = ConfigurationManager.AppSettings["IssuerBankDir"];
        public static readonly string issuerDir2 = ConfigurationManager.AppSettings["IssuerBankDir2"];
        public static readonly string errorDir = ConfigurationManager.AppSettings["ErrorLogDir"];
        /// <summary>
        /// File names are taken from the current date on each use, so a process that runs past
        /// midnight moves on to the new day's file. With a directory of "C:\Logs\Acq\" the
        /// result is "C:\Logs\Acq\2024-01-05__AcquirerServerLog.txt".
        /// </summary>
        public static string acquirerLogFile => acquirerDir + String.Format("{0:yyyy-MM-dd}__{1}", DateTime.Now, "AcquirerServerLog.txt");
        public static string issuerLogFile => issuerDir + String.Format("{0:yyyy-MM-dd}__{1}", DateTime.Now, "IssuerServerLog.txt");
        /// <summary>
        /// Uses the same file name as issuerLogFile, so the two issuer directories must differ or
        /// both servers would write to one file.
        /// </summary>
        public static string issuerLogFile2 => issuerDir2 + String.Format("{0:yyyy-MM-dd}__{1}", DateTime.Now, "IssuerServerLog.txt");
        /// <summary>
        /// Follows the same per-day naming as the server logs, under the error directory.
        /// </summary>
        public static string errorLogFile => errorDir + String.Format("{0:yyyy-MM-dd}__{1}", DateTime.Now, "ErrorLog.txt");

        //API Addresses
        public static readonly string acquirerAPI = ConfigurationManager.AppSettings["AcquirerBankAPI"];
        public static readonly string issuerAPI = ConfigurationManager.AppSettings["IssuerBankAPI"];
        public static readonly string issuerAPI2 = ConfigurationManager.AppSettings["IssuerBankAPI2"];

        /// <summary>
        /// Used only to create the root folder; the log directories are configured separately and
        /// need not lie beneath it.
        /// </summary>
        private static readonly string rootDir = ConfigurationManager.AppSettings["RootDirctory"];
        /// <summary>
        /// Creates only the directories that are missing. Directory.CreateDirectory also creates
        /// any missing parent folders, so a log directory outside the root still works.
        /// </summary>
        public static void CreateRootAndSubDirectoryDirectory()
        {
            if (!Directory.Exists(rootDir))
                Directory.CreateDirectory(rootDir);

            if (!Directory.Exists(acquirerDir))
                Directory.CreateDirectory(acquirerDir);

            if (!Directory.Exists(issuerDir))
                Directory.CreateDirectory(issuerDir);

            if (!Directory.Exists(issuerDir2))
                Directory.CreateDirectory(issuerDir2);

            if (!Directory.Exists(errorDir))
                Directory.CreateDirectory(errorDir);
        }

        /// <summary>
        /// Writes one status line to today's acquirer log, adding the header only when the file
        /// does not yet exist.
        /// </summary>
        public static void AcquirerServerLogs(string status)
        {
            if (Directory.Exists(acquirerDir))
            {
                if (!File.Exists(acquirerLogFile))
                {
                    using (StreamWriter file = File.CreateText(acquirerLogFile))
                    {
                        // The header's timestamp uses local time, the same clock that names the
                        // file.
                        file.WriteLine("Acquirer Bank Server Status Begins as on: {0}", DateTime.Now.ToString());
                        file.WriteLine("--------------------------------------------------------");
                        file.WriteLine(status);
                    }
                }
                else
                {
                    // AppendText adds to the end of the file, so earlier lines are kept.
                    using (StreamWriter file = File.AppendText(acquirerLogFile))
                    {
                        file.WriteLine(status);
                    }
                }
            }
        }

        /// <summary>
        /// Works like AcquirerServerLogs, using the first issuer directory and file.
        /// </summary>
        public static void IssuerServerLogs(string status)
        {
            if (Directory.Exists(issuerDir))
            {
                if (!File.Exists(issuerLogFile))
                {
                    using (StreamWriter file = File.CreateText(issuerLogFile))
                    {
                        file.WriteLine("Issuer Bank Server Status Begins as on: {0}", DateTime.Now.ToString());
                        file.WriteLine("------------------------------------------------------------");
                        file.WriteLine(status);
                    }
                }
                else
                {
                    using (StreamWriter file = File.AppendText(issuerLogFile))
                    {
                        file.WriteLine(status);
                    }
                }
            }
        }

        /// <summary>
        /// Works like AcquirerServerLogs, using the second issuer directory and its own header
        /// text.
        /// </summary>
        public static void IssuerServer2Logs(string status)
        {
            if (Directory.Exists(issuerDir2))
            {
                if (!File.Exists(issuerLogFile2))
                {
                    using (StreamWriter file = File.CreateText(issuerLogFile2))
                    {
                        file.WriteLine("Issuer Bank Server 2 Status Begins as on: {0}", DateTime.Now.ToString());
                        file.WriteLine("------------------------------------------------------------");
                        file.WriteLine(status);
                    }
                }
                else
                {
                    using (StreamWriter file = File.AppendText(issuerLogFile2))
                    {
                        file.WriteLine(status);
                    }
                }
            }
        }
        /// <summary>
        /// Held only by ErrorLog; the three server loggers write without a lock.
        /// </summary>
        private static readonly object errorLogLock = new object();
        /// <summary>
        /// Writes four labelled lines for each error, one line per argument, plus the time of the
        /// call.
        /// </summary>
        public static void ErrorLog(string ErrorPage, string ErrorMessage, string ErrorStackTrace)
        {
            // Concurrent requests write one at a time, so none meets the file in use or
            // overwrites an entry.
            lock (errorLogLock)
            if (Directory.Exists(errorDir))
            {
                // An existing file for today gets the entry appended with no new header.
                if (File.Exists(errorLogFile))
                {
                    using (StreamWriter file = File.AppendText(errorLogFile))
                    {
                        // Entries use UTC, but the file name and the creation header use local
                        // time, so an entry near midnight can carry a date that differs from its
                        // file's date.
                        file.WriteLine("Issue On     : {0}", DateTime.UtcNow.ToString());
                        file.WriteLine("Error Page   : {0}", ErrorPage.ToString());
                        file.WriteLine("Error Message: {0}", ErrorMessage.ToString());
                        file.WriteLine("Error Message: {0}", ErrorStackTrace.ToString());
                    }
                }
                else if (!File.Exists(errorLogFile))
                {
                    // The first error of the day creates the file and writes the header before the
                    // entry.
                    using (StreamWriter file = File.CreateText(errorLogFile))
                    {
                        file.WriteLine("Error Log file created on: {0}", DateTime.Now.ToString());
                        file.WriteLine("---------------------------------------------");
                        file.WriteLine("Issue On     : {0}", DateTime.UtcNow.ToString());
                        file.WriteLine("Error Page   : {0}", ErrorPage.ToString());
                        file.WriteLine("Error Message: {0}", ErrorMessage.ToString());
                        file.WriteLine("Error Message: {0}", ErrorStackTrace.ToString());
                    }
                }
            }
        }
    }
}
