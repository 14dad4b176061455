/*
 * Sets up the bank-selection page on every load. Four of the bank radio buttons are disabled,
 * leaving sbi as the only enabled one. Then the last line of each of two issuer log files is
 * copied into the tooltip of that issuer's image. Each status loader catches and logs its own
 * errors, so a failure reading one log never stops the page or the other loader.
 */
namespace PaymentSolution
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using PaymentSolution.Utils;
    using System.Web.Services;

    public partial class Index : System.Web.UI.Page
    {
        /// <summary>
        /// There is no IsPostBack check, so the buttons are disabled and the tooltips are re-read
        /// on postbacks too.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            DisableTheOtherBanks();
            LoadIssuerServerStatus();
            LoadIssuer2ServerStatus();
        }

        [WebMethod]
        public static void DisableItem()
        {
            
        }

        /// <summary>
        /// Reads the last entry of the acquirer bank's log file for the day.
        /// </summary>
        public void LoadAcquirerServerStatus()
        {
            try
            {
                if (Directory.Exists(CommonFunctions.acquirerDir))
                {
                    if (File.Exists(CommonFunctions.acquirerLogFile))
                        {
                        var sLastTransactionStatus = File.ReadLines(CommonFunctions.acquirerLogFile).Last();
                        if (sLastTransactionStatus.Length > 0)
                        {
                        }
                    }
                    else
                    {
                        CommonFunctions.ErrorLog("Index.aspx.cs", "No Acquirer Log File exists for the day", "Log file does not exists");
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunctions.ErrorLog("Index.aspx.cs", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Reads the last entry of the issuer bank's log file for the day.
        /// </summary>
        public void LoadIssuerServerStatus()
        {
            try
            {
                // If the directory is missing, the method returns silently with no log entry. Only
                // a missing file inside an existing directory is reported through ErrorLog.
                if (Directory.Exists(CommonFunctions.issuerDir))
                {
                    if (File.Exists(CommonFunctions.issuerLogFile))
                    {
                        // ReadLines streams the file, so Last walks every line without holding the
                        // whole file in memory. An empty file makes Last throw
                        // InvalidOperationException, which the catch below logs.
                        var sLastTransactionStatus = File.ReadLines(CommonFunctions.issuerLogFile).Last();
                        // A blank last line leaves the tooltip with whatever value the markup gave
                        // it.
                        if (sLastTransactionStatus.Length > 0)
                        {
                            imgIssuerBank1.ToolTip = sLastTransactionStatus;
                        }
                    }
                    else
                    {
                        CommonFunctions.ErrorLog("Index.aspx.cs", "No Issuer Log File exists for the day", "Log file does not exists");
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunctions.ErrorLog("Index.aspx.cs", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Reads the last entry of the second issuer bank's log file for the day.
        /// </summary>
        public void LoadIssuer2ServerStatus()
        {
            try
            {
                // Mirrors LoadIssuerServerStatus with the second directory, log file and
                // imgIssuerBank2. Any change to one loader's rules should be matched in the other.
                if (Directory.Exists(CommonFunctions.issuerDir2))
                {
                    if (File.Exists(CommonFunctions.issuerLogFile2))
                    {
                        var sLastTransactionStatus = File.ReadLines(CommonFunctions.issuerLogFile2).Last();
                        if (sLastTransactionStatus.Length > 0)
                        {
                            imgIssuerBank2.ToolTip = sLastTransactionStatus;
                        }
                    }
                    else
                    {
                        CommonFunctions.ErrorLog("Index.aspx.cs", "No Issuer 2 Log File exists for the day", "Log file does not exists");
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunctions.ErrorLog("Index.aspx.cs", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Disable the other Banks
        /// </summary>
        public void DisableTheOtherBanks()
        {
            // Only these four buttons are disabled. The sbi radio button is not touched here, so
            // it stays selectable.
            ICICI.Disabled = true;
            Axis.Disabled = true;
            Kotak.Disabled = true;
            YES.Disabled = true;
        }
    }
}
