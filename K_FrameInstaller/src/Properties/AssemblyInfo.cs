using System.Runtime.CompilerServices;

// The view models are internal; their tests reach them through this.
[assembly: InternalsVisibleTo("K_FrameInstaller.Tests")]
