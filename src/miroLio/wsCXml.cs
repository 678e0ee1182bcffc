/*
 * Finds and counts XML nodes by name without regard to case, comparing lower-cased names.
 * FindXmlNode searches a node and its whole subtree, and GetChildXmlNodeCount counts matching
 * direct children. GetNextXmlNodeCount and FindNextNode walk along the following siblings.
 */
using System;
using System.Xml;

namespace miroLio
{
    public class wsCXml
    {
        /// <summary>
        /// Searches depth-first in document order, testing the node itself before its children.
        /// Returns the first match, or null when the subtree has none.
        /// </summary>
        public static XmlNode FindXmlNode(XmlNode a_ParentNode, string a_strName)
        {
            string strName = a_strName.ToLower();

            if (a_ParentNode == null)
            {
                return null;
            }
            if (a_ParentNode.Name.ToLower().Equals(strName) == true)
            {
                return a_ParentNode;
            }

            XmlNode xnFound = null;
            for (int i = 0; i < a_ParentNode.ChildNodes.Count; i++)
            {
                xnFound = FindXmlNode(a_ParentNode.ChildNodes[i], strName);
                if (xnFound != null)
                {
                    return xnFound;
                }
            }
            return xnFound;
        }
        public static int GetChildXmlNodeCount(XmlNode a_ParentNode, string a_strName)
        {
            string nameStr = a_strName.ToLower();
            int nCount = 0;

            if (a_ParentNode == null)
            {
                return 0;
            }

            for (int i = 0; i < a_ParentNode.ChildNodes.Count; i++)
            {
                if (a_ParentNode.ChildNodes[i].Name.ToLower().Equals(nameStr) == true)
                {
                    nCount++;
                }
            }
            return nCount;
        }
        /// <summary>
        /// Counts the start node itself as well as each following sibling with the name; earlier
        /// siblings are never visited.
        /// </summary>
        public static int GetNextXmlNodeCount(XmlNode a_ParentNode, string a_strName)
        {
            XmlNode pParentNode = a_ParentNode;
            string strName = a_strName.ToLower();
            int nCount = 0;

            while (pParentNode != null)
            {
                if (pParentNode.Name.ToLower().Equals(strName) == true)
                {
                    nCount++;
                }
                pParentNode = pParentNode.NextSibling;
            }

            return nCount;
        }

        /// <summary>
        /// Unlike the count above, this skips the start node: the search begins at its next sibling
        /// and returns null at the end of the sibling list.
        /// </summary>
        public static XmlNode FindNextNode(XmlNode a_ParentNode, string a_strName)
        {
            string strName = a_strName.ToLower();

            XmlNode tempResult = a_ParentNode;
            if (a_ParentNode == null)
            {
                return null;
            }

            do
            {
                tempResult = tempResult.NextSibling;
                if (tempResult == null)
                {
                    return null;
                }
            } while (tempResult.Name.ToLower().Equals(strName) != true);

            return tempResult;
        }
    }
}
