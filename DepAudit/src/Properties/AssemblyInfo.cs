using System.Runtime.CompilerServices;

// DepInstaller is internal; its tests reach it through this.
[assembly: InternalsVisibleTo("DepAudit.Tests")]
