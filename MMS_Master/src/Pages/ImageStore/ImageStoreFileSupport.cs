using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using MMS_Master.Utility;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Folder and file operations the library and backup pages run on disk paths.
    /// </summary>
    public class FileManager
    {
        public void CreateFolder(string path)
        {
            FileFolderSystemHelper.CreateDirectory(path);
        }

        /// <summary>
        /// Gives the file or folder a new name in the same folder.
        /// </summary>
        public void Rename(string path, string newName)
        {
            FileFolderSystemHelper.RenameFile(path, newName);
        }

        /// <summary>
        /// Deletes each file or folder (with its content); missing ones are skipped.
        /// </summary>
        public void Delete(IEnumerable<string> paths)
        {
            foreach (string path in paths)
            {
                if (Directory.Exists(path))
                    FileFolderSystemHelper.DeleteDirectory(path);
                else
                    FileFolderSystemHelper.DeleteFile(path);
            }
        }
    }

    /// <summary>
    /// Reads and writes one object of type T as an XML file.
    /// </summary>
    public static class ObjectXMLSerializer<T> where T : class
    {
        public static T Load(string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return (T)serializer.Deserialize(stream);
            }
        }

        public static void Save(T obj, string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                serializer.Serialize(stream, obj);
            }
        }
    }

    /// <summary>
    /// Estimates the time a run of TotalJob jobs still needs from the average time of the jobs
    /// completed since Start.
    /// </summary>
    public class TimeEstimator
    {
        private readonly Stopwatch stopwatch = new Stopwatch();
        private int completedJob;

        public int TotalJob { get; set; }

        public void Start()
        {
            completedJob = 0;
            stopwatch.Restart();
        }

        public void Stop()
        {
            stopwatch.Stop();
        }

        public void CompleteJob()
        {
            completedJob++;
        }

        /// <summary>
        /// Remaining time in seconds (what ShowRemainingTime takes): 0 before the first job
        /// completes or once all are done. Four jobs done in 8 s out of ten leaves 12.
        /// </summary>
        public double MiliRemaining
        {
            get
            {
                if (completedJob <= 0 || completedJob >= TotalJob)
                    return 0;

                double secondsPerJob = stopwatch.Elapsed.TotalSeconds / completedJob;
                return secondsPerJob * (TotalJob - completedJob);
            }
        }
    }
}
