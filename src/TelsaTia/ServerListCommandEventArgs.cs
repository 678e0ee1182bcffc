/*
 * Event data that pairs a node item with a command type and a result flag.
 */
using System;


namespace TelsaTia
{
    public class ServerListCommandEventArgs : System.EventArgs
    {
        /// <summary>
        /// Created with the instance, so the field is not null right after construction.
        /// </summary>
        public miroLio.ST_NODE_ITEM m_stNodeItem = new miroLio.ST_NODE_ITEM();
        public miroLio.EWCSM_COMMAND_TYPE m_eCommand = miroLio.EWCSM_COMMAND_TYPE.eWCCT_NULL;
        public bool m_bResult = false;
    }
}
