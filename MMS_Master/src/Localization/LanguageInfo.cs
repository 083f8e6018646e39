namespace MMS_Master.Localization
{
  /// <summary>
  /// One language the menu can be shown in: a language file of the localization folder.
  /// </summary>
  public class LanguageInfo
  {
    /// <summary>
    /// The name shown to the user, from the file's root Language attribute.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// The language code, the file's name without extension ("en-US"); the registry keeps it.
    /// </summary>
    public string ShortName { get; set; }

    /// <summary>
    /// The language file.
    /// </summary>
    public string FilePath { get; set; }
  }
}
