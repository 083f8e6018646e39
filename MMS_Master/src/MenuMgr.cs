using System.Collections.Generic;
using System.Xml;

namespace MMS_Master
{
    /// <summary>
    /// The menu documents the main window loads at start, by name: "SWR" and "eDPM" (the two
    /// navigation menus), "QuickLink" (the drop tabs of each page) and "ShuttlePro" (the shuttle
    /// key settings the pages read).
    /// </summary>
    public class MenuMgr
    {
        private static readonly object instanceLock = new object();
        private static MenuMgr instance;

        private readonly Dictionary<string, XmlDocument> _documents = new Dictionary<string, XmlDocument>();

        public static MenuMgr Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (instance == null)
                    {
                        instance = new MenuMgr();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Keeps the document under the name; a document added again under a name replaces the
        /// earlier one.
        /// </summary>
        public void Add(string name, XmlDocument document)
        {
            lock (_documents)
            {
                _documents[name] = document;
            }
        }

        public bool TryGet(string name, out XmlDocument document)
        {
            lock (_documents)
            {
                return _documents.TryGetValue(name, out document);
            }
        }

        /// <summary>
        /// The document kept under the name; null when there is none.
        /// </summary>
        public XmlDocument Get(string name)
        {
            XmlDocument document;
            TryGet(name, out document);
            return document;
        }
    }
}
