using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using CsLib;
using EMS.Interfaces.MMS_Master;
using LogNut;

namespace MMS_Master.Localization
{
  /// <summary>
  /// The text of the menu in the user's language. Each language is an XML file in the localization
  /// folder (GvRegistry.LanguageResourceFolder, next to the program), named after its code
  /// (GvRegistry.LanguageCode, "en-US"); pages select their text from it by XPath, such as
  /// "//MMS_Master/Message/Caution".
  /// </summary>
  public class LocalizationMgr
  {
    private static readonly object instanceLock = new object();
    private static LocalizationMgr instance;

    private LanguageInfo selectedLanguageInfo;

    /// <summary>
    /// Reads the languages of the folder and loads the one of the language code. A code with no
    /// file falls back to English ("en-US").
    /// </summary>
    /// <param name="folder">The localization folder; a relative one is taken from the program's folder.</param>
    /// <param name="languageCode">The code of the language to load.</param>
    public LocalizationMgr(string folder, string languageCode)
    {
      if (!Path.IsPathRooted(folder))
      {
        folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
      }
      this.LanguageInfos = new List<LanguageInfo>();
      if (Directory.Exists(folder))
      {
        string[] files = Directory.GetFiles(folder, "*.xml");
        Array.Sort(files, StringComparer.OrdinalIgnoreCase);
        foreach (string file in files)
        {
          this.LanguageInfos.Add(ReadLanguageInfo(file));
        }
      }
      this.SelectedLanguageInfo = this.Find(languageCode) ?? this.Find(MMSMasterConst.English);
    }

    /// <summary>
    /// The localization of the language the registry names, loaded at first use.
    /// </summary>
    public static LocalizationMgr Instance
    {
      get
      {
        lock (instanceLock)
        {
          if (instance == null)
          {
            instance = new LocalizationMgr(GvRegistry.LanguageResourceFolder, GvRegistry.LanguageCode);
          }
          return instance;
        }
      }
    }

    /// <summary>
    /// The languages of the localization folder.
    /// </summary>
    public List<LanguageInfo> LanguageInfos { get; private set; }

    /// <summary>
    /// The language shown; setting another loads its file into <see cref="Document"/>.
    /// </summary>
    public LanguageInfo SelectedLanguageInfo
    {
      get { return this.selectedLanguageInfo; }
      set
      {
        XmlDocument document = new XmlDocument();
        if (value != null)
        {
          try
          {
            document.Load(value.FilePath);
          }
          catch (Exception e)
          {
            LogManager.LogException("Loading language file " + value.FilePath, e);
          }
        }
        this.selectedLanguageInfo = value;
        this.Document = document;
      }
    }

    /// <summary>
    /// The language file of the language shown.
    /// </summary>
    public XmlDocument Document { get; private set; }

    /// <summary>
    /// The node of the language file the XPath selects; null when there is none.
    /// </summary>
    public XmlNode SelectSingleNode(string xpath)
    {
      return this.Document.SelectSingleNode(xpath);
    }

    /// <summary>
    /// The text of the node the XPath selects; empty when there is none.
    /// </summary>
    public string SelectSingleValue(string xpath)
    {
      XmlNode node = this.SelectSingleNode(xpath);
      return (node != null) ? node.InnerText : string.Empty;
    }

    private LanguageInfo Find(string languageCode)
    {
      return this.LanguageInfos.Find(l => string.Equals(l.ShortName, languageCode, StringComparison.OrdinalIgnoreCase));
    }

    private static LanguageInfo ReadLanguageInfo(string file)
    {
      string shortName = Path.GetFileNameWithoutExtension(file);
      string name = shortName;
      try
      {
        using (XmlReader reader = XmlReader.Create(file))
        {
          if (reader.MoveToContent() == XmlNodeType.Element && !string.IsNullOrEmpty(reader.GetAttribute("Language")))
          {
            name = reader.GetAttribute("Language");
          }
        }
      }
      catch (Exception e)
      {
        LogManager.LogException("Reading language file " + file, e);
      }
      return new LanguageInfo { Name = name, ShortName = shortName, FilePath = file };
    }
  }
}
