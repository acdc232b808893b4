/*
 * Adds a public versions field, a new TDict created at construction, on top of UrlLoader<TVer>'s
 * static loading.
 */
using System.Xml.Serialization;

using LannoVel.Exception;

namespace LannoVel.Meta
{
    public abstract class Versions<TDict, TVer> : UrlLoader<TVer> where TDict : new() where TVer : IVersions, new()
    {
        public TDict versions;

        public Versions()
        {
            versions = new TDict();
        }
    }
}
