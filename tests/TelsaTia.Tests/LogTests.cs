using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using miroLio;
using Xunit;

namespace TelsaTia.Tests
{
    // The options dialog, the CSV and XML logs of each poll, and the zip backup of the XML logs.
    public class LogTests
    {
        static readonly string XML_LOG_PATH = Path.Combine(RunningProgram.TEMP_PATH, "XMLLog");
        /// <summary>
        /// CSV logs sit in a folder named after the polled host, here the StandIn address.
        /// </summary>
        static readonly string CSV_LOG_PATH = Path.Combine(RunningProgram.TEMP_PATH, "CSVLog", "127.0.0.1");

        // Opens the dialog from the LogOption button, sets the two boxes and leaves with OK or Cancel.
        static void ChooseLogs(RunningProgram a_Program, bool a_bXml, bool a_bCsv, bool a_bOk)
        {
            // option_button_Click returns only after the dialog closes, so a timer keeps ticking
            // until a visible OptionsForm exists, then sets both boxes and clicks OK or Cancel.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                OptionsForm options = Application.OpenForms.OfType<OptionsForm>().FirstOrDefault(f => f.Visible);
                if (options == null) return;
                timer.Stop();
                UI.Field<CheckBox>(options, "CheckBox_XMLWrite").Checked = a_bXml;
                UI.Field<CheckBox>(options, "CheckBox_CSVWrite").Checked = a_bCsv;
                UI.Field<Button>(options, a_bOk ? "Button_Ok" : "Button_Cancel").PerformClick();
            };
            timer.Start();
            UI.Call(a_Program.m_Form, "option_button_Click", null, EventArgs.Empty);
        }

        static int CsvRows()
        {
            // One header line is subtracted per file, and MemPool.csv is left out, so only poll
            // rows of the main logs are counted; a missing folder counts as zero.
            return Directory.Exists(CSV_LOG_PATH) ? Directory.GetFiles(CSV_LOG_PATH, "*.csv").Where(f => !f.EndsWith("MemPool.csv")).Sum(f => File.ReadAllLines(f).Length - 1) : 0;
        }

        static int XmlLogs()
        {
            return Directory.Exists(XML_LOG_PATH) ? Directory.GetFiles(XML_LOG_PATH, "*.xml").Length : 0;
        }

        [Fact]
        public void OptionsChoiceSwitchesTheLogsAndCancelKeepsIt()
        {
            ST_MANAGER_INFO stSaved = OptionsForm.m_stManagerInfo;
            try
            {
                using (StandIn standIn = new StandIn())
                using (RunningProgram program = new RunningProgram())
                {
                    ChooseLogs(program, true, false, true);
                    Assert.Equal("true", OptionsForm.m_stManagerInfo.m_strXMLWrite);
                    Assert.Equal("false", OptionsForm.m_stManagerInfo.m_strCSVWrite);
                    // Cancel keeps the earlier choice: after OK with XML only, a Cancel with CSV
                    // only leaves XML true and CSV false.
                    ChooseLogs(program, false, true, false);
                    Assert.Equal("true", OptionsForm.m_stManagerInfo.m_strXMLWrite);
                    Assert.Equal("false", OptionsForm.m_stManagerInfo.m_strCSVWrite);

                    program.Connect(standIn);
                    // Two or more XML logs appear while CSV stays at zero, so each log follows its
                    // own switch.
                    Assert.True(UI.Pump(() => XmlLogs() >= 2));
                    Assert.Equal(0, CsvRows());

                    ChooseLogs(program, false, true, true);
                    // The XML count is taken right after switching and compared after CSV rows
                    // appear; an unchanged count shows that XML writing stopped.
                    int nXmlLogs = XmlLogs();
                    Assert.True(UI.Pump(() => CsvRows() >= 2));
                    Assert.Equal(nXmlLogs, XmlLogs());
                }
            }
            finally
            {
                OptionsForm.m_stManagerInfo = stSaved;
            }
        }

        [Fact]
        public void EachPollWritesTheRawReportAndACsvRow()
        {
            ST_MANAGER_INFO stSaved = OptionsForm.m_stManagerInfo;
            try
            {
                OptionsForm.m_stManagerInfo.m_strXMLWrite = "true";
                OptionsForm.m_stManagerInfo.m_strCSVWrite = "true";
                using (StandIn standIn = new StandIn())
                using (RunningProgram program = new RunningProgram())
                {
                    program.Connect(standIn);
                    // The request is made after connecting so that a later polled report includes
                    // it.
                    standIn.Get("/a", "www.stub.local");
                    Assert.True(UI.Pump(() => CsvRows() >= 3));

                    string strXmlLog = Directory.GetFiles(XML_LOG_PATH).First();
                    // XML log names hold the host in brackets, the date and six digits.
                    Assert.Matches(@"^\[127\.0\.0\.1\]_\d{4}-\d\d-\d\d \d{6}\.xml$", Path.GetFileName(strXmlLog));
                    // Reports of the same second share a file, one line each.
                    XmlDocument report = new XmlDocument();
                    report.LoadXml(File.ReadLines(strXmlLog).First());
                    Assert.Equal("Host", report.DocumentElement.Name);
                    // The StandIn report holds two VirtualHost elements.
                    Assert.Equal(2, report.SelectNodes("/Host/VirtualHost").Count);

                    string strCsv = Directory.GetFiles(CSV_LOG_PATH, "*.csv").Single(f => !f.EndsWith("MemPool.csv"));
                    // CSV names have two digits after the date where XML names have six, so one
                    // CSV file gathers polls that XML splits across several files.
                    Assert.Matches(@"^\[127\.0\.0\.1\]_\d{4}-\d\d-\d\d \d\d\.csv$", Path.GetFileName(strCsv));
                    string[] arLines = File.ReadAllLines(strCsv);
                    Assert.StartsWith("Date,Time,Kernel,User,Idle,Client,", arLines[0]);
                    // Column 11 of the header is the 2xx count, the column the last assertion
                    // reads.
                    Assert.Equal("2xx", arLines[0].Split(',')[11]);
                    // The first column is the local date in yyyy-MM-dd form.
                    Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), arLines[1].Split(',')[0]);
                    // One of the rows counts the request above as a 2xx.
                    Assert.Contains(arLines.Skip(1), l => l.Split(',')[11] == "1");
                }
            }
            finally
            {
                OptionsForm.m_stManagerInfo = stSaved;
            }
        }

        [Fact]
        public void BackupZipsTheXmlLogsByHostAndDayAndDeletesThem()
        {
            // Deleting TEMP_PATH first keeps logs from other tests out of the groups.
            if (Directory.Exists(RunningProgram.TEMP_PATH)) Directory.Delete(RunningProgram.TEMP_PATH, true);
            Directory.CreateDirectory(XML_LOG_PATH);
            // Two names share a host and day, one has another day, and one has another host,
            // giving three zips.
            string[] arNames = { "[127.0.0.1]_2026-01-02 101010.xml", "[127.0.0.1]_2026-01-02 101011.xml", "[127.0.0.1]_2026-01-03 080000.xml", "[::1]_2026-01-02 101010.xml" };
            foreach (string strName in arNames) File.WriteAllText(Path.Combine(XML_LOG_PATH, strName), "<Host Name='" + strName + "' />");
            // notes.xml lacks the bracketed host prefix, so the job must leave it in place.
            File.WriteAllText(Path.Combine(XML_LOG_PATH, "notes.xml"), "<Notes />");

            // StartCompress returns true at once and the work completes later, so the pump waits
            // until only notes.xml is left.
            Assert.True(new CCompressJob().StartCompress());
            string strBackup = Path.Combine(RunningProgram.TEMP_PATH, "Backup");
            Assert.True(UI.Pump(() => XmlLogs() == 1));

            // Ordinal ordering keeps the expected order independent of culture.
            Assert.Equal(new[] { "[127.0.0.1]_2026-01-02.zip", "[127.0.0.1]_2026-01-03.zip", "[::1]_2026-01-02.zip" },
                Directory.GetFiles(strBackup).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            using (ZipFile zip = new ZipFile(Path.Combine(strBackup, "[127.0.0.1]_2026-01-02.zip")))
            {
                // Entries keep the original file names, and their content is unchanged.
                Assert.Equal(new[] { arNames[0], arNames[1] }, zip.Cast<ZipEntry>().Select(z => z.Name).OrderBy(n => n));
                using (StreamReader reader = new StreamReader(zip.GetInputStream(zip.GetEntry(arNames[1]))))
                    Assert.Equal("<Host Name='" + arNames[1] + "' />", reader.ReadToEnd());
            }
            Assert.True(File.Exists(Path.Combine(XML_LOG_PATH, "notes.xml")));
        }

        [Fact]
        public void BackupAddsToAnEarlierZipAndKeepsTheLogsOfAGroupItCouldNotZip()
        {
            if (Directory.Exists(RunningProgram.TEMP_PATH)) Directory.Delete(RunningProgram.TEMP_PATH, true);
            Directory.CreateDirectory(XML_LOG_PATH);
            string strBackup = Path.Combine(RunningProgram.TEMP_PATH, "Backup");
            // A folder where the zip of [::1] would go makes that group fail.
            Directory.CreateDirectory(Path.Combine(strBackup, "[::1]_2026-01-02.zip"));
            string[] arNames = { "[127.0.0.1]_2026-01-02 101010.xml", "[::1]_2026-01-02 101010.xml", "[127.0.0.1]_2026-01-02 111111.xml" };
            File.WriteAllText(Path.Combine(XML_LOG_PATH, arNames[0]), "<Host />");
            File.WriteAllText(Path.Combine(XML_LOG_PATH, arNames[1]), "<Host />");

            CCompressJob job = new CCompressJob();
            // DoCompress is invoked directly to run one pass synchronously, so its result can be
            // checked without pumping.
            UI.Call(job, "DoCompress", (object)null);
            Assert.Equal(new[] { arNames[1] }, Directory.GetFiles(XML_LOG_PATH).Select(Path.GetFileName));

            // A later run adds to the zip of the same host and day.
            File.WriteAllText(Path.Combine(XML_LOG_PATH, arNames[2]), "<Host />");
            UI.Call(job, "DoCompress", (object)null);
            using (ZipFile zip = new ZipFile(Path.Combine(strBackup, "[127.0.0.1]_2026-01-02.zip")))
                Assert.Equal(new[] { arNames[0], arNames[2] }, zip.Cast<ZipEntry>().Select(z => z.Name).OrderBy(n => n));
            // The [::1] log stays because its group fails again.
            Assert.Equal(new[] { arNames[1] }, Directory.GetFiles(XML_LOG_PATH).Select(Path.GetFileName));
        }
    }
}
