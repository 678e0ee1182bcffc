/*
 * Plots the host's EQ value as one red line, shown as "EventQLen" in the legend and as "EQ" in the
 * text readout. InitializeChart builds and configures the line once and stores its ID. On each
 * update, AddVirtualHostItem first applies the legend's show or hide flag and then appends one
 * sample. UpdateGraphLabel refreshes the readout from the same host data, and ClearLineValue
 * empties the line and restarts it from zero.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using miroLio;

namespace TelsaTia.Performance
{
    public class EQChart : LineChartControl
    {
        /// <summary>
        /// Line handle from AddLine. Visibility, samples and clearing all address the line through
        /// this ID.
        /// </summary>
        uint m_unEqID;

        protected override void InitializeChart()
        {
            m_unEqID = m_LineChart.AddLine(Color.Red);

            // AddVirtualHostItem reads this legend entry to show or hide the line.
            AddLineChartInfo("EventQLen", m_LineChart.GetLineColor(m_unEqID));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            // The axis opens at 0 to 10, the bottom rung of the label ladder that follows.
            m_LineChart.LabelForMax = "10";
            m_LineChart.LabelForMin = "0";

            // Each call gives a limit, a half-limit label and a limit label; for example,
            // 1000000000 gives "0.5G" and "1G". The rungs run upward from 10 to 2000000000.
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

            // Finishes setup once every setting and label entry has been added.
            m_LineChart.PostInitGraph();
        }

        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            // The whole legend array is scanned on every update, so a toggle made in the legend
            // takes effect with the next sample.
            foreach (ST_LINECHART_INFO stLineChartInfo in a_arrLineChartInfos)
            {
                switch (stLineChartInfo.m_strDescription)
                {
                    // The case text must match the description passed to AddLineChartInfo exactly;
                    // otherwise the line's visibility is never changed. Entries with any other
                    // description fall through the switch.
                    case "EventQLen": m_LineChart.SetLineVisible(m_unEqID, stLineChartInfo.m_LineDisplay); break;
                }
            }

            // Visibility is set before the value is added, so the new sample lands on a line that
            // already reflects the current toggle.
            m_LineChart.AddValue(m_unEqID, (int)a_stGraphHostItem.m_stHostData.m_nEQ);
        }

        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            string strInfo = string.Empty;
            // The empty string assigned just above is replaced at once; only this formatted text
            // is used.
            strInfo = string.Format("EQ: {0}", a_stGraphHostItem.m_stHostData.m_nEQ);

            // Only a changed text is written back to the chart's information label.
            if (m_LineChart.LabelForInformation.Equals(strInfo) == false)
            {
                m_LineChart.LabelForInformation = strInfo;
            }
        }

        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unEqID);
            // The cleared line is reseeded with a single zero sample.
            m_LineChart.AddValue(m_unEqID, 0);
        }
    }
}
