/*
 * Plots a host's memory as four lines: the process resident size (Ston), system free memory, and
 * the total and used contents heap. InitializeChart creates the lines, legend entries and limit
 * scale, and stores the handles the other methods rely on, so it must run first.
 * AddVirtualHostItem converts each figure to bytes and then to KB with GetBytesToKB before
 * appending it. UpdateGraphLabel shows the same four byte figures through GetFileSize.
 * ClearLineValue resets each line to a single zero point.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using miroLio;

namespace TelsaTia.Performance
{
	// <summary>
	// MemoryChart에 대한 요약 설명입니다.
	// </summary>
	public class MemoryChart : LineChartControl
	{
		/// <summary>
		/// Handles from AddLine. They stay 0 until InitializeChart assigns them.
		/// </summary>
		uint m_unStonMemory				= 0;
		uint m_unSystemFree				= 0;
		uint m_unContentsTotal			= 0;
		uint m_unContentsUse				= 0;
		
		protected override void InitializeChart()
		{
			m_strTitle		= "Memory (Free, Ston, Contents)" ;
			m_unStonMemory	= m_LineChart.AddLine(Color.White);
			m_unSystemFree	= m_LineChart.AddLine(Color.FromArgb(0, 255,0)) ;
			m_unContentsTotal = m_LineChart.AddLine(Color.Yellow);
			m_unContentsUse	= m_LineChart.AddLine(Color.Red);
			// These legend texts must match the switch labels in AddVirtualHostItem exactly,
			// including the spaces.
			this.AddLineChartInfo("Ston", m_LineChart.GetLineColor(m_unStonMemory));
			this.AddLineChartInfo("System Free", m_LineChart.GetLineColor(m_unSystemFree));
			this.AddLineChartInfo("Contents Total", m_LineChart.GetLineColor(m_unContentsTotal));
			this.AddLineChartInfo("Contents Use", m_LineChart.GetLineColor(m_unContentsUse));

			m_LineChart.SaveMaxPeek						= wsCDefine.GRAPH_MAXSAVEDATACOUNT;

			m_LineChart.ShowLabel						= true;
			m_LineChart.FixedTickStepMin				= 1 ;
			m_LineChart.FixedTickStepText				= wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
			m_LineChart.FixedTickStepTextUnit			= wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
			m_LineChart.FixedTickStepTextShowCount 		= wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
			m_LineChart.MaxViewCount					= wsCDefine.GRAPH_MAXVIEWCOUNT;
			m_LineChart.LabelForMax						= "10K" ;
			m_LineChart.LabelForMin						= "0K" ;
			// Each entry gives a limit with its half and full strings. Between 200000 and 1000000
			// the steps are 400000, 600000 and 800000, not the ×2.5 step used elsewhere. For
			// example, 600000 gives "300M" and "600M".
			m_LineChart.AddLimitString(10,		"5K",		"10K");
			m_LineChart.AddLimitString(20,		"10K",		"20K");
			m_LineChart.AddLimitString(50,		"25K",		"50K");
			m_LineChart.AddLimitString(100,		"50K",		"100K");
			m_LineChart.AddLimitString(200,		"100K",		"200K");
			m_LineChart.AddLimitString(500,		"250K",		"500K");
			m_LineChart.AddLimitString(1000,		"0.5M",		"1M");
			m_LineChart.AddLimitString(2000,		"1M",		"2M");
			m_LineChart.AddLimitString(5000,		"2.5M",		"5M");
			m_LineChart.AddLimitString(10000,	"5M",		"10M");
			m_LineChart.AddLimitString(20000,	"10M",		"20M");
			m_LineChart.AddLimitString(50000,	"25M",		"50M");
			m_LineChart.AddLimitString(100000,	"50M",		"100M");
			m_LineChart.AddLimitString(200000,	"100M",		"200M");
			m_LineChart.AddLimitString(400000,	"200M",		"400M");
			m_LineChart.AddLimitString(600000,	"300M",		"600M");
			m_LineChart.AddLimitString(800000,	"400M",		"800M");
			m_LineChart.AddLimitString(1000000,	"500M",		"1G");
			m_LineChart.AddLimitString(2000000,	"1G",		"2G");
			m_LineChart.AddLimitString(5000000,	"2.5G",		"5G");
			m_LineChart.AddLimitString(10000000,	"5G",		"10G");
			m_LineChart.AddLimitString(20000000,	"10G",		"20G");
			m_LineChart.AddLimitString(50000000,	"25G",		"50G");
			m_LineChart.AddLimitString(100000000,"50G",		"100G");
			m_LineChart.AddLimitString(200000000,"100G",		"200G");
			m_LineChart.AddLimitString(500000000,"250G",		"500G");
			m_LineChart.AddLimitString(1000000000,"0.5T",	"1T");
			m_LineChart.AddLimitString(2000000000,"1T",		"2T");

			// PostInitGraph is called once every setting has been applied.
			m_LineChart.PostInitGraph();
		}

		public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM	a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
		{
			long	nSize = 0;
			// Line visibility is reapplied from the legend state on each sample. Unmatched
			// descriptions are ignored.
			foreach(ST_LINECHART_INFO info in a_arrLineChartInfos)
			{
				switch(info.m_strDescription)
				{
				case "Ston":
					m_LineChart.SetLineVisible(m_unStonMemory, info.m_LineDisplay);
					break;
				case "System Free":
					m_LineChart.SetLineVisible(m_unSystemFree, info.m_LineDisplay);
					break;
				case "Contents Total":
					m_LineChart.SetLineVisible(m_unContentsTotal, info.m_LineDisplay);
					break;
				case "Contents Use":
					m_LineChart.SetLineVisible(m_unContentsUse, info.m_LineDisplay);
					break;
				default:
					break;
				}
			}

			nSize = a_stGraphHostItem.m_stHostData.m_stProcessMemory.m_nRss;
			// m_nRss is multiplied by 1024 before GetBytesToKB, so it is treated as a count of
			// 1024-byte units. For example, 2048 becomes 2097152 bytes.
			m_LineChart.AddValue(m_unStonMemory, wsCConvert.GetBytesToKB(nSize * 1024));

			// System free memory is passed straight to GetBytesToKB, so it is taken as bytes.
			m_LineChart.AddValue(m_unSystemFree, wsCConvert.GetBytesToKB(a_stGraphHostItem.m_stHostData.m_stMemory.m_nSystemFree));

			// The heap size is the item count times the per-item size. For example, 1000 items of
			// 4096 bytes give 4096000 bytes. "Contents Use" is computed the same way with the used
			// count.
			nSize = a_stGraphHostItem.m_stHostData.m_stContentsHeap.m_nContentsTotal * a_stGraphHostItem.m_stHostData.m_stContentsHeap.m_nContentsSize;
			m_LineChart.AddValue(m_unContentsTotal, wsCConvert.GetBytesToKB(nSize));

			nSize = a_stGraphHostItem.m_stHostData.m_stContentsHeap.m_nContentsUse * a_stGraphHostItem.m_stHostData.m_stContentsHeap.m_nContentsSize;
			m_LineChart.AddValue(m_unContentsUse, wsCConvert.GetBytesToKB(nSize));


		}
		
		/// <summary>
		/// The label order (free, Ston, total, used) differs from the legend order. Each value is
		/// the same byte figure that AddVirtualHostItem plots, before any KB conversion.
		/// </summary>
		public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
		{
			// Here the RSS is scaled with 1024L, matching the bytes computed for the plotted line.
			string buff = string.Format("F: {0}, S: {1}, CT: {2}, CU: {3}", new string[]{ wsCConvert.GetFileSize(a_stGraphHostItem.m_stHostData.m_stMemory.m_nSystemFree), 
																						   wsCConvert.GetFileSize(a_stGraphHostItem.m_stHostData.m_stProcessMemory.m_nRss * 1024L), 
																						   wsCConvert.GetFileSize(a_stGraphHostItem.m_stHostData.m_stContentsHeap.m_nContentsTotal * a_stGraphHostItem.m_stHostData.m_stContentsHeap.m_nContentsSize), 
																						   wsCConvert.GetFileSize(a_stGraphHostItem.m_stHostData.m_stContentsHeap.m_nContentsUse * a_stGraphHostItem.m_stHostData.m_stContentsHeap.m_nContentsSize)} ) ;
			// The label is assigned only when the text changes.
			if( !(m_LineChart.LabelForInformation.Equals(buff)) )
			{
				m_LineChart.LabelForInformation = buff ;
			}
		}
		
		public override void ClearLineValue()
		{
			// Each line is cleared and then seeded with a single 0 value, so every line restarts
			// from zero.
			m_LineChart.ClearLineValue(m_unStonMemory);
			m_LineChart.AddValue(m_unStonMemory, 0);
			m_LineChart.ClearLineValue(m_unSystemFree);
			m_LineChart.AddValue(m_unSystemFree, 0);
			m_LineChart.ClearLineValue(m_unContentsTotal);
			m_LineChart.AddValue(m_unContentsTotal, 0);
			m_LineChart.ClearLineValue(m_unContentsUse);
			m_LineChart.AddValue(m_unContentsUse, 0);
		}

		/// <summary>
		/// Designer 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// MemoryChart
			this.Name = "MemoryChart";
			this.ResumeLayout(false);
		}
	}
}
