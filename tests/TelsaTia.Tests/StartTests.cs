using miroLio;
using Xunit;

namespace TelsaTia.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithTheHostsTree()
        {
            // As Program.Main: the request queue first (once a process), then the main form; Show raises Load as Application.Run does.
            UI.InitializeQueueOnce();
            using (MainForm form = new MainForm())
            {
                form.Show();
                ServerListForm serverList = UI.Field<ServerListForm>(form, "m_ServerListForm");
                Assert.Equal("Hosts", serverList.TreeView_Host.Nodes[0].Text);
                Assert.Same(serverList.GetRootNode(), serverList.TreeView_Host.Nodes[0]);
            }
        }
    }
}
