/*
 * Plots three database counters (queued, update and select) as lines on a scrolling line chart,
 * and prints the same three in a text label. InitializeChart creates the lines and keeps their ids
 * in the fields. For each sample, AddVirtualHostItem applies legend visibility and appends one raw
 * value per line, and UpdateGraphLabel refreshes the text. Both read the same DB status block from
 * the host data. ClearLineValue empties every line and then seeds each with zero.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using miroLio;

namespace TelsaTia.Performance
{
    /// <summary>
    /// DBStatus Graph
    /// </summary>
    public class DBStatus : LineChartControl
    {
        /// <summary>
        /// Line ids from AddLine, assigned in InitializeChart and used by every other method to
        /// reach its line.
        /// </summary>
        private uint m_unQueued;
        private uint m_unUpdate;
        private uint m_unSelect;

        /// <summary>
        /// Initialize Chart
        /// </summary>
        protected override void InitializeChart()
        {


            // Lines are created as update, select, queued (green, yellow, red), while the legend
            // below lists queued first; each legend entry fetches its color by id, so the two
            // orders need not match.
            m_unUpdate = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));
            m_unSelect = m_LineChart.AddLine(Color.Yellow);
            m_unQueued = m_LineChart.AddLine(Color.Red);

            // These descriptions must equal the case strings in AddVirtualHostItem, or that line's
            // visibility is never changed.
            AddLineChartInfo("Queued", m_LineChart.GetLineColor(m_unQueued));
            AddLineChartInfo("Update", m_LineChart.GetLineColor(m_unUpdate));
            AddLineChartInfo("Select", m_LineChart.GetLineColor(m_unSelect));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;


            m_LineChart.FixedTickStepMin = 1;    // 60초, 1분
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;

            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;

            m_LineChart.LabelForMax = "10";
            m_LineChart.LabelForMin = "0";
            // Each call pairs a step value with its half and full labels, for example 2000 gives
            // "1K" and "2K"; the steps follow a 1-2-5 pattern up to 2000000000.
            m_LineChart.AddLimitString(10, "5", "10");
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

            m_LineChart.PostInitGraph();
        }

        /// <summary>
        /// add virtualhost item to graph
        /// </summary>
        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            // Read once into a local that the three AddValue calls below share.
            ST_HOST_DB_STATUS stRawData = a_stGraphHostItem.m_stHostData.m_stDBStatus;

			foreach (ST_LINECHART_INFO stInfo in a_arrLineChartInfos)
			{
				switch (stInfo.m_strDescription)
				{
					case "Queued":
						m_LineChart.SetLineVisible(m_unQueued, stInfo.m_LineDisplay);
						break;
					case "Update":
						m_LineChart.SetLineVisible(m_unUpdate, stInfo.m_LineDisplay);
						break;
					case "Select":
                        m_LineChart.SetLineVisible(m_unSelect, stInfo.m_LineDisplay);
						break;
				}
			}
            // Appended in queued, update, select order, one value each, so every line grows by one
            // point per call; the values are plotted unscaled.
            m_LineChart.AddValue(m_unQueued, stRawData.m_nQueued);
            m_LineChart.AddValue(m_unUpdate, stRawData.m_nUpdate);
            m_LineChart.AddValue(m_unSelect, stRawData.m_nSelect);
        }

        /// <summary>
        /// update graph label
        /// </summary>
        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            ST_HOST_DB_STATUS stRawData = a_stGraphHostItem.m_stHostData.m_stDBStatus;
            string strInfo = string.Empty;

            // For example, queued 4, update 10 and select 25 give "Queued: 4, Update: 10, Select:
            // 25".
            strInfo = string.Format("Queued: {0}, Update: {1}, Select: {2}",
                                            stRawData.m_nQueued, stRawData.m_nUpdate, stRawData.m_nSelect
                                           );

			// Assigned only when the text changes, so repeated equal samples leave the label as it
			// is.
			if (! m_LineChart.LabelForInformation.Equals(strInfo))
			{
				m_LineChart.LabelForInformation = strInfo;
			}
        }

        /// <summary>
        /// line value를 지워준다.
        /// </summary>
        public override void ClearLineValue()
        {
            // All three lines are cleared before any zero is added; the end state is one zero
            // point per line.
            m_LineChart.ClearLineValue(m_unQueued);
            m_LineChart.ClearLineValue(m_unUpdate);
            m_LineChart.ClearLineValue(m_unSelect);

            m_LineChart.AddValue(m_unQueued, 0);
            m_LineChart.AddValue(m_unUpdate, 0);
            m_LineChart.AddValue(m_unSelect, 0);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DBStatus
            // 
            this.Name = "DBStatus";
            this.ResumeLayout(false);
        }
    }
}
