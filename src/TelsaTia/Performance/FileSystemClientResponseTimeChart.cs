/*
 * Plots a virtual host's client response and completion times as two colored lines.
 * InitializeChart creates the lines, names them for the legend and loads the axis limit table.
 * AddVirtualHostItem then applies per-line visibility and appends one sample per line, and
 * UpdateGraphLabel rewrites the information text from the same host record. The two line IDs
 * returned by AddLine are the state these methods share, so they hold meaningful values only after
 * InitializeChart has run.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using miroLio;

#endregion Using Directives

namespace TelsaTia.Performance
{
    public class FileSystemClientResponseTimeChart : LineChartControl
    {
        /// <summary>
        /// ID of the response-time line as returned by AddLine; it holds 0 until InitializeChart
        /// assigns it.
        /// </summary>
        private uint m_unClientResponseTimeID = 0;
        /// <summary>
        /// ID of the complete-time line, assigned and used the same way as the response-time ID.
        /// </summary>
        private uint m_unClientCompleteTimeID = 0;

        protected override void InitializeChart()
        {
            m_strTitle = "FileSystem Client ResponeTime";

            // AddLine returns the ID that later calls use to address the line, and GetLineColor
            // reads the color back so the legend matches the drawn line.
            m_unClientResponseTimeID = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));
            m_unClientCompleteTimeID = m_LineChart.AddLine(Color.FromArgb(255, 136, 0));

            // These legend names are also the keys that AddVirtualHostItem switches on, so
            // renaming one here requires the same change in its case labels.
            AddLineChartInfo("Response time", m_LineChart.GetLineColor(m_unClientResponseTimeID));
            AddLineChartInfo("Complete time", m_LineChart.GetLineColor(m_unClientCompleteTimeID));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;

            m_LineChart.LabelForMax = "10";
            m_LineChart.LabelForMin = "0";

            // Each entry pairs a limit with two texts, half the limit and the limit itself,
            // shortened with K, M or G; for example, 5000 gives 2.5K and 5K, in a 1-2-5 series
            // from 10 up to 2000000000.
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

                // A description that matches neither case falls through with no default and leaves
                // both lines' visibility unchanged.
                switch (stLineChartInfo.m_strDescription)
                {
                    case "Response time":
                        m_LineChart.SetLineVisible(m_unClientResponseTimeID, stLineChartInfo.m_LineDisplay);
                        break;
                    case "Complete time":
                        m_LineChart.SetLineVisible(m_unClientCompleteTimeID, stLineChartInfo.m_LineDisplay);
                        break;
                }
            }

            // Both samples are divided by 100 before plotting, so a raw 1234 is sent as 1234 /
            // 100, which is 12 if the field is an integer type.
            m_LineChart.AddValue(m_unClientResponseTimeID, a_stGraphHostItem.m_stVirtualHost.m_nClientTimeResponse / 100);
            m_LineChart.AddValue(m_unClientCompleteTimeID, a_stGraphHostItem.m_stVirtualHost.m_nClientTimeComplete / 100);
        }

        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            string strLabel = string.Empty;

            // The 100.0f divisor forces floating-point math, and 0.000 pads to three decimals, so
            // a raw 1234 prints as 12.340.
            strLabel = string.Format("Response: {0:0.000}, Complete : {1:0.000}",
                a_stGraphHostItem.m_stVirtualHost.m_nClientTimeResponse / 100.0f,
                a_stGraphHostItem.m_stVirtualHost.m_nClientTimeComplete / 100.0f);

            // The label is reassigned only when its text changes.
            if (false == m_LineChart.LabelForInformation.Equals(strLabel))
                m_LineChart.LabelForInformation = strLabel;
        }

        public override void ClearLineValue()
        {
            // Each line is emptied and then seeded with one 0 sample, so after a reset both series
            // restart from zero.
            m_LineChart.ClearLineValue(m_unClientResponseTimeID);
            m_LineChart.AddValue(m_unClientResponseTimeID, 0);
            m_LineChart.ClearLineValue(m_unClientCompleteTimeID);
            m_LineChart.AddValue(m_unClientCompleteTimeID, 0);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer stub: nothing runs between SuspendLayout and ResumeLayout, and passing false
        /// skips forcing a layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.ResumeLayout(false);
        }

        #endregion
    }
}
