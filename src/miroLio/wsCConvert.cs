using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Drawing;

namespace miroLio
{
    #region wsCConvert
    /// <summary>
    /// 데이터변환
    /// </summary>
    public class wsCConvert
    {
        /// <summary>
        /// Private constructor: the class only holds static helpers and is never instantiated.
        /// </summary>
        private wsCConvert()
        {

        }

        /// <summary>
        /// 유닉스타임
        /// </summary>
        static DateTime m_dtUnixTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);

        /// <summary>
        /// 유닉스타임 얻기
        /// </summary>
        public static DateTime UnixTime
        {
            get { return m_dtUnixTime; }
        }

        /// <summary>
        /// 유닉스타임 얻기
        /// </summary>
        /// <returns></returns>
        public static DateTime GetUnixTime()
        {
            return m_dtUnixTime;
        }

        /// <summary>
        /// 초를 유닉스 타임에 더하여 날짜 시간을 리턴
        /// </summary>
        /// <param name="a_unTick">시간(초)</param>
        /// <returns>수정된 데이트 시간</returns>
        public static DateTime GetAddUnixTime(uint a_unTick)
        {
            // Seconds since the epoch, e.g. 86400 gives 1970-01-02 00:00:00.
            return GetUnixTime().AddSeconds(a_unTick);
        }

        /// <summary>
        /// 초를 유닉스 타임에 더하여 날짜 시간을 리턴
        /// </summary>
        /// <param name="a_unTick">시간(초)</param>
        /// <returns>수정된 데이트 시간</returns>
        public static DateTime GetAddUnixTime(int a_unTick)
        {
            // Negative input moves before the epoch, e.g. -60 gives 1969-12-31 23:59:00.
            return GetUnixTime().AddSeconds(a_unTick);
        }

        /// <summary>
        /// 스트링 변환
        /// </summary>
        /// <param name="a_strText"></param>
        /// <param name="a_szDivide"></param>
        /// <returns></returns>
        public static UInt32[] StringToUInt32Array(string a_strText, char[] a_szDivide)
        {
            List<UInt32> lstUInt32 = new List<UInt32>();

            // Empty pieces from adjacent separators are skipped below; a null input string throws
            // here, outside the try.
            string[] strList = a_strText.Split(a_szDivide);
            foreach (string data in strList)
            {
                // Each piece is parsed on its own, so one bad or overflowing token is dropped and
                // logged while the rest are kept, e.g. "1,x,3" gives {1, 3}.
                try
                {
                    if (string.IsNullOrEmpty(data) == true)
                        continue;
                    lstUInt32.Add(UInt32.Parse(data));
                }
                catch (System.Exception e)
                {
                    Console.WriteLine("wsCConvert.StringToUInt32Array : {0}", e.Message);
                }
            }

            return lstUInt32.ToArray();
        }

        /// <summary>
        /// 스트링 데이터를 헥사 데이터로 변환한 스트링 반환
        /// </summary>
        /// <param name="a_strData">데이터</param>
        /// <returns></returns>
        public static string GetHexData(string a_strData)
        {
            string strHex = string.Empty;
            // Bytes come from the system default code page, so non-ASCII text gives different hex
            // on machines with different locales. Each byte becomes two lowercase digits, e.g.
            // "AB" gives "4142".
            foreach (byte data in System.Text.Encoding.Default.GetBytes(a_strData))
            {
                strHex += string.Format("{0:x2}", data);
            }

            return strHex;
        }

        /// <summary>
        /// EndMark인 null 값만큼 잘라내서 반환
        /// </summary>
        /// <param name="a_strMessage">원본 스트링</param>
        /// <returns>자른 스트링</returns>
        public static string EndTrim(string a_strMessage)
        {
            // Cuts at the first NUL, as in fixed-size buffers filled from native structures; text
            // without a NUL is returned unchanged.
            int nAccessCode = a_strMessage.IndexOf('\0');
            if (0 > nAccessCode)
            {
                return a_strMessage;
            }

            return a_strMessage.Remove(nAccessCode);
        }

        /**
      * 
	  * base64로 Encode하는 함수
	  * @param str
	  * @return EncodeString
	  **/
        public static string Base64Encode(string a_strValue)
        {
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(a_strValue));
        }

        /**
        * base64로 Decode하는 함수
        * @param str
        * @return DecodeString
        **/
        public static string Base64Decode(string a_strValue)
        {
            // Throws FormatException on input that is not valid Base64.
            return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(a_strValue));
        }

        /// <summary>
        /// BPS 단위로 바꿔주기
        /// </summary>
        /// <param name="a_un100KBps"></param>
        /// <returns></returns>
        public static string GetBps(uint a_un100KBps)
        {
            uint unDivideValue = 10;                //100킬로비트를 1Mbps로 간주
            string strTemp = string.Empty;
            double dbTemp = 0;

            if (a_un100KBps >= unDivideValue)
            {
                //100k를 1M와 같은 개념으로 생각하고 1M로 나눔
                dbTemp = a_un100KBps / (double)unDivideValue;
                // From 1 Mbps up one decimal is shown, e.g. 25 gives "2.5 Mbps".
                strTemp = string.Format("{0:f1} Mbps", dbTemp);
            }
            else if (a_un100KBps > 0)
            {
                // Values 1 to 9 are written directly as the tenth digit, e.g. 7 gives "0.7 Mbps",
                // avoiding a culture-dependent decimal separator.
                strTemp = string.Format("0.{0} Mbps", a_un100KBps);
            }
            else
            {
                strTemp = "0 Mbps";
            }

            return strTemp;
        }

        /// <summary>
        /// GB로 변환해주기
        /// </summary>
        /// <param name="a_n1MB"></param>
        /// <returns></returns>
        public static string GetMB(long a_n1MB)
        {
            long nDivideValue = 1024;               //1024MB를 1GB로 간주
            string strTemp = string.Empty;
            double dbTemp = 0;

            if (a_n1MB >= nDivideValue)
            {
                //1024MB를 1GB로 간주하고 나눔
                dbTemp = a_n1MB / (double)nDivideValue;
                // Input is in MB; 1024 or more shows two decimals in GB, e.g. 1536 gives "1.50
                // GB".
                strTemp = string.Format("{0:f2} GB", dbTemp);
            }
            else
            {
                strTemp = string.Format("{0} MB", a_n1MB);
            }

            return strTemp;
        }

        /// <summary>
        /// 바이트를 Kbps로 변환
        /// </summary>
        /// <param name="a_nBytes"></param>
        /// <returns></returns>
        public static int GetByteToKBps(long a_nBytes)
        {
            long DivideValue = 1000;                //1000비트를 1Kbit로 간주
            // Bytes to bits, decimal kilo: 250 bytes = 2000 bits gives 2. Below 1000 bits the raw
            // bit count is returned, so the unit of the result differs by range.
            long nBits = a_nBytes * 8;              //바이트를 비트로 변환
            long nSize = 0;

            if (nBits >= DivideValue)
            {
                //1000비트를 1Kbit로 간주하고 나눔
                nSize = nBits / DivideValue;
            }
            else
            {
                nSize = nBits;
            }

            // Cast truncates silently if the result exceeds int range.
            return (int)nSize;
        }

        /// <summary>
        /// 바이트 킬로화
        /// </summary>
        /// <param name="a_nBytes"></param>
        /// <returns></returns>
        public static int GetBytesToKB(long a_nBytes)
        {
            long cntDivideValue = 1024;             //1024바이트를 1KB로 간주
            long nSize = 0;

            if (a_nBytes >= cntDivideValue)
            {
                //1024바이트를 1KB로 간주하고 나눔
                nSize = a_nBytes / cntDivideValue;
            }
            else
            {
                nSize = a_nBytes;
            }

            return (int)nSize;
        }

        /// <summary>
        /// 바이트 메가화
        /// </summary>
        /// <param name="a_nBytes"></param>
        /// <returns></returns>
        public static int GetBytesToMB(long a_nBytes)
        {
            // As in GetBytesToKB, below the divisor the byte count is returned as it is; e.g.
            // 3145728 gives 3.
            long cntDivideValue = 1024 * 1024;      //1048576바이트를 1MB로 간주
            long nSize = 0;

            if (a_nBytes >= cntDivideValue)
            {
                //1048576바이트를 1MB로 간주하고 나눔
                nSize = a_nBytes / cntDivideValue;
            }
            else
            {
                nSize = a_nBytes;
            }

            return (int)nSize;
        }

        /// <summary>
        /// Windows Disk Size 표시 방식 바이트 문자열로 변환하기
        /// </summary>
        /// <param name="a_nBytes"></param>
        /// <returns></returns>
        public static string GetWindowDiskSize(long a_nBytes)
        {
            // Pairs the readable size with the exact count grouped by thousands, e.g. 1536 gives
            // "1.50KB (1,536 byte)".
            return string.Format("{0} ({1:###,###,###,###,###,##0} byte)", GetFileSize(a_nBytes), a_nBytes);
        }

        /// <summary>
        /// 바이트수 자동으로 키로바이트나 메가바이트로 바꾸어 표시
        /// </summary>
        /// <param name="a_nByteSize"></param>
        /// <returns></returns>
        public static string GetByteToBpsSize(long a_nByteSize)
        {
            double dblByte = 1000;
            // Bits with decimal steps of 1000, e.g. 1500 bytes = 12000 bits gives "12.00Kbps".
            // Anything from 1000 Tbps upward stays in Tbps.
            double dblValue = a_nByteSize * 8;
            if (dblValue == 0)
                return dblValue.ToString() + "bps";
            else if (dblValue < dblByte)
                return dblValue.ToString() + "bps";

            dblValue /= dblByte;

            if (dblValue < dblByte)
                return dblValue.ToString("F2") + "Kbps";

            dblValue /= dblByte;

            if (dblValue < dblByte)
                return dblValue.ToString("F2") + "Mbps";

            dblValue /= dblByte;

            if (dblValue < dblByte)
                return dblValue.ToString("F2") + "Gbps";

            dblValue /= dblByte;

            return dblValue.ToString("F2") + "Tbps";
        }

        /// <summary>
        /// 파일 사이즈 문자열로 리턴해주기
        /// </summary>
        /// <param name="a_dbSize"></param>
        /// <returns></returns>
        public static string GetKBSize(double a_dbSize)
        {
            double dblByte = 1024;
            double dblValue = (double)a_dbSize;
            if (a_dbSize == 0)
                return dblValue.ToString() + "bytes";
            else if (dblValue < dblByte)
                return dblValue.ToString() + "bytes";

            dblValue /= dblByte;
            // Only ever steps up to KB, rounded with no decimals, e.g. 1536 gives "2KB".
            return string.Format("{0:###,###,##0}KB", dblValue);
        }

        /// <summary>
        /// 파일 사이즈 문자열로 리턴해주기
        /// </summary>
        /// <param name="a_dbSize"></param>
        /// <returns></returns>
        public static string GetFileSize(double a_dbSize)
        {
            double dblByte = 1024;
            double dblValue = (double)a_dbSize;
            if (a_dbSize == 0)
                return dblValue.ToString() + "bytes";
            else if (dblValue < dblByte)
                return dblValue.ToString() + "bytes";

            // Binary steps of 1024 up to TB, two decimals each, e.g. 1048576 gives "1.00MB".
            // Negative input is printed as bytes.
            dblValue /= dblByte;

            if (dblValue < dblByte)
                return dblValue.ToString("F2") + "KB";

            dblValue /= dblByte;

            if (dblValue < dblByte)
                return dblValue.ToString("F2") + "MB";

            dblValue /= dblByte;

            if (dblValue < dblByte)
                return dblValue.ToString("F2") + "GB";

            dblValue /= dblByte;

            return dblValue.ToString("F2") + "TB";
        }

        /// <summary>
        /// 바이트수 자동으로 키로바이트나 메가바이트로 바꾸어 표시
        /// </summary>
        /// <param name="a_nFileLength"></param>
        /// <returns></returns>
        public static string FileSize(long a_nFileLength)
        {
            double dblByte = 1024;
            double dblValue = a_nFileLength;
            if (a_nFileLength == 0)
                return dblValue.ToString() + "bytes";
            else if (dblValue < dblByte)
                return dblValue.ToString() + "bytes";

            dblValue /= dblByte;

            if (dblValue < dblByte)
                return dblValue.ToString("F2") + "KB";

            dblValue /= dblByte;

            if (dblValue < dblByte)
                return dblValue.ToString("F2") + "MB";

            dblValue /= dblByte;

            if (dblValue < dblByte)
                return dblValue.ToString("F2") + "GB";

            dblValue /= dblByte;

            return dblValue.ToString("F2") + "TB";
        }

        /// <summary>
        /// 바이트 배열을 구조체로 변환하여 리턴
        /// </summary>
        /// <param name="a_Bytes">바이트 배열</param>
        /// <param name="a_Type">변환할 타입</param>
        /// <returns>변환된 구조체</returns>
        public static object BytesToStruct(byte[] a_Bytes, Type a_Type)
        {
            try
            {
                // Returns null instead of reading past the array when it is shorter than the
                // unmanaged size of the type.
                if (Marshal.SizeOf(a_Type) > a_Bytes.Length)
                {
                    return null;
                }

                GCHandle stHandle;
                // The array is pinned so the GC cannot move it while its address is read.
                stHandle = GCHandle.Alloc(a_Bytes, GCHandleType.Pinned);

                object objResult;
                try
                {
                    objResult = Marshal.PtrToStructure(stHandle.AddrOfPinnedObject(), a_Type);
                }
                finally
                {
                    // Freed also when PtrToStructure throws, so the array is never left pinned.
                    stHandle.Free();
                }

                return objResult;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 구조체를 바이트로 변환하여 리턴
        /// </summary>
        /// <param name="a_objStruct">구조체</param>
        /// <returns>변환된 바이트 배열</returns>
        public static byte[] StructToBytes(object a_objStruct)
        {
            try
            {
                byte[] Bytes = new byte[Marshal.SizeOf(a_objStruct)];

                GCHandle stHandle;
                stHandle = GCHandle.Alloc(Bytes, GCHandleType.Pinned);
                IntPtr stPtr = stHandle.AddrOfPinnedObject();

                // fDeleteOld is false because the target buffer is freshly zeroed and holds no
                // prior structure to release.
                try
                {
                    Marshal.StructureToPtr(a_objStruct, stPtr, false);
                }
                finally
                {
                    stHandle.Free();
                }

                return Bytes;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 바이트 배열 결합(첫번째 배열에 두번째 배열을 붙힘)
        /// </summary>
        /// <param name="a_arFir">첫번째</param>
        /// <param name="a_arSec">두번째</param>
        public static byte[] AddBytes(byte[] a_arFir, byte[] a_arSec)
        {
            byte[] arTemp;
            int idx;

            try
            {
                // Null arguments throw here and end up as a null result.
                arTemp = new byte[a_arFir.Length + a_arSec.Length];
                idx = 0;

                foreach (byte bData in a_arFir)
                {
                    arTemp[idx++] = bData;
                }

                foreach (byte bData in a_arSec)
                {
                    arTemp[idx++] = bData;
                }

                return arTemp;
            }
            catch (System.Exception)
            {
                arTemp = null;
            }

            return null;
        }

        /// <summary>
        /// 스트링 파싱 int32
        /// </summary>
        /// <param name="a_strValue"></param>
        /// <returns></returns>
        public static int GetintParse(string a_strValue)
        {
            int n32Value = 0;

            // Any unparseable, empty, null or out-of-range text yields 0, indistinguishable from a
            // real zero; this holds for all the Get*Parse helpers.
            if (Int32.TryParse(a_strValue, out n32Value) == false)
            {
                return 0;
            }

            return n32Value;
        }

        /// <summary>
        /// 스트링 파싱 int64
        /// </summary>
        /// <param name="a_strValue"></param>
        /// <returns></returns>
        public static Int64 GetInt64Parse(string a_strValue)
        {
            Int64 n64Value = 0;

            if (Int64.TryParse(a_strValue, out n64Value) == false)
            {
                return 0;
            }

            return n64Value;
        }

        /// <summary>
        /// 스트링 파싱 uint32
        /// </summary>
        /// <param name="a_strValue"></param>
        /// <returns></returns>
        public static UInt32 GetUInt32Parse(string a_strValue)
        {
            UInt32 un32Value = 0;

            if (UInt32.TryParse(a_strValue, out un32Value) == false)
            {
                return 0;
            }

            return un32Value;
        }

        /// <summary>
        /// 스트링 파싱 해주는 함수 실수형
        /// </summary>
        /// <param name="a_strValue"></param>
        /// <returns></returns>
        public static double GetDoubleParse(string a_strValue)
        {
            double dbValue = 0;

            // Uses the current culture, so the decimal separator depends on machine settings.
            if (double.TryParse(a_strValue, out dbValue) == false)
            {
                return 0;
            }

            return dbValue;
        }

        /// <summary>
        /// 캐쉬 포멧으로 만들어주기
        /// </summary>
        /// <param name="a_nValue"></param>
        /// <returns></returns>
        public static string GetCashFormat(int a_nValue)
        {
            // Groups thousands; the trailing 0 makes zero print as "0" instead of an empty string.
            return string.Format("{0:###,###,###,##0}", a_nValue);
        }

        /// <summary>
        /// 캐쉬 포멧으로 만들어주기
        /// </summary>
        /// <param name="a_nValue"></param>
        /// <returns></returns>
        public static string GetCashFormat(Int64 a_nValue)
        {
            return string.Format("{0:###,###,###,##0}", a_nValue);
        }

        /// <summary>
        /// 캐쉬 포멧으로 만들어주기
        /// </summary>
        /// <param name="a_unValue"></param>
        /// <returns></returns>
        public static string GetCashFormat(uint a_unValue)
        {
            return string.Format("{0:###,###,###,##0}", a_unValue);
        }
    }
    #endregion
}
