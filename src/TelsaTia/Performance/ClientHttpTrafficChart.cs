/*
 * Plots a host's client HTTP traffic as two lines: request bytes, and response bytes counting both
 * headers and body. InitializeChart sets up the lines, legend and axis scale, and must run first,
 * since the other methods address the lines through the stored IDs. AddVirtualHostItem converts
 * byte counts with GetByteToKBps before plotting. UpdateGraphLabel formats the same sums as text
 * with GetByteToBpsSize. For server-host nodes, both methods add the unknown virtual host's
 * traffic to the totals.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using miroLio;

namespace TelsaTia.Performance
{
	// <summary>
	// ClientHttpTrafficChart에 대한 요약 설명입니다.
	// </summary>
	public class ClientHttpTrafficChart : LineChartControl
	{
		/// <summary>
		/// Handles returned by AddLine in InitializeChart. They stay 0 until it runs.
		/// </summary>
		uint		m_unReqSizeID		= 0;
		uint		m_unResSizeID		= 0;
		
		protected override void InitializeChart()
		{
			m_strTitle		= "Client Traffic" ;
			// The response line is created before the request line, while the legend lists "Req"
			// first. The legend texts must match the switch labels in AddVirtualHostItem.
			m_unResSizeID	= m_LineChart.AddLine(Color.FromArgb(0, 255,0)) ;
			m_unReqSizeID	= m_LineChart.AddLine(Color.Red);
			this.AddLineChartInfo("Req", m_LineChart.GetLineColor(m_unReqSizeID));
			this.AddLineChartInfo("Res", m_LineChart.GetLineColor(m_unResSizeID));

			m_LineChart.SaveMaxPeek						= wsCDefine.GRAPH_MAXSAVEDATACOUNT;

			m_LineChart.ShowLabel						= true;
			m_LineChart.FixedTickStepMin				= 1 ;
			m_LineChart.FixedTickStepText				= wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
			m_LineChart.FixedTickStepTextUnit			= wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
			m_LineChart.FixedTickStepTextShowCount 		= wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
			m_LineChart.MaxViewCount					= wsCDefine.GRAPH_MAXVIEWCOUNT;
			m_LineChart.LabelForMax						= "10Kbps" ;
			m_LineChart.LabelForMin						= "0Kbps" ;
			// Each entry pairs a limit with the strings for half the limit and the limit itself.
			// For example, 1000 gives "0.5Mbps" and "1Mbps". The steps run ×2, ×2.5, ×2 up to
			// 2000000000.
			m_LineChart.AddLimitString(10,		"5Kbps",	"10Kbps");
			m_LineChart.AddLimitString(20,		"10Kbps",	"20Kbps");
			m_LineChart.AddLimitString(50,		"25Kbps",	"50Kbps");
			m_LineChart.AddLimitString(100,		"50Kbps",	"100Kbps");
			m_LineChart.AddLimitString(200,		"100Kbps",	"200Kbps");
			m_LineChart.AddLimitString(500,		"250Kbps",	"500Kbps");
			m_LineChart.AddLimitString(1000,		"0.5Mbps",	"1Mbps");
			m_LineChart.AddLimitString(2000,		"1Mbps",	"2Mbps");
			m_LineChart.AddLimitString(5000,		"2.5Mbps",	"5Mbps");
			m_LineChart.AddLimitString(10000,	"5Mbps",		"10Mbps");
			m_LineChart.AddLimitString(20000,	"10Mbps",	"20Mbps");
			m_LineChart.AddLimitString(50000,	"25Mbps",	"50Mbps");
			m_LineChart.AddLimitString(100000,	"50Mbps",	"100Mbps");
			m_LineChart.AddLimitString(200000,	"100Mbps",	"200Mbps");
			m_LineChart.AddLimitString(500000,	"250Mbps",	"500Mbps");
			m_LineChart.AddLimitString(1000000,	"500Mbps",	"1Gbps");
			m_LineChart.AddLimitString(2000000,	"1Gbps",		"2Gbps");
			m_LineChart.AddLimitString(5000000,	"2.5Gbps",	"5Gbps");
			m_LineChart.AddLimitString(10000000,	"5Gbps",		"10Gbps");
			m_LineChart.AddLimitString(20000000,	"10Gbps",	"20Gbps");
			m_LineChart.AddLimitString(50000000,	"25Gbps",	"50Gbps");
			m_LineChart.AddLimitString(100000000,"50Gbps",	"100Gbps");
			m_LineChart.AddLimitString(200000000,"100Gbps",	"200Gbps");
			m_LineChart.AddLimitString(500000000,"250Gbps",	"500Gbps");
			m_LineChart.AddLimitString(1000000000,"0.5Tbps",		"1Tbps");
			m_LineChart.AddLimitString(2000000000,"1Tbps",		"2Tbps");

			// PostInitGraph is called after every line and axis setting has been applied.
			m_LineChart.PostInitGraph();
		}

		public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM	a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
		{
			ST_HOST_CLIENT_HTTP_TRAFFIC stHostClientHttpTraffic = a_stGraphHostItem.m_stVirtualHost.m_stClientHttpTraffics.m_stClientRootTraffic;
			// Line visibility follows the legend state on every call. Unknown descriptions are
			// ignored.
			foreach(ST_LINECHART_INFO info in a_arrLineChartInfos)
			{
				switch(info.m_strDescription)
				{
				case "Req":
					m_LineChart.SetLineVisible(m_unReqSizeID, info.m_LineDisplay);
					break;
				case "Res":
					m_LineChart.SetLineVisible(m_unResSizeID, info.m_LineDisplay);
					break;
				default:
					break;
				}
			}

			long nRcvBytes = stHostClientHttpTraffic.m_nHttpReqSize;
			// Sent bytes are the response header size plus the body size. The request side counts
			// only the request size.
			long nSndBytes = stHostClientHttpTraffic.m_nHttpResSize + stHostClientHttpTraffic.m_nBodySize;
			// Only server-host nodes fold in the unknown virtual host's traffic. For example,
			// requests of 1000 bytes plus 200 unknown plot the converted value of 1200.
			if( a_stNodeItem.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST )
			{
				ST_HOST_UNKNOWN_CLIENTTRAFFIC stHostUnknownClientTraffic = a_stGraphHostItem.m_stHostData.m_stUnknownVirtualHost.m_stClientTraffic ;
				nRcvBytes = nRcvBytes + stHostUnknownClientTraffic.m_nHttpReqSize ;
				nSndBytes = nSndBytes + (stHostUnknownClientTraffic.m_nHttpResSize + stHostUnknownClientTraffic.m_nBodySize);
			}

			m_LineChart.AddValue(m_unReqSizeID, wsCConvert.GetByteToKBps(nRcvBytes) );
			m_LineChart.AddValue(m_unResSizeID, wsCConvert.GetByteToKBps(nSndBytes) );

		}
		
		/// <summary>
		/// The branch here tests the a_eType argument, while AddVirtualHostItem tests the node
		/// item's m_eCtrlType. Callers decide whether the two agree.
		/// </summary>
		public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM	a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
		{
			ST_HOST_CLIENT_HTTP_TRAFFIC stHostClientHttpTraffic = a_stGraphHostItem.m_stVirtualHost.m_stClientHttpTraffics.m_stClientRootTraffic;
			string buff = string.Empty ;
			if( a_eType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST )
			{
				ST_HOST_UNKNOWN_CLIENTTRAFFIC stHostUnknownClientTraffic = a_stGraphHostItem.m_stHostData.m_stUnknownVirtualHost.m_stClientTraffic ;
				buff = string.Format("Req: {0}, Res: {1}",
					wsCConvert.GetByteToBpsSize(stHostClientHttpTraffic.m_nHttpReqSize + stHostUnknownClientTraffic.m_nHttpReqSize),
					wsCConvert.GetByteToBpsSize(stHostClientHttpTraffic.m_nHttpResSize + stHostClientHttpTraffic.m_nBodySize + 
						stHostUnknownClientTraffic.m_nHttpResSize + stHostUnknownClientTraffic.m_nBodySize ) );
			}
			else
			{
				buff = string.Format("Req: {0}, Res: {1}",
					wsCConvert.GetByteToBpsSize(stHostClientHttpTraffic.m_nHttpReqSize),
					wsCConvert.GetByteToBpsSize(stHostClientHttpTraffic.m_nHttpResSize + stHostClientHttpTraffic.m_nBodySize ) );
			}
			
			// The label is rewritten only when its text has changed.
			if( !(m_LineChart.LabelForInformation.Equals(buff)) )
			{
				m_LineChart.LabelForInformation = buff ;
			}
		}
		
		/// <summary>
		/// Each line is emptied and then seeded with a single 0 point, so it restarts from zero.
		/// </summary>
		public override void ClearLineValue()
		{
			m_LineChart.ClearLineValue(m_unReqSizeID);
			m_LineChart.ClearLineValue(m_unResSizeID);

			m_LineChart.AddValue(m_unReqSizeID, 0);
			m_LineChart.AddValue(m_unResSizeID, 0);
		}

		/// <summary>
		/// Designer 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// ClientHttpTrafficChart
			this.Name = "ClientHttpTrafficChart";
			this.ResumeLayout(false);
		}
	}
}
