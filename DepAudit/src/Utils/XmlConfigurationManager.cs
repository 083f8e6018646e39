using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using LogNut;

namespace DepAudit.Utils {
	/// <summary>
	/// Reads the software list XML. Every read loads the file named by XmlFilePath (by default
	/// SoftwareList.xml beside the program); a missing file or node reads as empty text.
	/// </summary>
	public static class XmlConfigurationManager {
		public const string DefaultXmlFileName = "SoftwareList.xml";
		private const string ACTION_XML_NODE = "/SoftwareList/ActionList/Action";
		private const string ACTION_KEY_ATTRIBUTE = "Key";

		public static string XmlFilePath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DefaultXmlFileName);

		private static XmlDocument LoadDocument() {
			XmlDocument doc = new XmlDocument();
			doc.Load(XmlFilePath);
			return doc;
		}

		/// <summary>
		/// Returns the inner text of the first node at xpath, or an empty string.
		/// </summary>
		public static string GetXmlInnerText(string xpath) {
			try {
				XmlNode node = LoadDocument().SelectSingleNode(xpath);
				if (node != null) {
					return node.InnerText;
				}
			}
			catch (Exception ex) {
				LogManager.LogException("GetXmlInnerText(" + xpath + ")", ex);
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns the inner text of every node at xpath, in document order.
		/// </summary>
		public static List<string> GetXmlInnerTextToList(string xpath) {
			return GetXmlNodeList(xpath).ConvertAll(node => node.InnerText);
		}

		/// <summary>
		/// Returns every node at xpath, in document order.
		/// </summary>
		public static List<XmlNode> GetXmlNodeList(string xpath) {
			List<XmlNode> list = new List<XmlNode>();
			try {
				foreach (XmlNode node in LoadDocument().SelectNodes(xpath)) {
					list.Add(node);
				}
			}
			catch (Exception ex) {
				LogManager.LogException("GetXmlNodeList(" + xpath + ")", ex);
			}
			return list;
		}

		/// <summary>
		/// Returns the install actions: the text a failed summary line contains, and the installer
		/// path under the Prerequisites folder that mends it.
		/// </summary>
		public static Dictionary<string, string> GetActionList() {
			Dictionary<string, string> actions = new Dictionary<string, string>();
			foreach (XmlNode node in GetXmlNodeList(ACTION_XML_NODE)) {
				XmlAttribute key = node.Attributes[ACTION_KEY_ATTRIBUTE];
				if (key != null) {
					actions[key.Value] = node.InnerText;
				}
			}
			return actions;
		}
	}
}
