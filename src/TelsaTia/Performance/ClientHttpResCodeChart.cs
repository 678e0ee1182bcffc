/*
 * Plots a host's client HTTP responses per second as four lines, one each for the 2xx, 3xx, 4xx
 * and 5xx classes, with a text label beside them. InitializeChart creates the lines, stores their
 * handles in the four ID fields and registers one legend entry per line. It must run before the
 * other overrides, because they all address the lines through those IDs. AddVirtualHostItem
 * appends one stacked sample per call, and UpdateGraphLabel writes the raw counts as text.
 * ClearLineValue resets every line to a single zero point.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using miroLio;

namespace TelsaTia.Performance
{
	// <summary>
	// ClientHttpResCodeChart에 대한 요약 설명입니다.
	// </summary>
	public class ClientHttpResCodeChart : LineChartControl
	{
		/// <summary>
		/// Line handles returned by AddLine. They stay 0 until InitializeChart runs, and every
		/// other method addresses the four response-class lines through them.
		/// </summary>
		uint		m_unR2xxID		= 0;
		uint		m_unR3xxID		= 0;
		uint		m_unR4xxID		= 0;
		uint		m_unR5xxID		= 0;
		
		/// <summary>
		/// Lines are added before their legend entries so that GetLineColor can report each line's
		/// color. The legend texts "2xx" to "5xx" must match the switch labels in
		/// AddVirtualHostItem, or the visibility toggles no longer reach their lines. PostInitGraph
		/// is called after every setting is applied.
		/// </summary>
		protected override void InitializeChart()
		{
			m_strTitle		= "Client Http RPS" ;
			m_unR2xxID		= m_LineChart.AddLine(Color.FromArgb(0, 255,0)) ;
			m_unR3xxID		= m_LineChart.AddLine(Color.Yellow);
			m_unR4xxID		= m_LineChart.AddLine(Color.Red);
			m_unR5xxID		= m_LineChart.AddLine(Color.FromArgb(176, 196, 222));
			this.AddLineChartInfo("2xx", m_LineChart.GetLineColor(m_unR2xxID));
			this.AddLineChartInfo("3xx", m_LineChart.GetLineColor(m_unR3xxID));
			this.AddLineChartInfo("4xx", m_LineChart.GetLineColor(m_unR4xxID));
			this.AddLineChartInfo("5xx", m_LineChart.GetLineColor(m_unR5xxID));

			m_LineChart.SaveMaxPeek						= wsCDefine.GRAPH_MAXSAVEDATACOUNT;

			m_LineChart.ShowLabel						= true;
			m_LineChart.FixedTickStepMin				= 1 ;
			m_LineChart.FixedTickStepText				= wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
			m_LineChart.FixedTickStepTextUnit			= wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
			m_LineChart.FixedTickStepTextShowCount 		= wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
			m_LineChart.MaxViewCount					= wsCDefine.GRAPH_MAXVIEWCOUNT;
			// The starting axis labels match the smallest limit entry below, which is 10.
			m_LineChart.LabelForMax						= "10" ;
			m_LineChart.LabelForMin						= "0" ;

            // Each entry pairs a value limit with two axis strings: half the limit and the limit
            // itself. For example, 1000 gives "500" and "1K". The limits rise in steps of ×2, ×2.5
            // and ×2, up to 2000000000.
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
		/// Called once per sample. It first syncs line visibility with the legend state, then
		/// appends one value to each of the four lines.
		/// </summary>
		public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM	a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
		{
			int nLimitValue = 0 ;
			ST_HOST_CLIENT_HTTP_TRAFFIC_RESPONSE		stHostClientHttpTrafficResponse = a_stGraphHostItem.m_stVirtualHost.m_stClientHttpTraffics.m_stClientRootTraffic.m_stClientHttpTrafficResponse;
			// Visibility is reapplied from the legend on every call. Descriptions that match none
			// of the four labels are ignored.
			foreach(ST_LINECHART_INFO info in a_arrLineChartInfos)
			{
				switch(info.m_strDescription)
				{
				case "2xx":
					m_LineChart.SetLineVisible(m_unR2xxID, info.m_LineDisplay);
					break;
				case "3xx":
					m_LineChart.SetLineVisible(m_unR3xxID, info.m_LineDisplay);
					break;
				case "4xx":
					m_LineChart.SetLineVisible(m_unR4xxID, info.m_LineDisplay);
					break;
				case "5xx":
					m_LineChart.SetLineVisible(m_unR5xxID, info.m_LineDisplay);
					break;
				default:
					break;
				}
			}

			// Values are cumulative, from 5xx upward, so each line sits on top of the one below
			// it. For example, with 2xx=100, 3xx=10, 4xx=5 and 5xx=1, the lines get 1, 6, 16 and
			// 116.
			nLimitValue = nLimitValue + stHostClientHttpTrafficResponse.m_stClientHttpTrafficCode5xx.m_nCount;
			m_LineChart.AddValue(m_unR5xxID, nLimitValue);

			nLimitValue = nLimitValue + stHostClientHttpTrafficResponse.m_stClientHttpTrafficCode4xx.m_nCount;
			m_LineChart.AddValue(m_unR4xxID, nLimitValue);

			nLimitValue = nLimitValue + stHostClientHttpTrafficResponse.m_stClientHttpTrafficCode3xx.m_nCount;
			m_LineChart.AddValue(m_unR3xxID, nLimitValue);

			// The 2xx line therefore carries the sum of all four classes and forms the top of the
			// stack. The gap between two lines is the count of one class.
			nLimitValue = nLimitValue + stHostClientHttpTrafficResponse.m_stClientHttpTrafficCode2xx.m_nCount;
			m_LineChart.AddValue(m_unR2xxID, nLimitValue);
		}
		
		/// <summary>
		/// Unlike the plotted lines, the label shows each class's own count, not the stacked sums.
		/// </summary>
		public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM	a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
		{
			string buff = string.Empty ;
			ST_HOST_CLIENT_HTTP_TRAFFIC_RESPONSE	 stHostClientHttpTrafficResponse = a_stGraphHostItem.m_stVirtualHost.m_stClientHttpTraffics.m_stClientRootTraffic.m_stClientHttpTrafficResponse;
			// The RPS figure comes from the separate Total counter, not from adding the four class
			// counts that follow it.
			buff = string.Format("RPS: {0} (2xx: {1}, 3xx: {2}, 4xx: {3}, 5xx: {4})", 
				new string[]{stHostClientHttpTrafficResponse.m_stClientHttpTrafficCodeTotal.m_nCount.ToString(), 
								stHostClientHttpTrafficResponse.m_stClientHttpTrafficCode2xx.m_nCount.ToString(), 
								stHostClientHttpTrafficResponse.m_stClientHttpTrafficCode3xx.m_nCount.ToString(),
								stHostClientHttpTrafficResponse.m_stClientHttpTrafficCode4xx.m_nCount.ToString(),
								stHostClientHttpTrafficResponse.m_stClientHttpTrafficCode5xx.m_nCount.ToString()} );
			// The label is assigned only when the text differs from what is already shown.
			if( !(m_LineChart.LabelForInformation.Equals(buff)) )
			{
				m_LineChart.LabelForInformation = buff ;
			}
		}
		
		/// <summary>
		/// Each line is emptied and then given a single 0 point, so after a reset every line starts
		/// from zero rather than from no data.
		/// </summary>
		public override void ClearLineValue()
		{
			m_LineChart.ClearLineValue(m_unR2xxID);
			m_LineChart.ClearLineValue(m_unR3xxID);
			m_LineChart.ClearLineValue(m_unR4xxID);
			m_LineChart.ClearLineValue(m_unR5xxID);

			m_LineChart.AddValue(m_unR2xxID, 0);
			m_LineChart.AddValue(m_unR3xxID, 0);
			m_LineChart.AddValue(m_unR4xxID, 0);
			m_LineChart.AddValue(m_unR5xxID, 0);
		}

		/// <summary>
		/// Designer 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// ClientHttpResCodeChart
			this.Name = "ClientHttpResCodeChart";
			this.ResumeLayout(false);

		}
	}
}
