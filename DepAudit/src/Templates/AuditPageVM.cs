using System.Collections.Generic;
using CsLib;

namespace DepAudit.Templates {
	/// <summary>
	/// One audit page: ScanDeps checks the host against the template's software list and keeps
	/// the scan summary, the redistributables and whether the OS is supported for the page to show.
	/// </summary>
	public class AuditPageVM : BaseViewModel {
		private readonly AuditTemplate _template;
		private List<string> _scanSummary = new List<string>();
		private List<RedistInfo> _redistributables = new List<RedistInfo>();
		private bool _isSupportedOS;

		public AuditPageVM(AuditTemplate template) {
			_template = template;
		}

		public string Title => _template.Title;

		public List<string> ScanSummary {
			get => _scanSummary;
			private set { _scanSummary = value; Notify(nameof(ScanSummary)); }
		}

		public List<RedistInfo> Redistributables {
			get => _redistributables;
			private set { _redistributables = value; Notify(nameof(Redistributables)); }
		}

		public bool IsSupportedOS {
			get => _isSupportedOS;
			private set { _isSupportedOS = value; Notify(nameof(IsSupportedOS)); }
		}

		/// <summary>
		/// Scans for the software dependencies the template lists.
		/// </summary>
		public void ScanDeps() {
			Utils.XmlConfigurationManager.XmlFilePath = _template.SoftwareListPath;
			IsSupportedOS = SoftwareDetectorHelper.ValidateSupportedOS();
			ScanSummary = SoftwareDetectorHelper.GetScanSummaryToList(_template.RedistPath);
			// The scan refreshes SystemChecker.Systems; the summary does not hold them.
			Redistributables = SystemChecker.Systems;
		}
	}
}
