using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SettingsHandler
{
    /// <summary>
    /// String values by section and key, kept in the XML file storeName.xml in the company folder
    /// under the user's application data. The file is read on first use.
    /// </summary>
    public class SettingsXML
    {
        public string FileName;
        private XDocument Doc;
        private readonly object FileLock = new object();

        public SettingsXML(string storeName, string company)
        {
            FileName = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), company), storeName + ".xml");
        }

        /// <summary>
        /// blKeepExisting leaves a value already stored, blWriteNow writes the file at once and an
        /// intIndex above 0 stores one of several values of the key (key + index).
        /// </summary>
        public bool Save(string section, string key, string value, bool blKeepExisting, bool blWriteNow, int intIndex)
        {
            lock (FileLock)
            {
                XElement entry = Find(section, key + (intIndex > 0 ? intIndex.ToString() : string.Empty), true);
                if (!blKeepExisting || entry.Attribute("Value") == null)
                    entry.SetAttributeValue("Value", value);
                return !blWriteNow || Flush();
            }
        }

        /// <summary>
        /// The stored value, or dflt when the key has none.
        /// </summary>
        public string Load(string section, string key, string dflt)
        {
            lock (FileLock)
            {
                XElement entry = Find(section, key, false);
                return (entry == null || entry.Attribute("Value") == null) ? dflt : entry.Attribute("Value").Value;
            }
        }

        /// <summary>
        /// Writes every value to the file, creating its folder; false when that fails.
        /// </summary>
        public bool Flush()
        {
            lock (FileLock)
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(FileName));
                    GetDoc().Save(FileName);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        private XDocument GetDoc()
        {
            if (Doc == null)
            {
                try
                {
                    Doc = File.Exists(FileName) ? XDocument.Load(FileName) : null;
                }
                catch (Exception)
                {
                    // An unreadable file starts again empty.
                    Doc = null;
                }
                if (Doc == null || Doc.Root == null)
                    Doc = new XDocument(new XElement("Settings"));
            }
            return Doc;
        }

        private XElement Find(string section, string key, bool blCreate)
        {
            XElement sect = GetDoc().Root.Elements("Section").FirstOrDefault(s => (string)s.Attribute("Name") == section);
            if (sect == null && blCreate)
                GetDoc().Root.Add(sect = new XElement("Section", new XAttribute("Name", section)));
            XElement entry = (sect == null) ? null : sect.Elements("Setting").FirstOrDefault(s => (string)s.Attribute("Key") == key);
            if (entry == null && blCreate)
                sect.Add(entry = new XElement("Setting", new XAttribute("Key", key)));
            return entry;
        }
    }
}
