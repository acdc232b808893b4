/*
 * Keeps one TVer per closed generic type in instance, and GetFile refreshes that type's file from
 * instance.URL before reading it back. The first call downloads because
 * ForceDownloadVersionDataFile starts true; later calls download only when instance.FileName is
 * missing.
 */
using System.Xml;
using System.Xml.Serialization;

using LannoVel.Exception;

namespace LannoVel.Meta
{
    public class UrlLoader<TVer> where TVer : IVersions, new()
    {
        public static TVer instance = new TVer();
        public static bool ForceDownloadVersionDataFile = true;

        public static void DownloadVersionData()
        {
            // Returning here, or throwing below, leaves ForceDownloadVersionDataFile unchanged, so
            // the next GetFile tries the download again.
            if (!Config.Firmware.Flags.DownloadFirmware)
            {
                return;
            }

            if (!Target.Instance.HasInternet)
            {
                throw new Application.NoInternet("No internet when about to download: " + instance.URL);
            }

            Utils.DoHttpRequest(instance.URL, res =>
            {
                var serializer = new XmlSerializer(typeof(TVer));
                // Rejects documents that contain a DTD and resolves no external references.
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                var data = (TVer)serializer.Deserialize(XmlReader.Create(res, settings));

                // Writes the downloaded data to the file but leaves instance unchanged until Load
                // replaces it.
                FileIO.Write(instance.FileName, data);
            });

            ForceDownloadVersionDataFile = false;
        }

        public static void Save()
        {
            FileIO.Write(instance.FileName, instance);
        }
        public static void Load()
        {
            instance = FileIO.Read<TVer>(instance.FileName);
        }

        protected static TVer GetFile()
        {
            if (ForceDownloadVersionDataFile)
            {
                DownloadVersionData();
            }
            else
            {
                if (!FileIO.Exists(instance.FileName))
                {
                    DownloadVersionData();
                }
            }

            return FileIO.Read<TVer>(instance.FileName);
        }
    }
}
