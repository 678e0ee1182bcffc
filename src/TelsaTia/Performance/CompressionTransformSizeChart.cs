/*
 * Plots a virtual host's average compression input and output sizes as a red source line and a
 * green destination line. InitializeChart creates both lines, stores their ids and legend entries,
 * and sets a kilobyte-based axis before PostInitGraph. AddVirtualHostItem converts each byte
 * average to KB with wsCConvert before appending it. UpdateGraphLabel instead formats the raw byte
 * values with wsCConvert.GetFileSize, so the plotted numbers and the label text come from
 * different conversions of the same fields. ClearLineValue empties both lines and seeds each with
 * zero.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using miroLio;

namespace TelsaTia.Performance
{
    public class CompressionTransformSizeChart : LineChartControl
    {
        /// <summary>
        /// Line ids for source and destination size; left at the default 0 until InitializeChart
        /// assigns them.
        /// </summary>
        private UInt32 m_unSrcSize;
        private UInt32 m_unDestSize;

        protected override void InitializeChart()
        {
            m_strTitle = "Compression Transform Size";

            m_unSrcSize = m_LineChart.AddLine(Color.Red);
            m_unDestSize = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));

            AddLineChartInfo("SrcSize", m_LineChart.GetLineColor(m_unSrcSize));
            AddLineChartInfo("DestSize", m_LineChart.GetLineColor(m_unDestSize));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;

            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            // Axis labels carry a K suffix because plotted values are in KB.
            m_LineChart.LabelForMax = "10K";
            m_LineChart.LabelForMin = "0K";
            // Limits are in KB, so their labels read one unit larger: a limit of 1000 is labelled
            // "0.5M" and "1M", and 1000000 becomes "500M" and "1G". Between 200000 and 1000000 the
            // steps go 400000, 600000 and 800000 instead of following the 1-2-5 pattern used in
            // the rest of the table.
            m_LineChart.AddLimitString(10, "5K", "10K");
            m_LineChart.AddLimitString(20, "10K", "20K");
            m_LineChart.AddLimitString(50, "25K", "50K");
            m_LineChart.AddLimitString(100, "50K", "100K");
            m_LineChart.AddLimitString(200, "100K", "200K");
            m_LineChart.AddLimitString(500, "250K", "500K");
            m_LineChart.AddLimitString(1000, "0.5M", "1M");
            m_LineChart.AddLimitString(2000, "1M", "2M");
            m_LineChart.AddLimitString(5000, "2.5M", "5M");
            m_LineChart.AddLimitString(10000, "5M", "10M");
            m_LineChart.AddLimitString(20000, "10M", "20M");
            m_LineChart.AddLimitString(50000, "25M", "50M");
            m_LineChart.AddLimitString(100000, "50M", "100M");
            m_LineChart.AddLimitString(200000, "100M", "200M");
            m_LineChart.AddLimitString(400000, "200M", "400M");
            m_LineChart.AddLimitString(600000, "300M", "600M");
            m_LineChart.AddLimitString(800000, "400M", "800M");
            m_LineChart.AddLimitString(1000000, "500M", "1G");
            m_LineChart.AddLimitString(2000000, "1G", "2G");
            m_LineChart.AddLimitString(5000000, "2.5G", "5G");
            m_LineChart.AddLimitString(10000000, "5G", "10G");
            m_LineChart.AddLimitString(20000000, "10G", "20G");
            m_LineChart.AddLimitString(50000000, "25G", "50G");
            m_LineChart.AddLimitString(100000000, "50G", "100G");
            m_LineChart.AddLimitString(200000000, "100G", "200G");
            m_LineChart.AddLimitString(500000000, "250G", "500G");
            m_LineChart.AddLimitString(1000000000, "0.5T", "1T");
            m_LineChart.AddLimitString(2000000000, "1T", "2T");

            m_LineChart.PostInitGraph();
        }

        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            foreach (ST_LINECHART_INFO stLineChartInfo in a_arrLineChartInfos)
            {
                switch (stLineChartInfo.m_strDescription)
                {
                    // These cases match the names registered with AddLineChartInfo, so both must
                    // change together.
                    case "SrcSize":
                        m_LineChart.SetLineVisible(m_unSrcSize, stLineChartInfo.m_LineDisplay);
                        break;
                    case "DestSize":
                        m_LineChart.SetLineVisible(m_unDestSize, stLineChartInfo.m_LineDisplay);
                        break;
                }
            }

            // The byte size is converted to KB before it is plotted.
            Int64 nSize = a_stGraphHostItem.m_stVirtualHost.m_stCompression.m_nAvgSrcSize;
            // The same Int64 local is reused for the destination value after the source value has
            // been appended.
            m_LineChart.AddValue(m_unSrcSize, wsCConvert.GetBytesToKB(nSize));
            nSize = a_stGraphHostItem.m_stVirtualHost.m_stCompression.m_nAvgDestSize;
            m_LineChart.AddValue(m_unDestSize, wsCConvert.GetBytesToKB(nSize));
        }

        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            // GetFileSize receives the raw byte averages, not the KB figures plotted above.
            string strText = string.Format("AvgSrcSize : {0}, AvgDestSize : {1}",
                                    wsCConvert.GetFileSize(a_stGraphHostItem.m_stVirtualHost.m_stCompression.m_nAvgSrcSize),
                                    wsCConvert.GetFileSize(a_stGraphHostItem.m_stVirtualHost.m_stCompression.m_nAvgDestSize) );

            // Assigned only when the text changes.
            if (false == m_LineChart.LabelForInformation.Equals(strText))
            {
                m_LineChart.LabelForInformation = strText;
            }
        }

        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unSrcSize);
            m_LineChart.ClearLineValue(m_unDestSize);

            // After clearing, a zero is appended to each line so neither starts empty.
            m_LineChart.AddValue(m_unSrcSize, 0);
            m_LineChart.AddValue(m_unDestSize, 0);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CompressionTransformSizeChart
            // 
            this.ResumeLayout(false);

        }
    }
}
