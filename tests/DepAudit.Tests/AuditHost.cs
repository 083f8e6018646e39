using System;
using System.IO;
using DepAudit;
using DepAudit.Utils;
using LogNut;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DepAudit.Tests
{
    /// <summary>
    /// A host for one test: a software list in a temp folder, an HKLM key of its own (Mono keeps
    /// the registry in files), removed afterwards, and a Windows edition, since WMI does not
    /// answer under Mono.
    /// </summary>
    public abstract class AuditHost : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "DepAuditTests_" + Guid.NewGuid().ToString("N"));
        protected readonly string RegRoot = @"SOFTWARE\DepAuditTests_" + Guid.NewGuid().ToString("N");

        static AuditHost()
        {
            LogManager.IsFileOutputEnabled = false;
        }

        protected AuditHost()
        {
            Directory.CreateDirectory(Folder);
            SoftwareDetectorHelper.WindowsEdition = "MICROSOFT WINDOWS 10 PROX64";
        }

        protected string WriteList(string body)
        {
            string path = Path.Combine(Folder, "SoftwareList.xml");
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><SoftwareList>" + body + "</SoftwareList>");
            XmlConfigurationManager.XmlFilePath = path;
            return path;
        }

        protected void SetRegValue(string subKey, string name, string value)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RegRoot + "\\" + subKey))
            {
                key.SetValue(name, value);
            }
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(RegRoot, false);
            Directory.Delete(Folder, true);
        }
    }
}
