/*
 * Saves and loads a LoadHistoryData object as XML in one file beside the executable, using
 * XmlSerializer both ways so a saved file loads back as the same type.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Xml.Serialization;

namespace MMS_Master {
  public class LoadShowXmlManager {
    private string savePath = string.Format("{0}\\{1}", System.Windows.Forms.Application.StartupPath, "LoadShowHistory.xml"); 

    public DataProvider.LoadHistoryData LoadShowHistoryFromXml() {
      DataProvider.LoadHistoryData loadHistoryData;
      XmlSerializer serializer = new XmlSerializer(typeof(DataProvider.LoadHistoryData));
      // If the file does not exist yet, XmlReader.Create throws, so a load before any save fails.
      using(XmlReader reader = XmlReader.Create(savePath)) {
        loadHistoryData = (DataProvider.LoadHistoryData)serializer.Deserialize(reader);
      }
      return loadHistoryData;
    }

    public void SaveLoadShowHistoryDataToXml(DataProvider.LoadHistoryData loadHistoryData) {
      XmlSerializer serializer = new XmlSerializer(loadHistoryData.GetType());
      // StreamWriter replaces any earlier file contents, so each save writes the whole history.
      using(StreamWriter sw = new StreamWriter(savePath)) {
        serializer.Serialize(sw, loadHistoryData);
      }
    }

    public void UpdateLoadShowHistoryXml(string showName, string path) {
      DataProvider.LoadHistoryData loadHistoryData = new DataProvider.LoadHistoryData();
      List<DataProvider.LoadItem> test = (new List<DataProvider.LoadItem>());
    }
  }
}
