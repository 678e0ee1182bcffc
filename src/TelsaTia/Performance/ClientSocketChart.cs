/*
 * Plots three client socket counts (established, connected and closed) as lines on a scrolling
 * line chart, and prints them with a total in a text label. InitializeChart must run first,
 * because it creates the lines whose ids the fields keep, adds their legend entries and sets the
 * scale labels. On each sample, AddVirtualHostItem applies legend visibility and appends one value
 * per line. UpdateGraphLabel then rewrites the information text. ClearLineValue resets all three
 * lines to a single zero sample.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using miroLio;

namespace TelsaTia.Performance
{
	/// <summary>
	/// Client Socket Graph
	/// </summary>
    public class ClientSocketChart : LineChartControl
	{
		/// <summary>
		/// Line ids returned by AddLine in InitializeChart; every later method addresses its line
		/// by these, so they only hold meaningful ids after that method has run.
		/// </summary>
		private uint m_unIDEstablished;
		private uint m_unIDConnected;
		private uint m_unIDClosed;

        /// <summary>
        /// Initialize Chart
        /// </summary>
        protected override void InitializeChart()
        {
            m_strTitle = "Client Socket (STON > Origin)";

            // Lines are created in the order established, connected, closed, and each legend entry
            // below reads its color back by id, so a legend entry and its line always share a
            // color.
            m_unIDEstablished = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));
            m_unIDConnected = m_LineChart.AddLine(Color.Yellow);
            m_unIDClosed = m_LineChart.AddLine(Color.Red);


            // These descriptions are the keys the switch in AddVirtualHostItem matches on;
            // renaming one here without renaming its case leaves that line's visibility never
            // updated.
            AddLineChartInfo("Established",    m_LineChart.GetLineColor(m_unIDEstablished));
            AddLineChartInfo("Connected",      m_LineChart.GetLineColor(m_unIDConnected));
            AddLineChartInfo("Closed",         m_LineChart.GetLineColor(m_unIDClosed));





            m_LineChart.SaveMaxPeek            = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel            = true;


            m_LineChart.FixedTickStepMin          = 1;    // 60초, 1분
            m_LineChart.FixedTickStepText         = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit     = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;

            m_LineChart.MaxViewCount           = wsCDefine.GRAPH_MAXVIEWCOUNT;

            // Each AddLimitString pairs a step value with a half label and a full label, for
            // example 500 gives "250" and "500"; the steps rise in a 1-2-5 pattern up to
            // 2000000000.
            m_LineChart.LabelForMax               = "10";
            m_LineChart.LabelForMin               = "0";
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

            // Kept as the last step, after every line, legend entry and limit label exists.
            m_LineChart.PostInitGraph();
        }

        /// <summary>
        /// add virtualhost item to graph
        /// </summary>
        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
			// Visibility is reapplied from the legend state on every sample before values are
			// added; entries whose description matches no case are skipped.
			foreach (ST_LINECHART_INFO stInfo in a_arrLineChartInfos)
			{
				switch (stInfo.m_strDescription)
				{
					case "Established":
						m_LineChart.SetLineVisible(m_unIDEstablished, stInfo.m_LineDisplay);
						break;
					case "Connected":
						m_LineChart.SetLineVisible(m_unIDConnected, stInfo.m_LineDisplay);
						break;
					case "Closed":
                        m_LineChart.SetLineVisible(m_unIDClosed, stInfo.m_LineDisplay);
						break;
				}
			}
            // One value per line per call keeps the three lines the same length; the counts are
            // plotted as read, with no scaling.
            m_LineChart.AddValue(m_unIDEstablished,     a_stGraphHostItem.m_stHostData.m_stClientSocket.m_nEstablished  );
            m_LineChart.AddValue(m_unIDConnected,       a_stGraphHostItem.m_stHostData.m_stClientSocket.m_nConnected    );
            m_LineChart.AddValue(m_unIDClosed,          a_stGraphHostItem.m_stHostData.m_stClientSocket.m_nClosed       );
        }

        /// <summary>
        /// update graph label
        /// </summary>
        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            // Total appears only in this text, not as a plotted line; for example total 12,
            // established 8, connected 3, closed 1 gives "Total: 12, Established: 8, Connected: 3,
            // Closed: 1".
            string strInfo = string.Format("Total: {0}, Established: {1}, Connected: {2}, Closed: {3}",
                                           a_stGraphHostItem.m_stHostData.m_stClientSocket.m_nTotal,
                                           a_stGraphHostItem.m_stHostData.m_stClientSocket.m_nEstablished,
                                           a_stGraphHostItem.m_stHostData.m_stClientSocket.m_nConnected,
                                           a_stGraphHostItem.m_stHostData.m_stClientSocket.m_nClosed
                                           );
            // The label is assigned only when the text differs, so samples with unchanged counts
            // leave it as it is.
            if (!m_LineChart.LabelForInformation.Equals(strInfo))
            {
                m_LineChart.LabelForInformation = strInfo;
            }
        }

        /// <summary>
        /// line value를 지워준다.
        /// </summary>
        public override void ClearLineValue()
        {
            // Each line is emptied and then given one zero sample, so after a clear every line
            // holds a single point at zero rather than no data.
            m_LineChart.ClearLineValue(m_unIDEstablished);
            m_LineChart.AddValue(m_unIDEstablished, 0);

            m_LineChart.ClearLineValue(m_unIDConnected);
            m_LineChart.AddValue(m_unIDConnected, 0);

            m_LineChart.ClearLineValue(m_unIDClosed);
            m_LineChart.AddValue(m_unIDClosed, 0);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ClientSocketChart
            // 
            this.Name = "Client Socket";
            this.ResumeLayout(false);

        }
	}
}
