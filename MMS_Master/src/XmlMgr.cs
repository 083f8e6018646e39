using System.IO;
using System.Xml;

namespace MMS_Master
{
    /// <summary>
    /// An XML document kept in a file: loaded at construction (a missing file gives a document
    /// holding only the root element), changed node by node, and written back after each change.
    /// </summary>
    public class XmlMgr
    {
        protected XmlDocument _doc;
        private readonly string _rootName;
        private readonly string _filePath;

        /// <summary>
        /// A document in memory only, with no file behind it.
        /// </summary>
        public XmlMgr()
        {
            _doc = new XmlDocument();
        }

        /// <param name="rootName">The root element of a new document.</param>
        /// <param name="filePath">The file; a relative path is taken from the working folder.</param>
        public XmlMgr(string rootName, string filePath)
        {
            _rootName = rootName;
            _filePath = filePath;
            Load();
        }

        /// <summary>
        /// Reads the document from its file again.
        /// </summary>
        public void Load()
        {
            XmlDocument doc = new XmlDocument();
            if (_filePath != null && File.Exists(_filePath))
            {
                doc.Load(_filePath);
            }
            else
            {
                doc.AppendChild(doc.CreateElement(_rootName));
            }
            _doc = doc;
        }

        /// <summary>
        /// Starts the document again with only its root element, and writes it.
        /// </summary>
        protected void Recreate()
        {
            _doc = new XmlDocument();
            _doc.AppendChild(_doc.CreateElement(_rootName));
            Save();
        }

        public XmlNode SelectSingleNode(string xpath)
        {
            return _doc.SelectSingleNode(xpath);
        }

        public XmlNodeList SelectNodes(string xpath)
        {
            return _doc.SelectNodes(xpath);
        }

        public void Save()
        {
            if (_filePath != null)
            {
                _doc.Save(_filePath);
            }
        }

        protected void Add(XmlNode parent, XmlNode item)
        {
            parent.AppendChild(item);
            Save();
        }

        /// <summary>
        /// Puts the item first under the parent; a child of the same text moves there rather than
        /// standing twice.
        /// </summary>
        protected void InsertAsFirst(XmlNode parent, XmlNode item)
        {
            RemoveSameText(parent, item);
            parent.PrependChild(item);
            Save();
        }

        /// <summary>
        /// Removes the children of the parent that have the item's text (the item itself when it
        /// is a child).
        /// </summary>
        protected void Remove(XmlNode parent, XmlNode item)
        {
            RemoveSameText(parent, item);
            Save();
        }

        protected void Replace(XmlNode parent, XmlNode newItem, XmlNode oldItem)
        {
            parent.ReplaceChild(newItem, oldItem);
            Save();
        }

        private static void RemoveSameText(XmlNode parent, XmlNode item)
        {
            for (int i = parent.ChildNodes.Count - 1; i >= 0; i--)
            {
                XmlNode child = parent.ChildNodes[i];
                if (child == item || child.InnerText == item.InnerText)
                {
                    parent.RemoveChild(child);
                }
            }
        }
    }
}
