/*
 * Plots two compression counters of a virtual host, converted and failed, as green and red lines
 * on a chart inherited from LineChartControl. InitializeChart must run first: it creates both
 * lines, keeps their ids, registers legend names and colours, and sets the axis steps before
 * PostInitGraph. Each AddVirtualHostItem call then applies per-line visibility and appends one
 * sample to each line. UpdateGraphLabel rewrites the summary text from the same compression block,
 * and ClearLineValue empties both lines and restarts them at zero.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using miroLio;

namespace TelsaTia.Performance
{
    public class CompressionRequestChart : LineChartControl
    {
        /// <summary>
        /// Line ids returned by AddLine; both stay 0 until InitializeChart assigns them.
        /// </summary>
        private UInt32 m_unConvertedID = 0;
        private UInt32 m_unFailedID = 0;

        protected override void InitializeChart()
        {
            m_strTitle = "Compression Requests";

            m_unConvertedID = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));
            m_unFailedID = m_LineChart.AddLine(Color.Red);

            // These legend names are the keys that the switch in AddVirtualHostItem matches, so
            // renaming one means renaming the other.
            AddLineChartInfo("Convert", m_LineChart.GetLineColor(m_unConvertedID));
            AddLineChartInfo("Failed", m_LineChart.GetLineColor(m_unFailedID));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;

            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            m_LineChart.LabelForMax = "10";
            m_LineChart.LabelForMin = "0";
            // Each step pairs a limit with two labels: the first is half the limit and the second
            // is the limit itself in K, M or G form, e.g. 5000 gives "2.5K" and "5K". Steps are
            // added in ascending order up to 2000000000, and the default labels above match the
            // first step.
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
                // Descriptions with no matching case are ignored, and visibility is applied again
                // on every sample.
                switch (stLineChartInfo.m_strDescription)
                {
                    case "Convert":
                        m_LineChart.SetLineVisible(m_unConvertedID, stLineChartInfo.m_LineDisplay);
                        break;
                    case "Failed":
                        m_LineChart.SetLineVisible(m_unFailedID, stLineChartInfo.m_LineDisplay);
                        break;
                }
            }

            // One value per line is appended on every call, whether or not the line is visible.
            m_LineChart.AddValue(m_unConvertedID, a_stGraphHostItem.m_stVirtualHost.m_stCompression.m_nConverted);
            m_LineChart.AddValue(m_unFailedID, a_stGraphHostItem.m_stVirtualHost.m_stCompression.m_nFailed);
        }

        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            // Total comes from the separate request counter, not from adding the two plotted
            // values; with 12 requests, 10 converted and 2 failed the text is "Total: 12
            // (Converted : 10, Failed:2)".
            string strText = string.Format("Total: {0} (Converted : {1}, Failed:{2})",
                                    a_stGraphHostItem.m_stVirtualHost.m_stCompression.m_nRequests,
                                    a_stGraphHostItem.m_stVirtualHost.m_stCompression.m_nConverted,
                                    a_stGraphHostItem.m_stVirtualHost.m_stCompression.m_nFailed);

            // The label is assigned only when its text changes.
            if (false == m_LineChart.LabelForInformation.Equals(strText))
            {
                m_LineChart.LabelForInformation = strText;
            }
        }

        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unConvertedID);
            m_LineChart.ClearLineValue(m_unFailedID);

            // After clearing, each line is seeded with a single 0 so it starts from one point
            // rather than empty.
            m_LineChart.AddValue(m_unConvertedID, 0);
            m_LineChart.AddValue(m_unFailedID, 0);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CompressionRequestChart
            // 
            this.ResumeLayout(false);

        }
    }
}
