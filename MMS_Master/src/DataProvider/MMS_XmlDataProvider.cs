using System.Windows.Data;

namespace MMS_Master.DataProvider
{
  /// <summary>
  /// The provider of the language file to the pages' bindings: each page keeps it under the
  /// resource key "lang", and setting Document again refreshes what is bound to it.
  /// </summary>
  public class MMS_XmlDataProvider : XmlDataProvider
  {
    private static readonly MMS_XmlDataProvider the = new MMS_XmlDataProvider();

    /// <summary>
    /// The one provider that the pages share.
    /// </summary>
    public static MMS_XmlDataProvider The
    {
      get { return the; }
    }
  }
}
