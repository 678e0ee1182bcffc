/*
 * Plots a virtual host's disk read and write sizes as two lines on the shared chart control, and
 * shows both sizes in a text label. InitializeChart registers the two lines and their legend
 * entries, then hands over to the base setup. For each host sample, AddVirtualHostItem applies
 * per-line visibility and appends one point to each line. UpdateGraphLabel refreshes the label
 * text, and ClearLineValue resets both lines to a single zero point.
 */
using System;
using System.Drawing;
using miroLio;

namespace TelsaTia.Performance
{
    public class DiskReadWriteChart : LineChartControl
    {
        /// <summary>
        /// Line IDs returned by AddLine. They are set in InitializeChart, which the base
        /// constructor calls, and every later call uses them to address the read and write lines.
        /// </summary>
        uint m_unReadID;
        uint m_unWriteID;

        protected override void InitializeChart()
        {
            m_strTitle = "Disk R/W";

            m_unReadID = m_LineChart.AddLine(Color.Yellow);
            m_unWriteID = m_LineChart.AddLine(Color.Red);

            // The descriptions "Read" and "Write" are the keys that AddVirtualHostItem switches
            // on, so renaming one here stops its visibility setting from being applied.
            AddLineChartInfo("Read", m_LineChart.GetLineColor(m_unReadID));
            AddLineChartInfo("Write", m_LineChart.GetLineColor(m_unWriteID));

            base.InitializeChart();
        }

        public override void AddVirtualHostItem(
            ST_GRAPH_HOST_ITEM a_stGraphHostItem,
            ST_NODE_ITEM a_stNodeItem,
            ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            foreach (ST_LINECHART_INFO stLineChartInfo in a_arrLineChartInfos)
            {
                // An entry whose description is neither "Read" nor "Write" matches no case and is
                // ignored.
                switch (stLineChartInfo.m_strDescription)
                {
                    case "Read":
                        m_LineChart.SetLineVisible(m_unReadID,
                                                stLineChartInfo.m_LineDisplay);
                        break;
                    case "Write":
                        m_LineChart.SetLineVisible(m_unWriteID,
                                                stLineChartInfo.m_LineDisplay);
                        break;
                }
            }

            // Points are plotted in KB after conversion from bytes, while UpdateGraphLabel formats
            // the raw byte counts.
            m_LineChart.AddValue(
                m_unReadID,
                wsCConvert.GetBytesToKB(
                    a_stGraphHostItem.m_stVirtualHost.m_stDisk.m_nReadSize)
                );
            m_LineChart.AddValue(
                m_unWriteID,
                wsCConvert.GetBytesToKB(
                    a_stGraphHostItem.m_stVirtualHost.m_stDisk.m_nWriteSize)
                );
        }

        public override void UpdateGraphLabel(
            ST_GRAPH_HOST_ITEM a_stGraphHostItem,
            EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            ST_HOST_DISK stDisk = a_stGraphHostItem.m_stVirtualHost.m_stDisk;
            string strLabel = string.Empty;

            strLabel = String.Format(
                    "R: {0}, W: {1}",
                    wsCConvert.GetFileSize(stDisk.m_nReadSize),
                    wsCConvert.GetFileSize(stDisk.m_nWriteSize)
                    );

            // The label is assigned only when its text differs, so an unchanged sample leaves it
            // as it is.
            if (m_LineChart.LabelForInformation.Equals(strLabel) == false)
                m_LineChart.LabelForInformation = strLabel;
        }

        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unReadID);
            m_LineChart.ClearLineValue(m_unWriteID);

            // After the clear, each line is seeded with one zero point, so it holds a single value
            // rather than none.
            m_LineChart.AddValue(m_unReadID, 0);
            m_LineChart.AddValue(m_unWriteID, 0);
        }
    }
}
