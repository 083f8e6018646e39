/*
 * Reads widget definitions from a module XML file. ModuleXmlMgr loads the document once, answers
 * XPath queries by RC number or module name, and returns each Widget element as a WidgetNameID
 * pair of name and ID. A missing file leaves an empty document, so list queries return empty
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Diagnostics;

namespace Devices
{
    public class WidgetNameID
    {
        private string name;
        private int id;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public int ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public WidgetNameID(string name, int id)
        {
            this.name = name;
            this.id = id;
        }
    }

    public class ModuleXmlMgr
    {
        private XmlDocument doc = new XmlDocument();

        public ModuleXmlMgr(string filePath)
        {
            if (System.IO.File.Exists(filePath))
            {
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched during loading.
                doc.XmlResolver = null;
                doc.Load(filePath);
            }
            else
            {
                Trace.WriteLine("Modules XML file not found", "INFO");
            }
        }

        /// <summary>
        /// Example: rcNumber 4330 selects the Widget children of every Module whose rcNumber
        /// attribute is "4330", in document order. A missing name attribute gives an empty name. A
        /// missing id attribute throws, and so does an id outside the Int16 range, through
        /// Convert.ToInt16.
        /// </summary>
        public List<WidgetNameID> GetWidgetNameIDs(int rcNumber)
        {
            List<XmlNode> widNodes = SelectNodes("//Module[@rcNumber = '" + rcNumber.ToString() + "']/Widget");

            List<WidgetNameID> widNameIDLst = new List<WidgetNameID>();
            foreach (XmlNode widNode in widNodes)
            {
                string name;
                XmlNode widNameAttr = widNode.SelectSingleNode("@name");
                if (widNameAttr != null)
                {
                    name = widNameAttr.Value;
                }
                else
                {
                    name = string.Empty;
                }

                int id = Convert.ToInt16(widNode.Attributes["id"].Value);

                widNameIDLst.Add(new WidgetNameID(name, id));
            }

            return widNameIDLst;
        }

        public List<WidgetNameID> GetSystemBarWidgetNameIDs(string moduleName)
        {
            // Same extraction as GetWidgetNameIDs, but the Module is matched by its name
            // attribute, with moduleName placed between single quotes as given.
            List<XmlNode> widNodes = SelectNodes("//Module[@name = '" + moduleName + "' ]/Widget");

            List<WidgetNameID> widNameIDLst = new List<WidgetNameID>();
            foreach (XmlNode widNode in widNodes)
            {
                string name;
                XmlNode widNameAttr = widNode.SelectSingleNode("@name");
                if (widNameAttr != null)
                {
                    name = widNameAttr.Value;
                }
                else
                {
                    name = string.Empty;
                }

                int id = Convert.ToInt16(widNode.Attributes["id"].Value);

                widNameIDLst.Add(new WidgetNameID(name, id));
            }

            return widNameIDLst;
        }

        public string GetModuleName(int rcNumber)
        {
            // Throws when no Module node has this rcNumber, or when it lacks a name attribute,
            // because a null node or attribute is then dereferenced.
            return SelectSingleNode("//Module[@rcNumber = '" + rcNumber.ToString() + "']").Attributes["name"].Value;
        }

        /// <summary>
        /// Copies the XmlNodeList matches into a list in document order; no match gives an empty
        /// list.
        /// </summary>
        private List<XmlNode> SelectNodes(string xpath)
        {
            List<XmlNode> nodeList = new List<XmlNode>();

            foreach (XmlNode node in doc.SelectNodes(xpath))
            {
                nodeList.Add(node);
            }

            return nodeList;
        }

        private XmlNode SelectSingleNode(string xpath)
        {
            return doc.SelectSingleNode(xpath);
        }
    }
}
