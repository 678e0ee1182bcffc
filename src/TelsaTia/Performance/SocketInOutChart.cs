/*
 * Charts a host's socket in and out counts as two lines, reading them from the host data rather
 * than from the virtual host part of the sample. InitializeChart creates a yellow In line and a
 * red Out line, keeps their ids, and sets up a count scale from 10 up to 2,000,000,000.
 * AddVirtualHostItem toggles visibility and appends both counts, and UpdateGraphLabel shows them
 * as text. ClearLineValue empties each line and seeds it with a 0 sample. The ids stay 0 until
 * InitializeChart runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using miroLio;

namespace TelsaTia.Performance
{
	public class SocketInOutChart : LineChartControl
	{
        /// <summary>
        /// Ids returned by AddLine; every later call on a line goes through these.
        /// </summary>
        uint m_unInID = 0;
        uint m_unOutID = 0;

        #region Protected
        protected override void InitializeChart()
        {
            m_strTitle = "Socket In, Out";

            m_unInID = m_LineChart.AddLine(Color.Yellow);
            m_unOutID = m_LineChart.AddLine(Color.Red);

            // ChartInfo
            AddLineChartInfo("In", m_LineChart.GetLineColor(m_unInID));
            // 'In' and 'Out' must match the case labels in AddVirtualHostItem, which look lines up
            // by this text.
            AddLineChartInfo("Out", m_LineChart.GetLineColor(m_unOutID));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            // Starts at a 0 to 10 scale, matching the top label of the first threshold entry.
            m_LineChart.LabelForMax = "10";
            m_LineChart.LabelForMin = "0";
            
            // Add Max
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

            // Called only after every line, legend entry and threshold is registered.
            m_LineChart.PostInitGraph();
        }

        /// <summary>
        /// Applies visibility first, then appends one sample per line. Descriptions other than 'In'
        /// and 'Out' fall through the switch and are skipped.
        /// </summary>
        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos )
        {
            foreach (ST_LINECHART_INFO stLineChartInfo in a_arrLineChartInfos)
            {
                switch (stLineChartInfo.m_strDescription)
                {
                    case "In":
                            m_LineChart.SetLineVisible(m_unInID, stLineChartInfo.m_LineDisplay);
                        break;
                    case "Out":
                            m_LineChart.SetLineVisible(m_unOutID, stLineChartInfo.m_LineDisplay);
                        break;
                }
            }

            // Counts are cast to int for AddValue, while the label below formats the uncast
            // values.
            m_LineChart.AddValue(m_unInID, (int)a_stGraphHostItem.m_stHostData.m_stSocket.m_nIn);
            m_LineChart.AddValue(m_unOutID, (int)a_stGraphHostItem.m_stHostData.m_stSocket.m_nOut);
        }

        /// <summary>
        /// Counts of 12 in and 7 out give 'In: 12, Out: 7'. The label is reassigned only when that
        /// text changes.
        /// </summary>
        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, miroLio.ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            String strInformation = String.Format("In: {0}, Out: {1}", a_stGraphHostItem.m_stHostData.m_stSocket.m_nIn, a_stGraphHostItem.m_stHostData.m_stSocket.m_nOut);

            if (!m_LineChart.LabelForInformation.Equals(strInformation))
                m_LineChart.LabelForInformation = strInformation;
        }

        /// <summary>
        /// Each line is cleared, then seeded with a 0 sample.
        /// </summary>
        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unInID);
            m_LineChart.AddValue(m_unInID, 0);

            m_LineChart.ClearLineValue(m_unOutID);
            m_LineChart.AddValue(m_unOutID, 0);
        }
        #endregion
        #region Constructor
        #endregion
	}
}
