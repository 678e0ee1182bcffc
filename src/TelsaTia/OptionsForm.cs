/*
 * Keeps window layout and logging options in an XML file and lets the user switch the two log
 * flags in a small dialog. ReadXml loads the root's child elements, passing Manager and FormView
 * to helpers that parse attributes into the static manager info and the form-view struct, while
 * the server and chart list elements are kept as raw nodes. WriteXml rebuilds the whole document
 * as a string from those same structs plus a server-list fragment from the caller, and saves it
 * under the Temp folder. The dialog's Load handler copies the stored flags into the check boxes
 * and the OK handler copies them back as "true" or "false" strings, so the file's values appear
 * only if ReadXml ran first, and a change reaches disk only once WriteXml is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using miroLio;

namespace TelsaTia
{
    /// <summary>
    /// Wraps a node item built from the one passed in, with an empty name and the null summary
    /// command type as starting values.
    /// </summary>
    public class TabPageSelChangedEventArgs : EventArgs
    {
        public string m_strName;
        public ST_NODE_ITEM m_stNodeItem;
        public EWCSM_SUMMARY_COMMAND_TYPE m_eType;

        public TabPageSelChangedEventArgs(ST_NODE_ITEM a_stNodeItem)
        {
            m_strName = string.Empty;
            m_stNodeItem = new ST_NODE_ITEM(a_stNodeItem);
            m_eType = EWCSM_SUMMARY_COMMAND_TYPE.eWCSCT_NULL;
        }
    }

    public partial class OptionsForm : Form
    {
        public ST_FORMVIEW_INFO m_stFormViewInfo;
        /// <summary>
        /// Static, so every OptionsForm instance and any other code reading it share one set of log
        /// flags; the flags are lowercase strings that the Load handler compares against "true".
        /// </summary>
        public static ST_MANAGER_INFO m_stManagerInfo = new ST_MANAGER_INFO(true);
        public List<ST_SERVER_INFO> m_listServerInfo;
        /// <summary>
        /// Raw elements from the last ReadXml, left for other code to parse; each stays null if the
        /// file has no matching element.
        /// </summary>
        public XmlNode m_xnServerListNode;
        public XmlNode m_xnChartListNode;

        private string m_strTempFolderPath;
        private string m_strOldOptionFilePath;
        private string m_strOptionFilePath;

        public OptionsForm()
        {
            InitializeComponent();
            m_stFormViewInfo = new ST_FORMVIEW_INFO();
            m_strTempFolderPath = Path.Combine(Application.StartupPath, "Temp");
            m_strOldOptionFilePath = Path.Combine(m_strTempFolderPath, wsCDefine.OPTIONS_FILENAME);
            m_strOptionFilePath = Path.Combine(Application.StartupPath, wsCDefine.OPTIONS_FILENAME);
            // Reads and writes both use this path inside the Temp folder under the startup
            // directory, which is why WriteXml calls CreateTempPath before saving.
            m_strOptionFilePath = m_strOldOptionFilePath;
            m_listServerInfo = new List<ST_SERVER_INFO>();
            m_xnServerListNode = null;
        }

        /// <summary>
        /// Returns true if the Temp folder already exists or was created, and false with a console
        /// message if creation throws, for example when access is denied.
        /// </summary>
        bool CreateTempPath()
        {
            try
            {
                if (Directory.Exists(m_strTempFolderPath))
                    return true;

                Directory.CreateDirectory(m_strTempFolderPath);
            }
            catch (Exception e)
            {
                Console.WriteLine("Options.CreateTempPath : " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets a 1300 by 950 normal window at (50, 50) with splitter distances 180 and 350.
        /// ReadXml overwrites only the attributes present in the file, so calling this beforehand
        /// keeps these numbers for any that are missing.
        /// </summary>
        public void InitDefault()
        {
            m_stFormViewInfo.m_nLeft = 50;
            m_stFormViewInfo.m_nTop = 50;
            m_stFormViewInfo.m_nWidth = 1300;
            m_stFormViewInfo.m_nHeight = 950;
            m_stFormViewInfo.m_nWindowState = (int)FormWindowState.Normal;

            m_stFormViewInfo.m_nMainDistance = 180;
            m_stFormViewInfo.m_nLeftMainDistance = 350;
        }

        public bool ReadXml()
        {
            try
            {
                // A missing file is not treated as an exception: it returns false with every field
                // left as it was.
                if (!File.Exists(m_strOptionFilePath))
                {
                    return false;
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(m_strOptionFilePath);

                XmlNode xNodeOption = xmlDoc.DocumentElement;

                // Only direct children of the root are examined, and names are matched
                // case-insensitively, so FORMVIEW and FormView both count; unknown elements are
                // ignored and a repeated element is processed again, its later values winning.
                for (int i = 0; i < xNodeOption.ChildNodes.Count; ++i)
                {
                    XmlNode xn = xNodeOption.ChildNodes[i];

                    switch (xn.Name.ToLower())
                    {
                        case "serverlist":
                            {
                                m_xnServerListNode = xn;
                            }
                            break;
                        case "chartlist":
                            {
                                m_xnChartListNode = xn;
                            }
                            break;
                        case "manager":
                            {
                                GetManagerNodeData(xn);
                            }
                            break;
                        case "formview":
                            {
                                GetFormViewNodeData(xn);
                            }
                            break;
                    }
                }

            }
            catch (Exception e)
            {
                // Malformed XML or a non-numeric attribute ends the read here; fields parsed
                // before the exception keep their new values.
                Console.WriteLine("Options.ReadXml : " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// a_strServerListXML is pasted verbatim between the Option start tag and the Manager
        /// element, so it must be a well-formed element fragment; if it or any attribute value
        /// breaks the markup, LoadXml throws and the method returns false without writing.
        /// </summary>
        public bool WriteXml(string a_strServerListXML)
        {
            try
            {
                string xml = string.Empty;

                xml = string.Format("<Option>");

                //Server List
                xml += a_strServerListXML;

                //Manager
                xml += string.Format("<Manager XMLWrite='{0}' CSVWrite='{1}' />", m_stManagerInfo.m_strXMLWrite, m_stManagerInfo.m_strCSVWrite);
                
                //FormView
                xml += string.Format("<FormView Left='{0}' Top='{1}' Width='{2}' Height='{3}' WindowState='{4}'>", m_stFormViewInfo.m_nLeft, m_stFormViewInfo.m_nTop, m_stFormViewInfo.m_nWidth, m_stFormViewInfo.m_nHeight, m_stFormViewInfo.m_nWindowState);
                // With the defaults the layout part comes out as FormView Left='50' Top='50'
                // Width='1300' Height='950' WindowState='0' wrapping MainView and a Splitter with
                // Main='180' Left='350', the same nesting GetFormViewNodeData and
                // GetMainView_SplitterData read back.
                xml += string.Format("<MainView>");

                //Splitter
                xml += string.Format("<Splitter Main='{0}' Left='{1}' LeftDown='{2}'/>"
                    , m_stFormViewInfo.m_nMainDistance
                    , m_stFormViewInfo.m_nLeftMainDistance
                    , m_stFormViewInfo.m_nLeftDownDistance);
                
                xml += string.Format("</MainView>");
                xml += string.Format("</FormView>");


                xml += string.Format("</Option>");

                // Parsing the built string before saving both checks that it is well-formed and
                // lets XmlDocument.Save write it out; a parse error here skips the save.
                XmlDocument xml_doc = new XmlDocument();
                xml_doc.LoadXml(xml);
                // The result is ignored; if the folder cannot be created, Save throws and the
                // catch returns false.
                CreateTempPath();
                xml_doc.Save(m_strOptionFilePath);
            }
            catch (Exception e)
            {
                Console.WriteLine("Options.WriteXml : " + e.Message);
                return false;
            }

            return true;
        }

        private void GetServerListData(XmlNode a_xNode)
        {
            int nCnt = 0;

            int nChildCount = a_xNode.ChildNodes.Count;
            for (int i = 0; i < nChildCount; ++i)
            {
                XmlNode chl_node = a_xNode.ChildNodes[i];
                ST_SERVER_INFO stServerInfo;
                stServerInfo = new ST_SERVER_INFO();

                nCnt = chl_node.Attributes.Count;
                for (int j = 0; j < nCnt; ++j)
                {
                    XmlAttribute xAtt = chl_node.Attributes[j];

                    switch (xAtt.Name.ToLower())
                    {
                        case "name":
                            stServerInfo.m_szName = xAtt.InnerText.Trim();
                            break;
                        case "ip":
                            stServerInfo.m_szIP = xAtt.InnerText.Trim().ToLower();
                            break;
                        case "port":
                            stServerInfo.m_unPort = uint.Parse(xAtt.InnerText.Trim().ToLower());
                            break;
                        case "display":
                            stServerInfo.m_szDisplayName = xAtt.InnerText.Trim();
                            break;
                        case "desc":
                            stServerInfo.m_szDesc = xAtt.InnerText.Trim();
                            break;
                    }
                }

                if( stServerInfo.m_szDisplayName != String.Empty && stServerInfo.m_szIP != String.Empty )
                {
                    m_listServerInfo.Add(stServerInfo);
                }
            }
        }

        /// <summary>
        /// Values are trimmed and lowercased, so an attribute of ' True ' becomes "true" and later
        /// checks the box in the Load handler.
        /// </summary>
        private void GetManagerNodeData(XmlNode a_xNode)
        {
            int nAttribCnt = a_xNode.Attributes.Count;

            for (int i = 0; i < nAttribCnt; ++i)
            {
                XmlAttribute xAtt = a_xNode.Attributes[i];

                switch (xAtt.Name.ToLower())
                {
                    case "xmlwrite":
                        m_stManagerInfo.m_strXMLWrite = xAtt.InnerText.Trim().ToLower();
                        break;
                    case "csvwrite":
                        m_stManagerInfo.m_strCSVWrite = xAtt.InnerText.Trim().ToLower();
                        break;
                }
            }
        }

        /// <summary>
        /// Window position, size and state come from the FormView attributes; the splitter
        /// distances live one level down in a MainView child, handled by GetMainView_SplitterData.
        /// int.Parse throws on a non-numeric value, which ReadXml catches.
        /// </summary>
        private void GetFormViewNodeData(XmlNode a_xNode)
        {
            int nAttribCnt = a_xNode.Attributes.Count;

            for (int i = 0; i < nAttribCnt; ++i)
            {
                XmlAttribute xAtt = a_xNode.Attributes[i];

                switch (xAtt.Name.ToLower())
                {
                    case "left":
                        m_stFormViewInfo.m_nLeft = int.Parse(xAtt.InnerText);
                        break;
                    case "top":
                        m_stFormViewInfo.m_nTop = int.Parse(xAtt.InnerText);
                        break;
                    case "width":
                        m_stFormViewInfo.m_nWidth = int.Parse(xAtt.InnerText);
                        break;
                    case "height":
                        m_stFormViewInfo.m_nHeight = int.Parse(xAtt.InnerText);
                        break;
                    case "windowstate":
                        m_stFormViewInfo.m_nWindowState = int.Parse(xAtt.InnerText);
                        break;
                }
            }

            nAttribCnt = a_xNode.ChildNodes.Count;
            for (int i = 0; i < nAttribCnt; ++i)
            {
                XmlNode xChlNode = a_xNode.ChildNodes[i];

                string strName = xChlNode.Name.ToLower();

                

                switch (strName)
                {
                    case "mainview":
                        GetMainView_SplitterData(xChlNode);
                        break;
                }
            }
        }

        /// <summary>
        /// If several Splitter children exist, the last one wins; with none, the distances keep
        /// their current values.
        /// </summary>
        private void GetMainView_SplitterData(XmlNode a_xNode)
        {

            int nAttribCnt = a_xNode.ChildNodes.Count;

            XmlNode xSplitterNode = null;

            for (int i = 0; i < nAttribCnt; ++i)
            {
                XmlNode xSplitNode = a_xNode.ChildNodes[i];

                string strName = xSplitNode.Name.ToLower();
                switch (strName)
                {
                    case "splitter":
                        xSplitterNode = xSplitNode;
                        break;
                }
            }

            if (xSplitterNode == null)
            {
                return;
            }

            nAttribCnt = xSplitterNode.Attributes.Count;
            for (int i = 0; i < nAttribCnt; ++i)
            {
                XmlAttribute xAtt = xSplitterNode.Attributes[i];

                switch (xAtt.Name.ToLower())
                {
                    case "main":
                        m_stFormViewInfo.m_nMainDistance = int.Parse(xAtt.InnerText);
                        break;
                    case "left":
                        m_stFormViewInfo.m_nLeftMainDistance = int.Parse(xAtt.InnerText);
                        break;
                    case "leftdown":
                        m_stFormViewInfo.m_nLeftDownDistance = int.Parse(xAtt.InnerText);
                        break;
                }
            }
        }

        /// <summary>
        /// bool.ToString gives "True" or "False", lowercased here to match the "true" comparison in
        /// the Load handler and the lowercase values ReadXml produces. Setting DialogResult closes
        /// a modally shown dialog; nothing is saved to disk here.
        /// </summary>
        private void OnButton_Ok_Click(object sender, EventArgs e)
        {
            m_stManagerInfo.m_strXMLWrite = CheckBox_XMLWrite.Checked.ToString().ToLower();
            m_stManagerInfo.m_strCSVWrite = CheckBox_CSVWrite.Checked.ToString().ToLower();

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Leaves the static flags untouched, so changes made to the check boxes are discarded.
        /// </summary>
        private void OnButton_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Any stored value other than exactly "true", including null or "yes", unchecks the box.
        /// </summary>
        private void OnOptionsForm_Load(object sender, EventArgs e)
        {
            if ("true".Equals(m_stManagerInfo.m_strXMLWrite)) CheckBox_XMLWrite.Checked = true;
            else CheckBox_XMLWrite.Checked = false;

            if ("true".Equals(m_stManagerInfo.m_strCSVWrite)) CheckBox_CSVWrite.Checked = true;
            else CheckBox_CSVWrite.Checked = false;
        }
    }
}
