/*
 * Plots two file system hit ratios, by request and by byte, as percent lines on a chart with a
 * single 0 to 100 scale step, and prints both in a label. InitializeChart creates the two lines
 * and their legend entries. AddVirtualHostItem and UpdateGraphLabel convert the raw ratios the
 * same way: divide by 100, then clamp to 0..100. That shared rule keeps the plotted points and the
 * label in agreement. ClearLineValue resets both lines to one zero sample.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using miroLio;

namespace TelsaTia.Performance
{
	/// <summary>
	/// FileSystem CacheHit Rate
	/// </summary>
	public class FileSystemCachedHitRateChart : LineChartControl
	{
		/// <summary>
		/// Line ids from AddLine in InitializeChart for the request and byte hit ratio lines.
		/// </summary>
		private uint m_unFsRequestHitRateID;
		private uint m_unFsByteHitRateID;
        /// <summary>
        /// Initialize Chart
        /// </summary>
        protected override void InitializeChart()
        {
            m_strTitle = "FileSystem Hit Ratio";

            m_unFsRequestHitRateID = m_LineChart.AddLine(Color.FromArgb(255, 136, 0));
			m_unFsByteHitRateID = m_LineChart.AddLine(Color.GreenYellow);


            // These descriptions must equal the case strings in AddVirtualHostItem for the legend
            // to control each line.
            AddLineChartInfo("Request Hit Ratio",    m_LineChart.GetLineColor(m_unFsRequestHitRateID));
            AddLineChartInfo("Byte Hit Ratio",       m_LineChart.GetLineColor(m_unFsByteHitRateID));





            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;


            m_LineChart.FixedTickStepMin = 1;    // 60초, 1분
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;

            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;

            m_LineChart.LabelForMax = "100 %";
            m_LineChart.LabelForMin = "0 %";

            // The single limit step of 100 matches the clamp applied to every plotted value.
            m_LineChart.AddLimitString(100, "50 %", "100 %");

            m_LineChart.PostInitGraph();
        }

        /// <summary>
        /// add virtualhost item to graph
        /// </summary>
        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            ST_HOST_VIRTUALHOST stRawData = a_stGraphHostItem.m_stVirtualHost;
			foreach (ST_LINECHART_INFO item in a_arrLineChartInfos)
			{
				switch (item.m_strDescription)
				{
					case "Request Hit Ratio":
						m_LineChart.SetLineVisible(m_unFsRequestHitRateID, item.m_LineDisplay);
						break;
					case "Byte Hit Ratio":
						m_LineChart.SetLineVisible(m_unFsByteHitRateID, item.m_LineDisplay);
						break;
				}
			}


            // Negative raw values become 0; others are divided by 100 with integer truncation,
            // then capped at 100. For example, 8799 gives 87, 12000 gives 100, and -5 gives 0.
            int nHitValue = 0;
            if (stRawData.m_stFileSystem.m_nRequestHitRatio < 0)
                nHitValue = 0;
            else
                nHitValue = stRawData.m_stFileSystem.m_nRequestHitRatio / 100;
            
            if (nHitValue > 100)
            {
                nHitValue = 100;
            }



            // Same conversion as the request ratio, applied to the byte ratio.
            int nByteHitValue = 0;

            if (stRawData.m_stFileSystem.m_nByteHitRatio < 0)
                nByteHitValue = 0;
            else
                nByteHitValue = stRawData.m_stFileSystem.m_nByteHitRatio / 100;

            if (nByteHitValue > 100)
            {
                nByteHitValue = 100;
            }

            // The byte ratio is appended before the request ratio; each line still gets exactly
            // one point per call.
            m_LineChart.AddValue(m_unFsByteHitRateID, nByteHitValue);
            m_LineChart.AddValue(m_unFsRequestHitRateID, nHitValue);
        }

        /// <summary>
        /// update graph label
        /// </summary>
        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            string strInfo = string.Empty;
            ST_HOST_VIRTUALHOST stRawData = a_stGraphHostItem.m_stVirtualHost;




            // Repeats the conversion from AddVirtualHostItem; a change to one must be made in
            // both, or the label and the plotted line disagree.
            int nHitValue = 0;
            if (stRawData.m_stFileSystem.m_nRequestHitRatio < 0)
                nHitValue = 0;
            else
                nHitValue = stRawData.m_stFileSystem.m_nRequestHitRatio / 100;

            if (nHitValue > 100)
            {
                nHitValue = 100;
            }



            int nByteHitValue = 0;
            if (stRawData.m_stFileSystem.m_nByteHitRatio < 0)
                nByteHitValue = 0;
            else
                nByteHitValue = stRawData.m_stFileSystem.m_nByteHitRatio / 100;

            if (nByteHitValue > 100)
            {
                nByteHitValue = 100;
            }


            // For example, raw ratios 8799 and 4512 give "Request: 87%, Byte: 45%".
            strInfo = string.Format("Request: {0}%, Byte: {1}%", nHitValue, nByteHitValue);

			// Assigned only when the text changes, so unchanged ratios leave the label as it is.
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
            // Each line is emptied and then given one zero point, leaving both at 0 percent after
            // a clear.
            m_LineChart.ClearLineValue(m_unFsRequestHitRateID);
            m_LineChart.AddValue(m_unFsRequestHitRateID, 0);

            m_LineChart.ClearLineValue(m_unFsByteHitRateID);
            m_LineChart.AddValue(m_unFsByteHitRateID, 0);
        }
	}
}
