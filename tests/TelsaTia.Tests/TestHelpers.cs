using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using miroLio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelsaTia.Tests
{
    // Starts the stand-in cache server of stubs/ on a free loopback port, as the README does.
    public sealed class StandIn : IDisposable
    {
        private readonly Process m_Process;
        public readonly int m_nPort;

        public StandIn()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            m_nPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string strExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CacheServerStub.exe");
            m_Process = Process.Start(new ProcessStartInfo("mono", "\"" + strExe + "\" " + m_nPort) { UseShellExecute = false, RedirectStandardOutput = true });
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", m_nPort)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new TimeoutException("stand-in did not start");
        }

        public string Get(string a_strPath, string a_strHost = null)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + m_nPort + a_strPath);
            if (a_strHost != null) request.Host = a_strHost;
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }

        public void Dispose()
        {
            if (!m_Process.HasExited) m_Process.Kill();
            m_Process.WaitForExit();
        }
    }

    // The program from its start, as Program.Main builds it, on a fresh Temp folder unless told to keep it.
    public sealed class RunningProgram : IDisposable
    {
        public static readonly string TEMP_PATH = Path.Combine(Application.StartupPath, "Temp");
        public readonly MainForm m_Form;
        public readonly ServerListForm m_ServerList;
        public readonly SummaryForm m_Summary;
        public readonly CWineCacheDataModel m_Model;

        public RunningProgram(bool a_bKeepTemp = false)
        {
            if (!a_bKeepTemp && Directory.Exists(TEMP_PATH)) Directory.Delete(TEMP_PATH, true);
            UI.InitializeQueueOnce();
            m_Form = new MainForm();
            m_Form.Show();
            m_ServerList = UI.Field<ServerListForm>(m_Form, "m_ServerListForm");
            m_Summary = UI.Field<SummaryForm>(m_Form, "m_SummaryForm");
            m_Model = UI.Field<CWineCacheDataModel>(m_Form, "m_WineCacheDataModel");
        }

        public TreeView Tree { get { return m_ServerList.TreeView_Host; } }

        public void Menu(string a_strHandler, object a_objSender = null)
        {
            UI.Call(m_ServerList, a_strHandler, a_objSender, EventArgs.Empty);
        }

        // Right-click a node and choose "서버 추가" or "폴더 추가"; the label edit that follows is left as it is.
        public TreeNode Add(string a_strHandler, TreeNode a_tnParent)
        {
            Tree.SelectedNode = a_tnParent;
            Menu(a_strHandler);
            Tree.SelectedNode.EndEdit(true);
            return Tree.SelectedNode;
        }

        // Types a value into the property grid row of that label, as the grid reports it to MainForm.
        public void EditGrid(string a_strLabel, string a_strValue)
        {
            PropertyGrid grid = UI.Field<PropertyGrid>(m_Form, "propertyGrid");
            GridItem item = grid.SelectedGridItem;
            while (item.Parent != null) item = item.Parent;
            item = Find(item, a_strLabel);
            object objOld = item.Value;
            item.PropertyDescriptor.SetValue(grid.SelectedObject, a_strValue);
            m_Form.OnPropertyValueChanged(grid, new PropertyValueChangedEventArgs(item, objOld));
        }

        static GridItem Find(GridItem a_Item, string a_strLabel)
        {
            if (a_Item.Label == a_strLabel) return a_Item;
            foreach (GridItem child in a_Item.GridItems)
            {
                GridItem found = Find(child, a_strLabel);
                if (found != null) return found;
            }
            return null;
        }

        // Adds a server for the stand-in, connects it from the tree menu and waits for its virtual hosts.
        public TreeNode Connect(StandIn a_StandIn)
        {
            TreeNode tnHost = Add("OnCtxMenu_AddServer", m_ServerList.GetRootNode());
            EditGrid("IP", "127.0.0.1");
            EditGrid("Port", a_StandIn.m_nPort.ToString());
            Tree.SelectedNode = tnHost;
            Menu("OnCtxMenu_Connect");
            Assert.True(UI.Pump(() => tnHost.Nodes.Count == 2));
            return tnHost;
        }

        public string Url(StandIn a_StandIn)
        {
            return string.Format("http://127.0.0.1:{0}/monitoring/realtime?type=xml&extra=on", a_StandIn.m_nPort);
        }

        // The chart slot at that column and row: chart panel, combo box and "Info" button.
        public Panel Slot(int a_nColumn, int a_nRow)
        {
            return (Panel)UI.Field<TableLayoutPanel>(m_Summary, "TableLayoutPanel_Row" + a_nRow).Controls[a_nColumn];
        }

        public void Dispose()
        {
            if (m_Form.IsDisposed) return;
            // What FormClosed does, without the closing question.
            UI.Call(m_Form, "OnMainForm_FormClosed", m_Form, null);
            m_Form.Dispose();
        }
    }

    public static class UI
    {
        private static bool s_bQueueStarted;

        // Program.Main starts the request queue once a process; its workers hold pool threads for good.
        public static void InitializeQueueOnce()
        {
            if (s_bQueueStarted) return;
            s_bQueueStarted = true;
            wsCHttpRequestQueue.InitializeQueue();
        }

        // Runs the message loop until the condition holds or the time is up.
        public static bool Pump(Func<bool> a_fnDone, int a_nSeconds = 15)
        {
            DateTime dtEnd = DateTime.Now.AddSeconds(a_nSeconds);
            while (!a_fnDone())
            {
                if (DateTime.Now > dtEnd) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        // Answers the next message box or dialog with that caption from inside its modal loop.
        public static Func<bool> Answer(string a_strCaption, DialogResult a_eAnswer)
        {
            bool bAnswered = false;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Text != a_strCaption || !form.Visible) continue;
                    timer.Stop();
                    bAnswered = true;
                    form.DialogResult = a_eAnswer;
                    return;
                }
            };
            timer.Start();
            return () => bAnswered;
        }

        public static T Field<T>(object a_obj, string a_strName)
        {
            return (T)a_obj.GetType().GetField(a_strName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(a_obj);
        }

        public static object Call(object a_obj, string a_strName, params object[] a_arArgs)
        {
            return a_obj.GetType().GetMethod(a_strName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(a_obj, a_arArgs);
        }
    }
}
