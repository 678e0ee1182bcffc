/*
 * Shows a tree of folders, server hosts and their virtual hosts under one root node, and lets the
 * user build and reorder it with context menus, keys, label editing and drag and drop. Each node
 * holds an ST_NODE_ITEM in its Tag, and the m_eCtrlType of that item decides which menus, edits
 * and drops are allowed. InitServerInfoTree loads the tree from XML and GetServerInfoXMLString
 * writes it back; folders and hosts make the round trip, but virtual hosts are never saved. User
 * actions go to the owner as commands on the single m_fnOnServerListSelChanged event.
 * CWineCacheDataModel results come back through OnWineCacheDataModel_WineCacheDataResult, which
 * marks hosts connected and adds virtual host nodes under them, finding each host by the ID in its
 * tag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Xml;
using System.Windows.Forms;
using miroLio;

namespace TelsaTia
{
    /// <summary>
    /// A plain Control, not a Form, that fills its parent and holds TreeView_Host; all behavior
    /// runs through the tree view's events and the context menu.
    /// </summary>
    public class ServerListForm : Control
    {
        /// <summary>
        /// Set by SetWineCacheDataModel, which also subscribes to the model's results, so the
        /// result handler can use it freely once results start arriving.
        /// </summary>
        private CWineCacheDataModel m_WineCacheDataModel;

        /// <summary>
        /// The one root node, created once and only emptied by ClearTree, so reference comparisons
        /// against it (IsRootNode and the menu handlers) stay valid for the life of the control.
        /// </summary>
        private TreeNode m_RootNode;

        /// <summary>
        /// Owns the context menu, so disposing it in Dispose also disposes the menu.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public TreeView TreeView_Host;
        /// <summary>
        /// The item list is rebuilt on every Opening, so the list set in InitializeComponent is
        /// only the starting content.
        /// </summary>
        private ContextMenuStrip contextMenu_ServerList;
        private ToolStripMenuItem ctxMenuItem_AddServer;
        private ToolStripMenuItem ctxMenuItem_Connect;
        private ToolStripMenuItem ctxMenuItem_Disconnect;
        private ToolStripMenuItem ctxMenuItem_Delete;
        private ToolStripMenuItem ctxMenuItem_Rename;
        private ToolStripMenuItem ctxMenuItem_AddFolder;
        private ToolStripMenuItem ctxMenuItem_OrderUpper;
        private ToolStripMenuItem ctxMenuItem_OrderLower;
        private ToolStripMenuItem ctxMenuItem_view_XML_Server;
        private ToolStripMenuItem ctxMenuItem_view_XML_Vhosts;
        private ToolStripMenuItem ctxMenuItem_view_TXT_ByPass;
        private ToolStripMenuItem ctxMenuItem_view_TXT_TTL;
        private ToolStripMenuItem ctxMenuItem_view_TXT_Expires;
        private ToolStripMenuItem ctxMenuItem_view_TXT_ACL;
        private ToolStripMenuItem ctxMenuItem_view_TXT_Headers;
        private ToolStripMenuItem ctxMenuItem_view_TXT_QueryString;
        private ToolStripMenuItem ctxMenuItem_view_TXT_Throttling;
        private ToolStripMenuItem ctxMenuItem_Duplicate;

        public ServerListForm()
        {
            // InitializeComponent must run first because it creates TreeView_Host and every menu
            // item used below.
            InitializeComponent();
            Dock = DockStyle.Fill;

            m_RootNode = CreateRootNode("Hosts");
            m_fnOnServerListSelChanged = null;

            TreeView_Host.Nodes.Add(m_RootNode);

            ctxMenuItem_AddServer.Click += OnCtxMenu_AddServer;
            ctxMenuItem_AddFolder.Click += OnCtxMenu_AddFolder;
            ctxMenuItem_Connect.Click += OnCtxMenu_Connect;
            ctxMenuItem_Disconnect.Click += OnCtxMenu_Disconnect;
            ctxMenuItem_Delete.Click += OnCtxMenu_Delete;
            ctxMenuItem_Rename.Click += OnCtxMenu_Rename;
            ctxMenuItem_Duplicate.Click += OnCtxMenu_Duplicate;

            ctxMenuItem_OrderUpper.Click += OnCtxMenu_OrderUpper;
            ctxMenuItem_OrderLower.Click += OnCtxMenu_OrderLower;

            // Both XML items share one handler, which tells them apart by comparing sender with
            // the item fields.
            ctxMenuItem_view_XML_Server.Click += OnCtxMenu_View_XML;
            ctxMenuItem_view_XML_Vhosts.Click += OnCtxMenu_View_XML;

            // All seven text-file items share one handler, which tells them apart by the item's
            // display text, so the Text values set in InitializeComponent must match the switch
            // cases in OnCtxMenu_View_TXT.
            ctxMenuItem_view_TXT_ByPass.Click += OnCtxMenu_View_TXT;
            ctxMenuItem_view_TXT_TTL.Click += OnCtxMenu_View_TXT;
            ctxMenuItem_view_TXT_Expires.Click += OnCtxMenu_View_TXT;
            ctxMenuItem_view_TXT_ACL.Click += OnCtxMenu_View_TXT;
            ctxMenuItem_view_TXT_Headers.Click += OnCtxMenu_View_TXT;
            ctxMenuItem_view_TXT_QueryString.Click += OnCtxMenu_View_TXT;
            ctxMenuItem_view_TXT_Throttling.Click += OnCtxMenu_View_TXT;
        }

        /// <summary>
        /// Returns the same node object for the whole lifetime of the control, because ClearTree
        /// keeps it.
        /// </summary>
        public TreeNode GetRootNode()
        {
            return m_RootNode;
        }

        /// <summary>
        /// 선택된 노드가 루트노드인지 확인
        /// </summary>
        /// <param name="a_tnSelectedNode"></param>
        /// <returns></returns>
        public bool IsRootNode(TreeNode a_tnSelectedNode)
        {
            // Compares references, so another node with the same text or the same tag values does
            // not count as the root.
            if (a_tnSelectedNode == m_RootNode)
                return true;

            return false;
        }

        /// <summary>
        /// Searches the whole tree under the root for the node whose tag CompleteEquals
        /// a_stChangedNodeTag. It swaps that tag for a_szNew and, unless a_szDisplayName is empty,
        /// replaces the label too. Returns false when no node matches.
        /// </summary>
        public bool NodeItemValueChanged(string a_szDisplayName, ST_NODE_ITEM a_stChangedNodeTag, ST_NODE_ITEM a_szNew)
        {
            return NodeItemValueUpdate(m_RootNode, a_szDisplayName, a_stChangedNodeTag, a_szNew);
        }

        private bool NodeItemValueUpdate(TreeNode a_tnNode, string a_szDisplayName, ST_NODE_ITEM a_stChangedNodeTag, ST_NODE_ITEM a_szNew)
        {
            // Depth first, with a node's children searched before the node itself is compared. The
            // first match anywhere ends the whole search, returning true back up the recursion.
            foreach (TreeNode tnNode in a_tnNode.Nodes)
            {
                if (tnNode.Nodes.Count > 0)
                {
                    if (true == NodeItemValueUpdate(tnNode, a_szDisplayName, a_stChangedNodeTag, a_szNew))
                        return true;
                }

                // Every node below the root is cast, so each must carry an ST_NODE_ITEM tag for
                // the comparison to run.
                ST_NODE_ITEM stNodeTag = (ST_NODE_ITEM)tnNode.Tag;

                if (true == stNodeTag.CompleteEquals(a_stChangedNodeTag))
                {
                    tnNode.Tag = a_szNew;
                    // An empty display name means the current label is kept and only the tag is
                    // swapped.
                    if (a_szDisplayName != string.Empty)
                    {
                        tnNode.Text = a_szDisplayName;
                    }
                    return true;
                }
            }
            return false;
        }

        public void ClearTree()
        {
            // The root object is kept and only emptied, then added back to the cleared view, so
            // GetRootNode and IsRootNode still refer to the node on screen.
            m_RootNode.Nodes.Clear();

            TreeView_Host.Nodes.Clear();
            TreeView_Host.Nodes.Add(m_RootNode);
        }

        public string GetServerInfoXMLString()
        {
            string szServerXMLString = string.Empty;

            // Output shape: <ServerList Expanded='Y'> followed by one Node element per top-level
            // child, then </ServerList>. Only the root's expanded state is stored, never the
            // root's own tag.
            szServerXMLString += string.Format(@"<ServerList Expanded='{0}'>", (m_RootNode.IsExpanded) ? "Y" : "N");

            foreach (TreeNode tnNode in m_RootNode.Nodes)
            {
                szServerXMLString += GetNodeXMLValue(tnNode);
            }
            szServerXMLString += "</ServerList>";

            return szServerXMLString;
        }

        /// <summary>
        /// Folders become &lt;Node Type='Folder' ...&gt; with their children nested inside, or a
        /// self-closing element when empty. Hosts become self-closing Type='Connection' elements,
        /// so virtual host children under a host are dropped. Any other node type yields an empty
        /// string.
        /// </summary>
        private string GetNodeXMLValue(TreeNode a_tnNode)
        {
            string szNodeXMLValue = string.Empty;
            string szTempNode = string.Empty;

            // An untagged node adds nothing, and neither does anything beneath it.
            if (a_tnNode.Tag == null)
            {
                return szNodeXMLValue;
            }

            ST_NODE_ITEM stNodeItem = (ST_NODE_ITEM)a_tnNode.Tag;

            if (stNodeItem.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_CONTAINER_FOLDER)
            {
                // SecurityElement.Escape turns quotes, ampersands and angle brackets into entities
                // so the single-quoted attributes stay well formed; name, IP and Port are written
                // empty for folders.
                szTempNode = string.Format(@"<Node Type='Folder' name='' IP='' Port='' Display='{0}' Desc='{1}' Expanded='{2}'",
                    System.Security.SecurityElement.Escape(stNodeItem.m_szDisplayName),
                    System.Security.SecurityElement.Escape(stNodeItem.m_szDesc),
                    (a_tnNode.IsExpanded) ? "Y" : "N");

                if (a_tnNode.Nodes.Count > 0)
                {
                    szTempNode += ">";
                    foreach (TreeNode tnNode in a_tnNode.Nodes)
                    {
                        szTempNode += GetNodeXMLValue(tnNode);
                    }
                    szTempNode += "</Node>";
                }
                else
                {
                    szTempNode += " />";
                }
            }
            else if (stNodeItem.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST)
            {
                szTempNode = string.Format(@"<Node Type='Connection' name='{0}' IP='{1}' Port='{2}' Display='{3}' Desc='{4}' Expanded='{5}'/>",
                    System.Security.SecurityElement.Escape(stNodeItem.m_szHostName),
                    System.Security.SecurityElement.Escape(stNodeItem.m_strHostKey),
                    stNodeItem.m_unHostPort.ToString(),
                    System.Security.SecurityElement.Escape(stNodeItem.m_szDisplayName),
                    System.Security.SecurityElement.Escape(stNodeItem.m_szDesc),
                    (a_tnNode.IsExpanded) ? "Y" : "N");
            }
            szNodeXMLValue = szTempNode;

            return szNodeXMLValue;
        }

        private ulong GenerateID()
        {
            // Takes the first 8 of the 16 bytes of a new GUID as a ulong, so IDs are random rather
            // than sequential; FindTreeNode and the data model handler locate nodes by these IDs.
            return System.BitConverter.ToUInt64(System.Guid.NewGuid().ToByteArray(), 0);
        }

        private TreeNode CreateRootNode(string a_strText)
        {
            TreeNode newNode = new TreeNode(a_strText);

            ST_NODE_ITEM stNodeItem = new ST_NODE_ITEM();
            // eWCSM_CONTAINER_ROOT makes BeforeLabelEdit and the Delete key refuse the root, while
            // drops onto it are still accepted.
            stNodeItem.m_eCtrlType = EWCSM_CONTROL_TYPE.eWCSM_CONTAINER_ROOT;
            stNodeItem.m_szDisplayName = a_strText;
            stNodeItem.m_unItemID = GenerateID();

            // Image index 0 is shared by the root and folders; hosts use 1 and virtual hosts 2.
            newNode.ImageIndex = 0;
            newNode.ToolTipText = a_strText;
            newNode.SelectedImageIndex = newNode.ImageIndex;
            newNode.Tag = stNodeItem;

            return newNode;
        }

        /// <summary>
        /// 폴더 추가 노드 생성
        /// </summary>
        /// <param name="a_szName">이름</param>
        /// <param name="a_szDesc">설명</param>
        /// <returns>추가된 노드</returns>
        private TreeNode CreateFolderNode(string a_szName, string a_szDesc)
        {
            TreeNode newNode = new TreeNode(a_szName);

            // A folder tag holds only type, display name, description and a fresh ID; the host
            // fields keep their defaults.
            ST_NODE_ITEM stNodeItem = new ST_NODE_ITEM();
            stNodeItem.m_eCtrlType = EWCSM_CONTROL_TYPE.eWCSM_CONTAINER_FOLDER;
            stNodeItem.m_szDisplayName = a_szName;
            stNodeItem.m_szDesc = a_szDesc;
            stNodeItem.m_unItemID = GenerateID();


            newNode.ImageIndex = 0;
            newNode.ToolTipText = a_szName;
            newNode.SelectedImageIndex = newNode.ImageIndex;
            newNode.Tag = stNodeItem;

            return newNode;
        }

        /// <summary>
        /// 호스트 추가 노드 생성
        /// </summary>
        /// <param name="a_strText">이름</param>
        /// <param name="a_strHostKey">IP</param>
        /// <param name="a_szDisplayName">표시 이름</param>
        /// <param name="a_szDesc">설명</param>
        /// <param name="a_unPort">포트 번호</param>
        /// <returns>추가된 노드</returns>
        private TreeNode CreateHostNode(string a_strText, string a_strHostKey, string a_szDisplayName, string a_szDesc, uint a_unPort)
        {

            ST_NODE_ITEM stNodeItem = new ST_NODE_ITEM();

            // An empty display name falls back to the host key, so a host loaded without Display
            // is labelled with its key.
            if(a_szDisplayName == string.Empty)
                stNodeItem.m_szDisplayName = a_strHostKey;
            else
                stNodeItem.m_szDisplayName = a_szDisplayName;

            stNodeItem.m_strVirtualHostKey = string.Empty;
            stNodeItem.m_strHostKey = a_strHostKey;
            stNodeItem.m_szHostName = a_strText;
            // a_unPort is unsigned, so only 0 takes the default: a port of 0 becomes 10040 and any
            // other value is kept.
            stNodeItem.m_unHostPort = (a_unPort <= 0) ? 10040 : a_unPort;
            stNodeItem.m_eCtrlType = EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST;
            // Every host made here starts in eWCCS_NULL, which the context menu reads to offer
            // Connect rather than Disconnect.
            stNodeItem.m_eConnectState = EWCSM_CONNECT_STATE.eWCCS_NULL;
            stNodeItem.m_szDesc = a_szDesc;
            stNodeItem.m_unItemID = GenerateID();

            // The label is the resolved display name, not a_strText; the tooltip shows the key and
            // the name on two lines.
            TreeNode newNode = new TreeNode(stNodeItem.m_szDisplayName);
            newNode.ImageIndex = 1;
            newNode.SelectedImageIndex = newNode.ImageIndex;
            newNode.ToolTipText = string.Format("IPAddress : {0}\r\nName : {1}", a_strHostKey, a_strText);
            newNode.Tag = stNodeItem;

            return newNode;
        }

        /// <summary>
        /// 가상 호스트 노드 생성
        /// </summary>
        /// <param name="a_strText">가상 호스트명</param>
        /// <param name="a_strHostKey">연결된 호스트 IP</param>
        /// <returns>트리 노드</returns>
        private TreeNode CreateVirtualHostNode(string a_strText, string a_strHostKey, ulong a_unHostID)
        {
            // A virtual host has no port and no display name. Its label is the virtual host name,
            // which FindVhostNode later matches on, and its owning host is recorded by ID in
            // m_unParentHostID.
            ST_NODE_ITEM stNodeItem = new ST_NODE_ITEM();
            
            stNodeItem.m_strVirtualHostKey = a_strText;
            stNodeItem.m_strHostKey = a_strHostKey;
            stNodeItem.m_szHostName = string.Empty;
            stNodeItem.m_unHostPort = 0;
            stNodeItem.m_eCtrlType = EWCSM_CONTROL_TYPE.eWCSM_SERVER_VIRTUALHOST;
            stNodeItem.m_eConnectState = EWCSM_CONNECT_STATE.eWCCS_NULL;
            stNodeItem.m_szDisplayName = string.Empty;
            stNodeItem.m_szDesc = string.Empty;
            stNodeItem.m_unItemID = GenerateID();
            stNodeItem.m_unParentHostID = a_unHostID;

            TreeNode newNode = new TreeNode(a_strText);
            newNode.ImageIndex = 2;
            newNode.SelectedImageIndex = newNode.ImageIndex;
            newNode.ToolTipText = a_strText;
            newNode.Tag = stNodeItem;

            return newNode;
        }

        /// <summary>
        /// Handles single clicks. Right clicks always select the clicked node, and left clicks
        /// select it only when they land within the label's horizontal bounds. The owner is then
        /// sent eWCCT_SEL_CHANGED with the node's tag.
        /// </summary>
        private void OnTreeView_Host_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {

            // 오른쪽 버튼 선택시 해당 노드를 선택하도록 변경
            if (e.Button == MouseButtons.Right)
            {
                // 컨텍스트 메뉴가 열리게 될 경우 선택된 노드가 변경만되고 화면상으로는 변경이 일어나지 않는 버그를 수정함
                TreeView_Host.SelectedNode = e.Node;
            }
            else if (e.Button == MouseButtons.Left)
            {
                // 선택만 되고 기타 작업이 없는 경우
                if (e.X < e.Node.Bounds.Left)
                    return;

                // A click to the right of the label text, for example in the empty part of a
                // full-row-select row, is ignored too, with no selection and no event.
                if (e.Node.Bounds.Right < e.X)
                {
                    return;
                }
                TreeView_Host.SelectedNode = e.Node;
            }
            if (e.Node == null)
                return;


            TreeNode tnItem = e.Node;

            // With no subscriber the handler stops here, after the selection above has already
            // changed.
            if (m_fnOnServerListSelChanged == null)
                return;

            ServerListCommandEventArgs args = new ServerListCommandEventArgs();
            args.m_eCommand = EWCSM_COMMAND_TYPE.eWCCT_SEL_CHANGED;

            if (tnItem.Tag  != null)        // 메뉴 클릭시 null이 체크되는 버그가 있었음.. 수정
                args.m_stNodeItem = (ST_NODE_ITEM)tnItem.Tag;
            else
                args.m_stNodeItem = new ST_NODE_ITEM();

            // Setting SelectedNode also fires AfterSelect, which raises eWCCT_SEL_CHANGED itself,
            // so a subscriber can receive the same selection twice for one click.
            m_fnOnServerListSelChanged(this, args);
        }

        /// <summary>
        /// One event carries every command this control sends: selection changes, label edits, and
        /// connect and disconnect requests, told apart by m_eCommand. Several raisers invoke it
        /// without a null check, so a subscriber must be attached before the user works with the
        /// tree.
        /// </summary>
        public event System.EventHandler<ServerListCommandEventArgs> m_fnOnServerListSelChanged;

        /// <summary>
        /// Gate for every label edit, whether it was started by F2, the Rename item, or the
        /// BeginEdit calls after Add and Duplicate.
        /// </summary>
        public void OnTreeView_Host_BeforeNodeLabelEditEventHandler(object sender, NodeLabelEditEventArgs e)
        {
            ST_NODE_ITEM item = (ST_NODE_ITEM)e.Node.Tag;

            if (item.m_eCtrlType != EWCSM_CONTROL_TYPE.eWCSM_CONTAINER_FOLDER &&
                item.m_eCtrlType != EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST)
            {
                //선택된 노드가 폴더나 서버노드가 아니면 cancel
                e.CancelEdit = true;
                return;
            }

            // Mono begins an edit on the mouse-down at the selected node, which swallows a
            // double-click; a rename starts from F2 or the menu, with no button held.
            if (Control.MouseButtons != MouseButtons.None)
                e.CancelEdit = true;
        }

        /// <summary>
        /// e.Label is null when the edit is cancelled, and then the display name is left alone.
        /// Only folders and hosts get the new name copied into m_szDisplayName, and the TreeView
        /// applies the new Text itself. The owner receives eWCCT_ITEM_CHANGED with the node's tag
        /// in every case.
        /// </summary>
        private void OnTreeView_Host_NodeLabelEditEventHandler(object sender, NodeLabelEditEventArgs e)
        {
            ST_NODE_ITEM item = (ST_NODE_ITEM)e.Node.Tag;
            if (item.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_CONTAINER_FOLDER ||
                item.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST)
            {
                if (e.Label != null)
                    item.m_szDisplayName = e.Label;
                e.Node.Tag = item;
                TreeView_Host.SelectedNode = e.Node;
            }

            Console.WriteLine("OnTreeView_Host_NodeLabelEditEventHandler");

            ServerListCommandEventArgs args = new ServerListCommandEventArgs();
            args.m_eCommand = EWCSM_COMMAND_TYPE.eWCCT_ITEM_CHANGED;
            args.m_stNodeItem = (ST_NODE_ITEM)e.Node.Tag;
            m_fnOnServerListSelChanged(this, args);

        }

        /// <summary>
        /// Wired to NodeMouseDoubleClick. A double-click on a host asks the owner to connect with
        /// m_bResult false, while the Connect menu item sends the same command with m_bResult true.
        /// Double-clicks on any other node type do nothing.
        /// </summary>
        private void OnTreeView_Host_NodeMouseClickEventHandler(object sender, TreeNodeMouseClickEventArgs e)
        {
            ST_NODE_ITEM item = (ST_NODE_ITEM)e.Node.Tag;
            ServerListCommandEventArgs args = new ServerListCommandEventArgs();

            if (item.m_eCtrlType != EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST)
                return;

            args.m_bResult = false;
            args.m_eCommand = EWCSM_COMMAND_TYPE.eWCCT_CONNECT_SERVER;
            args.m_stNodeItem = (ST_NODE_ITEM)e.Node.Tag;
            m_fnOnServerListSelChanged(this, args);
        }

        /// <summary>
        /// Fires on every change of SelectedNode, including the changes made in code by add,
        /// duplicate, reorder, drag and the data model handler, so each of those also reports
        /// eWCCT_SEL_CHANGED before focus returns to the tree.
        /// </summary>
        private void TreeView_Host_AfterSelectHandler(object sender, TreeViewEventArgs e)
        {
            ST_NODE_ITEM stNodeTag = (ST_NODE_ITEM)e.Node.Tag;

            ServerListCommandEventArgs args = new ServerListCommandEventArgs();

            args.m_bResult = false;
            args.m_eCommand = EWCSM_COMMAND_TYPE.eWCCT_SEL_CHANGED;
            args.m_stNodeItem = (ST_NODE_ITEM)e.Node.Tag;
            m_fnOnServerListSelChanged(this, args);

            TreeView_Host.Focus();
        }

        private void TreeView_Host_DragEnter(object sender, DragEventArgs e)
        {
            // Drops are refused while a virtual host or no node is selected; ItemDrag selects the
            // dragged node before dragging begins, so no selection means a drag from outside.
            if(TreeView_Host.SelectedNode == null || ((ST_NODE_ITEM)TreeView_Host.SelectedNode.Tag).m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_VIRTUALHOST)
            {
                return;
            }

            // Accepting AllowedEffect, which is Move for drags started in ItemDrag, is what lets
            // DragDrop take its Move branch.
            e.Effect = e.AllowedEffect;
        }
        
        private void TreeView_Host_DragOver(object sender, DragEventArgs e)
        {
            Point targetPoint = TreeView_Host.PointToClient(new Point(e.X, e.Y));
        }

        /// <summary>
        /// Selecting the dragged node first also fires AfterSelect. A virtual host is selected but
        /// never dragged, and DragEnter then sees that virtual host as the selection and refuses
        /// the drop.
        /// </summary>
        private void TreeView_Host_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode nodItem = (TreeNode)e.Item;
            ST_NODE_ITEM stNodeItem = (ST_NODE_ITEM)nodItem.Tag;

            TreeView_Host.SelectedNode = nodItem;

            if (stNodeItem.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_VIRTUALHOST)
            {
                return;
            }

            // The TreeNode itself is the drag payload, read back in DragDrop with
            // GetData(typeof(TreeNode)).
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void TreeView_Host_DragDrop(object sender, DragEventArgs e)
        {
            Point targetPoint = TreeView_Host.PointToClient(new Point(e.X, e.Y));
            // The target is the node under the pointer. A drop on empty space, or data that is not
            // a TreeNode, gives null and is ignored.
            TreeNode targetNode = TreeView_Host.GetNodeAt(targetPoint);
            TreeNode DraggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));

            if (targetNode == null || DraggedNode == null)
                return;

            ST_NODE_ITEM stNodeItem = (ST_NODE_ITEM)targetNode.Tag;

            // 호스트나 가상 호스트 노드는 위치 변경 불가
            if (stNodeItem.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST ||
                stNodeItem.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_VIRTUALHOST)
                return;


            // A node cannot be dropped on itself or into its own subtree, and ContainsNode checks
            // this by walking up from the target. Example: dragging folder A onto its child B
            // finds B.Parent == A, so the move is refused.
            if (!DraggedNode.Equals(targetNode) && !ContainsNode(DraggedNode, targetNode))
            {
                // Remove and then Add appends the node as the last child of the target, taking its
                // whole subtree and its tag along, so its ID and connect state stay the same.
                if (e.Effect == DragDropEffects.Move)
                {
                    // 드래그된 노드 삭제
                    DraggedNode.Remove();

                    // 타겟 노드에 드랙된 노드 추가
                    targetNode.Nodes.Add(DraggedNode);
                }

                targetNode.Expand();
            }
        }

        /// <summary>
        /// Returns true when node1 is a strict ancestor of node2, following node2's parent chain to
        /// the top; the caller checks whether the two are the same node.
        /// </summary>
        private bool ContainsNode(TreeNode node1, TreeNode node2)
        {
            // 상위 노드가 하위 노드로 이동되지 않도록 체크
            if (node2.Parent == null) return false;
            if (node2.Parent.Equals(node1)) return true;

            return ContainsNode(node1, node2.Parent);
        }

        /// <summary>
        /// Stores the model and subscribes to its results; each call adds one more subscription on
        /// the model passed in.
        /// </summary>
        public void SetWineCacheDataModel(CWineCacheDataModel a_WineCacheDataModel)
        {
            m_WineCacheDataModel = a_WineCacheDataModel;
            m_WineCacheDataModel.WineCacheDataResult += OnWineCacheDataModel_WineCacheDataResult; ;

        }

        /// <summary>
        /// 프로그램 시작시 목록 초기화 함수
        /// WineCacheForm 에서 호출한다.
        /// </summary>
        /// <param name="a_listServerInfo"></param>
        public void InitServerInfoTree(List<ST_SERVER_INFO> a_listServerInfo)
        {
            // Each entry becomes a top-level host node, in list order, appended after whatever the
            // root already holds; this overload creates no folders.
            foreach (ST_SERVER_INFO item in a_listServerInfo)
            {
                TreeNode tnServerNode = CreateHostNode(item.m_szName, item.m_szIP, item.m_szDisplayName, item.m_szDesc, item.m_unPort);
                m_RootNode.Nodes.Add(tnServerNode);
            }

            m_RootNode.Expand();
        }

        /// <summary>
        /// Expects the ServerList element that GetServerInfoXMLString produces. Each child is added
        /// under the root in document order. The root is then expanded if its Expanded attribute is
        /// y, with case and surrounding spaces ignored.
        /// </summary>
        public void InitServerInfoTree(XmlNode a_xnServerList)
        {
            if (a_xnServerList == null)
                return;

            for (int i = 0, iCount = a_xnServerList.ChildNodes.Count; i < iCount ; i++)
            {
                XmlNode xnChildNode = a_xnServerList.ChildNodes[i];
                AddTreeNode(m_RootNode, xnChildNode);
            }

            for (int j = 0, jCount = a_xnServerList.Attributes.Count; j < jCount; j++)
            {
                XmlAttribute xaAtt = a_xnServerList.Attributes[j];
                string szAttName = xaAtt.Name.ToLower();

                switch(szAttName)
                {
                    case "expanded":
                        {
                            if(xaAtt.InnerText.Trim().ToLower() == @"y")
                            {
                                m_RootNode.Expand();
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Builds one tree node from a Node element and recurses into its child elements, so nested
        /// folders come back nested. Attribute names are matched without regard to case, and
        /// unknown ones are ignored. Elements not named node, including text and comment nodes
        /// whose names start with #, are skipped along with their subtree.
        /// </summary>
        private void AddTreeNode(TreeNode a_tnParent, XmlNode a_xnXMLData)
        {
            int iCount = 0;
            int jCount = 0;
            string strTemp = string.Empty;
            ST_SERVER_INFO stServerInfo = new ST_SERVER_INFO();

            if (a_xnXMLData.Name.ToLower() != "node")
            {
                return;
            }

            iCount = a_xnXMLData.Attributes.Count;

            for (int i = 0; i < iCount; i++)
            {
                XmlAttribute xaAtt = a_xnXMLData.Attributes[i];
                string szAttName = xaAtt.Name.ToLower();

                switch (szAttName)
                {
                    case "type":
                        {
                            stServerInfo.m_szType = xaAtt.InnerText.Trim();
                        }
                        break;
                    case "name":
                        {
                            stServerInfo.m_szName = xaAtt.InnerText.Trim();
                        }
                        break;
                    case "ip":
                        {
                            // IP 정보는 한글의 경우가 존재하지 않기 때문에 소문자로 전환 하여 처리함.
                            stServerInfo.m_szIP = xaAtt.InnerText.Trim().ToLower();
                        }
                        break;
                    case "display":
                        {
                            stServerInfo.m_szDisplayName = xaAtt.InnerText.Trim();
                        }
                        break;
                    case "desc":
                        {
                            stServerInfo.m_szDesc = xaAtt.InnerText.Trim();
                        }
                        break;
                    case "port":
                        {
                            string szTemp = xaAtt.InnerText.Trim().ToLower();
                            // An empty Port, as written for folders, is skipped: continue moves on
                            // to the next attribute and leaves m_unPort at its default. A
                            // non-numeric or negative value makes uint.Parse throw.
                            if (string.IsNullOrEmpty(szTemp))
                            {
                                continue;
                            }

                            stServerInfo.m_unPort = uint.Parse(szTemp);
                        }
                        break;
                    case "expanded":
                        {
                            if (xaAtt.InnerText.Trim().ToLower() == "y")
                            {
                                stServerInfo.m_bExpanded = true;
                            }
                            else
                            {
                                stServerInfo.m_bExpanded = false;
                            }
                        }
                        break;
                }
            }

            // The node is created and attached to its parent before its children are read, so the
            // recursive calls can add beneath it.
            TreeNode tnParentNode = CreateTreeNode(a_tnParent, stServerInfo);

            // 하위 노드 데이터 설정
            jCount = a_xnXMLData.ChildNodes.Count;
            for (int j = 0; j < jCount; j++)
            {
                XmlNode xnChildNode = a_xnXMLData.ChildNodes[j];
                AddTreeNode(tnParentNode, xnChildNode);
            }

            // Expanding happens after the children are added, so the stored Y state is applied to
            // a node that already has its children.
            if (stServerInfo.m_bExpanded)
            {
                tnParentNode.Expand();
            }
        }


        /// <summary>
        /// Only the Type 'folder', compared in lower case, makes a folder. Every other Type,
        /// including 'Connection', becomes a host node under CreateHostNode's port and display-name
        /// rules.
        /// </summary>
        private TreeNode CreateTreeNode(TreeNode a_tnParent, ST_SERVER_INFO a_stInfo)
        {
            string szType = a_stInfo.m_szType.ToLower();

            TreeNode tnNode = null;
            if (szType == "folder")
            {
                tnNode = CreateFolderNode(a_stInfo.m_szDisplayName, a_stInfo.m_szDesc);
            }
            else
            {
                tnNode = CreateHostNode(a_stInfo.m_szName, a_stInfo.m_szIP, a_stInfo.m_szDisplayName, a_stInfo.m_szDesc, a_stInfo.m_unPort);
            }

            a_tnParent.Nodes.Add(tnNode);

            return tnNode;
        }

        /// <summary>
        /// TreeView에서 추가된 아이템시의 Node 아이템의 TAG와 비교해서 찾기 위함.
        /// </summary>
        /// <param name="a_tnNode"></param>
        /// <param name="a_unItemID"></param>
        /// <returns></returns>
        public TreeNode FindTreeNode(TreeNode a_tnNode, ulong a_unItemID)
        {
            // Depth first, with the parent before its children, returning the first node whose tag
            // ID equals a_unItemID, or null. A node with a null tag ends the search of its whole
            // subtree.
            TreeNode tnFound = null;

            if (a_tnNode.Tag == null)
                return null;

            ST_NODE_ITEM stTag = (ST_NODE_ITEM)a_tnNode.Tag;

            if (stTag.m_unItemID == a_unItemID)
                return a_tnNode;


            foreach (TreeNode tnNode in a_tnNode.Nodes)
            {
                if ((tnFound = FindTreeNode(tnNode, a_unItemID)) != null)
                    return tnFound;
            }
            return null;
        }

        /// <summary>
        /// 호스트 하위에 가상 호스트명이 있는지 확인 하기
        /// </summary>
        /// <param name="a_tnServer"></param>
        /// <param name="a_szVhostName"></param>
        /// <returns>순회 중 Node의 이름과 가상 호스트명이 겹치는 Node, 없을 경우 null</returns>
        private TreeNode FindVhostNode(TreeNode a_tnServer, string a_szVhostName)
        {
            // Compares labels exactly and looks only at the direct children of a_tnServer.
            foreach (TreeNode tnNode in a_tnServer.Nodes)
            {
                if (tnNode.Text == a_szVhostName)
                    return tnNode;

            }

            return null;
        }


        /// <summary>
        /// Reacts to model notifications. Host additions link an existing host node or create one.
        /// Virtual host additions recreate a child node under the host. Value additions make sure
        /// something is selected. The tree node is stored back into the model's host or virtual
        /// host data so the model can reach it.
        /// </summary>
        private void OnWineCacheDataModel_WineCacheDataResult(object sender, WineCacheDataResultArgs e)
        {
            switch (e.m_eMsgType)
            {
                case EWCSM_MSG.eWCSM_DATAMODEL_HOST_ADD:
                    {
                        // A host already in the tree, found by the ID in its tag, is only marked
                        // connected and linked to the model; nothing new is added.
                        TreeNode tnHostItem = FindTreeNode(m_RootNode, e.m_unHostID);

                        // 트리에 호스트가 있으면
                        if (tnHostItem != null)
                        {
                            ST_NODE_ITEM stHostNode = (ST_NODE_ITEM)tnHostItem.Tag;
                            // The changed item is written back to Tag below; the context menu
                            // reads this state to offer Disconnect instead of Connect.
                            stHostNode.m_eConnectState = EWCSM_CONNECT_STATE.eWCCS_CONNECTED;

                            m_WineCacheDataModel.GetHostDataSet(e.m_unHostID).m_lstHost.m_tnNode = tnHostItem;
                            tnHostItem.Tag = stHostNode;
                            return;
                        }

                        // 트리에 호스트가 없으면
                        TreeNode tnServerNode;

                        // A host unknown to the tree is appended under the root with the key as
                        // both its IP and its display name. Its port of 0 becomes 10040 in
                        // CreateHostNode, and it starts in eWCCS_NULL.
                        tnServerNode = CreateHostNode(e.m_strTempData, e.m_strKey, e.m_strKey, string.Empty, 0);

                        m_WineCacheDataModel.GetHostDataSet(e.m_unHostID).m_lstHost.m_tnNode = tnServerNode;

                        m_RootNode.Nodes.Add(tnServerNode);

                    }
                    break;
                case EWCSM_MSG.eWCSM_DATAMODEL_VIRTUALHOST_ADD:
                    {
                        // Relies on the host's data set already holding m_tnNode, which the
                        // HOST_ADD branch sets, so a virtual host notification has to arrive after
                        // its host's.
                        CHostDataSet hostDataSet = m_WineCacheDataModel.GetHostDataSet(e.m_unHostID);

                        TreeNode tnAlreadyExistsNode = null;

                        // 이미 추가 되어 있는 노드 라면 삭제 후 추가
                        if((tnAlreadyExistsNode = FindVhostNode(hostDataSet.m_lstHost.m_tnNode, e.m_strTempData)) != null)
                        {
                            hostDataSet.m_lstHost.m_tnNode.Nodes.Remove(tnAlreadyExistsNode);
                        }

                        TreeNode tnVirtualHostNode;

                        // The replacement is appended at the end, so a virtual host sent again
                        // moves to the last place among its siblings and gets a new ID.
                        tnVirtualHostNode = CreateVirtualHostNode(e.m_strTempData, e.m_strKey, e.m_unHostID);

                        // GetVirtualhostDataList must return an entry for this name, because its
                        // m_tnNode is assigned directly.
                        hostDataSet.GetVirtualhostDataList(e.m_strTempData).m_tnNode = tnVirtualHostNode;

                        hostDataSet.m_lstHost.m_tnNode.Nodes.Add(tnVirtualHostNode);
                    }
                    break;
                case EWCSM_MSG.eWCSM_DATAMODEL_VALUE_ADD:
                    {
                        // Runs only when nothing is selected and the root has children. Selecting
                        // the first top-level node then fires AfterSelect and so reports
                        // eWCCT_SEL_CHANGED.
                        if (TreeView_Host.SelectedNode == null && m_RootNode.Nodes.Count > 0)
                        {
                            // 현재 Select를 해두고 다른 윈도우창에 있다가 데이터를 갱신받는 경우 포커싱 문제가 발생함.
                            TreeView_Host.Select();
                            TreeView_Host.SelectedNode = m_RootNode.Nodes[0];
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the menu from the same item instances on every opening, choosing items by the
        /// selected node's type; separators are created fresh each time. Cancelling keeps the menu
        /// closed when no node is selected or the node has no tag.
        /// </summary>
        private void contextMenu_ServerList_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            contextMenu_ServerList.Items.Clear();
            // Mono opens the menu before NodeMouseClick selects the right-clicked node, so that node is selected here.
            TreeNode tnClickedNode = TreeView_Host.GetNodeAt(TreeView_Host.PointToClient(Cursor.Position));
            // Selecting here also fires AfterSelect before the menu appears.
            if (tnClickedNode != null) TreeView_Host.SelectedNode = tnClickedNode;
            TreeNode selectedNode = TreeView_Host.SelectedNode;

            if (selectedNode == m_RootNode)
            {
                // The root gets only Add Server and Add Folder, so the menu cannot rename, move,
                // copy or delete it.
                contextMenu_ServerList.Items.AddRange(new ToolStripItem[] { ctxMenuItem_AddServer, ctxMenuItem_AddFolder });
            }
            else if (selectedNode == null)
            {
                e.Cancel = true;
            }
            else if (selectedNode.Tag == null)
            {
                e.Cancel = true;
            }
            else if (selectedNode.Tag != null)
            {
                ST_NODE_ITEM item = (ST_NODE_ITEM)selectedNode.Tag;

                switch (item.m_eCtrlType)
                {
                    case EWCSM_CONTROL_TYPE.eWCSM_CONTAINER_FOLDER:
                        {
                            contextMenu_ServerList.Items.AddRange(new ToolStripItem[]
                            {
                                ctxMenuItem_AddServer, ctxMenuItem_AddFolder, new ToolStripSeparator(),
                                ctxMenuItem_OrderUpper, ctxMenuItem_OrderLower, new ToolStripSeparator(),
                                ctxMenuItem_Rename, ctxMenuItem_Duplicate, ctxMenuItem_Delete
                            });
                        }
                        break;
                    case EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST:
                        {
                            contextMenu_ServerList.Items.AddRange(new ToolStripItem[]
                            {
                                ctxMenuItem_Connect, ctxMenuItem_Disconnect, new ToolStripSeparator(),
                                ctxMenuItem_view_XML_Server, ctxMenuItem_view_XML_Vhosts, new ToolStripSeparator(),
                                ctxMenuItem_OrderUpper, ctxMenuItem_OrderLower, new ToolStripSeparator(),
                                ctxMenuItem_Rename, ctxMenuItem_Duplicate, ctxMenuItem_Delete
                            });
                            // Connect and Disconnect are both added but only one is visible:
                            // Connect for eWCCS_NULL and Disconnect for any other state.
                            // Visibility stays on the shared items until the next host menu sets
                            // it again.
                            if (item.m_eConnectState == EWCSM_CONNECT_STATE.eWCCS_NULL)
                            {
                                ctxMenuItem_Connect.Visible = true;
                                ctxMenuItem_Disconnect.Visible = false;
                            }
                            else
                            {
                                ctxMenuItem_Connect.Visible = false;
                                ctxMenuItem_Disconnect.Visible = true;
                            }
                        }
                        break;

                    case EWCSM_CONTROL_TYPE.eWCSM_SERVER_VIRTUALHOST:
                        {
                            // Virtual hosts get only the text-file views; OnCtxMenu_View_TXT takes
                            // their key and port from the parent host.
                            contextMenu_ServerList.Items.AddRange(new ToolStripItem[]
                            {
                                    ctxMenuItem_view_TXT_ByPass, ctxMenuItem_view_TXT_TTL, 
                                    ctxMenuItem_view_TXT_Expires, ctxMenuItem_view_TXT_ACL, 
                                    ctxMenuItem_view_TXT_Headers, ctxMenuItem_view_TXT_QueryString, ctxMenuItem_view_TXT_Throttling
                            });
                        }
                        break;

                }
            }
        }


        /// <summary>
        /// CtxMenu_AddServer 항목 선택시 발생 핸들
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCtxMenu_AddServer(object sender, System.EventArgs e)
        {

            // Creates a host with an empty name and key, the display name New Server, and port 0
            // stored as 10040. It is added under the selected node, which the menu limits to the
            // root or a folder. Selecting it fires AfterSelect, and the explicit event below
            // reports eWCCT_SEL_CHANGED again before renaming starts.
            TreeNode tnNewNode = CreateHostNode("", "", "New Server", "", 0);
            TreeView_Host.SelectedNode.Nodes.Add(tnNewNode);
            TreeView_Host.SelectedNode = tnNewNode;

            ServerListCommandEventArgs args = new ServerListCommandEventArgs();
            args.m_eCommand = EWCSM_COMMAND_TYPE.eWCCT_SEL_CHANGED;

            if (tnNewNode.Tag != null)      // 메뉴 클릭시 null이 체크되는 버그가 있었음.. 수정
                args.m_stNodeItem = (ST_NODE_ITEM)tnNewNode.Tag;
            else
                args.m_stNodeItem = new ST_NODE_ITEM();

            m_fnOnServerListSelChanged(this, args);

            // BeginEdit goes through BeforeLabelEdit, which allows hosts, and AfterLabelEdit
            // stores the typed name in m_szDisplayName.
            tnNewNode.BeginEdit();
        }

        /// <summary>
        /// CtxMenu_AddFolder 항목 선택시 발생 핸들
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCtxMenu_AddFolder(object sender, System.EventArgs e)
        {
            TreeNode tnNewNode = CreateFolderNode("New Folder", "");
            TreeNode tnParentNode = TreeView_Host.SelectedNode;

            tnParentNode.Nodes.Add(tnNewNode);
            // The parent is expanded before the new folder is selected and put into edit mode, so
            // the folder is shown.
            tnParentNode.Expand();
            TreeView_Host.SelectedNode = tnNewNode;


            ServerListCommandEventArgs args = new ServerListCommandEventArgs();
            args.m_eCommand = EWCSM_COMMAND_TYPE.eWCCT_SEL_CHANGED;

            if (tnNewNode.Tag != null)      // 메뉴 클릭시 null이 체크되는 버그가 있었음.. 수정
                args.m_stNodeItem = (ST_NODE_ITEM)tnNewNode.Tag;
            else
                args.m_stNodeItem = new ST_NODE_ITEM();

            m_fnOnServerListSelChanged(this, args);

            tnNewNode.BeginEdit();
        }

        /// <summary>
        /// CtxMenu_Connect 항목 선택시 발생 핸들
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCtxMenu_Connect(object sender, System.EventArgs e)
        {
            // The menu offers Connect only on hosts. The owner receives the host's tag with
            // m_bResult true, and the tree is not changed here; the connected state is set later,
            // when the model reports HOST_ADD.
            TreeNode treeNode = TreeView_Host.SelectedNode;
            if (treeNode == m_RootNode) return;

            if (m_fnOnServerListSelChanged == null)
                return;

            ServerListCommandEventArgs args = new ServerListCommandEventArgs();
            args.m_bResult = true;
            args.m_eCommand = EWCSM_COMMAND_TYPE.eWCCT_CONNECT_SERVER;
            args.m_stNodeItem = (ST_NODE_ITEM)treeNode.Tag;
            m_fnOnServerListSelChanged(this, args);
        }

        /// <summary>
        /// CtxMenu_Disconnect 항목 선택시 발생 핸들
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCtxMenu_Disconnect(object sender, System.EventArgs e)
        {
            // The owner is told first, while the tag still holds the connected state. Afterwards
            // the node goes back to eWCCS_NULL and loses all its virtual host children.
            TreeNode treeNode = TreeView_Host.SelectedNode;
            if (treeNode == m_RootNode) return;

            if (m_fnOnServerListSelChanged == null)
                return;

            ServerListCommandEventArgs args = new ServerListCommandEventArgs();
            ST_NODE_ITEM item = (ST_NODE_ITEM)treeNode.Tag;
            args.m_eCommand = EWCSM_COMMAND_TYPE.eWCCT_DISCONNECT_SERVER;
            args.m_stNodeItem = item;
            m_fnOnServerListSelChanged(this, args);

            item.m_eConnectState = EWCSM_CONNECT_STATE.eWCCS_NULL;
            treeNode.Tag = item;
            treeNode.Nodes.Clear();

        }

        /// <summary>
        /// CtxMenu_Delete 항목 선택시 발생 핸들
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCtxMenu_Delete(object sender, System.EventArgs e)
        {
            TreeNode treeNode = TreeView_Host.SelectedNode;
            if (treeNode == m_RootNode) return;

            // Removing a node removes its whole subtree, which is what the folder prompt asks
            // about; no command is raised to the owner.
            ST_NODE_ITEM stNode = (ST_NODE_ITEM)treeNode.Tag;

            if (stNode.m_eCtrlType != EWCSM_CONTROL_TYPE.eWCSM_CONTAINER_FOLDER &&
                stNode.m_eCtrlType != EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST)
            {
                //선택된 노드가 폴더나 서버노드가 아니면 종료.
                return;
            }

            string szMsg = string.Empty;
            if (stNode.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_CONTAINER_FOLDER)
            {
                // 폴더일 경우
                szMsg = "폴더에 포함된 서버 정보들을 모두 삭제 하시겠습니까?";
            }
            else if (stNode.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST)
            {
                szMsg = "서버 정보를 삭제 하시겠습니까?";
            }

            if (DialogResult.Yes == MessageBox.Show(this, szMsg, "삭제 확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                treeNode.Remove();
            }
        }

        /// <summary>
        /// CtxMenu_Rename 항목 선택시 발생 핸들
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCtxMenu_Rename(object sender, System.EventArgs e)
        {
            // Only the root is rejected here; BeforeLabelEdit filters the other types.
            TreeNode treeNode = TreeView_Host.SelectedNode;
            if (treeNode == m_RootNode) return;

            treeNode.BeginEdit();
        }

        /// <summary>
        /// CtxMenu_Duplicate 항목 선택시 발생 핸들
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCtxMenu_Duplicate(object sender, System.EventArgs e)
        {
            // Copies the selected folder or host to the end of the same parent, selects the copy
            // and starts renaming it.
            TreeNode tnSrcNode = TreeView_Host.SelectedNode;

            if (tnSrcNode == null || tnSrcNode.Tag == null)
                return;

            ST_NODE_ITEM stNodeInfo = (ST_NODE_ITEM)tnSrcNode.Tag;

            // 폴더인 경우
            if (stNodeInfo.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_CONTAINER_FOLDER)
            {
                // Passing the source's parent as the target puts the copied folder tree beside the
                // original.
                TreeNode tnCopyTarget = Duplicate_Folder(tnSrcNode, tnSrcNode.Parent);

                TreeView_Host.SelectedNode = tnCopyTarget;
                tnCopyTarget.BeginEdit();
            }
            else // 호스트일 경우
            {
                TreeNode tnCopyTarget;

                // A copied host keeps its key, host name, port, display name and description, but
                // gets a new ID and starts disconnected.
                tnCopyTarget = CreateHostNode(stNodeInfo.m_szHostName,  stNodeInfo.m_strHostKey, stNodeInfo.m_szDisplayName, stNodeInfo.m_szDesc, stNodeInfo.m_unHostPort);

                tnSrcNode.Parent.Nodes.Add(tnCopyTarget);

                TreeView_Host.SelectedNode = tnCopyTarget;
                tnCopyTarget.BeginEdit();
            }
        }

        /// <summary>
        /// Recursively rebuilds a folder under a_tnTarget. Folders are recreated with the same name
        /// and description, and every other child is recreated as a host from its tag. Each copy
        /// gets a fresh ID and starts disconnected, without virtual host children or expanded
        /// state. Returns the new folder, or null when either argument is null.
        /// </summary>
        private TreeNode Duplicate_Folder(TreeNode a_tnSrc, TreeNode a_tnTarget)
        {
            if (a_tnSrc == null || a_tnTarget == null)
                return null;

            TreeNode tnParent = a_tnSrc.Parent;
            ST_NODE_ITEM stNodeInfo = (ST_NODE_ITEM)a_tnSrc.Tag;

            TreeNode tnNewNode = CreateFolderNode(stNodeInfo.m_szDisplayName, stNodeInfo.m_szDesc);

            // The new folder is attached before its children are copied, so the recursive calls
            // nest under it.
            a_tnTarget.Nodes.Add(tnNewNode);

            // 폴더 하위에 있는 Node만큼 반복하면서
            foreach (TreeNode tnNode in a_tnSrc.Nodes)
            {
                ST_NODE_ITEM stNodeInfo2 = (ST_NODE_ITEM)tnNode.Tag;

                // 폴더이면 폴더 재 귀호출
                if (stNodeInfo2.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_CONTAINER_FOLDER)
                {
                    Duplicate_Folder(tnNode, tnNewNode);
                }
                else // 아니면 추가
                {
                    TreeNode tnCopyTarget = CreateHostNode(stNodeInfo2.m_szHostName, stNodeInfo2.m_strHostKey, stNodeInfo2.m_szDisplayName, stNodeInfo2.m_szDesc, stNodeInfo2.m_unHostPort);
                    tnNewNode.Nodes.Add(tnCopyTarget);
                }
            }

            return tnNewNode;
        }

        /// <summary>
        /// CtxMenu_OrderUpper 항목 선택시 발생 핸들
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCtxMenu_OrderUpper(object sender, System.EventArgs e)
        {
            // Swaps the node with its previous sibling. Example: siblings A, B, C with B selected;
            // prevIndex is 0, removing B leaves A, C, and inserting at 0 gives B, A, C.
            TreeNode treeNode = TreeView_Host.SelectedNode;
            if (treeNode == m_RootNode) return;


            if (treeNode.PrevNode == null)
                return;

            int prevIndex = treeNode.PrevNode.Index;
            TreeNode parentNode = treeNode.Parent;
            TreeNode moveNode = treeNode;

            if (prevIndex < 0 || parentNode == null)
                return;

            treeNode.Remove();
            parentNode.Nodes.Insert(prevIndex, moveNode);
            // Selecting the moved node again also fires AfterSelect.
            TreeView_Host.SelectedNode = moveNode;
        }

        /// <summary>
        /// CtxMenu_OrderLower 항목 선택시 발생 핸들
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCtxMenu_OrderLower(object sender, System.EventArgs e)
        {
            TreeNode treeNode = TreeView_Host.SelectedNode;
            if (treeNode == m_RootNode) return;
            if (treeNode.NextNode == null)
                return;

            // Example: siblings A, B, C with B selected; nextIndex is 2. After B is removed, C
            // shifts to index 1, and inserting at 2 gives A, C, B. Using the next sibling's old
            // index is what puts the node after it.
            int nextIndex = treeNode.NextNode.Index;
            TreeNode parentNode = treeNode.Parent;
            TreeNode moveNode = treeNode;

            if (nextIndex >= parentNode.Nodes.Count || parentNode == null)
                return;

            treeNode.Remove();
            parentNode.Nodes.Insert(nextIndex, moveNode);
            TreeView_Host.SelectedNode = moveNode;
        }

        /// <summary>
        /// CtxMenu_View_XML 항목 선택시 발생 핸들
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCtxMenu_View_XML(object sender, System.EventArgs e)
        {
            TreeNode treeNode = TreeView_Host.SelectedNode;

            if (treeNode == null || treeNode.Tag == null)
                return;

            ST_NODE_ITEM stNodeInfo = (ST_NODE_ITEM)treeNode.Tag;

            string szURL;
            string szFileName = string.Empty;

            if (stNodeInfo.m_strHostKey.Length <= 0 || stNodeInfo.m_unHostPort == 0)
                return;

            // The two XML items are told apart by reference; any other sender leaves the file name
            // empty.
            if (sender == ctxMenuItem_view_XML_Server)
                szFileName = @"server.xml";
            else if (sender == ctxMenuItem_view_XML_Vhosts)
                szFileName = @"vhosts.xml";

            szURL = BuildReqURL(stNodeInfo.m_strHostKey, stNodeInfo.m_unHostPort.ToString(), szFileName);
            ExecIE(szURL);
        }

        /// <summary>
        /// CtxMenu_View_TXT 항목 선택시 발생 핸들
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCtxMenu_View_TXT(object sender, System.EventArgs e)
        {
            // Runs for a selected virtual host. Its parent host's tag supplies the key and port,
            // the clicked menu text supplies the file name, and the virtual host's label becomes
            // the vhost query value.
            TreeNode treeNode = TreeView_Host.SelectedNode;

            if (treeNode == null)
                return;

            TreeNode parentNode = treeNode.Parent;

            if (parentNode == null || parentNode.Tag == null)
                return;

            string szURL = string.Empty;
            string szFileName = string.Empty;

            ST_NODE_ITEM stNodeInfo = (ST_NODE_ITEM)parentNode.Tag;

            if (stNodeInfo.m_strHostKey.Length <= 0 || stNodeInfo.m_unHostPort == 0)
                return;

            // ToolStripItem.ToString returns the item's Text, so these cases must match the texts
            // set in InitializeComponent exactly. An unmatched text leaves the file name empty,
            // and the URL then ends in /conf/.
            switch(sender.ToString())
            {
                case "bypass.txt 보기" :
                    szFileName = "bypass.txt";
                    break;
                case "ttl.txt 보기":
                    szFileName = "ttl.txt";
                    break;
                case "expires.txt 보기":
                    szFileName = "expires.txt";
                    break;
                case "acl.txt 보기":
                    szFileName = "acl.txt";
                    break;
                case "headers.txt 보기":
                    szFileName = "headers.txt";
                    break;
                case "querystring.txt 보기":
                    szFileName = "querystring.txt";
                    break;
                case "throttling.txt 보기":
                    szFileName = "throttling.txt";
                    break;
            }

            szURL = BuildReqURL(stNodeInfo.m_strHostKey, stNodeInfo.m_unHostPort.ToString(), szFileName, treeNode.Text);

            ExecIE(szURL);
        }


        /// <summary>
        /// 요청 할 URL 만들기
        /// </summary>
        /// <param name="a_szIP"> 호스트 IP </param>
        /// <param name="a_szPort"> 호스트 Port </param>
        /// <param name="a_szFile"> 호스트에 있는 요청할 파일명 (ex : bypass.txt)</param>
        /// <param name="a_szVhost"> (optional) 가상 호스트 이름 </param>
        /// <returns></returns>
        private string BuildReqURL(string a_szIP, string a_szPort, string a_szFile, string a_szVhost = null)
        {
            // The parts are joined as given. The vhost query is added whenever a_szVhost is
            // non-null, even when it is empty.
            string szURL = "http://" + a_szIP + ":" + a_szPort + @"/conf/" + a_szFile;

            if (a_szVhost != null)
            {
                szURL += @"?vhost=";
                szURL += a_szVhost;
            }

            return szURL;
        }


        /// <summary>
        /// 익스플로어 실행 
        /// </summary>
        /// <param name="a_szURL"></param>
        private void ExecIE(string a_szURL)
        {
            // An empty URL does nothing. Otherwise a process is started from the executable name
            // IExplore.exe with the URL as its only argument, and the returned process is not
            // kept.
            if (a_szURL.Length <= 0)
                return;

            System.Diagnostics.ProcessStartInfo ieProcessInfo = new System.Diagnostics.ProcessStartInfo("IExplore.exe")
            {
                WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal,
                Arguments = a_szURL
            };
            System.Diagnostics.Process.Start(ieProcessInfo);
        }

        /// <summary>
        /// Takes a host ID, not an address. It finds the host node by the ID in its tag, drops all
        /// its children and returns it to eWCCS_NULL; an unknown ID does nothing.
        /// </summary>
        public void SetDisconnectNodeByIP(ulong a_unHostID)
        {
            TreeNode tnHostItem = FindTreeNode(m_RootNode, a_unHostID);

            if (tnHostItem == null)
                return;

            tnHostItem.Nodes.Clear();

            if (tnHostItem.Tag == null)
                return;

            ST_NODE_ITEM stHostNode = (ST_NODE_ITEM)tnHostItem.Tag;
            stHostNode.m_eConnectState = EWCSM_CONNECT_STATE.eWCCS_NULL;
            tnHostItem.Tag = stHostNode;
        }

        /// <summary>
        /// Handles Delete and F2 on the selected node, but not while its label is being edited, so
        /// those keys keep their text-box meaning during a rename.
        /// </summary>
        private void TreeView_Host_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            TreeNode selectedNode = TreeView_Host.SelectedNode;

            if (selectedNode == null)
                return;

            if (selectedNode.IsEditing)
                return;

            switch (e.KeyCode)
            {
                case Keys.Delete:
                    {
                        // Uses the same type filter as the Delete menu item; the root's type keeps
                        // it from being deleted by key.
                        ST_NODE_ITEM stNode = (ST_NODE_ITEM)selectedNode.Tag;

                        if(stNode.m_eCtrlType != EWCSM_CONTROL_TYPE.eWCSM_CONTAINER_FOLDER && 
                            stNode.m_eCtrlType != EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST)
                        {
                            return;
                        }

                        string szMsg = string.Empty;
                        if (stNode.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_CONTAINER_FOLDER)
                        {
                            // 폴더일 경우
                            szMsg = "폴더에 포함된 서버 정보들을 모두 삭제 하시겠습니까?";
                        }
                        else if(stNode.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST)
                        {
                            szMsg = "서버 정보를 삭제 하시겠습니까?";
                        }

                        if (DialogResult.Yes == MessageBox.Show(this, szMsg, "삭제 확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            selectedNode.Remove();
                        }
                    }
                    break;
                case Keys.F2:
                    // BeginEdit still passes through BeforeLabelEdit, which refuses the root and
                    // virtual hosts.
                    selectedNode.BeginEdit();
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the tree view and the menu, sets their properties and wires the tree's events.
        /// LabelEdit enables renaming and AllowDrop enables the drag handlers. HideSelection false
        /// keeps the selected node highlighted when the tree loses focus, and ShowNodeToolTips
        /// shows the ToolTipText set by the node factories.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            TreeView_Host = new TreeView();
            contextMenu_ServerList = new ContextMenuStrip(components);
            ctxMenuItem_AddServer = new ToolStripMenuItem();
            ctxMenuItem_AddFolder = new ToolStripMenuItem();
            ctxMenuItem_Connect = new ToolStripMenuItem();
            ctxMenuItem_Disconnect = new ToolStripMenuItem();
            ctxMenuItem_Delete = new ToolStripMenuItem();
            ctxMenuItem_Rename = new ToolStripMenuItem();
            ctxMenuItem_OrderUpper = new ToolStripMenuItem();
            ctxMenuItem_OrderLower = new ToolStripMenuItem();
            ctxMenuItem_view_XML_Server = new ToolStripMenuItem();
            ctxMenuItem_view_XML_Vhosts = new ToolStripMenuItem();
            ctxMenuItem_view_TXT_ByPass = new ToolStripMenuItem();
            ctxMenuItem_view_TXT_TTL = new ToolStripMenuItem();
            ctxMenuItem_view_TXT_Expires = new ToolStripMenuItem();
            ctxMenuItem_view_TXT_ACL = new ToolStripMenuItem();
            ctxMenuItem_view_TXT_Headers = new ToolStripMenuItem();
            ctxMenuItem_view_TXT_QueryString = new ToolStripMenuItem();
            ctxMenuItem_view_TXT_Throttling = new ToolStripMenuItem();
            ctxMenuItem_Duplicate = new ToolStripMenuItem();
            contextMenu_ServerList.SuspendLayout();
            SuspendLayout();
            // 
            // TreeView_Host
            // 
            TreeView_Host.AllowDrop = true;
            TreeView_Host.ContextMenuStrip = contextMenu_ServerList;
            TreeView_Host.Dock = DockStyle.Fill;
            TreeView_Host.FullRowSelect = true;
            TreeView_Host.HideSelection = false;
            TreeView_Host.HotTracking = true;
            TreeView_Host.LabelEdit = true;
            TreeView_Host.LineColor = Color.Empty;
            TreeView_Host.Location = new Point(0, 0);
            TreeView_Host.Name = "TreeView_Host";
            TreeView_Host.ShowNodeToolTips = true;
            TreeView_Host.Size = new Size(349, 403);
            TreeView_Host.TabIndex = 1;
            TreeView_Host.BeforeLabelEdit += OnTreeView_Host_BeforeNodeLabelEditEventHandler;
            TreeView_Host.AfterLabelEdit += OnTreeView_Host_NodeLabelEditEventHandler;
            TreeView_Host.ItemDrag += TreeView_Host_ItemDrag;
            TreeView_Host.AfterSelect += TreeView_Host_AfterSelectHandler;
            TreeView_Host.NodeMouseClick += OnTreeView_Host_NodeMouseClick;
            TreeView_Host.NodeMouseDoubleClick += OnTreeView_Host_NodeMouseClickEventHandler;
            TreeView_Host.DragDrop += TreeView_Host_DragDrop;
            TreeView_Host.DragEnter += TreeView_Host_DragEnter;
            TreeView_Host.DragOver += TreeView_Host_DragOver;
            TreeView_Host.PreviewKeyDown += TreeView_Host_PreviewKeyDown;
            // 
            // contextMenu_ServerList
            // 
            contextMenu_ServerList.Items.AddRange(new ToolStripItem[]
            {
                ctxMenuItem_AddServer, ctxMenuItem_AddFolder, ctxMenuItem_Connect, ctxMenuItem_Disconnect,
                ctxMenuItem_Delete, ctxMenuItem_Duplicate, ctxMenuItem_Rename, ctxMenuItem_OrderUpper,
                ctxMenuItem_OrderLower, ctxMenuItem_view_XML_Server, ctxMenuItem_view_XML_Vhosts,
                ctxMenuItem_view_TXT_ByPass, ctxMenuItem_view_TXT_TTL, ctxMenuItem_view_TXT_Expires,
                ctxMenuItem_view_TXT_ACL, ctxMenuItem_view_TXT_Headers, ctxMenuItem_view_TXT_QueryString,
                ctxMenuItem_view_TXT_Throttling
            });
            contextMenu_ServerList.Name = "contextMenu_ServerList";
            contextMenu_ServerList.Size = new Size(180, 378);
            contextMenu_ServerList.Opening += contextMenu_ServerList_Opening;
            // 
            // ctxMenuItem_AddServer
            // 
            ctxMenuItem_AddServer.Name = "ctxMenuItem_AddServer";
            ctxMenuItem_AddServer.Size = new Size(179, 22);
            ctxMenuItem_AddServer.Text = "서버 추가";
            // 
            // ctxMenuItem_AddFolder
            // 
            ctxMenuItem_AddFolder.Name = "ctxMenuItem_AddFolder";
            ctxMenuItem_AddFolder.Size = new Size(179, 22);
            ctxMenuItem_AddFolder.Text = "폴더 추가";
            // 
            // ctxMenuItem_Connect
            // 
            ctxMenuItem_Connect.Name = "ctxMenuItem_Connect";
            ctxMenuItem_Connect.Size = new Size(179, 22);
            ctxMenuItem_Connect.Text = "연결";
            // 
            // ctxMenuItem_Disconnect
            // 
            ctxMenuItem_Disconnect.Name = "ctxMenuItem_Disconnect";
            ctxMenuItem_Disconnect.Size = new Size(179, 22);
            ctxMenuItem_Disconnect.Text = "연결 끊기";
            // 
            // ctxMenuItem_Delete
            // 
            ctxMenuItem_Delete.Name = "ctxMenuItem_Delete";
            ctxMenuItem_Delete.Size = new Size(179, 22);
            ctxMenuItem_Delete.Text = "삭제";
            // 
            // ctxMenuItem_Rename
            // 
            ctxMenuItem_Rename.Name = "ctxMenuItem_Rename";
            ctxMenuItem_Rename.Size = new Size(179, 22);
            ctxMenuItem_Rename.Text = "이름 변경";
            // 
            // ctxMenuItem_OrderUpper
            // 
            ctxMenuItem_OrderUpper.Name = "ctxMenuItem_OrderUpper";
            ctxMenuItem_OrderUpper.Size = new Size(179, 22);
            ctxMenuItem_OrderUpper.Text = "위로 올리기";
            // 
            // ctxMenuItem_OrderLower
            // 
            ctxMenuItem_OrderLower.Name = "ctxMenuItem_OrderLower";
            ctxMenuItem_OrderLower.Size = new Size(179, 22);
            ctxMenuItem_OrderLower.Text = "아래로 내리기";
            // 
            // ctxMenuItem_view_XML_Server
            // 
            ctxMenuItem_view_XML_Server.Name = "ctxMenuItem_view_XML_Server";
            ctxMenuItem_view_XML_Server.Size = new Size(179, 22);
            ctxMenuItem_view_XML_Server.Text = "server.xml 보기";
            // 
            // ctxMenuItem_view_XML_Vhosts
            // 
            ctxMenuItem_view_XML_Vhosts.Name = "ctxMenuItem_view_XML_Vhosts";
            ctxMenuItem_view_XML_Vhosts.Size = new Size(179, 22);
            ctxMenuItem_view_XML_Vhosts.Text = "vhosts.xml 보기";
            // 
            // ctxMenuItem_view_TXT_ByPass
            // 
            ctxMenuItem_view_TXT_ByPass.Name = "ctxMenuItem_view_TXT_ByPass";
            ctxMenuItem_view_TXT_ByPass.Size = new Size(179, 22);
            ctxMenuItem_view_TXT_ByPass.Text = "bypass.txt 보기";
            // 
            // ctxMenuItem_view_TXT_TTL
            // 
            ctxMenuItem_view_TXT_TTL.Name = "ctxMenuItem_view_TXT_TTL";
            ctxMenuItem_view_TXT_TTL.Size = new Size(179, 22);
            ctxMenuItem_view_TXT_TTL.Text = "ttl.txt 보기";
            // 
            // ctxMenuItem_view_TXT_Expires
            // 
            ctxMenuItem_view_TXT_Expires.Name = "ctxMenuItem_view_TXT_Expires";
            ctxMenuItem_view_TXT_Expires.Size = new Size(179, 22);
            ctxMenuItem_view_TXT_Expires.Text = "expires.txt 보기";
            // 
            // ctxMenuItem_view_TXT_ACL
            // 
            ctxMenuItem_view_TXT_ACL.Name = "ctxMenuItem_view_TXT_ACL";
            ctxMenuItem_view_TXT_ACL.Size = new Size(179, 22);
            ctxMenuItem_view_TXT_ACL.Text = "acl.txt 보기";
            // 
            // ctxMenuItem_view_TXT_Headers
            // 
            ctxMenuItem_view_TXT_Headers.Name = "ctxMenuItem_view_TXT_Headers";
            ctxMenuItem_view_TXT_Headers.Size = new Size(179, 22);
            ctxMenuItem_view_TXT_Headers.Text = "headers.txt 보기";
            // 
            // ctxMenuItem_view_TXT_QueryString
            // 
            ctxMenuItem_view_TXT_QueryString.Name = "ctxMenuItem_view_TXT_QueryString";
            ctxMenuItem_view_TXT_QueryString.Size = new Size(179, 22);
            ctxMenuItem_view_TXT_QueryString.Text = "querystring.txt 보기";
            // 
            // ctxMenuItem_view_TXT_Throttling
            // 
            ctxMenuItem_view_TXT_Throttling.Name = "ctxMenuItem_view_TXT_Throttling";
            ctxMenuItem_view_TXT_Throttling.Size = new Size(179, 22);
            ctxMenuItem_view_TXT_Throttling.Text = "throttling.txt 보기";
            // 
            // ctxMenuItem_Duplicate
            // 
            ctxMenuItem_Duplicate.Name = "ctxMenuItem_Duplicate";
            ctxMenuItem_Duplicate.Size = new Size(179, 22);
            ctxMenuItem_Duplicate.Text = "복사";
            // 
            // ServerListForm
            // 
            Controls.Add(TreeView_Host);
            Size = new Size(349, 403);
            Text = "ServerListForm";
            contextMenu_ServerList.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
