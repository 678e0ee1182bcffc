/*
 * Plots the average source and destination sizes from the virtual host's m_stDims block on a line
 * chart, in kilobytes, and prints both in a label as file sizes. InitializeChart creates the two
 * lines and sets scale labels whose text assumes kilobyte values. AddVirtualHostItem converts
 * bytes to KB before appending a point. UpdateGraphLabel, by contrast, formats the raw byte counts
 * with GetFileSize. ClearLineValue empties both lines and seeds each with zero.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using miroLio;

namespace TelsaTia.Performance
{
    /// <summary>
    /// DimsTransformSize Graph
    /// </summary>
    public class DimsTransformSizeChart : LineChartControl
	{
		/// <summary>
		/// Line ids from AddLine in InitializeChart; the other methods reach the source and
		/// destination lines only through these.
		/// </summary>
		private uint m_unSrcSize;
		private uint m_unDestSize;

        /// <summary>
        /// Initialize Chart
        /// </summary>
        protected override void InitializeChart()
        {
            m_strTitle = "Dims Transform Size";

            m_unSrcSize = m_LineChart.AddLine(Color.Red);
            m_unDestSize = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));



            // SrcSize and DestSize are the keys the switch in AddVirtualHostItem matches to set
            // visibility.
            AddLineChartInfo("SrcSize",   m_LineChart.GetLineColor(m_unSrcSize));
            AddLineChartInfo("DestSize",  m_LineChart.GetLineColor(m_unDestSize));



            
            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;


            m_LineChart.FixedTickStepMin = 1;    // 60초, 1분
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;

            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;

            // Plotted values are in KB, so each label is one unit above its step: limit 10 reads
            // "10K", 1000 reads "1M", 1000000 reads "1G".
            m_LineChart.LabelForMax = "10K";
            m_LineChart.LabelForMin = "0K";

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
            // Between 200000 and 1000000 the steps go 400000, 600000, 800000 instead of the 1-2-5
            // pattern used elsewhere in the table.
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

        /// <summary>
        /// add virtualhost item to graph
        /// </summary>
        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
			// Legend visibility is applied on every sample; descriptions other than the two cases
			// are ignored.
			foreach (ST_LINECHART_INFO stInfo in a_arrLineChartInfos)
			{
				switch (stInfo.m_strDescription)
				{
					case "SrcSize":
						m_LineChart.SetLineVisible(m_unSrcSize, stInfo.m_LineDisplay);
						break;
					case "DestSize":
                        m_LineChart.SetLineVisible(m_unDestSize, stInfo.m_LineDisplay);
						break;
				}
			}


			// Each byte average passes through GetBytesToKB before plotting, which keeps the
			// points in the same unit as the KB-based limit labels.
			Int64 nvalue;
			nvalue = a_stGraphHostItem.m_stVirtualHost.m_stDims.m_nAvgSrcSize;
			m_LineChart.AddValue(m_unSrcSize, wsCConvert.GetBytesToKB(nvalue));
			nvalue = a_stGraphHostItem.m_stVirtualHost.m_stDims.m_nAvgDestSize;
			m_LineChart.AddValue(m_unDestSize, wsCConvert.GetBytesToKB(nvalue));
        }

        /// <summary>
        /// update graph label
        /// </summary>
        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
			// The label uses the unconverted byte values through GetFileSize, so its text is not
			// derived from the plotted KB numbers.
			string strInfo = string.Format("AvgSrcSize : {0}, AvgDestSize : {1}", wsCConvert.GetFileSize(a_stGraphHostItem.m_stVirtualHost.m_stDims.m_nAvgSrcSize), wsCConvert.GetFileSize(a_stGraphHostItem.m_stVirtualHost.m_stDims.m_nAvgDestSize));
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
            // Both lines are cleared first, then each gets a single zero point.
            m_LineChart.ClearLineValue(m_unSrcSize);
            m_LineChart.ClearLineValue(m_unDestSize);
            m_LineChart.AddValue(m_unSrcSize,  0);
            m_LineChart.AddValue(m_unDestSize, 0);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
	}
}
