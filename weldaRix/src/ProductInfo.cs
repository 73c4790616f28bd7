using System;

namespace weldaRix
{
    /// <summary>
    /// Product information
    /// </summary>
    public class ProductInfo
    {
        /// <summary>
        /// Product name (serialised)
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
                // The unique name is refreshed only when a check method is set. Otherwise
                // UniqueName keeps its previous value, which starts out empty.
                if (NameCheckMethod != null)
                {
                    // Runs on every set, even when the value is unchanged. The delegate's result
                    // is stored as given, so its own rules decide what is unique.
                    UniqueName = NameCheckMethod(_Name);
                }
            }
        }
        /// <summary>
        /// Product Name (guaranteed to be unique when connected)
        /// </summary>
        public string UniqueName
        {
            get { return _UniqueName; }
            // Private setter, so only the Name setter can change this value.
            private set { _UniqueName = value; }
        }
        /// <summary>
        /// Product ID
        /// </summary>
        public string ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
            }
        }
        /// <summary>
        /// Product Serial number
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return _SerialNumber;
            }
            set
            {
                _SerialNumber = value;
            }
        }
        /// <summary>
        /// Max Name Length
        /// </summary>
        public int MaxNameLength { get; set; }
        /// <summary>
        /// Max. SerialNumber length
        /// </summary>
        public int MaxSerialNumberLength { get; set; }

        private string _Name = String.Empty;
        private string _UniqueName = String.Empty;
        private string _ID = String.Empty;
        private string _SerialNumber = String.Empty;

        /// <summary>
        /// Method to check Name Duplication. If set, as the Name is set, when Polling a unique
        /// name will be generated and placed in the UniqueName property. If the Name doesn't
        /// change it won't be re-checked.
        /// </summary>
        public NameCheckDelegate NameCheckMethod;

        /// <summary>
        /// Receives the newly set name and must return the name to store as UniqueName.
        /// </summary>
        public delegate string NameCheckDelegate(string Name);

        public ProductInfo()
        {

        }
    }
}
