/*
 * These tests drive the payment site end to end. They fetch the running Index.aspx over HTTP and
 * inspect its tags, and they call the CommonFunctions logging methods directly and read the files
 * back. Each test deletes or overwrites the log files it checks before acting, so no result
 * depends on an earlier run.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using PaymentSolution.Utils;
using Xunit;

// The tests share the log directories with the running site (see test.sh).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PaymentSolution.Tests
{
    public class PaymentSolutionTests
    {
        static string GetIndexPage()
        {
            using (var client = new WebClient())
                return client.DownloadString("http://127.0.0.1:8080/Index.aspx");
        }

        /// <summary>
        /// Returns the first opening tag whose id attribute, in double quotes and after a space,
        /// equals id exactly, or an empty string when none matches.
        /// </summary>
        static string Tag(string html, string id)
        {
            return Regex.Match(html, "<[^>]* id=\"" + id + "\"[^>]*>").Value;
        }

        [Fact]
        public void IndexPageLetsOnlySbiBeChosenAndLogsTheMissingIssuer2Log()
        {
            // Removing the issuer 2 log sends the page down its missing-file path, and clearing
            // the error log leaves only this request's entries to search.
            File.Delete(CommonFunctions.issuerLogFile2);
            File.Delete(CommonFunctions.errorLogFile);

            var html = GetIndexPage();

            Assert.DoesNotContain("disabled", Tag(html, "sbi"));
            foreach (var bank in new[] { "ICICI", "Axis", "Kotak", "YES" })
                Assert.Contains("disabled=\"disabled\"", Tag(html, bank));
            // Contains over the array of lines needs one whole line to equal the text, not just
            // include it.
            Assert.Contains("Error Message: No Issuer 2 Log File exists for the day", File.ReadAllLines(CommonFunctions.errorLogFile));
        }

        [Fact]
        public void IndexPageShowsEachIssuerServersLastStatusOnItsImage()
        {
            File.Delete(CommonFunctions.issuerLogFile);
            File.Delete(CommonFunctions.issuerLogFile2);
            // "down" is written before "Issuer 1 is up", so the title check passes only if the
            // page shows the last status rather than the first.
            CommonFunctions.IssuerServerLogs("down");
            CommonFunctions.IssuerServerLogs("Issuer 1 is up");
            CommonFunctions.IssuerServer2Logs("Issuer 2 is slow");

            var html = GetIndexPage();

            Assert.Contains("title=\"Issuer 1 is up\"", Tag(html, "imgIssuerBank1"));
            Assert.Contains("title=\"Issuer 2 is slow\"", Tag(html, "imgIssuerBank2"));
        }

        [Fact]
        public void IndexPageLogsTheErrorOfAnEmptyIssuerLogAndStillRenders()
        {
            // The issuer log is written empty rather than deleted, so the page reads a file that
            // holds no lines.
            File.WriteAllText(CommonFunctions.issuerLogFile, "");
            File.Delete(CommonFunctions.errorLogFile);
            // The expected text comes from calling Last on an empty array here, so it matches the
            // runtime's own wording.
            var message = Assert.Throws<InvalidOperationException>(() => new string[0].Last()).Message;

            var html = GetIndexPage();

            Assert.Contains("id=\"form1\"", html);
            Assert.DoesNotContain("title=", Tag(html, "imgIssuerBank1"));
            Assert.Contains("Error Message: " + message, File.ReadAllLines(CommonFunctions.errorLogFile));
        }

        [Fact]
        public void BankServerStatusLogsWriteTheirHeaderOnceAndEachItsOwnFile()
        {
            var logs = new[]
            {
                Tuple.Create<Action<string>, string, string>(CommonFunctions.AcquirerServerLogs, CommonFunctions.acquirerLogFile, "Acquirer Bank Server Status Begins as on: "),
                Tuple.Create<Action<string>, string, string>(CommonFunctions.IssuerServerLogs, CommonFunctions.issuerLogFile, "Issuer Bank Server Status Begins as on: "),
                Tuple.Create<Action<string>, string, string>(CommonFunctions.IssuerServer2Logs, CommonFunctions.issuerLogFile2, "Issuer Bank Server 2 Status Begins as on: "),
            };
            foreach (var log in logs)
                File.Delete(log.Item2);

            foreach (var log in logs)
            {
                // Each logger is called twice, so a header written on every call would show up as
                // extra lines.
                log.Item1("first " + log.Item3);
                log.Item1("second " + log.Item3);
            }

            foreach (var log in logs)
            {
                var lines = File.ReadAllLines(log.Item2);
                // Four lines are the header, one more line, then the two entries.
                Assert.Equal(4, lines.Length);
                Assert.StartsWith(log.Item3, lines[0]);
                Assert.Equal(new[] { "first " + log.Item3, "second " + log.Item3 }, lines.Skip(2));
            }
        }

        [Fact]
        public void ErrorLogWritesTheCreationHeaderOnlyWithTheFirstEntry()
        {
            File.Delete(CommonFunctions.errorLogFile);

            CommonFunctions.ErrorLog("Page1", "Message1", "Trace1");
            CommonFunctions.ErrorLog("Page2", "Message2", "Trace2");

            var lines = File.ReadAllLines(CommonFunctions.errorLogFile);
            // Two header lines plus four per entry gives 2 + 4 × 2 = 10; the second entry fills
            // indexes 6 to 9, so Skip(7) drops its first line.
            Assert.Equal(10, lines.Length);
            Assert.StartsWith("Error Log file created on: ", lines[0]);
            Assert.Equal(new[] { "Error Page   : Page2", "Error Message: Message2", "Error Message: Trace2" }, lines.Skip(7));
        }

        [Fact]
        public void ErrorLogKeepsEveryEntryOfConcurrentCallers()
        {
            File.Delete(CommonFunctions.errorLogFile);

            // Runs 200 calls with up to eight at once, so the writes overlap.
            Parallel.For(0, 200, new ParallelOptions { MaxDegreeOfParallelism = 8 }, i => CommonFunctions.ErrorLog("Page", "Message" + i, "Trace"));

            var lines = File.ReadAllLines(CommonFunctions.errorLogFile);
            // A dropped entry or a repeated header would change this count of 802.
            Assert.Equal(2 + 4 * 200, lines.Length);
            Assert.Single(lines, line => line.StartsWith("Error Log file created on: "));
        }
    }
}
