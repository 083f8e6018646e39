using System;
using System.IO;
using DepAudit.Utils;

namespace DepAudit.Templates {
	/// <summary>
	/// The audits of the installer's pages. Each reads the software list shipped beside the
	/// program and takes its installers from the Prerequisites folder.
	/// </summary>
	public static class AuditTemplateDefinitions {
		private const string PrerequPath = "Prerequisites";

		private static string SoftwareListPath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, XmlConfigurationManager.DefaultXmlFileName);

		public static AuditTemplate MenuAuditTemplate() {
			return new AuditTemplate("Menu Audit", SoftwareListPath, PrerequPath);
		}

		public static AuditTemplate SoftPanelAuditTemplate() {
			return new AuditTemplate("Soft Panel Audit", SoftwareListPath, PrerequPath);
		}

		public static AuditTemplate BririlorPanelAuditTemplate() {
			return new AuditTemplate("Bririlor Panel Audit", SoftwareListPath, PrerequPath);
		}

		public static AuditTemplate NetConfigAuditTemplate() {
			return new AuditTemplate("Network Config Audit", SoftwareListPath, PrerequPath);
		}
	}
}
