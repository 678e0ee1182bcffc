/*
 * Checks that the two view menus of the server tree make the browser open a URL on the StandIn
 * port: server.xml for a host, and bypass.txt with a vhost query for a virtual host. An
 * IExplore.exe shell script is put in a fresh temporary directory placed first on PATH. It runs
 * stubs/IExplore.exe and appends that program's output to out.txt, so the test can read back each
 * launch. PATH is restored and the directory deleted in finally, even when an assertion fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TelsaTia.Tests
{
    // "server.xml 보기" and "bypass.txt 보기" open the stand-in's files in the browser stand-in (stubs/IExplore.exe).
    public class ConfigViewTests
    {
        [Fact]
        public void MenusOpenTheHostAndVirtualHostFilesInTheBrowser()
        {
            // An IExplore.exe first on PATH that hands on to the stand-in of stubs/ and keeps what it printed.
            string strBin = Path.Combine(Path.GetTempPath(), "telsatia-browser-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strBin);
            string strOut = Path.Combine(strBin, "out.txt");
            // The repository root is taken as five levels above the test output directory, so this
            // path breaks if the build output folder depth changes.
            string strStub = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", "IExplore.exe"));
            // The script appends with >>, so every launch lands in the one out.txt file, which the
            // count of IExplore.exe lines at the end relies on.
            File.WriteAllText(Path.Combine(strBin, "IExplore.exe"), "#!/bin/sh\n\"" + strStub + "\" \"$@\" >> \"" + strOut + "\"\n");
            // The script needs the execute bit to be found on PATH; together with the ':'
            // separator below, this setup assumes a Unix shell.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(strBin, "IExplore.exe")).WaitForExit();
            string strPath = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", strBin + ":" + strPath);
            try
            {
                using (StandIn standIn = new StandIn())
                using (RunningProgram program = new RunningProgram())
                {
                    // The address-less server is selected when View XML is first invoked; the
                    // final count of two launches shows that this call opened no browser.
                    TreeNode tnNoAddress = program.Add("OnCtxMenu_AddServer", program.m_ServerList.GetRootNode());
                    program.Menu("OnCtxMenu_View_XML", UI.Field<ToolStripMenuItem>(program.m_ServerList, "ctxMenuItem_view_XML_Server"));

                    TreeNode tnHost = program.Connect(standIn);
                    program.Tree.SelectedNode = tnHost;
                    program.Menu("OnCtxMenu_View_XML", UI.Field<ToolStripMenuItem>(program.m_ServerList, "ctxMenuItem_view_XML_Server"));
                    Assert.True(UI.Pump(() => File.Exists(strOut) && File.ReadAllText(strOut).Contains("</Server>")));
                    // StartsWith holds only because the address-less call above wrote nothing,
                    // leaving the server.xml launch as the first line.
                    Assert.StartsWith(string.Format("IExplore.exe http://127.0.0.1:{0}/conf/server.xml\n", standIn.m_nPort), File.ReadAllText(strOut));

                    program.Tree.SelectedNode = tnHost.Nodes.Cast<TreeNode>().Single(n => n.Text == "www.stub.local");
                    program.Menu("OnCtxMenu_View_TXT", UI.Field<ToolStripMenuItem>(program.m_ServerList, "ctxMenuItem_view_TXT_ByPass"));
                    Assert.True(UI.Pump(() => File.ReadAllText(strOut).Contains("# bypass rules of www.stub.local")));
                    Assert.Contains(string.Format("IExplore.exe http://127.0.0.1:{0}/conf/bypass.txt?vhost=www.stub.local\n", standIn.m_nPort), File.ReadAllText(strOut));
                    // Two launches in total: one for server.xml and one for bypass.txt.
                    Assert.Equal(2, File.ReadAllLines(strOut).Count(l => l.StartsWith("IExplore.exe ")));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", strPath);
                Directory.Delete(strBin, true);
            }
        }
    }
}
