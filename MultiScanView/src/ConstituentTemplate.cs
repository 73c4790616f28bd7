using System;
using System.Xml.Serialization;

namespace MultiScanView
{
    /// <summary>
    /// Public fields and a parameterless constructor let XmlSerializer build it; Index is a byte,
    /// so 0 to 255, and Name starts null.
    /// </summary>
    public class ConstituentTemplate
    {
        /// <summary>
        /// The index of the constituent
        /// </summary>
        public byte Index = 0;
        /// <summary>
        /// The name of the constituent
        /// </summary>
        public string Name;
        /// <summary>
        /// An empty constructor for a constituent template
        /// </summary>
        public ConstituentTemplate()
        {
        }
    }
}
