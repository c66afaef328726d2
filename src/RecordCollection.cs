/*
 * Gives sequential access to records stored back to back in a stream, decoding each one on demand
 * with RecordDef and the shared Format. One constructor reads from a reader already positioned at
 * the first record. The other creates a temporary file that both reads and appends. Reset rewinds
 * to the remembered start, and enumeration stops after a record that reports an error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using WeldeNix.CodeLib;

namespace WeldeNix.RealMedia
{
    public class RecordCollection : IEnumerable<Record>, IDisposable
    {
        private FormatDef Format;
        private RecordDef RecordDef;
        private DataReader Reader;
        private DataWriter Writer;
        private int Size;
        private int index;
        private long streamPos;

        private Stream TempStream;
        private string TempFile;

        public int Count {get {return Size;}}

        /// <summary>
        /// Reading record collection from a RM/RMP file
        /// </summary>
        public RecordCollection(FormatDef format, 
            RecordDef recorddef, DataReader reader, int size)
        {
            Format = format;
            Reader = reader;
            RecordDef = recorddef;
            Size = size;
            index = 0;
            // The caller's reader must already be at the first record, because this position is
            // where Reset and enumeration rewind to.
            streamPos = Reader.BaseStream.Position;
        }

        /// <summary>
        /// Writing a record collection to a temporary file
        /// </summary>
        public RecordCollection(FormatDef format, RecordDef recorddef, string tempfile)
        {
            Format = format;
            RecordDef = recorddef;
            TempFile = tempfile;
            TempStream = File.Create(tempfile);
            Reader = new DataReader(TempStream);
            Writer = new DataWriter(TempStream);
            // The temporary file starts empty, so its records begin at offset zero.
            this.streamPos = 0;
            Size = 0;
            index = 0;
        }

        public void Reset()
        {
            index = 0;
            Reader.BaseStream.Position = streamPos;
        }

        public Record Read()
        {
            // The index counts records decoded since the last Reset, so Read returns null after
            // Size records.
            if (index < Size)
            {
                index++;
                return RecordDef.Decode(Reader, Format);
            }
            else
            {
                return null;
            }
        }

        public void Add(Record record)
        {
            // Reader and Writer share the stream, so append after the last record.
            Writer.BaseStream.Seek(0, SeekOrigin.End);
            // Seeking to the end also moves the position the Reader uses, so call Reset before
            // reading again after an Add.
            RecordDef.Encode(Writer, record, Format);
            Size++;
        }

        public void AddRange(IEnumerable<Record> records)
        {
            foreach (Record r in records)
            {
                Add(r);
            }
        }

        #region IEnumerable<Record> 成员

        IEnumerator<Record> IEnumerable<Record>.GetEnumerator()
        {
            Reset();
            Record r;
            for (int i = 0; i < Size; i++)
            {
                r = RecordDef.Decode(Reader, Format);
                yield return r;
                // The record that reports the error is still yielded before enumeration stops, so
                // callers can inspect it.
                if (r.HasError) break;
            }
        }

        #endregion

        #region IEnumerable 成员

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<Record>)this).GetEnumerator();
        }

        #endregion

        public override string ToString()
        {
            return RecordDef.Name + " Records";
        }

        #region IDisposable 成员

        public void Dispose()
        {
            // Only the temp-file constructor sets TempFile, and File.Exists returns false for
            // null, so a reader-backed collection leaves the caller's stream open.
            if (File.Exists(this.TempFile))
            {
                TempStream.Close();
                File.Delete(this.TempFile);
            }
        }

        ~RecordCollection()
        {
            this.Dispose();
        }

        #endregion
    }
}
