/*
 * Drives a RunningProgram connected to a StandIn. It checks that disconnecting from the tree or
 * from the tab menu takes the URL out of the model's polling list and resets the node. It also
 * checks that the login form refuses a bad port, that connecting a server with no address queues
 * nothing, and that clearing the tab empties the host graph data. Finally it checks that the
 * details window lists memory pools whose data rows open a graph window. Several tests use UI.Pump
 * to run the message loop until a condition holds.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using miroLio;
using TelsaTia.Performance;
using Xunit;

namespace TelsaTia.Tests
{
    // Disconnect, the tab menu, the details window and the memory-pool graph on a host connected to the stand-in.
    public class ConnectionTests
    {
        [Fact]
        public void TreeDisconnectStopsPollingAndTheNodeConnectsAgain()
        {
            using (StandIn standIn = new StandIn())
            using (RunningProgram program = new RunningProgram())
            {
                TreeNode tnHost = program.Connect(standIn);
                // The item ID is read before disconnecting because the model is looked up by it
                // afterwards to show that its data set is gone.
                ulong unItemID = ((ST_NODE_ITEM)tnHost.Tag).m_unItemID;

                program.Tree.SelectedNode = tnHost;
                program.Menu("OnCtxMenu_Disconnect");
                // Disconnect must clear three things together: the polled URL, the host data set
                // and the node's connect state.
                Assert.False(program.m_Model.IsContainURL(program.Url(standIn)));
                Assert.Null(program.m_Model.GetHostDataSet(unItemID));
                Assert.Equal(EWCSM_CONNECT_STATE.eWCCS_NULL, ((ST_NODE_ITEM)tnHost.Tag).m_eConnectState);

                program.Menu("OnCtxMenu_Connect");
                Assert.True(program.m_Model.IsContainURL(program.Url(standIn)));
                // Reconnecting brings back two child nodes, one for each virtual host in the
                // StandIn report; they arrive with a later poll, hence the pump.
                Assert.True(UI.Pump(() => tnHost.Nodes.Count == 2));
            }
        }

        [Fact]
        public void LoginRefusesAPortOutOfRange()
        {
            using (LoginForm login = new LoginForm())
            {
                UI.Field<ComboBox>(login, "ComboBox_IP").Text = "127.0.0.1";
                // 70000 is above 65535, the largest TCP port, so the form must prompt and must not
                // close with OK.
                UI.Field<TextBox>(login, "TextBox_Port").Text = "70000";
                // The answer is armed before the click because the prompt appears inside
                // OnButton_Ok_Click; fnAnswered then tells whether it was shown.
                Func<bool> fnAnswered = UI.Answer("Port 확인", DialogResult.OK);
                UI.Call(login, "OnButton_Ok_Click", null, EventArgs.Empty);
                Assert.True(fnAnswered());
                Assert.NotEqual(DialogResult.OK, login.DialogResult);
            }
        }

        [Fact]
        public void ConnectingAServerWithoutAnAddressSaysSoAndPollsNothing()
        {
            using (RunningProgram program = new RunningProgram())
            {
                program.Add("OnCtxMenu_AddServer", program.m_ServerList.GetRootNode());
                // The prompt raised for the address-less server is answered with OK; the model's
                // m_UrlList staying empty shows that nothing was queued for polling.
                Func<bool> fnAnswered = UI.Answer("", DialogResult.OK);
                program.Menu("OnCtxMenu_Connect");
                Assert.True(fnAnswered());
                Assert.Empty(UI.Field<System.Collections.IList>(program.m_Model, "m_UrlList"));
            }
        }

        [Fact]
        public void TabMenuClearsTheGraphs()
        {
            using (StandIn standIn = new StandIn())
            using (RunningProgram program = new RunningProgram())
            {
                TreeNode tnHost = program.Connect(standIn);
                CHostDataSet hostDataSet = program.m_Model.GetHostDataSet(((ST_NODE_ITEM)tnHost.Tag).m_unItemID);
                // At least three items are awaited so that Clear has several to drop; afterwards a
                // single item with status "empty" remains rather than none.
                Assert.True(UI.Pump(() => hostDataSet.m_lstHost.GetItems().Length >= 3));

                UI.Call(program.m_Summary, "OnCtxMenu_Clear", null, EventArgs.Empty);
                Assert.Single(hostDataSet.m_lstHost.GetItems());
                Assert.Equal("empty", hostDataSet.m_lstHost.GetItems()[0].m_stInfo.m_strStatus);
            }
        }

        [Fact]
        public void TabMenuDisconnectsAndClosesThePage()
        {
            using (StandIn standIn = new StandIn())
            using (RunningProgram program = new RunningProgram())
            {
                TreeNode tnHost = program.Connect(standIn);
                TabControl tabs = UI.Field<TabControl>(program.m_Summary, "tcContainer");
                // The tab page opened by connecting is titled with the host address.
                Assert.Equal("127.0.0.1", tabs.SelectedTab.Text);

                UI.Call(program.m_Summary, "OnCtxMenu_DisconnectPage", null, EventArgs.Empty);
                Assert.False(program.m_Model.IsContainURL(program.Url(standIn)));
                Assert.Equal(EWCSM_CONNECT_STATE.eWCCS_NULL, ((ST_NODE_ITEM)tnHost.Tag).m_eConnectState);
                // Disconnecting from the tab removes the virtual-host child nodes but keeps the
                // page; only ClosePage removes it.
                Assert.Empty(tnHost.Nodes);
                Assert.Equal(1, tabs.TabPages.Count);

                UI.Call(program.m_Summary, "OnCtxMenu_ClosePage", null, EventArgs.Empty);
                Assert.Equal(0, tabs.TabPages.Count);
            }
        }

        [Fact]
        public void DetailsWindowFollowsEachPollAndAPoolRowOpensItsGraph()
        {
            using (StandIn standIn = new StandIn())
            using (RunningProgram program = new RunningProgram())
            {
                program.Connect(standIn);
                OptionalInfoForm details = program.m_Summary.m_OptionalInfoForm;
                ListView pools = details.ListView_MemoryPool;
                string strRecvRow = null;
                MemoryPoolGraphForm graph = null;
                string strGraphLabel = null;
                bool bGraphDropped;

                // OnCtxMenu_ShowOptionalForm does not return while the details window is open, so
                // the checks run from a WinForms timer that ticks inside that window's message
                // loop. The timer stops itself once the window is visible, and details.Close at
                // the end lets the call return.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    if (!details.Visible) return;
                    timer.Stop();
                    // Small header, the stand-in's 4096-byte receive buffer, Mid header, its send buffer, Spec header.
                    Assert.True(UI.Pump(() => pools.Items.Count == 5));
                    strRecvRow = pools.Items[1].SubItems[1].Text;
                    System.Drawing.Rectangle rcHeader = pools.Items[0].Bounds;
                    // Row 0 is a header row, so double-clicking it must open no graph; only data
                    // rows do.
                    UI.Call(pools, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, rcHeader.X + 5, rcHeader.Y + 3, 0));
                    Assert.Empty(Application.OpenForms.OfType<MemoryPoolGraphForm>());

                    System.Drawing.Rectangle rcRow = pools.Items[1].Bounds;
                    UI.Call(pools, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, rcRow.X + 5, rcRow.Y + 3, 0));
                    // Single fails unless the data-row double-click opened exactly one graph form.
                    graph = Application.OpenForms.OfType<MemoryPoolGraphForm>().Single();
                    TaskChart chart = UI.Field<TaskChart>(graph, "m_LineChart");
                    // The pump waits for a poll to fill the chart label; its result is not
                    // asserted here, because the Matches check below tests the captured label.
                    UI.Pump(() => chart.LabelForInformation.StartsWith("Total : "), 5);
                    strGraphLabel = chart.LabelForInformation;
                    details.Close();
                };
                timer.Start();
                UI.Call(program.m_Summary, "OnCtxMenu_ShowOptionalForm", null, EventArgs.Empty);

                // The graph outlives the details window until it is closed itself.
                graph.Close();
                // The main form keeps open graphs in m_lstMemoryPoolGraph; closing the graph must
                // take it out of that list.
                bGraphDropped = !UI.Field<System.Collections.IList>(program.m_Form, "m_lstMemoryPoolGraph").Contains(graph);

                // Values captured inside the timer handler are asserted here, after the modal call
                // has returned.
                Assert.Equal("4096", strRecvRow);
                Assert.Equal("MemoryPool Small : 4096", graph.Text);
                Assert.Matches("^Total : [1-9][0-9]*, Use : [1-9]", strGraphLabel);
                Assert.True(bGraphDropped);
            }
        }
    }
}
