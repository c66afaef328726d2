using System.Collections.Generic;

namespace WeldeNix.RealMedia
{
    /// <summary>
    /// One record's field values by field name
    /// </summary>
    public class Record
    {
        public Dictionary<string, uint> Values { get; } = new Dictionary<string, uint>();

        /// <summary>
        /// Set when the stream ended partway through the record
        /// </summary>
        public bool HasError { get; set; }
    }
}
