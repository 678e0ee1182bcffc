/*
 * Exercises the server list tree of a running program by calling its private event handlers
 * through reflection, standing in for menu clicks, key presses and drops. Each test builds a fresh
 * RunningProgram and adds folders and servers with Add, which selects the parent, runs the add
 * handler and cancels the label edit. The tests then check node order, parents and the
 * ST_NODE_ITEM each node holds in its Tag. EditGrid acts on whatever object the property grid
 * shows, so the node to edit must be selected or just added, and UI.Answer must be armed before
 * any handler that opens a confirmation box.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using miroLio;
using Xunit;

namespace TelsaTia.Tests
{
    // The server tree's menu, keys and drag, and the property grid under it.
    public class ServerTreeTests
    {
        /// <summary>
        /// Child texts come back in display order, so an equality check also checks the order.
        /// </summary>
        static string[] Texts(TreeNode a_tnParent)
        {
            return a_tnParent.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        /// <summary>
        /// Expects every node in this tree to carry an ST_NODE_ITEM in Tag; any other Tag makes the
        /// cast throw.
        /// </summary>
        static ST_NODE_ITEM Item(TreeNode a_tnNode)
        {
            return (ST_NODE_ITEM)a_tnNode.Tag;
        }

        [Fact]
        public void AddsServersAndFoldersUnderTheChosenNode()
        {
            using (RunningProgram program = new RunningProgram())
            {
                TreeNode tnRoot = program.m_ServerList.GetRootNode();
                TreeNode tnFolder = program.Add("OnCtxMenu_AddFolder", tnRoot);
                TreeNode tnServer = program.Add("OnCtxMenu_AddServer", tnFolder);

                Assert.Equal(EWCSM_CONTROL_TYPE.eWCSM_CONTAINER_FOLDER, Item(tnFolder).m_eCtrlType);
                Assert.Equal(EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST, Item(tnServer).m_eCtrlType);
                Assert.Same(tnFolder, tnServer.Parent);
                // A new server starts on port 10040 before any grid edit.
                Assert.Equal((uint)10040, Item(tnServer).m_unHostPort);
                // Add cancels the label edit, so the new server keeps its default text and is the
                // folder's only child.
                Assert.Equal(new[] { "New Server" }, Texts(tnFolder));
            }
        }

        [Fact]
        public void F2RenamesTheNodeByLabelEdit()
        {
            using (RunningProgram program = new RunningProgram())
            {
                TreeNode tnServer = program.Add("OnCtxMenu_AddServer", program.m_ServerList.GetRootNode());
                // The server was just added and is still selected, so F2 applies to it.
                UI.Call(program.m_ServerList, "TreeView_Host_PreviewKeyDown", program.Tree, new PreviewKeyDownEventArgs(Keys.F2));
                Assert.True(tnServer.IsEditing);
                // The label editor is the tree's single visible TextBox; Single throws if there
                // are none or several.
                program.Tree.Controls.OfType<TextBox>().Single(t => t.Visible).Text = "Edge A";
                // Passing false commits the typed text, and the item's display name must follow
                // the node text, as the second assertion checks.
                tnServer.EndEdit(false);

                Assert.Equal("Edge A", tnServer.Text);
                Assert.Equal("Edge A", Item(tnServer).m_szDisplayName);
            }
        }

        [Fact]
        public void DeleteAsksAndRemovesTheNodeOnlyOnYes()
        {
            using (RunningProgram program = new RunningProgram())
            {
                TreeNode tnRoot = program.m_ServerList.GetRootNode();
                TreeNode tnFolder = program.Add("OnCtxMenu_AddFolder", tnRoot);
                TreeNode tnInner = program.Add("OnCtxMenu_AddServer", tnFolder);
                TreeNode tnServer = program.Add("OnCtxMenu_AddServer", tnRoot);

                program.Tree.SelectedNode = tnInner;
                // The confirmation box blocks inside its modal loop, so the timer must be armed
                // first; it fires inside that loop and closes the box with No.
                UI.Answer("삭제 확인", DialogResult.No);
                program.Menu("OnCtxMenu_Delete");
                // After No the inner server keeps its parent.
                Assert.Same(tnFolder, tnInner.Parent);

                UI.Answer("삭제 확인", DialogResult.Yes);
                program.Menu("OnCtxMenu_Delete");
                Assert.Empty(tnFolder.Nodes);

                // The Delete key takes the same question; a folder goes with what it holds.
                program.Tree.SelectedNode = tnFolder;
                UI.Answer("삭제 확인", DialogResult.Yes);
                UI.Call(program.m_ServerList, "TreeView_Host_PreviewKeyDown", program.Tree, new PreviewKeyDownEventArgs(Keys.Delete));
                // Only the root-level server is left, so the folder went together with its child.
                Assert.Equal(new[] { tnServer }, tnRoot.Nodes.Cast<TreeNode>());
            }
        }

        [Fact]
        public void RightClickOpensTheMenuOfTheNodeUnderTheMouse()
        {
            using (RunningProgram program = new RunningProgram())
            {
                TreeNode tnRoot = program.m_ServerList.GetRootNode();
                TreeNode tnFolder = program.Add("OnCtxMenu_AddFolder", tnRoot);
                TreeNode tnServer = program.Add("OnCtxMenu_AddServer", tnRoot);
                ContextMenuStrip menu = UI.Field<ContextMenuStrip>(program.m_ServerList, "contextMenu_ServerList");

                // The Opening handler gets only the menu and an empty CancelEventArgs, so it must
                // find the node from this cursor position: 5 pixels in from the left, at mid
                // height.
                Rectangle rcFolder = tnFolder.Bounds;
                Cursor.Position = program.Tree.PointToScreen(new Point(rcFolder.X + 5, rcFolder.Y + rcFolder.Height / 2));
                UI.Call(program.m_ServerList, "contextMenu_ServerList_Opening", menu, new System.ComponentModel.CancelEventArgs());
                Assert.Same(tnFolder, program.Tree.SelectedNode);
                // A folder's menu offers adding a server but not connecting.
                Assert.Contains(UI.Field<ToolStripMenuItem>(program.m_ServerList, "ctxMenuItem_AddServer"), menu.Items.Cast<ToolStripItem>());
                Assert.DoesNotContain(UI.Field<ToolStripMenuItem>(program.m_ServerList, "ctxMenuItem_Connect"), menu.Items.Cast<ToolStripItem>());
            }
        }

        [Fact]
        public void DuplicatesAServerAndAFolderWithItsServers()
        {
            using (RunningProgram program = new RunningProgram())
            {
                TreeNode tnRoot = program.m_ServerList.GetRootNode();
                TreeNode tnFolder = program.Add("OnCtxMenu_AddFolder", tnRoot);
                TreeNode tnServer = program.Add("OnCtxMenu_AddServer", tnFolder);
                // The server was just added, so the grid shows it and its IP becomes 127.0.0.1.
                program.EditGrid("IP", "127.0.0.1");

                program.Tree.SelectedNode = tnServer;
                program.Menu("OnCtxMenu_Duplicate");
                // The copy lands directly after the original, at index 1 in the folder.
                TreeNode tnCopy = tnFolder.Nodes[1];
                // Ends the copy's label edit without committing it.
                tnCopy.EndEdit(true);
                Assert.Equal("127.0.0.1", Item(tnCopy).m_strHostKey);
                // The copy keeps the host key but gets its own item ID.
                Assert.NotEqual(Item(tnServer).m_unItemID, Item(tnCopy).m_unItemID);

                program.Tree.SelectedNode = tnFolder;
                program.Menu("OnCtxMenu_Duplicate");
                // The root holds only the folder, so its copy is at index 1.
                TreeNode tnFolderCopy = tnRoot.Nodes[1];
                Assert.Equal(EWCSM_CONTROL_TYPE.eWCSM_CONTAINER_FOLDER, Item(tnFolderCopy).m_eCtrlType);
                // Two children, because the folder now holds both the server and its copy.
                Assert.Equal(2, tnFolderCopy.Nodes.Count);
                Assert.All(tnFolderCopy.Nodes.Cast<TreeNode>(), n => Assert.Equal("127.0.0.1", Item(n).m_strHostKey));
            }
        }

        [Fact]
        public void MovesANodeUpAndDownAmongItsSiblings()
        {
            using (RunningProgram program = new RunningProgram())
            {
                TreeNode tnRoot = program.m_ServerList.GetRootNode();
                TreeNode tnA = program.Add("OnCtxMenu_AddServer", tnRoot);
                TreeNode tnB = program.Add("OnCtxMenu_AddFolder", tnRoot);
                TreeNode tnC = program.Add("OnCtxMenu_AddServer", tnRoot);

                program.Tree.SelectedNode = tnC;
                // Order starts as A, B, C; moving C up gives A, C, B.
                program.Menu("OnCtxMenu_OrderUpper");
                Assert.Equal(new[] { tnA, tnC, tnB }, tnRoot.Nodes.Cast<TreeNode>());
                program.Menu("OnCtxMenu_OrderUpper");
                // The first move puts C at the top; the second changes nothing because C is
                // already first.
                program.Menu("OnCtxMenu_OrderUpper");
                Assert.Equal(new[] { tnC, tnA, tnB }, tnRoot.Nodes.Cast<TreeNode>());

                program.Tree.SelectedNode = tnA;
                // A goes from index 1 to the end; the second move leaves it there.
                program.Menu("OnCtxMenu_OrderLower");
                program.Menu("OnCtxMenu_OrderLower");
                Assert.Equal(new[] { tnC, tnB, tnA }, tnRoot.Nodes.Cast<TreeNode>());
            }
        }

        [Fact]
        public void DragsAServerIntoAFolderButNotOntoAServer()
        {
            using (RunningProgram program = new RunningProgram())
            {
                TreeNode tnRoot = program.m_ServerList.GetRootNode();
                TreeNode tnFolder = program.Add("OnCtxMenu_AddFolder", tnRoot);
                TreeNode tnServer = program.Add("OnCtxMenu_AddServer", tnRoot);
                TreeNode tnOther = program.Add("OnCtxMenu_AddServer", tnRoot);

                // Dropping onto a server leaves the dragged server at the root.
                Drop(program, tnServer, tnOther);
                Assert.Same(tnRoot, tnServer.Parent);

                Drop(program, tnServer, tnFolder);
                Assert.Same(tnFolder, tnServer.Parent);

                // A folder cannot go into itself.
                Drop(program, tnFolder, tnFolder);
                // The folder keeps its parent.
                Assert.Same(tnRoot, tnFolder.Parent);
            }
        }

        /// <summary>
        /// Drops a node on the target without any DragEnter or DragOver. The point is the target's
        /// centre in screen coordinates, and the data is a DataObject wrapping the dragged
        /// TreeNode, with Move both allowed and chosen.
        /// </summary>
        static void Drop(RunningProgram a_Program, TreeNode a_tnDragged, TreeNode a_tnTarget)
        {
            Rectangle rcTarget = a_tnTarget.Bounds;
            Point ptScreen = a_Program.Tree.PointToScreen(new Point(rcTarget.X + rcTarget.Width / 2, rcTarget.Y + rcTarget.Height / 2));
            DragEventArgs args = new DragEventArgs(new DataObject(a_tnDragged), 0, ptScreen.X, ptScreen.Y, DragDropEffects.Move, DragDropEffects.Move);
            UI.Call(a_Program.m_ServerList, "TreeView_Host_DragDrop", a_Program.Tree, args);
        }

        [Fact]
        public void PropertyGridEditsTheSelectedHostAndFolder()
        {
            using (RunningProgram program = new RunningProgram())
            {
                TreeNode tnRoot = program.m_ServerList.GetRootNode();
                TreeNode tnServer = program.Add("OnCtxMenu_AddServer", tnRoot);
                // The new server is selected, so the grid rows IP, Port, Name and Description
                // belong to it.
                program.EditGrid("IP", "127.0.0.1");
                program.EditGrid("Port", "18080");
                program.EditGrid("Name", "Edge");
                program.EditGrid("Description", "first");
                Assert.Equal("127.0.0.1", Item(tnServer).m_strHostKey);
                Assert.Equal((uint)18080, Item(tnServer).m_unHostPort);
                // Text that is no port leaves the port as it was.
                program.EditGrid("Port", "abc");
                Assert.Equal((uint)18080, Item(tnServer).m_unHostPort);
                // The Name edit sets the node's text.
                Assert.Equal("Edge", tnServer.Text);
                Assert.Equal("first", Item(tnServer).m_szDesc);

                TreeNode tnFolder = program.Add("OnCtxMenu_AddFolder", tnRoot);
                // Adding the folder moves the grid to the folder, which also has Name and
                // Description rows.
                program.EditGrid("Name", "Seoul");
                program.EditGrid("Description", "rack 2");
                Assert.Equal("Seoul", tnFolder.Text);
                Assert.Equal("rack 2", Item(tnFolder).m_szDesc);
            }
        }
    }
}
