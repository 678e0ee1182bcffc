/*
 * Plots a host's client SSL traffic as two lines: bytes received (IN) and bytes sent (OUT).
 * InitializeChart creates the lines, legend and limit scale, and must run before the other methods
 * use the stored IDs. AddVirtualHostItem converts byte counts with GetByteToKBps for plotting.
 * UpdateGraphLabel formats the same totals with GetByteToBpsSize. For server-host nodes, both add
 * the unknown virtual host's SSL counters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using miroLio;

namespace TelsaTia.Performance
{
	// <summary>
	// ClientSslTrafficChart에 대한 요약 설명입니다.
	// </summary>
	public class ClientSslTrafficChart : LineChartControl
	{
		/// <summary>
		/// m_unReqSizeID carries the IN (SSL received) line and m_unResSizeID carries the OUT (SSL
		/// sent) line. Both stay 0 until InitializeChart runs.
		/// </summary>
		uint		m_unReqSizeID		= 0;
		uint		m_unResSizeID		= 0;
		
		protected override void InitializeChart()
		{
			m_strTitle		= "Client SSL Traffic" ;
			// The OUT line is added before the IN line, but the legend lists IN first. The "IN"
			// and "OUT" texts must match the switch in AddVirtualHostItem.
			m_unResSizeID	= m_LineChart.AddLine(Color.FromArgb(0, 255,0)) ;
			m_unReqSizeID	= m_LineChart.AddLine(Color.Red);
			this.AddLineChartInfo("IN", m_LineChart.GetLineColor(m_unReqSizeID));
			this.AddLineChartInfo("OUT", m_LineChart.GetLineColor(m_unResSizeID));

			m_LineChart.SaveMaxPeek						= wsCDefine.GRAPH_MAXSAVEDATACOUNT;

			m_LineChart.ShowLabel						= true;
			m_LineChart.FixedTickStepMin				= 1 ;
			m_LineChart.FixedTickStepText				= wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
			m_LineChart.FixedTickStepTextUnit			= wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
			m_LineChart.FixedTickStepTextShowCount 		= wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
			m_LineChart.MaxViewCount					= wsCDefine.GRAPH_MAXVIEWCOUNT;
			m_LineChart.LabelForMax						= "10Kbps" ;
			m_LineChart.LabelForMin						= "0Kbps" ;
			// Each entry gives a limit with its half and full label strings. For example, 500
			// gives "250Kbps" and "500Kbps". The steps run ×2, ×2.5, ×2 up to 2000000000.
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

			// Called once, after every setting above has been applied.
			m_LineChart.PostInitGraph();
		}

		public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM	a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
		{
			ST_HOST_CLIENT_HTTP_TRAFFIC stHostClientHttpTraffic = a_stGraphHostItem.m_stVirtualHost.m_stClientHttpTraffics.m_stClientRootTraffic;
			// Visibility is resynced from the legend on each sample. Descriptions matching neither
			// label are skipped.
			foreach(ST_LINECHART_INFO info in a_arrLineChartInfos)
			{
				switch(info.m_strDescription)
				{
				case "IN":
					m_LineChart.SetLineVisible(m_unReqSizeID, info.m_LineDisplay);
					break;
				case "OUT":
					m_LineChart.SetLineVisible(m_unResSizeID, info.m_LineDisplay);
					break;
				default:
					break;
				}
			}

			// Only the SSL counters are plotted here, not the HTTP header or body sizes used by
			// the plain traffic chart.
			long nRcvBytes = stHostClientHttpTraffic.m_stSslTraffic.m_nSslRecvSize;
			long nSndBytes = stHostClientHttpTraffic.m_stSslTraffic.m_nSslSendSize;
			// For server-host nodes, the unknown virtual host's SSL received and sent bytes are
			// added. For example, 300 received plus 100 unknown plots the converted value of 400.
			if( a_stNodeItem.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST )
			{
				ST_HOST_UNKNOWN_CLIENTTRAFFIC stHostUnknownClientTraffic = a_stGraphHostItem.m_stHostData.m_stUnknownVirtualHost.m_stClientTraffic ;
				nRcvBytes = nRcvBytes + stHostUnknownClientTraffic.m_stSslTraffic.m_nSslRecvSize ;
				nSndBytes = nSndBytes + stHostUnknownClientTraffic.m_stSslTraffic.m_nSslSendSize; 
			}

			// Received bytes go to the IN line and sent bytes to the OUT line, each converted by
			// GetByteToKBps.
			m_LineChart.AddValue(m_unReqSizeID, wsCConvert.GetByteToKBps(nRcvBytes) );
			m_LineChart.AddValue(m_unResSizeID, wsCConvert.GetByteToKBps(nSndBytes) );
		}
		
		/// <summary>
		/// The server-host test uses the a_eType argument here, not the node item used by
		/// AddVirtualHostItem.
		/// </summary>
		public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM	a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
		{
			ST_HOST_CLIENT_HTTP_TRAFFIC stHostClientHttpTraffic = a_stGraphHostItem.m_stVirtualHost.m_stClientHttpTraffics.m_stClientRootTraffic;
			string buff = string.Empty ;
			if( a_eType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST )
			{
				ST_HOST_UNKNOWN_CLIENTTRAFFIC stHostUnknownClientTraffic = a_stGraphHostItem.m_stHostData.m_stUnknownVirtualHost.m_stClientTraffic ;
				buff = string.Format("IN: {0}, OUT: {1}",
					wsCConvert.GetByteToBpsSize(stHostClientHttpTraffic.m_stSslTraffic.m_nSslRecvSize + stHostUnknownClientTraffic.m_stSslTraffic.m_nSslRecvSize),
					wsCConvert.GetByteToBpsSize(stHostClientHttpTraffic.m_stSslTraffic.m_nSslSendSize + stHostUnknownClientTraffic.m_stSslTraffic.m_nSslSendSize));
			}
			else
			{
				buff = string.Format("IN: {0}, OUT: {1}",
					wsCConvert.GetByteToBpsSize(stHostClientHttpTraffic.m_stSslTraffic.m_nSslRecvSize),
					wsCConvert.GetByteToBpsSize(stHostClientHttpTraffic.m_stSslTraffic.m_nSslSendSize));
			}
			
			// The label is assigned only when the new text differs.
			if( !(m_LineChart.LabelForInformation.Equals(buff)) )
			{
				m_LineChart.LabelForInformation = buff ;
			}
		}
		
		/// <summary>
		/// Empties both lines and leaves a single 0 point on each, so the plot restarts from zero.
		/// </summary>
		public override void ClearLineValue()
		{
			m_LineChart.ClearLineValue(m_unReqSizeID);
			m_LineChart.ClearLineValue(m_unResSizeID);

			m_LineChart.AddValue(m_unReqSizeID, 0);
			m_LineChart.AddValue(m_unResSizeID, 0);
		}

		/// <summary>
		/// Only names the control, between SuspendLayout and ResumeLayout(false).
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Name = "ClientSslTrafficChart";
			this.ResumeLayout(false);
		}
	}
}
