using System.IO;

namespace WeldeNix.CodeLib
{
    /// <summary>
    /// Reads unsigned integers in either byte order, unbuffered
    /// </summary>
    public class DataReader : BinaryReader
    {
        public DataReader(Stream stream) : base(stream)
        {
        }

        /// <summary>
        /// Reads size bytes; throws EndOfStreamException at the end
        /// </summary>
        public uint ReadUInt(int size, bool bigEndian)
        {
            uint value = 0;
            for (int i = 0; i < size; i++)
            {
                int shift = bigEndian ? 8 * (size - 1 - i) : 8 * i;
                value |= (uint)ReadByte() << shift;
            }
            return value;
        }
    }
}
