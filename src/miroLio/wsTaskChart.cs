/*
 * Draws a scrolling real-time line chart for Windows Forms: a Panel hosts a PictureBox shifted
 * right by a 50-pixel margin that holds the max, mid and min value labels, with optional time
 * labels along the bottom. Callers add series with AddLine, keep the returned ID, push samples
 * with AddValue (each series keeps at most SaveMaxPeek values) and call ReDrawGraph per tick,
 * which shifts the grid left and invalidates the picture box. Every paint first rescans the
 * samples in view across all series for their peak and, through the limit strings, picks the
 * vertical range and labels, then draws grid, fixed ticks, each visible series from the newest
 * sample at the right edge leftwards, and the axes. The pixel width per sample (SECWIDTH) and the
 * tick spacings derived from it are recomputed on resize from MaxViewCount. PostInitGraph, called
 * after setup, seeds each series with a zero and runs the first layout.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace miroLio
{
    #region CLineSeries
    /// <summary>
    /// One plotted series: its sample list, a pen for line mode, a brush for fill mode, a
    /// visibility flag and the ID the chart looks it up by; TaskChart disposes the pen and brush
    /// when the series is removed.
    /// </summary>
    public class CLineSeries
    {
        /// <summary>
        /// Oldest sample first; the chart draws the last element at the right edge and trims from
        /// the front.
        /// </summary>
        private List<int> m_LineValue;                  //실제 데이터
        private uint m_unId;                            //라인 아이디
        private bool m_bVisible;                        //보여지는 데이터인지 여부
        private Pen m_penLine;                          //라인의 펜
        private SolidBrush m_brushFill;                 //채우기용 붓
        private string m_strDescription;                //라벨용 설명

        /// <summary>
        /// Returns the live list, not a copy; TaskChart adds, trims and clears samples through it.
        /// </summary>
        public List<int> Values
        {
            get { return m_LineValue; }
        }

        public SolidBrush BrushFill
        {
            get { return m_brushFill; }
            set { m_brushFill = value; }
        }

        public Pen LinePen
        {
            get { return m_penLine; }
            set { m_penLine = value; }
        }

        public bool Visible
        {
            get { return m_bVisible; }
            set { m_bVisible = value; }
        }

        public uint Id
        {
            get { return m_unId; }
            set { m_unId = value; }
        }

        public string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }

        /// <summary>
        /// The red pen and brush are placeholders that AddLine disposes and replaces; Id 0 is never
        /// handed out, because GetNextId starts at 1.
        /// </summary>
        public CLineSeries()
        {
            m_LineValue = new List<int>();
            m_penLine = new Pen(Color.Red);
            m_brushFill = new SolidBrush(Color.Red);
            m_bVisible = true;          //기본은 보여주자!
            m_unId = 0;
            m_strDescription = string.Empty;
        }
    }
    #endregion

    #region LineChart
    public class TaskChart : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Searched linearly by ID; insertion order is also drawing order, so later series paint
        /// over earlier ones.
        /// </summary>
        private List<CLineSeries> m_LineSeries;             //데이터가 저장되어 있는 구조체
        /// <summary>
        /// Checked in insertion order by InternalUpdateLimitString, which takes the first entry
        /// whose limit exceeds the peak, so entries should be added with ascending limits.
        /// </summary>
        private List<ST_LIMITSTRING> m_LimitStrings;        //리미트 문자열 리스트
        private List<Label> m_AxisXLabels;                  //X축의 글자
        private PictureBox m_PictureBox;                    //그림 그리는 부분

        private Random m_Random;
        private Pen m_penFixedTickColor;                    //고정 눈금 색상
        private Pen m_penGridColor;                         //그리드의 펜
        private Pen m_penLineColor;                         //라인의 펜

        private Label m_lblMaximum;
        private Label m_lblMedium;
        private Label m_lblMinimum;
        private Label m_lblInformation;

        /// <summary>
        /// Multiplied by SECWIDTH this gives m_nTickStepWidth, the spacing of the scrolling grid
        /// lines: 2 px x 15 = 30 px at the start.
        /// </summary>
        private int m_nTickStepSec;                         //하나의 눈금에 몇초가 있나
        private int m_nTickStepWidth;                       //단위 눈금당 픽셀
        private int m_nFixedTickStepMinWidth;               //고정 눈금에 해당 픽셀 간격
        /// <summary>
        /// X of the rightmost scrolling grid line; ReDrawGraph lowers it by SECWIDTH and wraps it
        /// back to the picture width once it has moved one tick step.
        /// </summary>
        private int m_nWidthX;                              //흐르는 그래프의 X축 값
        /// <summary>
        /// AddValue trims every series to this many samples, so no more points than this can be
        /// drawn, whatever the width.
        /// </summary>
        private int m_nMaxSavePoint;                        //저장될 포인트 카운트
        /// <summary>
        /// Divisor for the per-sample pixel width on resize, so it must be positive.
        /// </summary>
        private int m_nMaxViewCount;                        //저장될 포인트중 보여질 포인트 카운트
        /// <summary>
        /// Vertical range mapped onto the picture height; drawing divides by MaxPeek minus MinPeek,
        /// so MaxPeek must stay above MinPeek.
        /// </summary>
        private int m_nMaxPeek;                             //차트의 맥스 피크
        private int m_nMinPeek;                             //차트의 최소 피크
        private int m_nFixedTickStepMin;                    //고정 눈금에 해당 초단위 틱 간격
        /// <summary>
        /// Numeric step written on the time labels: label i reads -(FixedTickStepText x (i + 1))
        /// followed by the unit, e.g. -5Min, -10Min.
        /// </summary>
        private int m_nFixedTickStepText;                   //고정 눈금에 표시되는 틱간격
        /// <summary>
        /// Multiplier of m_nFixedTickStepMinWidth giving the spacing between time labels; 2 puts a
        /// label under every second fixed tick.
        /// </summary>
        private int m_nFixedTickStepTextShowCount;          //고정 눈금에 몇개당 표시되는가?

        private uint m_unNextId;                            //다음에 추가될 다중선의 아이디
        /// <summary>
        /// Read only in OnLineChart_SizeChanged, so a change takes effect at the next resize or
        /// PostInitGraph.
        /// </summary>
        private bool m_bShowLabel;                          //X축 레이블을 보이게 할지에 대한 bool값
        private Font m_fntDefault;                          //그림을 그릴때 쓰이는 기본폰트
        /// <summary>
        /// Width of the value-label column left of the picture box; OnLineChart_SizeChanged
        /// subtracts a literal 50 rather than this field when deriving SECWIDTH.
        /// </summary>
        private int m_nLeftMargin;                          //라벨이 보여지는 마진
        /// <summary>
        /// Switches Internal_DrawLines between a filled polygon with the series brush and segments
        /// drawn with its pen.
        /// </summary>
        private bool m_bDrawFill;                           //채우기 여부
        private bool m_bShowFixedTick;                      //고정 눈금을 보일것인가 여부
        private string m_strFixedTickStepTextUnit;          //X축 틱단위 문자열
        /// <summary>
        /// Applied only when an X-axis label is created, so a later change leaves existing labels
        /// in their old color.
        /// </summary>
        private Color m_AxisXLabelColor;                    //밑에 시간 표시되는 색상

        /// <summary>
        /// 맥스 보여지는 카운트 얻기로 수정 (설정이 되지 않았을때 0으로 계산되므로 이에 따른 수정을 진행한다)
        /// </summary>
        public int MaxViewCount
        {
            get { return m_nMaxViewCount; }
            set { m_nMaxViewCount = value; }
        }

        /// <summary>
        /// 고정 눈금 색상 지정 또는 리턴
        /// </summary>
        public Color FixedTickColor
        {
            get { return m_penFixedTickColor.Color; }
            // Changes the existing pen in place, so the next paint uses the new color.
            set { m_penFixedTickColor.Color = value; }
        }

        /// <summary>
        /// 그리드 색상 지정 또는 리턴
        /// </summary>
        public Color GridColor
        {
            get { return m_penGridColor.Color; }
            set { m_penGridColor.Color = value; }
        }

        /// <summary>
        /// 표시되는 최대치 Lable
        /// </summary>
        public string LabelForMax
        {
            get { return m_lblMaximum.Text; }
            set { m_lblMaximum.Text = value; }
        }

        public string LabelForMid
        {
            get { return m_lblMedium.Text; }
            set { m_lblMedium.Text = value; }
        }

        public string LabelForMin
        {
            get { return m_lblMinimum.Text; }
            set { m_lblMinimum.Text = value; }
        }

        public string LabelForInformation
        {
            get { return m_lblInformation.Text; }
            set
            {
                // Assigning only on a change skips re-setting the label text when callers pass the
                // same string repeatedly.
                if (m_lblInformation.Text.Equals(value) == true)
                    return;
                m_lblInformation.Text = value;
            }
        }

        public bool ShowLabel
        {
            get { return m_bShowLabel; }
            set { m_bShowLabel = value; }
        }

        public bool ShowFixedTick
        {
            get { return m_bShowFixedTick; }
            set { m_bShowFixedTick = value; }
        }

        public int MaxPeek
        {
            get { return m_nMaxPeek; }
            set { m_nMaxPeek = value; }
        }

        public int MinPeek
        {
            get { return m_nMinPeek; }
            set { m_nMinPeek = value; }
        }

        /// <summary>
        /// Gets or sets m_nMaxSavePoint, the per-series sample cap enforced by AddValue.
        /// </summary>
        public int SaveMaxPeek
        {
            get { return m_nMaxSavePoint; }
            set { m_nMaxSavePoint = value; }
        }

        public int FixedTickStepMin
        {
            get { return m_nFixedTickStepMin; }
            set
            {
                m_nFixedTickStepMin = value;
                // Keeps the fixed-tick spacing in step: with a 30 px tick step, a value of 2 gives
                // 30 x 2 x 10 = 600 px between fixed ticks.
                m_nFixedTickStepMinWidth = m_nTickStepWidth * value * 10;
            }
        }

        public string FixedTickStepTextUnit
        {
            get { return m_strFixedTickStepTextUnit; }
            set { m_strFixedTickStepTextUnit = value; }
        }

        public int FixedTickStepText
        {
            get { return m_nFixedTickStepText; }
            set { m_nFixedTickStepText = value; }
        }

        public int FixedTickStepTextShowCount
        {
            get { return m_nFixedTickStepTextShowCount; }
            set { m_nFixedTickStepTextShowCount = value; }
        }

        public bool DrawFill
        {
            get { return m_bDrawFill; }
            set { m_bDrawFill = value; }
        }        
        #region 기본 생성자
        /// <summary>
        /// Pixels per sample and per ReDrawGraph shift; starts at 2 but is replaced by
        /// OnLineChart_SizeChanged on resize, and every tick width is derived from it.
        /// </summary>
        int SECWIDTH = 2;
        public TaskChart()
        {
            //타이머 관련
            m_nTickStepSec = 15;                            //15초에 하나의 눈금
            // Starting scroll position; resize sets it to the picture width.
            m_nWidthX = 300;                                //타이머가 지금까지 흐른 시간

            //고정 눈금 관련
            m_nFixedTickStepMin = 1;                        //1초당 하나의 고정 눈금을 그리자

            // 2 x 15 = 30 px per grid step at the starting SECWIDTH.
            m_nTickStepWidth = SECWIDTH * m_nTickStepSec;                    //단위 틱당 픽셀 는 임의로 생성

            // 30 x 1 x 10 = 300 px between fixed ticks until the first resize recomputes it.
            m_nFixedTickStepMinWidth = m_nTickStepWidth * m_nFixedTickStepMin * 10;      //고정 눈금에 표시되는 픽셀 간격
            m_nFixedTickStepText = 5;                       //고정 눈금이 5개당 시간이 표시되도록
            m_nFixedTickStepTextShowCount = 1;              //눈금중에서 1개당 표시할 것인가

            //데이터 관련
            m_nMaxPeek = 100;                               //최대 피크는 100
            m_nMinPeek = 0;                                 //최소 피크를 0
            m_nMaxSavePoint = 600;                          //저장될 포인트 카운트는 최대 60분
            m_nMaxViewCount = 1800;                         //보여질 포인트는 30반
            m_unNextId = 1;

            //그래픽 관련
            m_nLeftMargin = 50;                             //기본은 50픽셀
            m_bShowLabel = false;
            m_bDrawFill = false;
            m_bShowFixedTick = false;
            m_strFixedTickStepTextUnit = "Min";             //기본은 분
            m_AxisXLabelColor = Color.Black;

            //이때~부터 생성
            m_PictureBox = new PictureBox();
            m_Random = new Random();

            //펜과 브러시 생성
            m_penFixedTickColor = new Pen(Color.LightPink);
            m_penGridColor = new Pen(Color.LightGray);
            m_penLineColor = new Pen(Color.Black, 1.3f);

            m_LineSeries = new List<CLineSeries>();
            m_LimitStrings = new List<ST_LIMITSTRING>();
            m_AxisXLabels = new List<Label>();
            m_lblMaximum = new Label();
            m_lblMedium = new Label();
            m_lblMinimum = new Label();
            m_lblInformation = new Label();
            m_fntDefault = new Font("Gulim", 9, FontStyle.Bold);

            //초기화 모음 및 이벤트
            InitializeComponent();
            // InitializeComponent reads m_PictureBox and m_nLeftMargin, and InitFormControls reads
            // the labels, font and pens, so both must follow the allocations above.
            InitFormControls();

            // The information label sits inside the picture box at (5, 5), over the plot, while
            // the value labels are children of the panel beside it.
            m_PictureBox.Controls.Add(m_lblInformation);
            Controls.AddRange(new Control[] { m_PictureBox, m_lblMaximum, m_lblMedium, m_lblMinimum });

            DoubleBuffered = true;
            BackColor = Color.White;
            Size = new Size(480, 320);
            Dock = System.Windows.Forms.DockStyle.Fill;

            // Attached after Size and Dock are set, so those assignments do not run the layout; it
            // first runs on a later resize or through PostInitGraph.
            this.SizeChanged += new EventHandler(OnLineChart_SizeChanged);

            // Runs last so its dark theme overrides the white background and black label colors
            // set above.
            SetColor();
        }

        void SetColor()
        {
            BackColor = Color.Black;
            m_PictureBox.BackColor = Color.Black;
            m_penFixedTickColor.Color = Color.FromArgb(80, 80, 80);
            m_penGridColor.Color = Color.FromArgb(0, 80, 40);
            m_penLineColor.Color = Color.FromArgb(0, 80, 40);
            m_lblMaximum.ForeColor = Color.Yellow;
            m_lblMedium.ForeColor = Color.Yellow;
            m_lblMinimum.ForeColor = Color.Yellow;
            m_lblInformation.ForeColor = Color.White;
            m_AxisXLabelColor = Color.Yellow;
        }

        /// <summary>
        /// Recomputes every width derived from SECWIDTH; e.g. 1 px gives a 15 px grid step and 15 x
        /// 1 x 10 = 150 px between fixed ticks.
        /// </summary>
        void SetSecondWidth(int a_nWidth)
        {
            SECWIDTH = a_nWidth;
            m_nTickStepWidth = SECWIDTH * m_nTickStepSec;
            m_nFixedTickStepMinWidth = m_nTickStepWidth * m_nFixedTickStepMin * 10;              //고정 눈금에 표시되는 픽셀 간격   
        }
        /// <summary>
        /// Places the plot right of the label margin and hooks the paint handler that does all the
        /// drawing; its size is set by OnLineChart_SizeChanged.
        /// </summary>
        private void InitializeComponent()
        {
            m_PictureBox.BackColor = System.Drawing.Color.White;
            m_PictureBox.Location = new System.Drawing.Point(m_nLeftMargin, 0);
            m_PictureBox.Paint += new System.Windows.Forms.PaintEventHandler(OnPictureBox_Paint);
        }

        /// <summary>
        /// 폼위의 컨트롤 초기화
        /// </summary>
        private void InitFormControls()
        {
            // Each value label spans the left margin and is right-aligned against the picture box;
            // only the top label's position is fixed here, the other two are placed on resize.
            int nWidth = m_nLeftMargin;

            //top label
            m_lblMaximum.Font = m_fntDefault;
            m_lblMaximum.AutoSize = false;
            m_lblMaximum.Location = new Point(0, 2);
            m_lblMaximum.Size = new Size(nWidth, 12);
            m_lblMaximum.ForeColor = Color.Black;
            m_lblMaximum.Text = "0 bytes";
            m_lblMaximum.TextAlign = ContentAlignment.MiddleRight;

            //middle label
            m_lblMedium.Font = m_fntDefault;
            m_lblMedium.AutoSize = false;
            m_lblMedium.Size = new Size(nWidth, 12);
            m_lblMedium.ForeColor = Color.Black;
            m_lblMedium.Text = "0 bytes";
            m_lblMedium.TextAlign = ContentAlignment.MiddleRight;

            //bottom label
            m_lblMinimum.AutoSize = false;
            m_lblMinimum.Font = m_fntDefault;
            m_lblMinimum.Size = new Size(nWidth, 12);
            m_lblMinimum.ForeColor = Color.Black;
            m_lblMinimum.Text = "0 bytes";
            m_lblMinimum.TextAlign = ContentAlignment.MiddleRight;

            //information
            m_lblInformation.Font = m_fntDefault;
            m_lblInformation.AutoSize = true;
            m_lblInformation.Location = new Point(5, 5);
            m_lblInformation.ForeColor = Color.DarkSlateGray;
            m_lblInformation.BackColor = Color.Transparent;
            // Parenting to the picture box makes the label's position relative to the plot area.
            m_lblInformation.Parent = m_PictureBox;
            m_lblInformation.Text = "";
            m_lblInformation.TextAlign = ContentAlignment.MiddleLeft;

            m_penGridColor.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            m_penFixedTickColor.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
        }

        /// <summary>
        /// 다음에 생성할 아이디를 얻는다.
        /// </summary>
        /// <returns>다음에 생성되는 아이디를 리턴</returns>
        private uint GetNextId()
        {
            // Post-increment returns the current value and then advances, so IDs run 1, 2, 3 and
            // are not reused after RemoveLine.
            return m_unNextId++;
        }
        #endregion

        /// <summary>
        /// 제한 문자열 비우기
        /// </summary>
        public void ClearLimitString()
        {
            m_LimitStrings.Clear();
        }

        /// <summary>
        /// 제한 문자열 추가
        /// </summary>
        /// <param name="a_nLimit">제한</param>
        /// <param name="a_strMidLabel">중앙 표시 값</param>
        /// <param name="a_strMaxLabel">맥스 표시 값</param>
        public void AddLimitString(int a_nLimit, string a_strMidLabel, string a_strMaxLabel)
        {
            // Entries are never sorted; InternalUpdateLimitString relies on the order they are
            // added in.
            ST_LIMITSTRING stLimitString;
            stLimitString = new ST_LIMITSTRING();
            stLimitString.m_nLimit = a_nLimit;
            stLimitString.m_strMidLabel = a_strMidLabel;
            stLimitString.m_strMaxLabel = a_strMaxLabel;

            m_LimitStrings.Add(stLimitString);
        }

        /// <summary>
        /// 차트의 맥스 , 최소 피크 설정
        /// </summary>
        /// <param name="a_nMin">차트의 최소 피크</param>
        /// <param name="a_nMax">차트의 최대 피크</param>
        public void SetPeekRange(int a_nMin, int a_nMax)
        {
            // Equal bounds pass this check; a reversed pair shows a message box and leaves the old
            // range unchanged.
            if (a_nMax < a_nMin)
            {
                MessageBox.Show(string.Format("SetPeekRange Wrong Value : {0} < {1}", a_nMin, a_nMax, "Error"));
                return;
            }

            m_nMinPeek = a_nMin;
            m_nMaxPeek = a_nMax;
        }

        /// <summary>
        /// 다중선의 색깔을 설정
        /// </summary>
        /// <param name="a_unId">다중선의 아이디</param>
        /// <param name="a_crLineColor">색상</param>
        /// <returns>성공 여부</returns>
        public bool SetLineColor(uint a_unId, Color a_crLineColor)
        {
            CLineSeries pLineSeries = Internal_LineFromID(a_unId);
            if (pLineSeries == null)
                return false;

            // Recolors the existing pen only, so the fill brush keeps its old color.
            pLineSeries.LinePen.Color = a_crLineColor;
            return true;
        }

        /// <summary>
        /// 다중선의 가시성을 설정
        /// </summary>
        /// <param name="a_unId">다중선의 아이디</param>
        /// <param name="a_bVisible"></param>
        /// <returns></returns>
        public bool SetLineVisible(uint a_unId, bool a_bVisible)
        {
            CLineSeries pLineSeries = Internal_LineFromID(a_unId);
            if (pLineSeries == null)
                return false;

            pLineSeries.Visible = a_bVisible;
            return true;
        }

        /// <summary>
        /// 다중선의 색상 리턴
        /// </summary>
        /// <param name="a_unId">다중선의 색상 얻기</param>
        /// <returns></returns>
        public Color GetLineColor(uint a_unId)
        {
            CLineSeries pLineSeries = Internal_LineFromID(a_unId);
            // White is returned for an unknown ID, which cannot be told apart from a series drawn
            // in white.
            if (pLineSeries == null)
                return Color.White;

            return pLineSeries.LinePen.Color;
        }

        /// <summary>
        /// 다중선 설명 얻기
        /// </summary>
        /// <param name="a_unId"></param>
        /// <returns></returns>
        public string GetLineDescription(uint a_unId)
        {
            CLineSeries pLineSeries = Internal_LineFromID(a_unId);
            if (pLineSeries == null)
                return string.Empty;

            return pLineSeries.Description;
        }

        /// <summary>
        /// 라인을 추가 한다.
        /// </summary>
        /// <param name="a_crLineColor"></param>
        /// <returns></returns>
        public uint AddLine(Color a_crLineColor)
        {
            // The new series gets the next ID, a 1-pixel pen and a matching fill brush and goes to
            // the end of the draw order; the returned ID is the handle for every other per-line
            // call.
            CLineSeries pLineSeries = new CLineSeries();
            pLineSeries.Id = GetNextId();
            // The default pen and brush of the series are released before they are replaced.
            pLineSeries.LinePen.Dispose();
            pLineSeries.BrushFill.Dispose();
            pLineSeries.LinePen = new Pen(a_crLineColor, 1f);
            pLineSeries.BrushFill = new SolidBrush(a_crLineColor);
            m_LineSeries.Add(pLineSeries);

            return pLineSeries.Id;
        }

        /// <summary>
        /// 라인을 추가 한다.
        /// </summary>
        /// <param name="a_crLineColor"></param>
        /// <returns></returns>
        public uint AddLine(Color a_crLineColor, string a_strDescription)
        {
            // Same as the one-argument overload, plus the description later returned by
            // GetLineDescription.
            CLineSeries pLineSeries = new CLineSeries();
            pLineSeries.Id = GetNextId();
            // The default pen and brush of the series are released before they are replaced.
            pLineSeries.LinePen.Dispose();
            pLineSeries.BrushFill.Dispose();
            pLineSeries.LinePen = new Pen(a_crLineColor, 1f);
            pLineSeries.BrushFill = new SolidBrush(a_crLineColor);
            pLineSeries.Description = a_strDescription;
            m_LineSeries.Add(pLineSeries);

            return pLineSeries.Id;
        }

        /// <summary>
        /// 라인 제거
        /// </summary>
        public void RemoveLine(uint a_unId)
        {
            // Returning right after Remove keeps the loop from indexing past the shortened list;
            // only the first series with the ID is removed, and its pen and brush are disposed
            // after it leaves the list.
            int nCnt = m_LineSeries.Count;
            for (int i = 0; i < nCnt; i++)
            {
                CLineSeries pLineSeries = m_LineSeries[i];
                if (pLineSeries.Id == a_unId)
                {
                    m_LineSeries.Remove(pLineSeries);
                    pLineSeries.LinePen.Dispose();
                    pLineSeries.BrushFill.Dispose();
                    return;
                }
            }
        }

        /// <summary>
        /// 라인 밸류 클리어
        /// </summary>
        /// <param name="a_unId"></param>
        public void ClearLineValue(uint a_unId)
        {
            CLineSeries pLine = Internal_LineFromID(a_unId);
            if (pLine == null)
                return;
            // Leaves the series empty, so nothing of it is drawn until it again holds at least two
            // samples.
            pLine.Values.Clear();
        }

        /// <summary>
        /// 라인의 밸류 추가
        /// </summary>
        /// <param name="a_unId">해당 라인의 아이디</param>
        /// <param name="a_nValue">차트값을 바꿀 값</param>
        /// <returns>실행 여부</returns>
        public bool AddValue(uint a_unId, int a_nValue)
        {
            // Returns false without storing anything when the ID is unknown.
            CLineSeries pLine = Internal_LineFromID(a_unId);
            if (pLine == null)
                return false;

            pLine.Values.Add(a_nValue);

            //최대 갯수를 넘어가면 제거
            while (m_nMaxSavePoint < pLine.Values.Count)
            {
                // A loop rather than a single removal also trims a series that grew past a lowered
                // SaveMaxPeek; e.g. a cap of 600 and 601 values drops index 0.
                pLine.Values.RemoveAt(0);
            }

            return true;
        }

        /// <summary>
        /// 그래프 초기화 초기화가 끝난 다음 마지막에 불림
        /// </summary>
        public void PostInitGraph()
        {
            // Run after lines and limit strings are set up: wipes stored samples, seeds each
            // series with one zero, picks the range for a peak of 0 and raises SizeChanged to lay
            // out labels and reset the scroll position.
            foreach (CLineSeries pLineSeries in m_LineSeries)
            {
                pLineSeries.Values.Clear();
            }

            //모든 라인 시리즈에 0을 미리 넣어놓음
            foreach (CLineSeries pLineSeries in m_LineSeries)
            {
                pLineSeries.Values.Add(0);
            }

            // Selects the first added limit entry whose limit is above 0.
            InternalUpdateLimitString(0);
            // OnSizeChanged raises SizeChanged, which runs OnLineChart_SizeChanged even though the
            // size is unchanged.
            this.OnSizeChanged(EventArgs.Empty);
        }

        #region Private용 함수들
        /// <summary>
        /// 아이디로부터 라인 시리즈 리턴
        /// </summary>
        /// <param name="a_unId"></param>
        /// <returns></returns>
        private CLineSeries Internal_LineFromID(uint a_unId)
        {
            // Linear search returning the first series with the ID or null, which every public
            // per-line method checks.
            foreach (CLineSeries pLineSeries in m_LineSeries)
            {
                if (pLineSeries.Id == a_unId)
                    return pLineSeries;
            }
            return null;
        }

        /// <summary>
        /// 내부 함수를 통해서 값의 변화에 따라서 중앙 라벨 값의 변경
        /// </summary>
        /// <param name="a_nValue"></param>
        private void InternalUpdateLimitString(int a_nValue)
        {
            // Takes the first entry whose limit is strictly above the value: with limits 100,
            // 1000, 10000 a peak of 100 selects 1000 and sets the range to 0..1000, resetting
            // MinPeek to 0. If no entry qualifies, labels and range stay as they were.
            foreach (ST_LIMITSTRING stLimitString in m_LimitStrings)
            {
                if (a_nValue < stLimitString.m_nLimit)
                {
                    LabelForMid = stLimitString.m_strMidLabel;
                    LabelForMax = stLimitString.m_strMaxLabel;

                    SetPeekRange(0, stLimitString.m_nLimit);
                    return;
                }
            }
        }

        private void RefreshLimitString()
        {
            int nPeek = 0;
            // Number of samples that fit across the plot; e.g. 950 px at 1 px per sample gives
            // 950.
            int nViewCount = m_PictureBox.Width / SECWIDTH;
            // Only a negative width leads here; the range is then chosen for a peak of 0.
            if (nViewCount < 0)
            {
                InternalUpdateLimitString(nPeek);
                return;
            }

            // Scans every series, visible or not, so hidden lines still influence the vertical
            // range.
            foreach (CLineSeries pLineSeries in m_LineSeries)
            {
                int nMinIndex = 0;
                int nMaxIndex = 0;

                // A series no longer than the view is scanned whole, a longer one only over its
                // newest nViewCount samples; e.g. 600 values and a view of 475 scans indices 599
                // down to 125.
                if (nViewCount > pLineSeries.Values.Count)
                {
                    nMinIndex = pLineSeries.Values.Count;
                }
                else
                {
                    nMinIndex = pLineSeries.Values.Count;
                    nMaxIndex = pLineSeries.Values.Count - nViewCount;
                }

                // Starting at 0 means all-negative data yields a peak of 0.
                int nMaxValue = 0;
                for (int i = nMinIndex - 1; i >= nMaxIndex; i--)
                {
                    int nTargetValue = pLineSeries.Values[i];
                    if (nMaxValue < nTargetValue)
                        nMaxValue = nTargetValue;
                }
                if (nPeek < nMaxValue)
                    nPeek = nMaxValue;
            }
            InternalUpdateLimitString(nPeek);
        }
        #endregion

        /// <summary>
        /// 그래프를 다시 그린다.
        /// </summary>
        public void ReDrawGraph()
        {
            // Once the line has moved left by a tick step less one sample, it jumps back to the
            // picture width, so the grid scrolls SECWIDTH per call in a cycle of one tick step.
            // E.g. width 600, SECWIDTH 2, tick 30: the threshold is 572 and m_nWidthX runs 598,
            // 596 ... 570, then back to 598.
            if (m_nWidthX < (m_PictureBox.Width - (m_nTickStepWidth - SECWIDTH)))             //계속 그래프를 갱신
            {
                m_nWidthX = m_PictureBox.Width;
            }

            m_nWidthX -= SECWIDTH;
            // Only invalidates; the drawing happens in OnPictureBox_Paint.
            m_PictureBox.Invalidate();
        }


        private void OnLineChart_SizeChanged(object sender, EventArgs e)
        {
            // The bottom 12 px are reserved; with ShowLabel another 15 px go to the time labels,
            // so the plot and the min label move up.
            int nYLabelPos = Height - 12;
            int nHeight = Height - 12;
            int nPicHeight = Height;
            int nWidth = m_nLeftMargin;

            if (m_bShowLabel == true)
            {
                nHeight -= 15;
                nPicHeight -= 15;
            }

            // Pixels per sample so that MaxViewCount samples fill the width less 50, forced to at
            // least 1. E.g. width 1000 and the default 1800 give 950 / 1800 = 0, so 1 px; 2 px
            // needs a width of at least 3650.
            int nSecWidth = (Width - 50) / m_nMaxViewCount;
            if (nSecWidth < 1)
                nSecWidth = 1;

            if (nSecWidth != SECWIDTH)
            {
                SetSecondWidth(nSecWidth);
            }

            // The picture box fills the width right of the margin.
            m_PictureBox.Size = new Size(Width - nWidth, nPicHeight);
            // Mid label at half the usable height and min label at its bottom; the max label keeps
            // its top position from InitFormControls.
            m_lblMedium.Location = new Point(0, nHeight / 2);
            m_lblMinimum.Location = new Point(0, nHeight);

            //얼라이먼트때문에 먼가 빠지면 한방에 처리가 안됨
            if (m_bShowLabel == false)
            {
                // Without time labels only the scroll position is reset; existing X labels keep
                // their current visibility.
                m_nWidthX = m_PictureBox.Width;
                ReDrawGraph();
                return;
            }

            // Spacing of the time labels, which must be positive; e.g. 150 px fixed ticks and a
            // show count of 1 on a 950 px plot give 950 / 150 = 6 labels, the first centred at 950
            // + 50 - 150 = 850.
            int nTickStepWidth = m_nFixedTickStepMinWidth * m_nFixedTickStepTextShowCount;
            int nTotalLabelCount = m_PictureBox.Width / nTickStepWidth;
            // Labels are children of the panel, so positions include the left margin; they are
            // placed right to left, one step apart.
            int nStartPos = m_PictureBox.Width + nWidth - nTickStepWidth;
            for (int i = 0; i < nTotalLabelCount; i++)
            {
                string strText = string.Format("-{0}{1}",
                    m_nFixedTickStepText * (i + 1), m_strFixedTickStepTextUnit);

                Label pLabel;
                // Labels are created on demand and kept for reuse, so the list only grows.
                if (m_AxisXLabels.Count <= i)
                {
                    Label pXaxisLabel = new Label();
                    pXaxisLabel.Text = strText;
                    pXaxisLabel.ForeColor = m_AxisXLabelColor;
                    pXaxisLabel.Font = m_fntDefault;
                    pXaxisLabel.AutoSize = true;

                    m_AxisXLabels.Add(pXaxisLabel);
                    Controls.Add(pXaxisLabel);
                }

                pLabel = m_AxisXLabels[i];
                pLabel.Location = new Point(nStartPos - pLabel.Width / 2, nYLabelPos);
                pLabel.Visible = true;
                // Text is set only when it differs, avoiding needless label updates on every
                // resize.
                if (pLabel.Text.Equals(strText) == false)
                    pLabel.Text = strText;
                nStartPos -= nTickStepWidth;
            }

            //나머지 레이블은 꺼버리자
            for (int i = nTotalLabelCount; i < m_AxisXLabels.Count; i++)
            {
                // Labels beyond those that fit after a shrink are hidden, not removed.
                m_AxisXLabels[i].Visible = false;
            }

            // Restarting the scroll from the picture width aligns the grid to the new size.
            m_nWidthX = m_PictureBox.Width;
            ReDrawGraph();

        }

        /// <summary>
        /// 픽쳐 박스가 그려질때
        /// </summary>
        private void OnPictureBox_Paint(object sender, PaintEventArgs e)
        {
            // The vertical range is chosen before anything is drawn, so the lines below are scaled
            // to the current data.
            Graphics pGc = e.Graphics;

            //라인 그래프 값이 변화했는지 체크
            RefreshLimitString();

            //수평선 그리기
            int Y;
            // Horizontal grid every 30 px from the bottom edge up, independent of the value range.
            for (Y = m_PictureBox.Height; Y > 0; Y -= 30)
            {
                pGc.DrawLine(m_penGridColor, 0, Y, m_PictureBox.Width, Y);
            }

            //수직선 그리기
            for (int X = 0; X < m_PictureBox.Width; X += m_nTickStepWidth)
            {
                // Offsetting by m_nWidthX makes these lines move left with each ReDrawGraph while
                // the fixed ticks below stay put.
                int nX = m_nWidthX - X; //그래프가 흐르는 모양으로 만들기 위해서
                pGc.DrawLine(m_penGridColor, nX, 0, nX, m_PictureBox.Height);
            }

            //두꺼운 수직선 그리기
            if (m_bShowFixedTick == true)
            {
                // Fixed ticks count back from the right edge every m_nFixedTickStepMinWidth
                // pixels, so with a show count of 1 each time label sits under a tick.
                for (int X = m_PictureBox.Width; X > 0; X -= m_nFixedTickStepMinWidth)
                {
                    pGc.DrawLine(m_penFixedTickColor, X, 0, X, m_PictureBox.Height);
                }
            }

            //데이터 그리기
            foreach (CLineSeries pLineSeries in m_LineSeries)
            {
                // Hidden series are skipped here but still count in RefreshLimitString.
                if (pLineSeries.Visible == true)
                {
                    Internal_DrawLines(pGc, pLineSeries);
                }
            }

            //축그리기
            pGc.DrawLine(m_penLineColor, 0, m_PictureBox.Height - 1, 0, 0);
            // Axes are drawn last so data never covers them; Height - 1 and Width - 1 keep them on
            // the last visible pixel.
            pGc.DrawLine(m_penLineColor, 0, m_PictureBox.Height - 1,
                m_PictureBox.Width - 1, m_PictureBox.Height - 1);
        }


        /// <summary>
        /// 하나의 라인을 그린다.
        /// </summary>
        /// <param name="a_Gc">그래픽</param>
        /// <param name="a_LineSeries">그릴 라인 시리즈</param>
        private void Internal_DrawLines(Graphics a_Gc, CLineSeries a_LineSeries)
        {
            // Walks from the newest sample at the right edge leftwards, one sample per SECWIDTH
            // pixels, until the left edge or the oldest sample.
            int nValueIndex = a_LineSeries.Values.Count - 1;
            a_Gc.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            if (m_bDrawFill == true)
            {
                List<Point> pPoint = new List<Point>();

                for (int x = m_PictureBox.Width; x > 0; x -= SECWIDTH)
                {
                    // Stopping at index 0 means the oldest sample never becomes a fill point and
                    // serves only as the left end of the last segment in line mode.
                    if (nValueIndex <= 0)
                    {
                        break;
                    }

                    // Maps a value to y with integer arithmetic: height 300, range 0..100 and
                    // value 50 give 300 - 50 x 300 / 100 = 150; values above MaxPeek land above
                    // the top edge.
                    pPoint.Add(new Point(x, m_PictureBox.Height -
                        (a_LineSeries.Values[nValueIndex] - m_nMinPeek) * m_PictureBox.Height / (m_nMaxPeek - m_nMinPeek)));

                    nValueIndex--;
                }

                // A polygon needs at least two data points, that is three stored samples.
                if (pPoint.Count < 2)
                    return;

                Point pStartPos = pPoint[0];
                Point pEndPos = pPoint[pPoint.Count - 1];
                // Dropping both ends to the bottom edge closes the area under the curve.
                pPoint.Add(new Point(pEndPos.X, m_PictureBox.Height));
                pPoint.Add(new Point(pStartPos.X, m_PictureBox.Height));
                a_Gc.FillPolygon(a_LineSeries.BrushFill, pPoint.ToArray());
            }
            else
            {
                for (int x = m_PictureBox.Width; x > 0; x -= SECWIDTH)
                {
                    if (nValueIndex <= 0)
                    {
                        break;
                    }

                    // Joins sample i at x to sample i - 1 one SECWIDTH to the left, scaled in
                    // floating point rather than the integer math of fill mode.
                    a_Gc.DrawLine(
                        a_LineSeries.LinePen,
                        x, (float)(m_PictureBox.Height - (a_LineSeries.Values[nValueIndex] - m_nMinPeek) * ((double)m_PictureBox.Height / (m_nMaxPeek - m_nMinPeek))),
                        x - SECWIDTH, (float)(m_PictureBox.Height - (a_LineSeries.Values[nValueIndex - 1] - m_nMinPeek) *
                        ((double)m_PictureBox.Height / (m_nMaxPeek - m_nMinPeek))));

                    nValueIndex--;
                }
            }
        }
    }
    #endregion

    #region ST_LINECHART_INFO
    /// <summary>
    /// Plain record of a line's description, color and display flag, matching the arguments of
    /// AddLine and SetLineVisible.
    /// </summary>
    public struct ST_LINECHART_INFO
    {
        public string m_strDescription;
        public Color m_LineColor;
        public bool m_LineDisplay;
    }
    #endregion
}
