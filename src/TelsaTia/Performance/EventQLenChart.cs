/*
 * Plots a single value, the host's event queue length, as one line on a scrolling chart, and
 * prints it as a count in a label. InitializeChart creates the line and keeps its id.
 * AddVirtualHostItem applies the legend's visibility and appends the value cast to int.
 * UpdateGraphLabel rewrites the count text only when it changes. ClearLineValue resets the line to
 * one zero sample.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using miroLio;

namespace TelsaTia.Performance
{
	/// <summary>
	/// EventQLen Graph
	/// </summary>
    public class EventQLenChart : LineChartControl
	{
		/// <summary>
		/// Id of the only line, set by AddLine in InitializeChart and used by every other method.
		/// </summary>
		private uint m_unEventQLenID;

        /// <summary>
        /// Initialize Chart
        /// </summary>
        protected override void InitializeChart()
        {
            m_strTitle = "EventQLen";

            m_unEventQLenID = m_LineChart.AddLine(Color.FromArgb(255, 136, 0));


            // EventQLen is the key matched by the switch in AddVirtualHostItem to set this line's
            // visibility.
            AddLineChartInfo("EventQLen", m_LineChart.GetLineColor(m_unEventQLenID));


            m_LineChart.SaveMaxPeek            = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel            = true;


            m_LineChart.FixedTickStepMin          = 1;    // 60초, 1분
            m_LineChart.FixedTickStepText         = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit     = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;

            m_LineChart.MaxViewCount           = wsCDefine.GRAPH_MAXVIEWCOUNT;

            m_LineChart.LabelForMax               = "10";
            m_LineChart.LabelForMin               = "0";
            // Each call pairs a step value with its half and full labels, for example 5000 gives
            // "2.5K" and "5K"; the steps follow a 1-2-5 pattern up to 2000000000.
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
			// Only an entry described as EventQLen has any effect; all other entries in the array
			// are passed over.
			foreach (ST_LINECHART_INFO stInfo in a_arrLineChartInfos)
			{
				switch (stInfo.m_strDescription)
				{
					case "EventQLen":
                        m_LineChart.SetLineVisible(m_unEventQLenID, stInfo.m_LineDisplay);
						break;
				}
			}
            // The cast to int applies only to the plotted value; UpdateGraphLabel formats the
            // field as it is.
            m_LineChart.AddValue(m_unEventQLenID, (int)a_stGraphHostItem.m_stHostData.m_nEventQLen);
        }

        /// <summary>
        /// update graph label
        /// </summary>
        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
			// For example, a queue length of 42 gives "Count: 42"; the label is assigned only when
			// this text differs from the current one.
			string strInfo = string.Format("Count: {0}", a_stGraphHostItem.m_stHostData.m_nEventQLen);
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
            // The line is emptied and then given one zero point, so it is never left without data
            // after a clear.
            m_LineChart.ClearLineValue(m_unEventQLenID);
            m_LineChart.AddValue(m_unEventQLenID, 0);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EventQLenChart
            // 
            this.Name = "EventQLenChart";
            this.ResumeLayout(false);
        }
	}
}
