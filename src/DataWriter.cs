using System.IO;

namespace WeldeNix.CodeLib
{
    /// <summary>
    /// Writes unsigned integers in either byte order, unbuffered
    /// </summary>
    public class DataWriter : BinaryWriter
    {
        public DataWriter(Stream stream) : base(stream)
        {
        }

        /// <summary>
        /// Writes the low size bytes of value
        /// </summary>
        public void WriteUInt(uint value, int size, bool bigEndian)
        {
            for (int i = 0; i < size; i++)
            {
                int shift = bigEndian ? 8 * (size - 1 - i) : 8 * i;
                Write((byte)(value >> shift));
            }
        }
    }
}
