/*
 * Displays a tabbed summary of monitored hosts: a one-row list view of host figures above a grid
 * of three columns by six rows of selectable line charts. Tabs do not get their own copies of
 * these controls: the single tableLayoutPanel1 is moved into whichever tab is selected or added.
 * Each tab's Tag carries the host's node item, which is sent with m_fnOnTabPageSelChanged for
 * selection and disconnect commands. Charts are built once by CreateAllList, offered in every
 * cell's combo box, and placed through m_SelectedLineChartArray, which InitSetChartList fills from
 * XML before building the grid and GetChartListXMLString writes back. SetWineCacheDataModel must
 * be called before AddURL or ClearAllGraph touch the data model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TelsaTia
{
    public partial class SummaryForm : System.Windows.Forms.Control
    {
        #region member val
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds the info list and the chart grid; it is the one instance shared by all tab pages
        /// and is re-parented into the selected tab.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel4;

        private System.Windows.Forms.Panel Panel1;
        private System.Windows.Forms.Panel Panel_Main_Top;
        private System.Windows.Forms.TableLayoutPanel TableLayoutPanel_Main;
        private System.Windows.Forms.TableLayoutPanel TableLayoutPanel_Row0;
        private System.Windows.Forms.TableLayoutPanel TableLayoutPanel_Row1;
        private System.Windows.Forms.TableLayoutPanel TableLayoutPanel_Row2;
        private System.Windows.Forms.TableLayoutPanel TableLayoutPanel_Row3;
        private System.Windows.Forms.TableLayoutPanel TableLayoutPanel_Row4;
        private System.Windows.Forms.TableLayoutPanel TableLayoutPanel_Row5;
        private System.Windows.Forms.Panel Panel_Middle_Top;
        /// <summary>
        /// Carries a single row whose subitems are overwritten by UpdateGraphLabel and ClearGraph
        /// by position, so column order here and subitem indices there must match.
        /// </summary>
        private System.Windows.Forms.ListView ListView_Infos;

        /// <summary>
        /// Every page added by AddHost stores an ST_NODE_ITEM in its Tag; SelectTabPage and AddHost
        /// cast each Tag to that type, so a page without one makes them throw.
        /// </summary>
        private TabControl tcContainer;
        private TabPage tpMain;
        private ContextMenuStrip contextMenuStrip_TabPage;
        private ToolStripMenuItem toolStripMenuItem_Clear;
        private ToolStripMenuItem toolStripMenuItem_Disconnect;
        private ToolStripMenuItem toolStripMenuItem_Close;
        private ToolStripMenuItem toolStripMenuItem_OptionalInfo;

        /// <summary>
        /// All chart controls in creation order; it is both the source of every combo box's items
        /// and the set that data and redraw calls are fanned out to.
        /// </summary>
        private List<TelsaTia.Performance.LineChartControl> m_lstLineChartCtrl;
        CWineCacheDataModel m_WineCacheDataModel;

        LineChartColorDisplayForm m_LineChartColorForm;
        /// <summary>
        /// Last context menu built for the tab strip, kept only so the next right-click can dispose
        /// it.
        /// </summary>
        ContextMenu m_ctxMenuTab = null;
        public TelsaTia.Performance.OptionalInfoForm m_OptionalInfoForm;

        /// <summary>
        /// Raised with eWCSCT_SEL_CHANGED when the selected tab changes and with eWCSCT_DISCONNECT
        /// from the disconnect and close menu entries.
        /// </summary>
        public event EventHandler<TabPageSelChangedEventArgs> m_fnOnTabPageSelChanged;

        /// <summary>
        /// Chart placed in each grid cell, indexed [column, row] with 3 columns and 6 rows; a null
        /// entry means the cell shows no chart, and a chart appears in at most one cell because the
        /// combo handler refuses a chart that is already placed.
        /// </summary>
        TelsaTia.Performance.LineChartControl[,] m_SelectedLineChartArray;

        #endregion member val

        #region Constructor,Destructor

        public SummaryForm()
        {
            // Dimensions here set every loop bound in this class that uses GetLength, and the /6
            // and %6 cell encoding in AddTablePanel and OnTempCombo_SelectedIndexChanged assumes 6
            // rows.
            m_SelectedLineChartArray = new TelsaTia.Performance.LineChartControl[3, 6];

            m_lstLineChartCtrl = new List<TelsaTia.Performance.LineChartControl>();

            m_LineChartColorForm = new LineChartColorDisplayForm();
            m_LineChartColorForm.TopMost = true;

            this.Dock = DockStyle.Fill;

            m_fnOnTabPageSelChanged = null;

            m_OptionalInfoForm = new TelsaTia.Performance.OptionalInfoForm();
            m_OptionalInfoForm.TopMost = true;

            // InitializeComponent must run before InitializeControls, which adds columns and the
            // row to ListView_Infos created by the former.
            InitializeComponent();
            InitializeControls();
            // Hooked after both initializers so that building the controls raises no selection
            // events to this class.
            tcContainer.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            tcContainer.MouseClick += new MouseEventHandler(TabControl_MouseEventHandler);
        }

        #endregion Constructor,Destructor

        #region DefineEvent

        #region Event Field
        public void TabControl_MouseEventHandler(object sender, MouseEventArgs e)
        {
            // Only the right button opens the menu; other clicks keep normal tab switching.
            if (e.Button != MouseButtons.Right) return;
            EventHandler clear = new EventHandler(OnCtxMenu_Clear);
            EventHandler disconnectPage = new EventHandler(OnCtxMenu_DisconnectPage);
            EventHandler closePage = new EventHandler(OnCtxMenu_ClosePage);
            EventHandler optionalPage = new EventHandler(OnCtxMenu_ShowOptionalForm);

            MenuItem[] items = new MenuItem[] 
            { 
                new MenuItem("초기화",clear),
                new MenuItem("연결 끊기",disconnectPage),
                new MenuItem("페이지 닫기",closePage),
                new MenuItem("상세 정보 보기",optionalPage),      
            };
            // The menu of the previous click has closed by now, so it is released here.
            if (m_ctxMenuTab != null)
            {
                m_ctxMenuTab.Dispose();
            }
            ContextMenu ctxMenu = new ContextMenu(items);
            m_ctxMenuTab = ctxMenu;
            // Scans the tab headers to find the one under the cursor and selects it, because every
            // menu handler acts on tcContainer.SelectedTab rather than on the clicked position; a
            // click beside all headers leaves the selection unchanged.
            int i = tcContainer.TabPages.Count - 1;
            for (; i >= 0; i--)
            {
                if(tcContainer.GetTabRect(i).Contains(e.X, e.Y))
                {
                    // Changing the selection here raises TabControl_SelectedIndexChanged, which
                    // moves the shared panel and notifies listeners before the menu opens.
                    tcContainer.SelectedTab = tcContainer.TabPages[i];
                    break;
                }
            }
            ctxMenu.Show(tcContainer, new Point(e.X, e.Y));
        }
        
        /// <summary>
        /// Resets the selected host's data and charts, but only for a tab that carries a node item
        /// in its Tag.
        /// </summary>
        private void OnCtxMenu_Clear(object sender, EventArgs ea)
        {
            TabPage tabPage = tcContainer.SelectedTab;
            if (tabPage == null) return;
            if (tabPage.Tag == null) return;
            miroLio.ST_NODE_ITEM stNodeItem = (miroLio.ST_NODE_ITEM)tabPage.Tag;
            string strHostName = tabPage.Name;

            ClearAllGraph(strHostName, stNodeItem.m_unItemID);
        }

        /// <summary>
        /// Builds an empty host item, removes the data model's entries for the item ID, zeroes all
        /// charts and the list row through ClearGraph, then writes the empty item through
        /// UpdateGraphLabel. Because UpdateGraphLabel runs last, its values replace ClearGraph's
        /// text in the columns it writes; the change columns whose date guard fails keep
        /// ClearGraph's text. m_WineCacheDataModel must already be set or the ClearByKey call
        /// throws NullReferenceException.
        /// </summary>
        public void ClearAllGraph(string a_szIP, ulong a_unItemID)
        {
            miroLio.ST_GRAPH_HOST_ITEM stGraphHostItem;
            stGraphHostItem = new miroLio.ST_GRAPH_HOST_ITEM();
            stGraphHostItem.m_stHostData.m_stMemoryPool = new miroLio.ST_HOST_MEMORY_POOL(true);
            m_WineCacheDataModel.ClearByKey(a_unItemID);
            this.ClearGraph();
            this.UpdateGraphLabel(stGraphHostItem, miroLio.EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST);
        }

        /// <summary>
        /// Asks listeners to disconnect the selected host; the tab itself stays open.
        /// </summary>
        private void OnCtxMenu_DisconnectPage(object sender, EventArgs ea)
        {
            TabPage tabPage = tcContainer.SelectedTab;

            if (tabPage == null) return;
            if (tabPage.Tag == null) return;
            TabPageSelChangedEventArgs TabPageSelChangedEventArg = new TabPageSelChangedEventArgs((miroLio.ST_NODE_ITEM)tabPage.Tag);
            TabPageSelChangedEventArg.m_strName = tabPage.Text;
            TabPageSelChangedEventArg.m_eType = miroLio.EWCSM_SUMMARY_COMMAND_TYPE.eWCSCT_DISCONNECT;
            
            if (m_fnOnTabPageSelChanged != null)
            {
                m_fnOnTabPageSelChanged(this, TabPageSelChangedEventArg);
            }
        }

        /// <summary>
        /// Sends the same disconnect command as the menu's disconnect entry when the tab has a node
        /// item, then removes the tab even when its Tag is null.
        /// </summary>
        private void OnCtxMenu_ClosePage(object sender, EventArgs ea)
        {
            TabPage tabPage = tcContainer.SelectedTab;
            if (tabPage == null) return;
            if (tabPage.Tag != null)
            {
                TabPageSelChangedEventArgs TabPageSelChangedEventArg = new TabPageSelChangedEventArgs((miroLio.ST_NODE_ITEM)tabPage.Tag);
                TabPageSelChangedEventArg.m_strName = tabPage.Text;
                TabPageSelChangedEventArg.m_eType = miroLio.EWCSM_SUMMARY_COMMAND_TYPE.eWCSCT_DISCONNECT;

                if (m_fnOnTabPageSelChanged != null)
                {
                    m_fnOnTabPageSelChanged(this, TabPageSelChangedEventArg);
                }
            }
            tcContainer.TabPages.Remove(tabPage);
        }

        private void OnCtxMenu_ShowOptionalForm(object sender, EventArgs ea)
        {
            // ShowDialog is modal, so this guard only returns early if the form is already visible
            // by some other path.
            if (m_OptionalInfoForm.Visible) return;
            m_OptionalInfoForm.StartPosition = FormStartPosition.CenterParent;
            m_OptionalInfoForm.ShowDialog();
        }

        /// <summary>
        /// Forwards fresh host data to the optional info form only while it is shown; hidden, the
        /// data is dropped.
        /// </summary>
        public void UpdateOptionalData(miroLio.ST_GRAPH_HOST_ITEM a_stGraphHostItem)
        {
            if (!m_OptionalInfoForm.Visible) return;
            m_OptionalInfoForm.UpdateData(a_stGraphHostItem);
        }

        private void TabControl_SelectedIndexChanged(Object sender, EventArgs e)
        {
            TabControl tabControl1 = (TabControl)sender;
            // SelectedIndex is -1 when no tab is selected, e.g. after the last page is removed.
            if (tabControl1.SelectedIndex < 0)
            {
                return;
            }
            TabPage tabpageSelected = tabControl1.TabPages[tabControl1.SelectedIndex];
            // Adding the shared panel to the newly selected page removes it from its previous
            // parent, so the one set of charts follows the selection.
            tabpageSelected.Controls.Add(tableLayoutPanel1);
            miroLio.ST_NODE_ITEM stHostnode;
            if (null != tabpageSelected.Tag)
            {
                stHostnode = (miroLio.ST_NODE_ITEM)tabpageSelected.Tag;
            }
            else
            {
                // A page without a Tag still raises the event, with a default node item.
                stHostnode = new miroLio.ST_NODE_ITEM();
            }

            TabPageSelChangedEventArgs TabPageSelChangedEventArg = new TabPageSelChangedEventArgs(stHostnode);
            TabPageSelChangedEventArg.m_strName = tabpageSelected.Text;
            TabPageSelChangedEventArg.m_eType = miroLio.EWCSM_SUMMARY_COMMAND_TYPE.eWCSCT_SEL_CHANGED;

            if (m_fnOnTabPageSelChanged != null)
            {
                m_fnOnTabPageSelChanged(this, TabPageSelChangedEventArg);
            }
        }
        #endregion Event Field

        private void InitializeControls()
        {
            // The three arrays are parallel and must keep the same length; the first column has
            // width 0 and so stays hidden.
            string[] arColName = { "", "UpTime", "RAM", "Cache", "VSZ Peak", "VSZ", "Change VSZ", "RSS", "Change RSS", "DelPending", "Instance Count", "Version" };
            int[] arColWidthSize = { 0, 150, 70, 80, 90, 90, 190, 80, 180, 80, 120, 60 };
            // Values are cast to HorizontalAlignment, where 0 is Left and 1 is Right, so every
            // visible column is right-aligned.
            int[] arColAlignment = { 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            int nCntCol = arColName.Length;
            for (int i = 0; i < nCntCol; i++)
            {
                ColumnHeader colHeader = new ColumnHeader();
                colHeader.Text = arColName[i];
                colHeader.Width = arColWidthSize[i];
                colHeader.TextAlign = (HorizontalAlignment)arColAlignment[i];
                ListView_Infos.Columns.Add(colHeader);
            }

            // The row gets 15 texts while only 12 columns exist; ClearGraph writes subitem indices
            // 1 through 14, so the row must keep at least 15 subitems or it throws
            // ArgumentOutOfRangeException.
            ListView_Infos.Items.Add(new ListViewItem(new string[] {
                "", "0", "0bytes", "0bytes", "0bytes", "", "0bytes", "0", "0bytes", "0", "", "0", "0", "0", ""}));

            // Charts must exist before any grid cell is built, because AddTablePanel fills each
            // combo box from m_lstLineChartCtrl.
            CreateAllList();

            string szUrl = miroLio.wsCRegistry.ReadRegistry("recentUrl");
        }

        private void CreateChartControl()
        {
            // Index r of this array is the grid row, so row 0 of the chart grid is
            // TableLayoutPanel_Row0.
            System.Windows.Forms.TableLayoutPanel[] tlpRow = new System.Windows.Forms.TableLayoutPanel[] { 
                TableLayoutPanel_Row0,
                TableLayoutPanel_Row1,
                TableLayoutPanel_Row2,
                TableLayoutPanel_Row3,
                TableLayoutPanel_Row4,
                TableLayoutPanel_Row5
            };

            // Column is the outer loop, so each row table receives its panels in column order 0,
            // 1, 2; ChangePanelControl relies on this to use the column as an index into the row's
            // Controls.
            for (int c = 0; c < m_SelectedLineChartArray.GetLength(0); c++)
            {
                for (int r = 0; r < m_SelectedLineChartArray.GetLength(1); r++)
                {
                    // Passes the cell's chart, which is null for cells InitSetChartList left
                    // empty.
                    AddTablePanel(tlpRow[r], m_SelectedLineChartArray[c,  r],c,r, "");
                }
            }
        }

        /// <summary>
        /// The call order below fixes the order of m_lstLineChartCtrl and thus the item order in
        /// every combo box.
        /// </summary>
        private void CreateAllList()
        {
            SetChartAttributes(new TelsaTia.Performance.SystemResourceCPUChart());
            SetChartAttributes(new TelsaTia.Performance.DiskOperationCountChart());
            SetChartAttributes(new TelsaTia.Performance.DiskReadWriteChart());
            SetChartAttributes(new TelsaTia.Performance.CacheFileEventChart());
            SetChartAttributes(new TelsaTia.Performance.SocketInOutChart());
            SetChartAttributes(new TelsaTia.Performance.WaitingFiles2WriteChart());
            SetChartAttributes(new TelsaTia.Performance.MemoryChart());
            SetChartAttributes(new TelsaTia.Performance.CachedHitRateChart());
            SetChartAttributes(new TelsaTia.Performance.DBStatus());
            SetChartAttributes(new TelsaTia.Performance.DelPendingChart());
            SetChartAttributes(new TelsaTia.Performance.FileInstanceCountChart());
            SetChartAttributes(new TelsaTia.Performance.RepositoryAIOAvgTime());
            SetChartAttributes(new TelsaTia.Performance.RepositoryAIOFail());

            SetChartAttributes(new TelsaTia.Performance.ClientSocketChart());
            SetChartAttributes(new TelsaTia.Performance.ServerSocketChart());
            SetChartAttributes(new TelsaTia.Performance.ClientResponseTimeChart());
            SetChartAttributes(new TelsaTia.Performance.ClientHttpResCodeChart());
            SetChartAttributes(new TelsaTia.Performance.ClientHttpTrafficChart());
            SetChartAttributes(new TelsaTia.Performance.ClientSessionChart());
            SetChartAttributes(new TelsaTia.Performance.ClientSslTrafficChart());

            SetChartAttributes(new TelsaTia.Performance.FileSystemCachedHitRateChart());
            SetChartAttributes(new TelsaTia.Performance.FileSystemClientHttpTrafficChart());
            SetChartAttributes(new TelsaTia.Performance.FileSystemClientSessionChart());
            
            SetChartAttributes(new TelsaTia.Performance.OriginResponesTime());
            SetChartAttributes(new TelsaTia.Performance.OriginHttpResCodeChart());
            SetChartAttributes(new TelsaTia.Performance.OriginHttpTrafficChart());
            SetChartAttributes(new TelsaTia.Performance.OriginSessionChart());

            SetChartAttributes(new TelsaTia.Performance.EventQLenChart());
            
            SetChartAttributes(new TelsaTia.Performance.EventCountInOutChart());
            SetChartAttributes(new TelsaTia.Performance.EventCountUsrChart());

            SetChartAttributes(new TelsaTia.Performance.DimsRequestChart());
            SetChartAttributes(new TelsaTia.Performance.DimsTransformSizeChart());
            SetChartAttributes(new TelsaTia.Performance.DimsTimeChart());

            SetChartAttributes(new TelsaTia.Performance.CompressionRequestChart());
            SetChartAttributes(new TelsaTia.Performance.CompressionTransformSizeChart());
            SetChartAttributes(new TelsaTia.Performance.CompressionTimeChart());
        }

        /// <summary>
        /// Gives a chart the shared defaults, registers it in m_lstLineChartCtrl and returns it; a
        /// null argument is ignored and returns null without registering.
        /// </summary>
        private TelsaTia.Performance.LineChartControl SetChartAttributes(TelsaTia.Performance.LineChartControl a_LineCharCtrl)
        {
            if (a_LineCharCtrl == null) return null;

            a_LineCharCtrl.m_eCtrlType = miroLio.EWCSM_CONTROL_TYPE.eWCSM_NULL;
            a_LineCharCtrl.m_LineChart.SaveMaxPeek = miroLio.wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            a_LineCharCtrl.m_LineChart.ShowLabel = false;

            a_LineCharCtrl.m_LineChart.FixedTickStepMin = 1;                    //1분 단위로 움직인다.
            a_LineCharCtrl.m_LineChart.FixedTickStepText = 3;                   //3분 마다 txt 입력한다.
            a_LineCharCtrl.m_LineChart.FixedTickStepTextUnit = "Min";           //분으로 입력한다.
            a_LineCharCtrl.m_LineChart.FixedTickStepTextShowCount = 3;          //3번 텍스트를 보여준다.

            a_LineCharCtrl.m_LineChart.MaxViewCount = 43200;

            m_lstLineChartCtrl.Add(a_LineCharCtrl);

            return a_LineCharCtrl;
        }

        /// <summary>
        /// Puts a black, fill-docked panel into the given cell of a table.
        /// </summary>
        private void AddEmptyPanel(System.Windows.Forms.TableLayoutPanel a_TablePanel, int a_nColumn, int a_nRow)
        {
            System.Windows.Forms.Panel emptyPanel = new System.Windows.Forms.Panel();

            emptyPanel.Dock = DockStyle.Fill;

            emptyPanel.BackColor = System.Drawing.Color.Black;
            a_TablePanel.Controls.Add(emptyPanel, a_nColumn, a_nRow);
        }

        /// <summary>
        /// Selects a chart by name in the combo of an existing cell, which lets the combo's handler
        /// move that chart into the cell.
        /// </summary>
        private void ChangePanelControl (int a_nColumn, int a_nRow, string a_strChartName)
        {
            System.Windows.Forms.TableLayoutPanel[] tlpRow = new System.Windows.Forms.TableLayoutPanel[] { 
                TableLayoutPanel_Row0,
                TableLayoutPanel_Row1,
                TableLayoutPanel_Row2,
                TableLayoutPanel_Row3,
                TableLayoutPanel_Row4,
                TableLayoutPanel_Row5
            };

            // Controls[a_nColumn] is the cell panel only because CreateChartControl adds each
            // row's panels in column order.
            System.Windows.Forms.Panel TablePanel
                = tlpRow[a_nRow].Controls[a_nColumn] as System.Windows.Forms.Panel;

            // Index 1 is the combo box because AddTablePanel adds the chart panel, the combo and
            // the button in that order.
            ComboBox TempCombo = TablePanel.Controls[1] as ComboBox;
            // On a DropDownList combo, setting Text selects the item with that text, which raises
            // SelectedIndexChanged and runs OnTempCombo_SelectedIndexChanged.
            TempCombo.Text = a_strChartName;
        }

        /// <summary>
        /// Builds one grid cell: an outer panel holding a chart panel, a chart-picker combo and an
        /// Info button, then places it in the given column of the one-row table a_TablePanel. Both
        /// the button and the combo keep the chart panel in their Tag so their handlers can reach
        /// the chart shown in the cell.
        /// </summary>
        private void AddTablePanel(System.Windows.Forms.TableLayoutPanel a_TablePanel, System.Windows.Forms.Control a_Ctrl, int a_nColumn, int a_nRow, string a_strTitle)
        {
            System.Windows.Forms.Panel TablePanel = new System.Windows.Forms.Panel();
            System.Windows.Forms.Panel ChartPanel = new Panel();

            ComboBox TempCombo = new ComboBox();

            Button TempBun = new Button();

            // The chart panel must be added first so it is Controls[0] of the cell; the combo must
            // be second for ChangePanelControl.
            ChartPanel.Controls.Add(a_Ctrl);

            TablePanel.Controls.Add(ChartPanel);
            TablePanel.Controls.Add(TempCombo);
            TablePanel.Controls.Add(TempBun);

            TablePanel.BackColor = Color.FromArgb(68,88,124);
            TablePanel.Dock = DockStyle.Fill;
            TablePanel.Location = new System.Drawing.Point(3, 3);
            TablePanel.Size = new System.Drawing.Size(332, 121);

            TempBun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            TempBun.Size = new System.Drawing.Size(50, 23);
            TempBun.Location = new System.Drawing.Point(282, 0);
            TempBun.Tag = ChartPanel;
            TempBun.Font = new Font("Gulim", 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            TempBun.ForeColor = Color.LightYellow;
            TempBun.BackColor = Color.FromArgb(68,88,124);
            TempBun.Text = "Info";
            TempBun.Click += new EventHandler(OnTempBun_MouseClick);

            TempCombo.DrawMode = DrawMode.OwnerDrawFixed;
            TempCombo.FlatStyle = FlatStyle.Popup;
            TempCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            TempCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            TempCombo.BackColor = Color.FromArgb(68, 88, 126);
            TempCombo.Location = new System.Drawing.Point(0, 0);
            TempCombo.Size = new System.Drawing.Size(282, 23);
            TempCombo.BeginUpdate();
            foreach(TelsaTia.Performance.LineChartControl LineChartControl 
                in m_lstLineChartCtrl)
            {
                TempCombo.Items.Add(LineChartControl);
            }
            // Text is set before the SelectedIndexChanged handler is attached, so the initial
            // selection only marks the item and does not run the swap logic.
            if (a_Ctrl != null)
            {
                TempCombo.Text = a_Ctrl.ToString();
            }
            TempCombo.Tag = ChartPanel;
            TempCombo.SelectedIndexChanged += new EventHandler(OnTempCombo_SelectedIndexChanged);
            TempCombo.DrawItem += new DrawItemEventHandler(OnTempCombo_Draw);
            TempCombo.EndUpdate();

            ChartPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            ChartPanel.BorderStyle = BorderStyle.FixedSingle;
            ChartPanel.Location = new System.Drawing.Point(1, 22);
            ChartPanel.Margin = new Padding(1);
            ChartPanel.Size = new System.Drawing.Size(330, 98);
            // Encodes the cell as column * 6 + row, e.g. column 2, row 3 gives 15, which the combo
            // handler decodes with 15 / 6 = 2 and 15 % 6 = 3.
            ChartPanel.Tag = a_nColumn * 6 + a_nRow;

            // Row is always 0 because each row table has a single row; the grid row is chosen by
            // which table is passed in.
            a_TablePanel.Controls.Add(TablePanel, a_nColumn, 0);
        }

        /// <summary>
        /// Opens the shared color display form for the chart currently in this cell; a cell with no
        /// chart does nothing.
        /// </summary>
        private void OnTempBun_MouseClick(Object sender, EventArgs e)
        {
            System.Windows.Forms.Panel TempPanel = (sender as Button).Tag as System.Windows.Forms.Panel;
            
            TelsaTia.Performance.LineChartControl LineChartControl
                = null;
            if (TempPanel.Controls.Count != 0)
            {
                LineChartControl
                    = TempPanel.Controls[0] as TelsaTia.Performance.LineChartControl;
            }
            if (LineChartControl == null) return;
            // Show is only called while the form reports itself as not displayed, so repeated
            // clicks reuse the one open instance.
            if ( !m_LineChartColorForm.m_bIsDisplay)
            {
                m_LineChartColorForm.Show();
            }

            m_LineChartColorForm.OnDoubleClickSelectChanged();

            m_LineChartColorForm.Text = LineChartControl.ToString();
            // Loads the clicked chart's line information into the form, which is then made visible
            // and focused.
            m_LineChartColorForm.AddDisplay(LineChartControl.GetLineChartInfosList());
            if (!m_LineChartColorForm.Visible) m_LineChartColorForm.Visible = true;

            m_LineChartColorForm.Select();
        }
        /// <summary>
        /// Places the chart chosen in a cell's combo box into that cell, unless it is already
        /// placed in another cell. A chart already placed elsewhere makes the combo revert to the
        /// cell's current chart, or to no selection for an empty cell. Each revert raises this
        /// handler again, which then returns early because the selected item is either null or
        /// equal to the current chart.
        /// </summary>
        private void OnTempCombo_SelectedIndexChanged(Object sender, EventArgs e)
        {
            System.Windows.Forms.ComboBox TempCombo = (System.Windows.Forms.ComboBox)sender;
            System.Windows.Forms.Panel TempPanel = (TempCombo.Tag as System.Windows.Forms.Panel);
            int nTag = System.Convert.ToInt32(TempPanel.Tag);

            TelsaTia.Performance.LineChartControl LineChartControl
                = null;
            if (TempPanel.Controls.Count != 0)
            {
                LineChartControl
                    = TempPanel.Controls[0] as TelsaTia.Performance.LineChartControl;
            }
            TelsaTia.Performance.LineChartControl comboLineChartControl
                = TempCombo.SelectedItem as TelsaTia.Performance.LineChartControl;
            // SelectedIndex of -1 gives a null item, which ends the re-entrant call caused by a
            // revert to an empty selection.
            if (comboLineChartControl == null) return;

            // Reselecting the chart already shown is a no-op, which also ends the re-entrant call
            // after a revert.
            if (LineChartControl != null && LineChartControl.Equals(comboLineChartControl)) return;

            for (int c = 0; c < m_SelectedLineChartArray.GetLength(0); c++)
            {
                for (int r = 0; r < m_SelectedLineChartArray.GetLength(1); r++)
                {
                    TelsaTia.Performance.LineChartControl ArrayLineChart
                        = m_SelectedLineChartArray[c, r];
                    // A WinForms control can have only one parent, so placing a chart already
                    // shown elsewhere would pull it out of that other cell; this search refuses
                    // such a choice.
                    if (comboLineChartControl.Equals(ArrayLineChart))
                    {
                        if (TempPanel.Controls.Count == 0)
                        {
                            TempCombo.SelectedIndex = -1;
                            return;
                        }
                        TempCombo.SelectedIndex = TempCombo.FindString(LineChartControl.ToString());
                        return;
                    }
                }
            }
            // Overwriting the cell's entry frees the previous chart, so another cell can pick it
            // later.
            m_SelectedLineChartArray[nTag / 6, nTag % 6] = comboLineChartControl;
            TempPanel.Controls.Clear();
            TempPanel.Controls.Add(comboLineChartControl);
            // Moves focus off the combo after a user choice, so the combo does not keep keyboard
            // focus after the swap.
            if (TempCombo.Focused) TempPanel.Focus();
        }

        /// <summary>
        /// Owner-draws each combo item in light yellow, and repaints items already placed in other
        /// cells in black on gray so they read as unavailable. The item showing this cell's own
        /// chart keeps the normal look.
        /// </summary>
        private void OnTempCombo_Draw(Object sender, DrawItemEventArgs e)
        {
            System.Windows.Forms.ComboBox TempCombo = (System.Windows.Forms.ComboBox)sender;

            System.Windows.Forms.Panel TempPanel = (TempCombo.Tag as System.Windows.Forms.Panel);
            TelsaTia.Performance.LineChartControl LineChartControl
                = null;
            if (TempPanel.Controls.Count != 0)
            {
                LineChartControl
                    = TempPanel.Controls[0] as TelsaTia.Performance.LineChartControl;
            }
            Graphics g = e.Graphics;

            
            Rectangle rect = e.Bounds;
            e.DrawBackground();
            // Index is -1 when the edit area is drawn with nothing selected; then only the
            // background and focus rectangle are drawn.
            if (e.Index >= 0)
            {
                String str = TempCombo.Items[e.Index].ToString();

                // A new Font is created on every item draw and disposed at its end.
                Font fileListFont = new Font("Gulim", 9f, FontStyle.Bold);

                g.DrawString(str, fileListFont, Brushes.LightYellow, rect.X + 2, rect.Top + 2);

                for (int c = 0; c < m_SelectedLineChartArray.GetLength(0); c++)
                {
                    for (int r = 0; r < m_SelectedLineChartArray.GetLength(1); r++)
                    {
                        TelsaTia.Performance.LineChartControl LineChart
                            = m_SelectedLineChartArray[c, r];
                        if (LineChart == null) continue;
                        if (str.Equals(LineChart.ToString()))
                        {
                            // Only charts placed in a cell other than this one are greyed; the
                            // chart of this cell is excluded by comparing names.
                            if (LineChartControl == null 
                                || !str.Equals(LineChartControl.ToString()))
                            {
                                using (SolidBrush brush = new SolidBrush(Color.FromArgb(130, 130, 130)))
                                {
                                    g.FillRectangle(brush, rect.X + 1, rect.Y, rect.Width - 1, rect.Height);
                                }
                                g.DrawString(str, fileListFont, Brushes.Black, rect.X + 2, rect.Top + 2);
                            }
                        }
                    }
                }
                fileListFont.Dispose();
            }
            e.DrawFocusRectangle();
        }

        #endregion ButtonEvent

        #region Method

        /// <summary>
        /// Must be called before AddURL or ClearAllGraph, both of which use the model without a
        /// null check.
        /// </summary>
        public void SetWineCacheDataModel(CWineCacheDataModel a_WineCacheDataModel)
        {
            m_WineCacheDataModel = a_WineCacheDataModel;
        }

        public void FormClosed()
        {
            m_LineChartColorForm.Clear();
        }

        /// <summary>
        /// Fans the host data out to every registered chart, each with its own line information
        /// array.
        /// </summary>
        public void AddVirtualHostItem(miroLio.ST_GRAPH_HOST_ITEM a_stGraphHostItem, miroLio.ST_NODE_ITEM a_stNodeItem)
        {
            foreach (TelsaTia.Performance.LineChartControl LineChartControl in m_lstLineChartCtrl)
            {
                LineChartControl.AddVirtualHostItem(a_stGraphHostItem, a_stNodeItem, LineChartControl.GetLineChartInfosArray());
            }
        }

        /// <summary>
        /// Pushes host data to every chart, then fills the list row by position: subitem 1 uptime,
        /// 2 total memory, 3 cache limit, 4 peak, 5 size, 6 size change, 7 RSS, 8 RSS change, 9
        /// pending deletes, 10 instance count, 11 version. Numbers use a grouping format, e.g.
        /// 1234567 gives "1,234,567KB" and 0 gives "0KB".
        /// </summary>
        public void UpdateGraphLabel(miroLio.ST_GRAPH_HOST_ITEM a_stGraphHostItem, miroLio.EWCSM_CONTROL_TYPE a_eType)
        {
            int nCount = 1;

            foreach (TelsaTia.Performance.LineChartControl LineChartControl in m_lstLineChartCtrl)
            {
                LineChartControl.UpdateGraphLabel(a_stGraphHostItem, a_eType, LineChartControl.GetLineChartInfosArray());
            }

            ListViewItem ListItem = ListView_Infos.Items[0];
            ListItem.SubItems[nCount++].Text = a_stGraphHostItem.m_stHostData.m_strUpTimeString;
            ListItem.SubItems[nCount++].Text = miroLio.wsCConvert.GetFileSize(
                    a_stGraphHostItem.m_stHostData.m_stSystemResource.m_stSystemMemory.m_nTotal);
            ListItem.SubItems[nCount++].Text = miroLio.wsCConvert.GetFileSize(a_stGraphHostItem.m_stHostData.m_stMemory.m_nCacheLimit);

            miroLio.ST_TEMP_DATA stTempData = a_stGraphHostItem.m_stHostData.m_stTempData;

            ListItem.SubItems[nCount++].Text = String.Format("{0:###,###,###,##0KB}", a_stGraphHostItem.m_stHostData.m_stProcessMemory.m_nPeak);
            ListItem.SubItems[nCount++].Text = String.Format("{0:###,###,###,##0KB}", a_stGraphHostItem.m_stHostData.m_stProcessMemory.m_nSize);
            // A change is shown only once its time is later than DateTime.MinValue; otherwise the
            // column keeps its previous text.
            if (stTempData.m_dtChangeVSZSizeTime > DateTime.MinValue)
            {
                ListItem.SubItems[nCount].Text = String.Format("{0:###,###,###,##0KB} {1:yyyy-MM-dd HH:mm:ss}", stTempData.m_nChangeGabVSZSize, stTempData.m_dtChangeVSZSizeTime);
            }
            // Advances even when the column was skipped so the following columns stay in place.
            nCount++;
            ListItem.SubItems[nCount++].Text = String.Format("{0:###,###,###,##0KB}", a_stGraphHostItem.m_stHostData.m_stProcessMemory.m_nRss);
            if (stTempData.m_dtChangeRSSTime > DateTime.MinValue)
            {
                ListItem.SubItems[nCount].Text = String.Format("{0:###,###,###,##0KB} {1:yyyy-MM-dd HH:mm:ss}", stTempData.m_nChangeGabRSS, stTempData.m_dtChangeRSSTime);
            }
            nCount++;
            ListItem.SubItems[nCount++].Text = String.Format("{0:###,###,##0}", a_stGraphHostItem.m_stHostData.m_nDelPending);
            ListItem.SubItems[nCount++].Text = String.Format("{0:###,###,##0}", a_stGraphHostItem.m_stVirtualHost.m_stFile.m_nInstance);
            ListItem.SubItems[nCount++].Text = a_stGraphHostItem.m_stHostData.m_strVersion;
        }

        /// <summary>
        /// Repaints every registered chart, including those not placed in any cell.
        /// </summary>
        public void ReDrawGraphs()
        {
            foreach (TelsaTia.Performance.LineChartControl
                LineChartControl in m_lstLineChartCtrl)
            {
                LineChartControl.ReDrawGraph();
            }
        }

        public void ClearLineValue()
        {
            foreach (TelsaTia.Performance.LineChartControl LineChartControl in m_lstLineChartCtrl)
            {
                LineChartControl.ClearLineValue();
            }
        }

        /// <summary>
        /// Empties and repaints every chart, then resets the list row's subitems 1 through 14 to
        /// defaults; this needs the 15 texts added in InitializeControls.
        /// </summary>
        public void ClearGraph()
        {
            int nCount = 1;
            foreach (TelsaTia.Performance.LineChartControl LineChartControl in m_lstLineChartCtrl)
            {
                LineChartControl.ClearLineValue();
                LineChartControl.ReDrawGraph();
            }

            ListViewItem ListItem = ListView_Infos.Items[0];
            ListItem.SubItems[nCount++].Text = "0";
            ListItem.SubItems[nCount++].Text = "0bytes";
            ListItem.SubItems[nCount++].Text = "0bytes";
            ListItem.SubItems[nCount++].Text = "0bytes";
            ListItem.SubItems[nCount++].Text = "";
            ListItem.SubItems[nCount++].Text = "0bytes";
            ListItem.SubItems[nCount++].Text = "0%";
            ListItem.SubItems[nCount++].Text = "0";
            ListItem.SubItems[nCount++].Text = "0";
            ListItem.SubItems[nCount++].Text = "0";
            ListItem.SubItems[nCount++].Text = "";
            ListItem.SubItems[nCount++].Text = "0";
            ListItem.SubItems[nCount++].Text = "";
            ListItem.SubItems[nCount++].Text = "";
        }

        public bool CheckStartGraph()
        {
            return false;
        }

        public bool AddURL(String a_szURL, ulong a_unItemID)
        {
            string szMsg = a_szURL;
            try
            {
                String szUrl;
                if( szMsg.Contains("http://")){
                    szUrl = szMsg;
                }else{
                    szUrl = String.Format("http://{0}/monitoring/realtime?type=xml&extra=on", szMsg);
                }	
                if(m_WineCacheDataModel.IsContainURL(szUrl)){
                    MessageBox.Show(String.Format("중복된 주소 '{0}'가 있습니다.", szMsg), "주소 중복 확인");
                    return false;
                }
                if(!m_WineCacheDataModel.AddUrl(szUrl, a_unItemID)){
                    MessageBox.Show(String.Format("중복된 주소 '{0}'가 있습니다. 중복 확인 후 다시 시도해 주세요.", szMsg), "주소 중복 확인");
                    return false;
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "주소 확인");
                return false;
            }
            
            // Reached only after the address was added; sets the shared request interval before
            // the timer starts.
            miroLio.wsCDefine.HTTP_REQ_TIME_SEC = 1;
            SetButtonEnable(true);
            m_WineCacheDataModel.StartTimer();
            return true;
        }

        public void StopGraph()
        {
            SetButtonEnable(false);
        }
        #endregion Method

        private void SetButtonEnable(bool a_bIsStart)
        {
        }

        #region SelectTabPage
        /// <summary>
        /// Selects the last page whose node item has this ID; with no match the selection is
        /// unchanged.
        /// </summary>
        public void SelectTabPage(ulong a_unHostID)
        {
            TabPage aTabPage;
            for (int i = tcContainer.TabPages.Count - 1; i >= 0; i--)
            {
                aTabPage = tcContainer.TabPages[i];
                if (((miroLio.ST_NODE_ITEM)aTabPage.Tag).m_unItemID == a_unHostID)
                {
                    tcContainer.SelectedTab = aTabPage;
                    return;
                }
            }
        }
        #endregion SelectTabPage

        /// <summary>
        /// Moves the shared panel into an existing tab when one has the same text, without
        /// selecting it; otherwise creates a tab whose Tag is a node item for a connected server
        /// host with this name and ID.
        /// </summary>
        public void AddHost(String a_szName, ulong a_unHostID)
        {
            TabPage aTabPage;
            int nCountPage = tcContainer.TabPages.Count;
            for (int i = nCountPage - 1; i >= 0; i--)
            {
                aTabPage = tcContainer.TabPages[i];
                miroLio.ST_NODE_ITEM stHostnode = (miroLio.ST_NODE_ITEM)aTabPage.Tag;
                if (aTabPage.Text == a_szName)
                {
                    aTabPage.Controls.Add(tableLayoutPanel1);
                    return;
                }
            }
            // create tabPage.
            TabPage tp = new TabPage();
            miroLio.ST_NODE_ITEM stNodeItem = new miroLio.ST_NODE_ITEM();
            ulong unHostID = a_unHostID;
            tp.Controls.Add(tableLayoutPanel1);
            tp.Tag = unHostID;
            stNodeItem.m_eCtrlType = miroLio.EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST;
            stNodeItem.m_strHostKey = a_szName;
            stNodeItem.m_strVirtualHostKey = String.Empty;
            stNodeItem.m_szHostName = String.Empty;
            stNodeItem.m_unHostPort = 10040;
            stNodeItem.m_unItemID = a_unHostID;
            stNodeItem.m_eConnectState = miroLio.EWCSM_CONNECT_STATE.eWCCS_CONNECTED;
            // Controls[0] is the shared panel just added to this page.
            tp.Controls[0].Show();
            tp.Text = a_szName;
            tp.Tag = stNodeItem;
            tcContainer.Controls.Add(tp);
            tcContainer.AutoSize = true;
            tcContainer.Location = new System.Drawing.Point(0, 43);
            tcContainer.Dock = DockStyle.Fill;
            // Selecting the new page raises TabControl_SelectedIndexChanged, which notifies
            // listeners with the new host's node item.
            tcContainer.SelectedTab = tp;
        }

        /// <summary>
        /// Serializes the placed charts as Chart elements with their column, row and chart name,
        /// e.g. "&lt;Chart Column='1' Row='2' name='…' /&gt;"; empty cells produce no element. The
        /// output has the form InitSetChartList reads back.
        /// </summary>
        public string GetChartListXMLString()
        {
            string szXMLStr = string.Format("<ChartList>");
            int TempColumn =0;
            int TempRow = 0;
            for (int c = 0; c < m_SelectedLineChartArray.GetLength(0); c++)
            {
                for (int r = 0; r < m_SelectedLineChartArray.GetLength(1); r++)
                {
                    TelsaTia.Performance.LineChartControl selectChart
                                = m_SelectedLineChartArray[c, r];
                    // TempRow wraps after 6 and TempColumn then advances, so both track c and r
                    // exactly.
                    if (TempRow == 6)
                    {
                        TempRow = 0;
                        TempColumn++;
                    }
                    if (selectChart != null)
                    {
                        szXMLStr += string.Format("<Chart Column='{0}' Row='{1}' name='{2}' ",
                                TempColumn, TempRow, selectChart.ToString())
                                + "/>";
                    }
                    TempRow++;
                }
            }
            szXMLStr += "</ChartList>";

            return szXMLStr;
        }

        /// <summary>
        /// Returns a layout placing 18 chart names into the grid column by column: names 1 to 6 go
        /// to column 0, 7 to 12 to column 1 and 13 to 18 to column 2; e.g. the eighth name lands at
        /// column 1, row 1. The result has the same form as GetChartListXMLString.
        /// </summary>
        public string DefaultSetChartList()
        {
            string[] szChartNames = new string[] {   
                "System CPU Kernel, User, Idle",
                "EventQLen",
                "Disk Operation",
                "Disk R/W",
                "Cache File Event",
                "Waiting Files 2Write",
                "Hit Ratio",
                "Client Response Time",
                "Server Socket (Client > STON)",
                "Client Traffic",
                "Client Http RPS",
                "Client Session",
                "Memory (Free, Ston, Contents)",
                "Origin Response Time",
                "Client Socket (STON > Origin)",
                "Origin Traffic",
                "Origin RPS",
                "Origin Session"
            };
            string szXMLStr = string.Format("<ChartList>");
            int nColumn = 0;
            int nRow = 0;
            foreach (string strChartName in szChartNames)
            {
                if (nRow == 6)
                {
                    nRow = 0;
                    nColumn++;
                }

                szXMLStr += string.Format("<Chart Column='{0}' Row='{1}' name='{2}' ", nColumn, nRow, strChartName)
                            + "/>";
                nRow++;
            }
            szXMLStr += "</ChartList>";

            return szXMLStr;
        }

        /// <summary>
        /// Fills m_SelectedLineChartArray from Chart elements, then builds all grid cells via
        /// CreateChartControl, the only caller of that method. Placement happens when the name
        /// attribute is read, using the column and row last parsed, so those attributes must come
        /// before name in an element; missing ones carry over from the previous element. A
        /// non-numeric value throws FormatException, an index outside 3 columns or 6 rows throws
        /// IndexOutOfRangeException, and a later element for the same cell wins.
        /// </summary>
        public void InitSetChartList(System.Xml.XmlNode xnChartList)
        {
            int nColumn = 0, nRow = 0;
            int nCount = xnChartList.ChildNodes.Count;
            for (int i = 0; i < nCount; i++)
            {
                string szChartName = null;
                foreach (System.Xml.XmlAttribute attr in xnChartList.ChildNodes[i].Attributes)
                {
                    switch (attr.Name.ToLower())
                    {
                        case "column":
                            nColumn = System.Convert.ToInt32(attr.InnerText.Trim());
                            break;
                        case "row":
                            nRow = System.Convert.ToInt32(attr.InnerText.Trim());
                            break;
                        case "name":
                            szChartName = attr.InnerText.Trim();
                            // Compares the name with each chart's ToString; a name matching no
                            // chart leaves the cell unchanged, and if several charts match, the
                            // last one in the list wins.
                            foreach (TelsaTia.Performance.LineChartControl LineChartControl in m_lstLineChartCtrl)
                            {
                                if (LineChartControl.ToString().Equals(szChartName))
                                {
                                    m_SelectedLineChartArray[nColumn, nRow] = LineChartControl;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }

            }
            CreateChartControl();
        }
    }
}
