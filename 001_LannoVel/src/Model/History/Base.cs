/*
 * Holds the release history loaded through UrlLoader, where each Release lists changes tied to
 * revisions, and filters it for a device upgrade. Get(dev, meta) keeps releases whose version lies
 * between the device's higher processor version and the target metadata version, with both ends
 * included. A nonzero configured value replaces either end. It then keeps only the changes that
 * apply to every device or that name this device or its hardware revision.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using LannoVel.Meta;
using LannoVel.Config;
using LannoVel.Model.Dalmeren;

namespace LannoVel.Model.History
{
    [XmlType("History")]
    public class Base: UrlLoader<Base>, IVersions
    {
        string IVersions.URL => URL.History;
        string IVersions.FileName => File.History;

        [XmlElement("Version")]
        public List<Release> Items = new List<Release>();
        
        public static void Get() => GetFile();
        
        public static List<Release> Get(Dalmeren.Device dev, Bootloader.Meta meta)
        {
            var from = dev.MaxVersion;
            var hw = dev.HwRevision;
            var name = dev.Name;

            // Example: MaxVersion 0x41, meta.Version 0x43 and no overrides give the range 0x41 to
            // 0x43, so the installed release is listed too.
            int ver_min = Config.Device.Upgrade.Version.from == 0
                        ? (ushort)from
                        : Config.Device.Upgrade.Version.from;

            int ver_max = Config.Device.Upgrade.Version.to == 0
                        ? (ushort)meta.Version
                        : Config.Device.Upgrade.Version.to;
            
            var A = new List<Release>();
            
            foreach (var R in GetFile().Items)
            {
                if (R.Version >= ver_min && R.Version <= ver_max)
                {
                    var T = new Release
                    {
                        Semantic = R.Semantic,
                        Date     = R.Date
                    };
                    
                    foreach (var C in R.Changes) 
                        if (string.IsNullOrEmpty(C.Revision) || C.Revision == name || C.Revision == hw)
                            T.Changes.Add(C);

                    // Releases with no matching change are dropped.
                    if (T.Changes.Count > 0)
                        A.Add(T);
                }
            }
            
            return A;
        }
    }   
}
