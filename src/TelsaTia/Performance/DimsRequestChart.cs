/*
 * Plots three dims counters of a virtual host, converted, not-modified and failed, as green,
 * yellow and red lines. InitializeChart creates the lines in that order, stores their ids,
 * registers legend names and sets a count-style axis before PostInitGraph. AddVirtualHostItem then
 * reapplies each line's visibility from the supplied chart info and appends one sample per line
 * from the dims block. UpdateGraphLabel shows totals from the same block, and ClearLineValue
 * resets all three lines to a single zero.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using miroLio;

namespace TelsaTia.Performance
{
    public class DimsRequestChart : LineChartControl
    {
        /// <summary>
        /// Line ids from AddLine, all 0 until InitializeChart runs.
        /// </summary>
        private UInt32 m_unConvertedID = 0;
        private UInt32 m_unNotModifiedID = 0;
        private UInt32 m_unFailedID = 0;

        protected override void InitializeChart()
        {
            m_strTitle = "Dims Requests";

            m_unConvertedID = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));
            m_unNotModifiedID = m_LineChart.AddLine(Color.Yellow);
            m_unFailedID = m_LineChart.AddLine(Color.Red);

            // The legend strings "NotModfied" and "Faild" are matched character for character by
            // the switch in AddVirtualHostItem, so they must be kept identical in both places.
            AddLineChartInfo("Convert", m_LineChart.GetLineColor(m_unConvertedID));
            AddLineChartInfo("NotModfied", m_LineChart.GetLineColor(m_unNotModifiedID));
            AddLineChartInfo("Faild", m_LineChart.GetLineColor(m_unFailedID));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;

            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            m_LineChart.LabelForMax = "10";
            m_LineChart.LabelForMin = "0";
            // Each step's labels are half the limit and the limit itself, abbreviated with K, M or
            // G; e.g. 20000 gives "10K" and "20K". The first step matches the default max label of
            // 10.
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
                // Entries without a matching description, including any other spelling of these
                // names, are ignored.
                switch (stLineChartInfo.m_strDescription)
                {
                    case "Convert":
                        m_LineChart.SetLineVisible(m_unConvertedID, stLineChartInfo.m_LineDisplay);
                        break;
                    case "NotModfied":
                        m_LineChart.SetLineVisible(m_unNotModifiedID, stLineChartInfo.m_LineDisplay);
                        break;
                    case "Faild":
                        m_LineChart.SetLineVisible(m_unFailedID, stLineChartInfo.m_LineDisplay);
                        break;
                }
            }

            // Samples are appended in the same order the lines were created, one per line per
            // call, regardless of visibility.
            m_LineChart.AddValue(m_unConvertedID, a_stGraphHostItem.m_stVirtualHost.m_stDims.m_nConverted);
            m_LineChart.AddValue(m_unNotModifiedID, a_stGraphHostItem.m_stVirtualHost.m_stDims.m_nNotModified);
            m_LineChart.AddValue(m_unFailedID, a_stGraphHostItem.m_stVirtualHost.m_stDims.m_nFailed);
        }

        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            // The total is the separate request counter; with 20 requests, 15 converted, 3 not
            // modified and 2 failed, the label reads "Total: 20 (Converted : 15, NotModfied: 3,
            // Failed:2)".
            string strText = string.Format("Total: {0} (Converted : {1}, NotModfied: {2}, Failed:{3})",
                                    a_stGraphHostItem.m_stVirtualHost.m_stDims.m_nRequests,
                                    a_stGraphHostItem.m_stVirtualHost.m_stDims.m_nConverted,
                                    a_stGraphHostItem.m_stVirtualHost.m_stDims.m_nNotModified,
                                    a_stGraphHostItem.m_stVirtualHost.m_stDims.m_nFailed);

            // Assigning only on a change leaves the label untouched when the counters repeat.
            if (false == m_LineChart.LabelForInformation.Equals(strText))
            {
                m_LineChart.LabelForInformation = strText;
            }
        }

        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unConvertedID);
            m_LineChart.ClearLineValue(m_unNotModifiedID);
            m_LineChart.ClearLineValue(m_unFailedID);

            // Each cleared line is seeded with one zero so the chart restarts from a point.
            m_LineChart.AddValue(m_unConvertedID, 0);
            m_LineChart.AddValue(m_unNotModifiedID, 0);
            m_LineChart.AddValue(m_unFailedID, 0);
        }

        /// <summary>
        /// Designer stub with no layout changes between suspend and resume.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DimsRequestChart
            // 
            this.ResumeLayout(false);

        }
    }
}
