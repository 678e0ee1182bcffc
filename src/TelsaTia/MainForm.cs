/*
 * Main monitoring window that ties a server tree, a summary pane with graphs, a property grid and
 * a status bar to one shared data model. Tree commands and summary tab changes pick the current
 * node, whose stored samples are redrawn, while result events from the data model update the
 * status bar, tree node colors and the graphs and open memory pool windows with the latest sample.
 * Property grid edits are applied to a copy of the selected node and kept only if the server list
 * accepts them. Window geometry and the server and chart lists are read from the options form on
 * Load and written back on closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using miroLio;

namespace TelsaTia
{
    public partial class MainForm : Form
    {
        
        #region members

        //Forms
        private OptionsForm m_OptionsForm = new OptionsForm();
        /// <summary>
        /// One data model instance is handed to both child forms in InitializeControl and receives
        /// the URL add, remove and timer calls made here, so all views read the same host data.
        /// </summary>
        private CWineCacheDataModel m_WineCacheDataModel = new CWineCacheDataModel();
        /// <summary>
        /// Embedded into the upper left panel; its selection, connect and disconnect commands
        /// arrive through OnServerListForm_ServerListCommand.
        /// </summary>
        private ServerListForm m_ServerListForm = new ServerListForm();
        /// <summary>
        /// Embedded into the right panel; it draws the graphs and reports tab changes and
        /// disconnect requests back through OnSummaryForm_TabPageSelChanged.
        /// </summary>
        private SummaryForm m_SummaryForm = new SummaryForm();

        //Nodes
        private ST_NODE_ITEM m_stCurUpdateNodeItem = new ST_NODE_ITEM();
        /// <summary>
        /// The node whose details the property grid shows, and the base that OnPropertyValueChanged
        /// edits. It can differ from the current update node, for example a folder shown in the
        /// grid while a host keeps being graphed.
        /// </summary>
        private ST_NODE_ITEM m_stPropertySelectedNodeItem = new ST_NODE_ITEM();
        
        /// <summary>
        /// Local clock timer for the time label on the status bar, separate from any timer inside
        /// the data model.
        /// </summary>
        private System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer();     
        /// <summary>
        /// Memory pool graph windows that are open; each receives every new sample for the current
        /// node, and a window leaves the list when it raises BeforeFormClosed.
        /// </summary>
        private List<TelsaTia.Performance.MemoryPoolGraphForm> m_lstMemoryPoolGraph = new List<TelsaTia.Performance.MemoryPoolGraphForm>();

        #endregion

        /// <summary>
        /// InitializeComponent must run first, because InitializeControl uses ImageList_Main,
        /// Panel1 and SplitContainer_Main_Left that it creates. The title then replaces the
        /// designer text.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            InitializeControl();
            this.Text = wsCDefine.GetTitle();
            this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.OnPropertyValueChanged);           
        }

        /// <summary>
        /// Applies one edited property grid row to a new node built from the selected node, then
        /// asks the server list to accept the change; the selected node is replaced only on
        /// acceptance. Nodes that are neither hosts nor folders are ignored.
        /// </summary>
        public void OnPropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            string strPrevValue = string.Empty;
            // Edits go to this new item, while m_stPropertySelectedNodeItem is passed unchanged
            // next to it so the server list receives both the old and the new values.
            ST_NODE_ITEM stChangedItem = new ST_NODE_ITEM(m_stPropertySelectedNodeItem);

            bool bAllow = true;
            if (m_stPropertySelectedNodeItem.m_eCtrlType != EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST && 
                m_stPropertySelectedNodeItem.m_eCtrlType != EWCSM_CONTROL_TYPE.eWCSM_CONTAINER_FOLDER)
            {
                return;
            }

            // For a folder only Name and Description pass; for a host every label passes. A
            // rejected label changes no field, so the item sent below equals the selected one.
            bAllow = AllowUpdate(m_stPropertySelectedNodeItem.m_eCtrlType, e.ChangedItem.Label);

            if (e.ChangedItem.Label == "Name" && bAllow == true)
            {
                strPrevValue = e.ChangedItem.Value.ToString();
                stChangedItem.m_szDisplayName = e.ChangedItem.Value.ToString();
            }
            else if (e.ChangedItem.Label == "Description" && bAllow == true)
            {
                stChangedItem.m_szDesc = e.ChangedItem.Value.ToString();
            }
            else if(e.ChangedItem.Label == "IP" && bAllow == true)
            {
                stChangedItem.m_strHostKey = e.ChangedItem.Value.ToString();
            }
            else if (e.ChangedItem.Label == "Port" && bAllow == true)
            {
                // Text that is not a non-negative whole number within the uint range leaves the
                // port as it was.
                uint unPort;
                // TryParse rejects signs, fractions and values above 4294967295; for example
                // "8080" sets the port to 8080 while "-1" keeps the old port.
                if (uint.TryParse(e.ChangedItem.Value.ToString(), out unPort))
                {
                    stChangedItem.m_unHostPort = unPort;
                }
            }
            else if (e.ChangedItem.Label == "Host Name" && bAllow == true)
            {
                stChangedItem.m_szHostName = e.ChangedItem.Value.ToString();
            }

            // If the server list refuses, the grid may still show the typed text, but
            // m_stPropertySelectedNodeItem keeps its earlier values.
            if (m_ServerListForm.NodeItemValueChanged(strPrevValue, m_stPropertySelectedNodeItem, stChangedItem) == true)
            {
                m_stPropertySelectedNodeItem = stChangedItem;
            }
        }

        /// <summary>
        /// Decides whether a property label may be edited. The type is read from
        /// m_stPropertySelectedNodeItem, the switch returns true for host labels and for folder
        /// Name or Description, and every other case returns false.
        /// </summary>
        private bool AllowUpdate(EWCSM_CONTROL_TYPE a_eCtrlType, string a_szLabel)
        {
            EWCSM_CONTROL_TYPE eCtrlType = m_stPropertySelectedNodeItem.m_eCtrlType;
            switch (eCtrlType)
            {
                case EWCSM_CONTROL_TYPE.eWCSM_CONTAINER_FOLDER:
                    if (a_szLabel == "Name" || a_szLabel == "Description")
                    {
                        return true;
                    }
                    return false;
                case EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST:
                    return true;                
                default:
                    break;
            }
            return false;
        }

        #region Init

        /// <summary>
        /// Connects the child forms to the shared data model, the image list and this form's
        /// handlers, embeds them into the layout panels and starts the clock timer.
        /// </summary>
        private void InitializeControl()
        {
            //ServerList Control
            m_ServerListForm.SetWineCacheDataModel(m_WineCacheDataModel);

            //Memory Pool show status of server
            m_SummaryForm.SetWineCacheDataModel(m_WineCacheDataModel);        

            // Sharing ImageList_Main means the ImageIndex values set in the result handler, 1 and
            // 12, refer to images in this form's list.
            m_ServerListForm.TreeView_Host.ImageList = ImageList_Main;
            m_ServerListForm.m_fnOnServerListSelChanged += new EventHandler<ServerListCommandEventArgs>(this.OnServerListForm_ServerListCommand);
            m_SummaryForm.m_fnOnTabPageSelChanged += new EventHandler<TabPageSelChangedEventArgs>(this.OnSummaryForm_TabPageSelChanged);            
            // Double-clicking a memory pool row opens a graph window for that pool.
            m_SummaryForm.m_OptionalInfoForm.ListView_MemoryPool.MouseDoubleClick += new MouseEventHandler(this.OnListView_MemoryPool_MouseDoubleClick);

            SplitContainer_Main_Left.Panel1.Controls.Add(m_ServerListForm);
            Panel1.Controls.Add(m_SummaryForm);

            m_Timer.Tick += new EventHandler(this.OnLocalTimer_Tick);

            // With HTTP_REQ_TIME_SEC at 1, for example, the interval is 1 * 1000 = 1000 ms, so the
            // clock label changes once a second. The value is read once here.
            if (m_Timer.Enabled == false)
            {
                m_Timer.Interval = wsCDefine.HTTP_REQ_TIME_SEC * 1000;
                m_Timer.Start();


            }
        }

        /// <summary>
        /// Clears the graphs and rebuilds them from every stored sample for m_stCurUpdateNodeItem,
        /// so callers must set that field first. A virtual host reads its parent host's data set
        /// and a host its own; any other type looks up ID 0.
        /// </summary>
        private void ClearDisplayInfo()
        {
            m_SummaryForm.ClearGraph();
            ulong unItemID = 0;
            if(m_stCurUpdateNodeItem.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_VIRTUALHOST)
            {
                unItemID = m_stCurUpdateNodeItem.m_unParentHostID;
            }
            else if (m_stCurUpdateNodeItem.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST)
            {
                unItemID = m_stCurUpdateNodeItem.m_unItemID;
            }

            // When no data set exists for the ID, the graphs stay cleared and no label update or
            // redraw follows.
            CHostDataSet hostDataSet = m_WineCacheDataModel.GetHostDataSet(unItemID);
            if (hostDataSet == null)
            {
                return;
            }

            // Reused for each sample, so after the loop it holds the last pair, which then sets
            // the graph label. With no samples the label is built from this default item.
            ST_GRAPH_HOST_ITEM stGraphHostItem = new ST_GRAPH_HOST_ITEM();
            ST_HOST_DATA[] hostItems = hostDataSet.m_lstHost.GetItems();
            ST_HOST_VIRTUALHOST[] hostvirtualitems = new ST_HOST_VIRTUALHOST[0];
            if(m_stCurUpdateNodeItem.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST)
            {
                // A host shows totals returned by GetSumItems, while a virtual host shows only the
                // entries under its own key.
                hostvirtualitems = hostDataSet.GetSumItems();
            }
            else
            {
                hostvirtualitems = hostDataSet.GetItems(m_stCurUpdateNodeItem.m_strVirtualHostKey);
            }

            // Each host sample is paired with the virtual host entry at the same index, so both
            // arrays are walked with one counter. When their lengths differ, drawing is skipped
            // rather than indexing past the shorter one.
            if (hostItems.Length != hostvirtualitems.Length)
            {
                return;
            }
            for (int i = 0; i < hostItems.Length; i++)
            {
                //Graph
                stGraphHostItem.m_stHostData = hostItems[i];
                stGraphHostItem.m_stVirtualHost = hostvirtualitems[i];

                // Samples are added oldest first in array order, one call per index.
                m_SummaryForm.AddVirtualHostItem(stGraphHostItem, m_stCurUpdateNodeItem);
            }

            //Graph
            m_SummaryForm.UpdateGraphLabel(stGraphHostItem, m_stCurUpdateNodeItem.m_eCtrlType);
            // One redraw after all samples are added, instead of one per sample.
            m_SummaryForm.ReDrawGraphs();            
        }

        #endregion

        #region Server List Event

        private void OnServerListForm_TreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {                
                if (e.Node.Tag == null)
                {
                    return;
                }

                ST_NODE_ITEM stNodeItem = (ST_NODE_ITEM)e.Node.Tag;
                EWCSM_CONTROL_TYPE eCtrlType = stNodeItem.m_eCtrlType;
                switch (eCtrlType)
                {
                   
                    case EWCSM_CONTROL_TYPE.eWCSM_SERVER_VIRTUALHOST:
                    case EWCSM_CONTROL_TYPE.eWCSM_CONTAINER_FOLDER:
                        SetPropertyValue(stNodeItem.m_szDisplayName, stNodeItem.m_szDesc);
                        m_stPropertySelectedNodeItem = stNodeItem;
                        return;
                    case EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST:
                        SetPropertyValue(stNodeItem);
                        m_stPropertySelectedNodeItem = stNodeItem;
                        break;
                    default:
                        break;
                }

                if (stNodeItem.m_eConnectState == EWCSM_CONNECT_STATE.eWCCS_NULL)
                {
                    if (!string.IsNullOrEmpty(stNodeItem.m_strHostKey))
                    {
                        string szURL = string.Format("{0}:{1}", stNodeItem.m_strHostKey, stNodeItem.m_unHostPort.ToString());
                        m_SummaryForm.AddURL(szURL, stNodeItem.m_unItemID);
                    }
                    else
                    {
                        MessageBox.Show("서버 주소가 잘못되었습니다.");
                        return;
                    }

                    wsCDefine.HTTP_REQ_TIME_SEC = 1;
                    m_WineCacheDataModel.StartTimer();

                    if (m_stCurUpdateNodeItem.Equals(stNodeItem))
                    {
                        return;
                    }

                    m_stCurUpdateNodeItem = stNodeItem;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Handles commands raised by the server list. Selection changes update the grid and
        /// summary tab and redraw history, connect registers a host URL and starts polling, and
        /// disconnect removes the host's URL and data before redrawing.
        /// </summary>
        private void OnServerListForm_ServerListCommand(object sender, ServerListCommandEventArgs e)
        {
            try
            {
                EWCSM_COMMAND_TYPE eCommandType = e.m_eCommand;
                ST_NODE_ITEM stNodeItem;
                switch (eCommandType)
                {
                    case EWCSM_COMMAND_TYPE.eWCCT_SEL_CHANGED:
                    case EWCSM_COMMAND_TYPE.eWCCT_ITEM_CHANGED:
                        {
                            stNodeItem = e.m_stNodeItem;

                            //Property
                            CServerInfoDetail itm = new CServerInfoDetail();
                            // A host shows its address, port, name and description, and its
                            // summary tab is selected by item ID. A host that is not connected
                            // returns here, so the graph keeps showing the previous node.
                            if (stNodeItem.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST)
                            {
                                //display clicked ip and set display tab page
                                SetPropertyValue(stNodeItem);
                                m_SummaryForm.SelectTabPage(stNodeItem.m_unItemID);
                                m_stPropertySelectedNodeItem = stNodeItem;

                                if (stNodeItem.m_eConnectState == EWCSM_CONNECT_STATE.eWCCS_NULL)
                                {
                                    return;
                                }
                            }
                            else if (stNodeItem.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_CONTAINER_FOLDER)
                            {
                                SetPropertyValue(stNodeItem.m_szDisplayName, stNodeItem.m_szDesc);
                                m_stPropertySelectedNodeItem = stNodeItem;
                            }
                            else if (stNodeItem.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_VIRTUALHOST)
                            {
                                // Virtual hosts show an empty detail object and select the tab of
                                // their parent host, where their data is stored.
                                propertyGrid.SelectedObject = itm;
                                m_SummaryForm.SelectTabPage(stNodeItem.m_unParentHostID);
                                m_stPropertySelectedNodeItem = stNodeItem;
                            }
                            else
                            {
                                // Other node types show an empty detail object but leave
                                // m_stPropertySelectedNodeItem as it was, so grid edits still
                                // apply to the earlier node.
                                propertyGrid.SelectedObject = itm;
                            }

                            //Graph
                            ST_GRAPH_HOST_ITEM stGraphHostItem = new ST_GRAPH_HOST_ITEM();
                            // Resets the graph label with an empty host item before the stored
                            // history is drawn.
                            stGraphHostItem.m_stHostData.m_stMemoryPool = new ST_HOST_MEMORY_POOL(true);
                            m_SummaryForm.UpdateGraphLabel(stGraphHostItem, EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST);

                            // Set before ClearDisplayInfo, which reads this field to choose the
                            // data set to draw.
                            m_stCurUpdateNodeItem = stNodeItem;

                            ClearDisplayInfo();
                        }
                        break;
                    case EWCSM_COMMAND_TYPE.eWCCT_CONNECT_SERVER:
                        {
                            stNodeItem = e.m_stNodeItem;
                            if (stNodeItem.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST)
                            {
                                SetPropertyValue(stNodeItem);
                                m_stPropertySelectedNodeItem = stNodeItem;
                            }

                            // Only a node in the eWCCS_NULL state is registered; a node in any
                            // other state is left as it is.
                            if (stNodeItem.m_eConnectState == EWCSM_CONNECT_STATE.eWCCS_NULL)
                            {
                                if (!string.IsNullOrEmpty(stNodeItem.m_strHostKey))
                                {
                                    string szURL = string.Format("{0}:{1}", stNodeItem.m_strHostKey, stNodeItem.m_unHostPort.ToString());
                                    // e.m_bResult is set only when AddURL returns true, which the
                                    // server list can read after the event returns; otherwise it
                                    // keeps its earlier value.
                                    if (m_SummaryForm.AddURL(szURL, stNodeItem.m_unItemID) == true)
                                    {
                                        e.m_bResult = true;
                                    }
                                }
                                else
                                {
                                    // An empty host key shows a message and returns before the
                                    // polling interval or the timer is touched.
                                    MessageBox.Show("서버 주소가 잘못되었습니다.");
                                    return;
                                }

                                // Sets the shared request interval to 1 second before the data
                                // model timer starts.
                                wsCDefine.HTTP_REQ_TIME_SEC = 1;
                                m_WineCacheDataModel.StartTimer();

                                // Reconnecting the node that is already current leaves the graph
                                // as it is.
                                if (m_stCurUpdateNodeItem.Equals(stNodeItem))
                                {
                                    return;
                                }

                                m_stCurUpdateNodeItem = stNodeItem;                                
                                Console.WriteLine("(OnServerListForm_ServerListCommand)Current Update Node Changed: " + m_stCurUpdateNodeItem.m_unItemID);
                            }
                        }
                        break;
                    // Removes the URL and the stored data for the node's item ID, then makes the
                    // node current and redraws from whatever the data model still returns for it.
                    case EWCSM_COMMAND_TYPE.eWCCT_DISCONNECT_SERVER:
                        {
                            stNodeItem = e.m_stNodeItem;
                            m_WineCacheDataModel.RemoveURLByID(stNodeItem.m_unItemID, true);
                            m_WineCacheDataModel.RemoveByKey(stNodeItem.m_unItemID, true);
                            m_stCurUpdateNodeItem = stNodeItem;

                            ClearDisplayInfo();
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        #endregion

        #region Summary Form Event

        /// <summary>
        /// Handles summary tab events. A selection change makes the tab's node current and redraws
        /// its stored samples; a disconnect removes the host's URL and data and marks its tree node
        /// disconnected.
        /// </summary>
        private void OnSummaryForm_TabPageSelChanged(object sender, TabPageSelChangedEventArgs e)
        {
            try
            {
                ST_NODE_ITEM stNodeItem = e.m_stNodeItem;
                EWCSM_SUMMARY_COMMAND_TYPE eCommandType = e.m_eType;
                switch (eCommandType)
                {
                    case EWCSM_SUMMARY_COMMAND_TYPE.eWCSCT_SEL_CHANGED:
                        // Tabs of unconnected hosts are ignored and the current node stays as it
                        // was.
                        if (stNodeItem.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST && stNodeItem.m_eConnectState == EWCSM_CONNECT_STATE.eWCCS_NULL)
                        {
                            return;
                        }

                        //이미 갱신중인 인덱스라면 넘어가기
                        if (m_stCurUpdateNodeItem.Equals(stNodeItem))
                        {
                            return;
                        }

                        m_stCurUpdateNodeItem = stNodeItem;
                        break;
                    // Returns without redrawing; the tree is told to show the node as disconnected
                    // by its item ID.
                    case EWCSM_SUMMARY_COMMAND_TYPE.eWCSCT_DISCONNECT:
                        m_WineCacheDataModel.RemoveURLByID(stNodeItem.m_unItemID, true);
                        m_WineCacheDataModel.RemoveByKey(stNodeItem.m_unItemID, true);
                        m_ServerListForm.SetDisconnectNodeByIP(stNodeItem.m_unItemID);
                        return;
                    default:
                        break;
                }


                // A node without a host key has nothing to graph, so the display is only cleared.
                if (string.IsNullOrEmpty(m_stCurUpdateNodeItem.m_strHostKey))
                {
                    m_SummaryForm.ClearGraph();
                    return;
                }

                //표시 초기화!
                m_SummaryForm.ClearGraph();

                // Unlike ClearDisplayInfo, the data set is looked up by the node's own item ID for
                // every control type.
                CHostDataSet hostDataSet = m_WineCacheDataModel.GetHostDataSet(m_stCurUpdateNodeItem.m_unItemID);
                if (hostDataSet == null)
                {
                    return;
                }

                ST_GRAPH_HOST_ITEM stGraphHostItem = new ST_GRAPH_HOST_ITEM();
                ST_HOST_DATA[] hostItems = hostDataSet.m_lstHost.GetItems();
                ST_HOST_VIRTUALHOST[] hostvirtualitems = new ST_HOST_VIRTUALHOST[0];
                if (m_stCurUpdateNodeItem.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST)
                {
                    hostvirtualitems = hostDataSet.GetSumItems();
                }
                else
                {
                    hostvirtualitems = hostDataSet.GetItems(m_stCurUpdateNodeItem.m_strVirtualHostKey);
                }

                // Host samples and virtual host entries are paired by index, so different lengths
                // skip drawing.
                if (hostItems.Length != hostvirtualitems.Length)
                {
                    return;
                }

                for (int i = 0; i < hostItems.Length; i++)
                {
                    //Graph
                    stGraphHostItem.m_stHostData = hostItems[i];
                    stGraphHostItem.m_stVirtualHost = hostvirtualitems[i];

                    m_SummaryForm.AddVirtualHostItem(stGraphHostItem, m_stCurUpdateNodeItem);
                }

                //Graph
                m_SummaryForm.UpdateGraphLabel(stGraphHostItem, m_stCurUpdateNodeItem.m_eCtrlType);
                m_SummaryForm.ReDrawGraphs();                
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Writes the local time to the status bar on each clock tick.
        /// </summary>
        private void OnLocalTimer_Tick(object sender, System.EventArgs e)
        {
            ToolStripStatusLabel_Time.Text = System.DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss");
        }

        /// <summary>
        /// Asks for confirmation; answering No cancels closing and nothing is saved. On Yes the
        /// geometry is captured before the server tree and chart list XML are joined and written.
        /// </summary>
        private void OnMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult.No == MessageBox.Show(this, "모니터링을 종료 하시겠습니까?", "종료 확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                e.Cancel = true;
                return;
            }

            // Captures the final size, position and splitter distances so WriteXml stores them.
            this.SetMainViewRectangle();

            //==========Save Option Files==============
            string xmlString;
            //Serverlist Tree & Chart List
            xmlString = m_ServerListForm.GetServerInfoXMLString() + m_SummaryForm.GetChartListXMLString();

            // The server list XML and the chart list XML are written as one string, server list
            // first.
            m_OptionsForm.WriteXml(xmlString);
        }

        /// <summary>
        /// Restores options and layout, then starts data handling. When ReadXml fails, defaults are
        /// loaded so the geometry fields below have values.
        /// </summary>
        private void OnMainForm_Load(object sender, EventArgs e)
        {
            if (!m_OptionsForm.ReadXml())
            {
                m_OptionsForm.InitDefault();
            }

            // Read from m_OptionsForm after ReadXml or InitDefault has filled it.
            ST_FORMVIEW_INFO stFormViewInfo = m_OptionsForm.m_stFormViewInfo;
            // The saved position is used as it is; Mono would otherwise center the window after Load.
            this.StartPosition = FormStartPosition.Manual;
            this.Left = stFormViewInfo.m_nLeft;
            this.Top = stFormViewInfo.m_nTop;
            this.Width = stFormViewInfo.m_nWidth;
            this.Height = stFormViewInfo.m_nHeight;
            // The stored int is the value written by SetMainViewRectangle, for example 2 for
            // Maximized.
            this.WindowState = (System.Windows.Forms.FormWindowState)stFormViewInfo.m_nWindowState;
            this.SplitContainer_Main.SplitterDistance = stFormViewInfo.m_nMainDistance;
            this.SplitContainer_Main_Left.SplitterDistance = stFormViewInfo.m_nLeftMainDistance;

            //================Left(m_ServerListForm)========================
            this.m_ServerListForm.InitServerInfoTree(this.m_OptionsForm.m_xnServerListNode);
            this.ToolStripStatusLabel_IPAddress.Text = "N/A";

            //================Right============
            //Init ChartList
            if (m_OptionsForm.m_xnChartListNode == null)
            {
                // With no saved chart list, the summary form's default XML is parsed and its first
                // node is stored, so a later save has a chart list to write.
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(m_SummaryForm.DefaultSetChartList());
                m_OptionsForm.m_xnChartListNode = xmlDocument.FirstChild;
            }
            m_SummaryForm.InitSetChartList(m_OptionsForm.m_xnChartListNode);

            //Http Request
            wsCHttpRequestQueue.SetMainControl(this);
            // The data model is set up before this form subscribes to its results.
            m_WineCacheDataModel.InitializeControl();
            m_WineCacheDataModel.WineCacheDataResult += new EventHandler<WineCacheDataResultArgs>(this.OnWineCacheDataModel_WineCacheDataResult);

            // Starts the grid with an empty detail object until a node is selected.
            CServerInfoDetail itm = new CServerInfoDetail();
            propertyGrid.SelectedObject = itm;
        }

        /// <summary>
        /// Detaches and stops the data model, closes the summary pane and stops the clock. Removing
        /// a new delegate for the same method and target unsubscribes the handler added in Load.
        /// </summary>
        private void OnMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_WineCacheDataModel.WineCacheDataResult -= new EventHandler<WineCacheDataResultArgs>(this.OnWineCacheDataModel_WineCacheDataResult);
            m_WineCacheDataModel.StopTimer();
            m_WineCacheDataModel.FinalizeControl();
            m_SummaryForm.FormClosed();
            m_Timer.Stop();

            wsCHttpRequestQueue.SetMainControl(null);
        }
        
        /// <summary>
        /// Handles results from the data model. OK and FAIL update the status bar and the tree
        /// node; value add and request fail events append the newest sample to the graphs when they
        /// match the current node; host add creates a host entry in the summary pane.
        /// </summary>
        private void OnWineCacheDataModel_WineCacheDataResult(object sender, WineCacheDataResultArgs e)
        {
            try
            {

                EWCSM_MSG eResult = e.m_eMsgType;
                switch (eResult)
                {
                    case EWCSM_MSG.eWCSM_OK:
                    case EWCSM_MSG.eWCSM_FAIL:
                        if (e.m_eMsgType == EWCSM_MSG.eWCSM_OK)
                        {
                            // Index 10 is the image keyed "Login.png"; the host's fail count is
                            // reset on success.
                            ToolStripStatusLabel_Status.Image = ImageList_Main.Images[10];
                            ToolStripStatusLabel_Temp.ForeColor = Color.Black;

                            m_WineCacheDataModel.ResetFailCount(e.m_unHostID);
                        }
                        else
                        {
                            // Index 11 is the image keyed "Logout.png". The host's URL and stored
                            // data are removed, so requests for it end until it is connected
                            // again.
                            ToolStripStatusLabel_Status.Image = ImageList_Main.Images[11];
                            ToolStripStatusLabel_Temp.ForeColor = Color.Red;

                            m_WineCacheDataModel.RemoveURLByID(e.m_unHostID, false);
                            m_WineCacheDataModel.RemoveByKey(e.m_unHostID, false);
                        }

                        // The text is assigned only when it differs from the current label text.
                        if (!ToolStripStatusLabel_Temp.Text.Equals(e.m_strTempData))
                        {
                            ToolStripStatusLabel_Temp.Text = e.m_strTempData;
                        }

                        TreeNode itm = m_ServerListForm.FindTreeNode(m_ServerListForm.GetRootNode(), e.m_unHostID);
                        if (itm != null)
                        {
                            // A failed host gets a red background and image 12, a working one
                            // white and image 1, the image keyed "host.png".
                            itm.BackColor = (e.m_eMsgType == EWCSM_MSG.eWCSM_FAIL)?(Color.Red):(Color.White);
                            itm.ImageIndex = (e.m_eMsgType == EWCSM_MSG.eWCSM_FAIL) ? (12) : (1);
                            itm.SelectedImageIndex = itm.ImageIndex;
                            if (e.m_eMsgType == EWCSM_MSG.eWCSM_FAIL)
                            {
                                // The changed item is written back to Tag so later reads of the
                                // node see eWCCS_NULL, which lets a new connect command pass its
                                // state check.
                                ST_NODE_ITEM stNodeItem = (ST_NODE_ITEM)itm.Tag;
                                stNodeItem.m_eConnectState = EWCSM_CONNECT_STATE.eWCCS_NULL;

                                itm.Tag = stNodeItem;
                            }
                        }  
                        break;
                    case EWCSM_MSG.eWCSM_DATAMODEL_HOST_REQ_FAIL:
                    case EWCSM_MSG.eWCSM_DATAMODEL_VALUE_ADD://요청한 값이 맞는지 체크
                        // Results for hosts other than the current node are ignored, so graphs
                        // show only the selected host.
                        if (m_stCurUpdateNodeItem.m_strHostKey != e.m_strKey)
                        {
                            return;
                        }

                        ulong unItemID = 0;
                        if (m_stCurUpdateNodeItem.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_VIRTUALHOST)
                        {
                            unItemID = m_stCurUpdateNodeItem.m_unParentHostID;
                        }
                        else if (m_stCurUpdateNodeItem.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST)
                        {
                            unItemID = m_stCurUpdateNodeItem.m_unItemID;
                        }

                        // A virtual host reads its parent's data set. If no data set is found, the
                        // next line throws and the catch below only logs the message.
                        CHostDataSet hostDataSet = m_WineCacheDataModel.GetHostDataSet(unItemID);

                        ST_GRAPH_HOST_ITEM stGraphHostItem = new ST_GRAPH_HOST_ITEM();
                        // Only the newest sample is appended, instead of rebuilding the full
                        // history as ClearDisplayInfo does.
                        stGraphHostItem.m_stHostData = hostDataSet.m_lstHost.GetLastItem();
                        if (m_stCurUpdateNodeItem.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST)
                        {
                            stGraphHostItem.m_stVirtualHost = hostDataSet.GetLastSumItem();
                        }
                        else
                        {
                            stGraphHostItem.m_stVirtualHost = hostDataSet.GetLastItem(m_stCurUpdateNodeItem.m_strVirtualHostKey);
                        }

                        //Graph
                        m_SummaryForm.AddVirtualHostItem(stGraphHostItem, m_stCurUpdateNodeItem);
                        m_SummaryForm.UpdateGraphLabel(stGraphHostItem, m_stCurUpdateNodeItem.m_eCtrlType);
                        m_SummaryForm.ReDrawGraphs();

                        // The optional data pane and every open memory pool graph receive the same
                        // sample as the main graphs.
                        m_SummaryForm.UpdateOptionalData(stGraphHostItem);
                        foreach (TelsaTia.Performance.MemoryPoolGraphForm memoryPoolGraph in m_lstMemoryPoolGraph)
                        {
                            memoryPoolGraph.AddGraphHostItem(stGraphHostItem, true);
                        }
                        break;
                    case EWCSM_MSG.eWCSM_DATAMODEL_HOST_ADD:
                        // Adds a summary entry for the new host key and ID.
                        m_SummaryForm.AddHost(e.m_strKey, e.m_unHostID);  
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        
        /// <summary>
        /// Resize and Move both keep the saved geometry current while the window changes.
        /// </summary>
        private void OnMainForm_Resize(object sender, EventArgs e)
        {
            SetMainViewRectangle();
        }

        private void OnMainForm_Move(object sender, EventArgs e)
        {
            this.SetMainViewRectangle();
        }

        /// <summary>
        /// Copies the current window bounds, state and splitter distances into the options form's
        /// view info, which FormClosing later saves. The left lower distance is always stored as 0.
        /// </summary>
        private void SetMainViewRectangle()
        {
            if (m_OptionsForm == null)
            {
                return;
            }

            ST_FORMVIEW_INFO stFormViewInfo = m_OptionsForm.m_stFormViewInfo;

            // Bounds are taken only in the Normal state, so a maximized window keeps its last
            // normal size and position for the next start.
            if (this.WindowState == FormWindowState.Normal)
            {                
                stFormViewInfo.m_nLeft = this.Left;
                stFormViewInfo.m_nTop = this.Top;
                stFormViewInfo.m_nWidth = this.Width;
                stFormViewInfo.m_nHeight = this.Height;                
            }           

            stFormViewInfo.m_nMainDistance = this.SplitContainer_Main.SplitterDistance;
            stFormViewInfo.m_nLeftMainDistance = this.SplitContainer_Main_Left.SplitterDistance;
            stFormViewInfo.m_nLeftDownDistance = 0;
          
            // Minimized is never stored, so a window closed while minimized reopens in its
            // previous Normal or Maximized state.
            if (this.WindowState != FormWindowState.Minimized)
            {
                stFormViewInfo.m_nWindowState = (int)this.WindowState;
            }
            

            // Assigning the local back stores the edits on m_OptionsForm.
            m_OptionsForm.m_stFormViewInfo = stFormViewInfo;
        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before the focused control. Only Ctrl without
        /// Alt or Shift passes the check, and Ctrl+O opens the options dialog modally.
        /// </summary>
        private void OnMainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt == true || e.Control == false || e.Shift == true)//Ctrl
            {
                return;
            }
            Keys keyData = e.KeyCode;
            switch (keyData)
            {
                case Keys.O:
                    m_OptionsForm.ShowDialog();
                    break;
                default:
                    break;
            }
        }

        private void OnListView_MemoryPool_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewItem lvItem = ((ListView)sender).GetItemAt(e.X, e.Y);
            // Header rows carry no Tag; only pool entries open a graph.
            if (lvItem == null || lvItem.Tag == null)
            {
                return;
            }

            // Each double-click opens a new window, even for a pool that already has one open, and
            // adds it to the list that receives samples.
            ST_MEMORYPOOL_ITEM stMemoryItem = (ST_MEMORYPOOL_ITEM)lvItem.Tag;
            TelsaTia.Performance.MemoryPoolGraphForm memoryPoolGraph = new TelsaTia.Performance.MemoryPoolGraphForm(stMemoryItem.m_strMemoryType, stMemoryItem.m_nMemoryID);
            memoryPoolGraph.BeforeFormClosed += new EventHandler<EventArgs>(this.OnMemoryPoolGraph_BeforeFormClosed);
            m_lstMemoryPoolGraph.Add(memoryPoolGraph);
            memoryPoolGraph.Show();
        }

        private void OnMemoryPoolGraph_BeforeFormClosed(object sender, System.EventArgs e)
        {
            // Stops sending samples to a window that is closing.
            m_lstMemoryPoolGraph.Remove((TelsaTia.Performance.MemoryPoolGraphForm)sender);
        }

        /// <summary>
        /// Fills the grid with a host's address, decimal port text, name and description;
        /// OnPropertyValueChanged parses the port back with uint.TryParse.
        /// </summary>
        public void SetPropertyValue(ST_NODE_ITEM a_stNodeItem)
        {
            CServerInfoDetail itm = new CServerInfoDetail();
            itm.IP = a_stNodeItem.m_strHostKey;
            itm.Port = a_stNodeItem.m_unHostPort.ToString();
            itm.Name = a_stNodeItem.m_szDisplayName;
            itm.Description = a_stNodeItem.m_szDesc;
            propertyGrid.SelectedObject = itm;
        }
        /// <summary>
        /// Folders and virtual hosts show only name and description.
        /// </summary>
        public void SetPropertyValue(string a_szName, string a_szDesc)
        {
            CServerInfoDetail itm = new CServerInfoDetail();
            itm.Name = a_szName;
            itm.Description = a_szDesc;
            propertyGrid.SelectedObject = itm;
        }

        /// <summary>
        /// Opens the same modal options dialog as Ctrl+O.
        /// </summary>
        private void option_button_Click(object sender, EventArgs e)
        {
            m_OptionsForm.ShowDialog();
        }
    }
}
