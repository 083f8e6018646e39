using System;
using System.IO;
using System.Xml;
using CsLib;
using LogNut;

namespace Devices.Shared
{
    /// <summary>
    /// The menu text in the user's language for the messages the devices raise: the language file
    /// GvRegistry.LanguageResourcePath ("folder/code.xml", a relative folder taken from the
    /// program's folder), loaded at first use. Text is selected by XPath, such as
    /// "//MMS_Master/Message/NoPanelCom".
    /// </summary>
    public class LocalizationManager
    {
        private static readonly object instanceLock = new object();
        private static LocalizationManager instance;

        private readonly XmlDocument document = new XmlDocument();

        public static LocalizationManager Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (instance == null)
                    {
                        instance = new LocalizationManager(GvRegistry.LanguageResourcePath);
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// A missing or unreadable file leaves the document empty, so every selection is null.
        /// </summary>
        public LocalizationManager(string filePath)
        {
            try
            {
                if (!System.IO.Path.IsPathRooted(filePath))
                {
                    filePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, filePath);
                }
                if (File.Exists(filePath))
                {
                    document.XmlResolver = null;
                    document.Load(filePath);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException("Loading language file " + filePath, ex);
            }
        }

        public XmlNode SelectSingleNode(string xpath)
        {
            return document.SelectSingleNode(xpath);
        }
    }
}
