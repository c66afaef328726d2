using System.IO;
using WeldeNix.CodeLib;

namespace WeldeNix.RealMedia
{
    /// <summary>
    /// The layout of one kind of record: its fields in order, each an unsigned integer of 1, 2 or 4 bytes
    /// </summary>
    public class RecordDef
    {
        public string Name { get; }
        private (string Name, int Size)[] Fields;

        public RecordDef(string name, params (string Name, int Size)[] fields)
        {
            Name = name;
            Fields = fields;
        }

        /// <summary>
        /// Reads one record; one cut off by the end of the stream comes back with HasError set
        /// </summary>
        public Record Decode(DataReader reader, FormatDef format)
        {
            Record record = new Record();
            try
            {
                foreach ((string Name, int Size) field in Fields)
                {
                    record.Values[field.Name] = reader.ReadUInt(field.Size, format.BigEndian);
                }
            }
            catch (EndOfStreamException)
            {
                record.HasError = true;
            }
            return record;
        }

        /// <summary>
        /// Writes one record in the same layout
        /// </summary>
        public void Encode(DataWriter writer, Record record, FormatDef format)
        {
            foreach ((string Name, int Size) field in Fields)
            {
                writer.WriteUInt(record.Values[field.Name], field.Size, format.BigEndian);
            }
        }
    }
}
