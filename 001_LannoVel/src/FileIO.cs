/*
 * Stores and loads application files as XML under a per-user config directory. ConfigPath resolves
 * the local application-data folder and adds an "MT Keys" subfolder on macOS. Path, MakeDir,
 * Exists, Delete, Read and Write build their full paths by joining that folder with a relative
 * name. Read and Write pass the joined path to private helpers that run an XmlSerializer for the
 * requested type, while Append uses its path exactly as given.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace LannoVel
{
    public class FileIO
    {
        public static string ConfigPath
        {
            get
            {
                var appData = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                if (Target.Platform == Target.PlatformType.MacOS)
                {
                    appData += "/MT Keys";
                }
                return appData;
            }
        }

        public static string Path(string filename)
        {
            // Joins with a forward slash and no normalisation, e.g. Path("a.xml") gives ConfigPath
            // + "/a.xml".
            return ConfigPath + "/" + filename;
        }

        public static void MakeDir(string pathname)
        {
            var dirname = ConfigPath + "/" + pathname;
            Directory.CreateDirectory(dirname);
            return;
        }

        public static bool Exists(string filename)
        {
            return (File.Exists(Path(filename)));
        }

        public static void Delete(string filename)
        {
            var path = Path(filename);
            // A missing file is skipped without a message; only an actual delete is traced.
            if (File.Exists(path))
            {
                Utils.WriteLine("File deleted: {0}", path);
                File.Delete(path);
            }
        }

        public static T Read<T>(string filename)
        {
            return ReadHelper<T>(Path(filename));
        }
        
        private static T ReadHelper<T>(string  filename)
        {
            // Checking first makes a missing file surface as the application's FileNotFound
            // exception carrying the full path.
            if (!File.Exists(filename))
            {
                throw new Exception.Application.FileNotFound("File not found: " + filename);
            }
            var s = new XmlSerializer(typeof(T));
            using (StreamReader r = File.OpenText(filename))
            {
                return (T)s.Deserialize(r);
            }
        }

        public static void Write<T>(string filename, T obj)
        {
            WriteHelper<T>(Path(filename), obj);
        }

        private static void WriteHelper<T>(string path, T obj)
        {
            var s = new XmlSerializer(typeof(T));
            // File.CreateText truncates an existing file, so each Write replaces the previous
            // contents.
            using (StreamWriter w = File.CreateText(path))
            {
                s.Serialize(w, obj);
                w.Close();
            }           
        }

        public static void Append<T>(string path, T obj)
        {
            var s = new XmlSerializer(typeof(T));
            // Each call adds a complete serialized document, so two calls leave two XML documents
            // back to back in the file.
            using (StreamWriter w = File.AppendText(path))
            {
                s.Serialize(w, obj);
                w.Close();
            }
        }
    }
}
