/*
 * Covers help display, error message boxes, the translation of exceptions, and sending reports
 * through WebSite.Send. A help-viewer stub and a Python receiver write to the log temp file, which
 * the tests poll. Message and send forms are handled by lambdas that read their labels and click
 * their buttons. Dispose kills any receiver still running and deletes the log, so each test starts
 * with a fresh empty file.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EVRILIX.ExceptionManagement;
using EVRILIX.Support;
using Xunit;
using Help = EVRILIX.Support.Help;

namespace EVRILIX.Tests
{
    public class SupportTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates the file empty, so a test that sends nothing finds an empty log.
        /// </summary>
        readonly string log = Path.GetTempFileName();
        Process receiver;

        public void Dispose()
        {
            // Kills the receiver only if it was started and is still running.
            if (receiver != null && !receiver.HasExited)
                receiver.Kill();
            File.Delete(log);
        }

        static string MessageOf(Action show)
        {
            string text = null;
            UI.OnDialog("frmMessageBox", box =>
            {
                // Joins the label text, the window title and whether an icon is shown, using "|".
                // For example an error box gives "text|title|True".
                text = UI.Get<Label>(box, "lblText").Text + "|" + box.Text + "|" + (UI.Get<PictureBox>(box, "picIcon").Image != null);
                // Clicking btn2 closes the box, so show() returns and text has been set.
                UI.Click(box, "btn2");
            });
            show();
            return text;
        }

        static string[] Lines(string path, int count)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            string[] lines = new string[0];
            // Polls every 100 ms for up to 10 s until count non-empty lines exist. On timeout it
            // returns what it has, so the assertion fails on the content instead of hanging.
            while (lines.Length < count && DateTime.Now < end)
            {
                Thread.Sleep(100);
                lines = File.ReadAllLines(path).Where(l => l.Length > 0).ToArray();
            }
            return lines;
        }

        [Fact]
        public void ShowHelpOpensTheViewerOnTheFileAndTopic()
        {
            string help = Path.Combine(Path.GetTempPath(), "guide.chm");
            File.WriteAllText(help, "");
            // MONO_HELP_VIEWER points the help call at the stub. The stub logs the file and the
            // topic, separated by a tab.
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", Path.Combine(UI.Stubs, "help-viewer"));
            Environment.SetEnvironmentVariable("HELP_VIEWER_LOG", log);
            Help.HelpPath = help;

            Help.ShowHelp(null, "intro.htm");

            // The logged topic gains a leading slash: intro.htm becomes /intro.htm.
            Assert.Equal(new[] { help + "\t/intro.htm" }, Lines(log, 1));
            File.Delete(help);
        }

        [Fact]
        public void AMissingHelpFileIsReportedInPersian()
        {
            Help.HelpPath = "/nonexistent/guide.chm";

            // A missing help file shows a box whose title is one space and which has no icon. Both
            // the topic call and the index call show it.
            Assert.Equal("فايل راهنما وجود ندارد| |False", MessageOf(() => Help.ShowHelp(null, "intro.htm")));
            Assert.Equal("فايل راهنما وجود ندارد| |False", MessageOf(() => Help.ShowHelpIndex(null)));
        }

        [Fact]
        public void ExceptionManagerShowsTheTranslatedMessageWithTheErrorIcon()
        {
            Assert.Equal("فايل يا پوشه مورد نظر پيدا نشد|خطا|True", MessageOf(() => ExceptionManager.Show(new FileNotFoundException("x.txt"))));
            // A FileNotFoundException is replaced by a Persian text. An IOException keeps its own
            // message. Both boxes show the error title and an icon.
            Assert.Equal("disk full|خطا|True", MessageOf(() => ExceptionManager.Show(new IOException("disk full"))));
        }

        [Fact]
        public void ExceptionTranslatorGivesPersianForTheKnownKindsAndTheInnerMessage()
        {
            SqlException database = null;
            try
            {
                // Nothing is expected on port 1, so Open should fail and give a real SqlException
                // to translate.
                new SqlConnection("Data Source=localhost,1;User ID=a;Password=b;Connect Timeout=2").Open();
            }
            catch (SqlException e)
            {
                database = e;
            }

            Assert.Equal("خطا در ارتباط با بانك اطلاعاتي", ExceptionTranslator.GetDescription(database)[0]);
            Assert.Equal("اجازه دسترسي وجود ندارد", ExceptionTranslator.GetDescription(new UnauthorizedAccessException())[0]);
            Assert.Equal("فايل يا پوشه مورد نظر پيدا نشد", ExceptionTranslator.GetDescription(new DirectoryNotFoundException())[0]);
            // An exception of an unlisted kind keeps its own message, and the second element is
            // empty.
            Assert.Equal(new[] { "outer", "" }, ExceptionTranslator.GetDescription(new InvalidOperationException("outer")));
            // The second element carries the inner exception's message, ended by CRLF.
            Assert.Equal("Inner Message : inner\r\n", ExceptionTranslator.GetDescription(new Exception("outer", new Exception("inner")))[1]);
        }

        static int FreePort()
        {
            // Port 0 lets the system choose a free port. The listener is stopped at once so the
            // receiver can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        void StartReceiver(int port)
        {
            // The receiver gets the port and the log path as its arguments.
            receiver = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(UI.Stubs, "report-receiver.py") + "\" " + port + " \"" + log + "\"") { UseShellExecute = false });
            DateTime end = DateTime.Now.AddSeconds(10);
            while (DateTime.Now < end)
            {
                try
                {
                    // Returns as soon as a connection is accepted, so Send does not race the
                    // receiver's start. After 10 s it returns anyway.
                    using (new TcpClient("127.0.0.1", port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        static bool Shows(Form form, string text) => UI.Get<Label>(form, "lblMessage").Text == text;

        const string Sent = "اطلاعات با موفقيت ارسال شد.";
        const string Failed = "بعلت عدم دسترسي به اينترنت ارسال اطلاعات ميسر نشد!";

        static int UseReceiverOnAFreePort()
        {
            int port = FreePort();
            // Points the report address at the chosen port. The three IDs set here are checked in
            // the received report.
            WebSite.SendURL = "http://127.0.0.1:" + port + "/Send.aspx";
            WebSite.ApplicationID = "APP-1";
            WebSite.SoftwareID = "SW-2";
            WebSite.RegInfo = "REG-3";
            return port;
        }

        [Fact]
        public void SendDeliversTheReportAndReturnsTrue()
        {
            StartReceiver(UseReceiverOnAFreePort());
            string button = null;
            UI.OnDialog("SendForm", form =>
            {
                button = UI.Get<Button>(form, "btnStop").Text;
                UI.Click(form, "btnStop");
            }, form => Shows(form, Sent));

            Assert.True(WebSite.Send("ERR-17", "گزارش خطا: چاپگر پيدا نشد"));

            Assert.Equal("بازگشت", button);
            // Exactly one report line must arrive. It carries the item ID, the three IDs, the
            // machine name and the body as JSON fields.
            string report = Lines(log, 1).Single();
            Assert.Contains("\"ItemID\": \"ERR-17\"", report);
            Assert.Contains("\"ApplicationID\": \"APP-1\"", report);
            Assert.Contains("\"SoftwareID\": \"SW-2\"", report);
            Assert.Contains("\"RegInfo\": \"REG-3\"", report);
            Assert.Contains("\"ComputerName\": \"" + Environment.MachineName + "\"", report);
            Assert.Contains("\"body\": \"گزارش خطا: چاپگر پيدا نشد\"", report);
        }

        [Fact]
        public void ARetryOnceTheReceiverIsUpDeliversTheReport()
        {
            // The receiver is not started yet, so the first attempt fails with the Failed message.
            int port = UseReceiverOnAFreePort();
            bool retryEnabled = false;
            UI.OnDialog("SendForm", form =>
            {
                retryEnabled = UI.Get<Button>(form, "btnRetry").Enabled;
                // The receiver is started before btnRetry is clicked, so the retry can reach it.
                // The nested lambda clicks btnStop on the success form.
                StartReceiver(port);
                UI.OnDialog("SendForm", again => UI.Click(again, "btnStop"), again => Shows(again, Sent));
                UI.Click(form, "btnRetry");
            }, form => Shows(form, Failed));

            Assert.True(WebSite.Send("ERR-18", "دوباره"));

            Assert.True(retryEnabled);
            Assert.Contains("\"ItemID\": \"ERR-18\"", Lines(log, 1).Single());
        }

        [Fact]
        public void StopBeforeSuccessReturnsFalse()
        {
            UseReceiverOnAFreePort();
            // No receiver is ever started, so the form shows Failed. Stopping there makes Send
            // return false and leaves the log empty.
            UI.OnDialog("SendForm", form => UI.Click(form, "btnStop"), form => Shows(form, Failed));

            Assert.False(WebSite.Send("ERR-19", "هرگز"));
            Assert.Empty(File.ReadAllText(log));
        }

        [Fact]
        public void ClosingByTheCloseBoxAfterAFailureEndsTheWorker()
        {
            UseReceiverOnAFreePort();
            Form sender = null;
            UI.OnDialog("SendForm", form =>
            {
                sender = form;
                form.Close();
            }, form => Shows(form, Failed));

            Assert.False(WebSite.Send("ERR-20", "بسته"));
            // Reads the form's private thread field. It must have ended by the time Send returns
            // after the form was closed by Close.
            var worker = (Thread)sender.GetType().GetField("thread", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(sender);
            Assert.False(worker.IsAlive);
        }
    }
}
