/*
 * Event data carrying a message type, a key, a text payload, a tag object and a 64-bit host ID,
 * starting as eWCSM_NULL, empty strings, null and 0.
 */
using System;
using System.Timers;
using System.Windows.Forms;


using miroLio;

namespace TelsaTia
{
    public class WineCacheDataResultArgs : EventArgs
    {
        public EWCSM_MSG m_eMsgType;
        public String m_strKey;
        public String m_strTempData;
        public Object m_objTag;
        public UInt64 m_unHostID;

        public WineCacheDataResultArgs()
        {
            this.m_eMsgType = EWCSM_MSG.eWCSM_NULL;
            this.m_strKey = string.Empty;
            this.m_strTempData = string.Empty;
            this.m_objTag = null;
            this.m_unHostID = 0;
        }
    }
}
