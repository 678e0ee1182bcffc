/*
 * A standalone window that charts one memory pool over time. The pool is chosen by a group name
 * and a pool ID; a red line shows its total count and a green line its used count. The constructor
 * stores the selection, builds the chart and designer controls, configures the chart and adds it
 * to the form. Each host sample goes through AddGraphHostItem, which looks up the matching pool
 * and appends a point to both lines; it updates the label and redraws only for the last sample of
 * a batch. A context menu item toggles TopMost, and closing the form clears both lines before
 * raising BeforeFormClosed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using miroLio;

namespace TelsaTia.Performance
{
    public partial class MemoryPoolGraphForm : Form
    {
        //--------------------------------------------------------------------------
        // Variable Member
        //--------------------------------------------------------------------------
        private string m_strMemoryType;
        /// <summary>
        /// Matched against each pool's m_nType in AddGraphHostItem, and shown in the window title.
        /// </summary>
        private long m_nMemoryID;
        private TaskChart m_LineChart;

        /// <summary>
        /// Line IDs returned by AddLine in InitializeChart; every value and clear call uses them to
        /// address the two lines.
        /// </summary>
        uint m_unTotalID;
        uint m_unUseID;

        //--------------------------------------------------------------------------
        // Get, Set 프로퍼티
        //--------------------------------------------------------------------------
        public string MemoryType
        {
            get { return m_strMemoryType; }
        }

        public long MemoryID
        {
            get { return m_nMemoryID; }
        }

        //--------------------------------------------------------------------------
        // Event Member
        //--------------------------------------------------------------------------
        public event EventHandler<EventArgs> BeforeFormClosed;

        //--------------------------------------------------------------------------
        // Constructors and Destructor
        //--------------------------------------------------------------------------
        public MemoryPoolGraphForm(string a_strMemoryType, long a_nMemoryID)
        {
            m_strMemoryType = a_strMemoryType;
            m_nMemoryID = a_nMemoryID;

            // Created before InitializeChart, which configures it and adds it to Controls.
            m_LineChart = new TaskChart();

            InitializeComponent();
            InitializeChart();

            // Matches the designer's menu item, which starts checked, so the window and the menu
            // begin in agreement.
            TopMost = true;

            Text = String.Format("MemoryPool {0} : {1}",
                m_strMemoryType, m_nMemoryID);
        }

        //--------------------------------------------------------------------------
        // User Define Function
        //--------------------------------------------------------------------------
        void InitializeChart()
        {
            m_unTotalID = m_LineChart.AddLine(Color.Red);
            m_unUseID = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));

            // Unlike LineChartControl, this chart uses its own fixed settings and hides the label.
            // Its limit labels step from plain numbers up through K, M and G; for example,
            // threshold 1000 pairs with "500" and "1K".
            m_LineChart.SaveMaxPeek = 600;
            m_LineChart.ShowLabel = false;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = 3;
            m_LineChart.FixedTickStepTextUnit = "Min";
            m_LineChart.FixedTickStepTextShowCount = 3;
            m_LineChart.MaxViewCount = 43200;
            m_LineChart.LabelForMax = "10";
            m_LineChart.LabelForMin = "0";
            m_LineChart.AddLimitString(
                10, "5", "10");
            m_LineChart.AddLimitString(
                20, "10", "20");
            m_LineChart.AddLimitString(
                50, "25", "50");
            m_LineChart.AddLimitString(
                100, "50", "100");
            m_LineChart.AddLimitString(
                200, "100", "200");
            m_LineChart.AddLimitString(
                500, "250", "500");
            m_LineChart.AddLimitString(
                1000, "500", "1K");
            m_LineChart.AddLimitString(
                2000, "1K", "2K");
            m_LineChart.AddLimitString(
                5000, "2.5K", "5K");
            m_LineChart.AddLimitString(
                10000, "5K", "10K");
            m_LineChart.AddLimitString(
                20000, "10K", "20K");
            m_LineChart.AddLimitString(
                50000, "25K", "50K");
            m_LineChart.AddLimitString(
                100000, "50K", "100K");
            m_LineChart.AddLimitString(
                200000, "100K", "200K");
            m_LineChart.AddLimitString(
                500000, "250K", "500K");
            m_LineChart.AddLimitString(
                1000000, "500K", "1M");
            m_LineChart.AddLimitString(
                2000000, "1M", "2M");
            m_LineChart.AddLimitString(
                5000000, "2.5M", "5M");
            m_LineChart.AddLimitString(
                10000000, "5M", "10M");
            m_LineChart.AddLimitString(
                20000000, "10M", "20M");
            m_LineChart.AddLimitString(
                50000000, "25M", "50M");
            m_LineChart.AddLimitString(
                100000000, "50M", "100M");
            m_LineChart.AddLimitString(
                200000000, "100M", "200M");
            m_LineChart.AddLimitString(
                500000000, "250M", "500M");
            m_LineChart.AddLimitString(
                1000000000, "0.5G", "1G");
            m_LineChart.AddLimitString(
                2000000000, "1G", "2G");

            m_LineChart.PostInitGraph();

            // The chart is added to the form only after PostInitGraph has run.
            Controls.Add(m_LineChart);
        }

        public void AddEmptyItem()
        {
            // Appends a zero point to both lines, shows a zeroed label and redraws at once, so the
            // graph moves on even when there is no data.
            m_LineChart.AddValue(m_unTotalID, 0);
            m_LineChart.AddValue(m_unUseID, 0);

            string strLabelForInformation =
                String.Format("Total : {0}, Use : {1}", 0, 0);
            // Assigns the label only when its text changes.
            if (m_LineChart.LabelForInformation.Equals(strLabelForInformation)
                    == false)
                m_LineChart.LabelForInformation = strLabelForInformation;

            m_LineChart.ReDrawGraph();
        }

        public void RestoreTopMost()
        {
            // Reapplies the menu item's checked state to TopMost, so the window follows whatever
            // the user last chose.
            TopMost = ToolStripMenuItem_TopMost.Checked;
        }

        public void AddGraphHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, bool a_bIsLast)
        {
            // These are the fallbacks. A MemoryType other than "Small", "Mid" or "Spec" leaves the
            // array empty, and when no pool matches, the default item built here is what gets
            // plotted.
            ST_HOST_MEMORY_POOL_DATA[] arMemoryPools = new ST_HOST_MEMORY_POOL_DATA[0];
            ST_HOST_MEMORY_POOL_DATA stMemoryPoolData = new ST_HOST_MEMORY_POOL_DATA();

            switch (MemoryType)
            {
                case "Small":
                    arMemoryPools =
                        a_stGraphHostItem.m_stHostData.m_stMemoryPool.m_arSmall;
                    break;
                case "Mid":
                    arMemoryPools =
                        a_stGraphHostItem.m_stHostData.m_stMemoryPool.m_arMid;
                    break;
                case "Spec":
                    arMemoryPools =
                        a_stGraphHostItem.m_stHostData.m_stMemoryPool.m_arSpec;
                    break;
            }

            // The first pool whose m_nType equals MemoryID wins. If none does, stMemoryPoolData
            // stays the default item created above.
            foreach (ST_HOST_MEMORY_POOL_DATA stMemoryPool in arMemoryPools)
            {
                if (stMemoryPool.m_nType == m_nMemoryID)
                {
                    stMemoryPoolData = stMemoryPool;
                    break;
                }
            }

            // Counts are cast to int because AddValue is called with int values here.
            m_LineChart.AddValue(m_unTotalID, (int)stMemoryPoolData.m_nTotalCount);
            m_LineChart.AddValue(m_unUseID, (int)stMemoryPoolData.m_nUseCount);

            // Both points are always appended. A caller feeding several samples can pass false for
            // all but the last, so the label formatting and the redraw run once per batch.
            if (a_bIsLast == true)
            {
                string strLabelForInformation =
                    String.Format("Total : {0}, Use : {1}",
                                    wsCConvert.GetCashFormat(stMemoryPoolData.m_nTotalCount),
                                    wsCConvert.GetCashFormat(stMemoryPoolData.m_nUseCount));
                if (m_LineChart.LabelForInformation.Equals(strLabelForInformation)
                        == false)
                    m_LineChart.LabelForInformation = strLabelForInformation;

                m_LineChart.ReDrawGraph();
            }
        }

        /// <summary>
        /// Empties both lines and seeds each with one zero point, without redrawing.
        /// </summary>
        public void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unTotalID);
            m_LineChart.ClearLineValue(m_unUseID);

            m_LineChart.AddValue(m_unTotalID, 0);
            m_LineChart.AddValue(m_unUseID, 0);
        }

        public void ReDrawGraph()
        {
            m_LineChart.ReDrawGraph();
        }
        #region 폼 이벤트 처리 함수
        private void OnMemoryPoolGraphForm_Load(object sender, EventArgs e)
        {

        }

        private void OnMemoryPoolGraphForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The lines are cleared when the window closes.
            m_LineChart.ClearLineValue(m_unTotalID);
            m_LineChart.ClearLineValue(m_unUseID);

            // The event is raised from the FormClosed handler after both lines are cleared, and it
            // passes on the original sender and close arguments.
            if (BeforeFormClosed != null)
                BeforeFormClosed(sender, e);
        }
        #endregion

        #region 컨트롤 이벤트 처리 함수
        private void OnToolStripMenuItem_TopMost_Click(object sender, EventArgs e)
        {
            // Flips the menu check and applies the new value to TopMost in one chained assignment.
            // For example, a checked item becomes unchecked and the window stops being topmost.
            TopMost = ToolStripMenuItem_TopMost.Checked
                = !ToolStripMenuItem_TopMost.Checked;
        }
        #endregion

    }
}
