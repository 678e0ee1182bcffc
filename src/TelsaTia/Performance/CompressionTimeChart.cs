/*
 * Plots a virtual host's average compression conversion time as a single orange line.
 * InitializeChart creates the line, stores its id, registers the legend entry "Time" and
 * configures the axis steps before PostInitGraph. After that, AddVirtualHostItem appends one
 * average-time sample per call, UpdateGraphLabel shows the current value, and ClearLineValue
 * restarts the line at zero. The value is plotted as received, with no unit conversion.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using miroLio;

namespace TelsaTia.Performance
{
    public class CompressionTimeChart : LineChartControl
    {
        /// <summary>
        /// Id of the only line on this chart; 0 until InitializeChart runs.
        /// </summary>
        private UInt32 m_unAvgTime = 0;

        protected override void InitializeChart()
        {
            m_strTitle = "Compression Conversion Time";

            m_unAvgTime = m_LineChart.AddLine(Color.FromArgb(255, 136, 0));

            AddLineChartInfo("Time", m_LineChart.GetLineColor(m_unAvgTime));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;

            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            m_LineChart.LabelForMax = "10";
            m_LineChart.LabelForMin = "0";
            // The limit table uses a count-style scale where, for each limit, the first label is
            // half of it, so 2000 yields "1K" and "2K", up to a top step of 2000000000 labelled
            // "2G".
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

        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            foreach (ST_LINECHART_INFO stLineChartInfo in a_arrLineChartInfos)
            {
                // Only the "Time" entry affects this chart; other descriptions in the array pass
                // through the switch without effect.
                switch (stLineChartInfo.m_strDescription)
                {
                    case "Time":
                        m_LineChart.SetLineVisible(m_unAvgTime, stLineChartInfo.m_LineDisplay);
                        break;
                }
            }

            m_LineChart.AddValue(m_unAvgTime, a_stGraphHostItem.m_stVirtualHost.m_stCompression.m_nAvgTime);
        }

        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            // The text carries no unit, so a value of 35 reads "Avg Time : 35".
            string strText = string.Format("Avg Time : {0}",
                                    a_stGraphHostItem.m_stVirtualHost.m_stCompression.m_nAvgTime);

            // Skipping the assignment when the text is unchanged avoids rewriting the label on
            // every update.
            if (false == m_LineChart.LabelForInformation.Equals(strText))
            {
                m_LineChart.LabelForInformation = strText;
            }
        }

        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unAvgTime);

            // A single zero is appended after clearing so the line keeps one point.
            m_LineChart.AddValue(m_unAvgTime, 0);
        }

        /// <summary>
        /// Designer stub that suspends and resumes layout with nothing set in between.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CompressionTimeChart
            // 
            this.ResumeLayout(false);

        }
    }
}
