namespace DepAudit.Templates {
	/// <summary>
	/// What one audit page checks: its title, the software list it reads and the folder that
	/// holds the installers of what is missing.
	/// </summary>
	public class AuditTemplate {
		public string Title { get; }
		public string SoftwareListPath { get; }
		public string RedistPath { get; }

		public AuditTemplate(string title, string softwareListPath, string redistPath) {
			Title = title;
			SoftwareListPath = softwareListPath;
			RedistPath = redistPath;
		}
	}
}
