/*
 * Plots five per-virtual-host cache file event counters (create, swap, erase, purge, expire) as
 * lines of one chart. InitializeChart creates the lines, stores the id each AddLine returns in a
 * field, registers a legend entry per line, and sets the axis labels and scale thresholds. The
 * other overrides use those ids to toggle visibility, append samples, refresh the text label or
 * reset the lines. InitializeChart must therefore run before any of them, since until then every
 * id field holds 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using miroLio;

namespace TelsaTia.Performance
{
	public class CacheFileEventChart : LineChartControl
	{
        /// <summary>
        /// Line ids returned by AddLine in InitializeChart. They are the only link between a
        /// counter and its line in the other methods.
        /// </summary>
        uint m_unCreateID = 0;
        uint m_unSwapID = 0;
        uint m_unEraseID = 0;
        uint m_unPurgeID = 0;
        uint m_unExpireID = 0;

        #region Protected
        protected override void InitializeChart()
        {
            m_strTitle = "Cache File Event";

            // add lines and get line id
            m_unCreateID = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));
            m_unSwapID = m_LineChart.AddLine(Color.FromArgb(255, 136, 0));
            m_unEraseID = m_LineChart.AddLine(Color.Red);
            m_unPurgeID = m_LineChart.AddLine(Color.FromArgb(160, 0, 0));
            m_unExpireID = m_LineChart.AddLine(Color.Yellow);

            // The legend names given here must match the case labels in AddVirtualHostItem
            // exactly, because visibility is looked up by this text.
            AddLineChartInfo("Create", m_LineChart.GetLineColor(m_unCreateID));
            AddLineChartInfo("Swap", m_LineChart.GetLineColor(m_unSwapID));
            AddLineChartInfo("Erase", m_LineChart.GetLineColor(m_unEraseID));
            AddLineChartInfo("Purge", m_LineChart.GetLineColor(m_unPurgeID));
            AddLineChartInfo("Expire", m_LineChart.GetLineColor(m_unExpireID));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            // These starting labels match the top label of the smallest threshold entry below, 10.
            m_LineChart.LabelForMax = "10";
            m_LineChart.LabelForMin = "0";       

            // Add Max
            m_LineChart.AddLimitString(10, "5", "10");
            // Thresholds rise in 1-2-5 steps from 10 to 2,000,000,000, which stays below
            // int.MaxValue (2,147,483,647). Each entry carries two labels: half the threshold and
            // the threshold itself in K/M/G shorthand, so 5000 pairs with 2.5K and 5K.
            m_LineChart.AddLimitString(20, "10", "20");
            m_LineChart.AddLimitString(50, "25", "50");
            m_LineChart.AddLimitString(100, "50", "100");
            m_LineChart.AddLimitString(200, "100", "200");
            m_LineChart.AddLimitString(500, "250", "500");
            m_LineChart.AddLimitString(1000, "500", "1K");
            m_LineChart.AddLimitString(2000, "1K", "2K");
            m_LineChart.AddLimitString(5000, "2.5K", "5K");
            m_LineChart.AddLimitString(10000, "5K", "10K");
            m_LineChart.AddLimitString(20000, "10K", "20K");
            m_LineChart.AddLimitString(50000, "25K", "50K");
            m_LineChart.AddLimitString(100000, "50K", "100K");
            m_LineChart.AddLimitString(200000, "100K", "200K");
            m_LineChart.AddLimitString(500000, "250K", "500K");
            m_LineChart.AddLimitString(1000000, "500K", "1M");
            m_LineChart.AddLimitString(2000000, "1M", "2M");
            m_LineChart.AddLimitString(5000000, "2.5M", "5M");
            m_LineChart.AddLimitString(10000000, "5M", "10M");
            m_LineChart.AddLimitString(20000000, "10M", "20M");
            m_LineChart.AddLimitString(50000000, "25M", "50M");
            m_LineChart.AddLimitString(100000000, "50M", "100M");
            m_LineChart.AddLimitString(200000000, "100M", "200M");
            m_LineChart.AddLimitString(500000000, "250M", "500M");
            m_LineChart.AddLimitString(1000000000, "0.5G", "1G");
            m_LineChart.AddLimitString(2000000000, "1G", "2G");

            // Called last, after all lines, legend entries and thresholds are set.
            m_LineChart.PostInitGraph();
        }

        /// <summary>
        /// Called once per sample. It first applies each legend entry's on/off state to its line,
        /// then appends one value per counter. A description that matches no case is ignored, so a
        /// renamed legend entry stops controlling its line without any error.
        /// </summary>
        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            foreach (ST_LINECHART_INFO stLineChartInfo in a_arrLineChartInfos)
            {
                switch (stLineChartInfo.m_strDescription)
                {
                    case "Create":
                        m_LineChart.SetLineVisible(m_unCreateID, stLineChartInfo.m_LineDisplay);
                        break;
                    case "Swap":
                        m_LineChart.SetLineVisible(m_unSwapID, stLineChartInfo.m_LineDisplay);
                        break;
                    case "Erase":
                        m_LineChart.SetLineVisible(m_unEraseID, stLineChartInfo.m_LineDisplay);
                        break;
                    case "Purge":
                        m_LineChart.SetLineVisible(m_unPurgeID, stLineChartInfo.m_LineDisplay);
                        break;
                    case "Expire":
                            m_LineChart.SetLineVisible(m_unExpireID, stLineChartInfo.m_LineDisplay);
                        break;
                }
            }

            // Each counter is cast to int before being appended. All five values are appended on
            // every call, whatever their visibility.
            m_LineChart.AddValue(m_unCreateID, (int)a_stGraphHostItem.m_stVirtualHost.m_stCacheFileEvent.m_nCreate);
            m_LineChart.AddValue(m_unSwapID, (int)a_stGraphHostItem.m_stVirtualHost.m_stCacheFileEvent.m_nSwap);
            m_LineChart.AddValue(m_unEraseID, (int)a_stGraphHostItem.m_stVirtualHost.m_stCacheFileEvent.m_nErase);
            m_LineChart.AddValue(m_unPurgeID, (int)a_stGraphHostItem.m_stVirtualHost.m_stCacheFileEvent.m_nPurge);
            m_LineChart.AddValue(m_unExpireID, (int)a_stGraphHostItem.m_stVirtualHost.m_stCacheFileEvent.m_nExpire);
        }

        /// <summary>
        /// Builds a one-line summary of the raw counts keyed by letters, with X standing for
        /// expire. Counts 3, 0, 1, 0, 2 give 'C: 3, S: 0, E: 1, P:0, X:2'.
        /// </summary>
        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, miroLio.ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            String strInformation = String.Format("C: {0}, S: {1}, E: {2}, P:{3}, X:{4}",
                                                a_stGraphHostItem.m_stVirtualHost.m_stCacheFileEvent.m_nCreate, 
                                                a_stGraphHostItem.m_stVirtualHost.m_stCacheFileEvent.m_nSwap,
                                                a_stGraphHostItem.m_stVirtualHost.m_stCacheFileEvent.m_nErase, 
                                                a_stGraphHostItem.m_stVirtualHost.m_stCacheFileEvent.m_nPurge, 
                                                a_stGraphHostItem.m_stVirtualHost.m_stCacheFileEvent.m_nExpire);
            // The label is reassigned only when the text differs. LabelForInformation must not be
            // null here, or the Equals call throws.
            if (!m_LineChart.LabelForInformation.Equals(strInformation))
                m_LineChart.LabelForInformation = strInformation;
        }

        /// <summary>
        /// Empties all five lines, then seeds each with a single 0 sample.
        /// </summary>
        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unCreateID);
            m_LineChart.ClearLineValue(m_unSwapID);
            m_LineChart.ClearLineValue(m_unEraseID);
            m_LineChart.ClearLineValue(m_unPurgeID);
            m_LineChart.ClearLineValue(m_unExpireID);

            m_LineChart.AddValue(m_unCreateID, 0);
            m_LineChart.AddValue(m_unSwapID, 0);
            m_LineChart.AddValue(m_unEraseID, 0);
            m_LineChart.AddValue(m_unPurgeID, 0);
            m_LineChart.AddValue(m_unExpireID, 0);
        }
        #endregion
        #region Private
        /// <summary>
        /// Layout step that only sets the control's Name between SuspendLayout and
        /// ResumeLayout(false).
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CacheFileEventChart
            // 
            this.Name = "CacheFileEventChart";
            this.ResumeLayout(false);

        }
        #endregion
        #region Constructor

        #endregion
	}
}
