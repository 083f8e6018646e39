// Stand-in for the configuration manager of the outside media-server SDK that
// MediaServerChannelController imports: reads and changes the in-memory server's
// configuration XML. A whole new document (SetConfigXml) is validated and takes effect at the next
// SystemRestart.
using System;
using System.Globalization;
using System.Xml;
using MediaServerSdk.AppServer;

namespace MediaServerSdk.ConfigMgr
{
    public interface IConfigMgr
    {
        void GetConfigXml(out string xml);
        void SetConfigXml(string xml);
        bool ValidateConfigXml(string xml);
        void SetConfigAttribute(string xPath, string attribute, object value, bool commit);
    }

    internal sealed class ConfigManager : IConfigMgr, IDisposable
    {
        private readonly AppServerImpl _appServer;
        private readonly MediaServer _server;

        public ConfigManager(AppServerImpl appServer)
        {
            _appServer = appServer;
            _server = appServer.Server;
        }

        public void GetConfigXml(out string xml)
        {
            lock (_server.Sync)
            {
                _appServer.Check();
                xml = _server.Config.OuterXml;
            }
        }

        public void SetConfigXml(string xml)
        {
            lock (_server.Sync)
            {
                _appServer.Check();
                if (!MediaServer.IsValidConfig(xml))
                    throw new ArgumentException("Invalid configuration XML");
                _server.PendingConfig = xml;
            }
        }

        public bool ValidateConfigXml(string xml)
        {
            lock (_server.Sync)
            {
                _appServer.Check();
                return MediaServer.IsValidConfig(xml);
            }
        }

        /// <summary>
        /// Sets the attribute on every element xPath selects. commit true changes the running
        /// configuration; false changes the one the next restart applies.
        /// </summary>
        public void SetConfigAttribute(string xPath, string attribute, object value, bool commit)
        {
            lock (_server.Sync)
            {
                _appServer.Check();
                XmlDocument doc = _server.Config;
                if (!commit)
                {
                    doc = new XmlDocument();
                    doc.LoadXml(_server.PendingConfig ?? _server.Config.OuterXml);
                }
                XmlNodeList nodes = doc.SelectNodes(xPath);
                if (nodes.Count == 0)
                    throw new ArgumentException("No element matches " + xPath);
                foreach (XmlNode node in nodes)
                {
                    XmlElement element = node as XmlElement;
                    if (element == null)
                        throw new ArgumentException("Not an element: " + xPath);
                    element.SetAttribute(attribute, Convert.ToString(value, CultureInfo.InvariantCulture));
                }
                if (!commit)
                    _server.PendingConfig = doc.OuterXml;
            }
        }

        public void Dispose()
        {
        }
    }
}
