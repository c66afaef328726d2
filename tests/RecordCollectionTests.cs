/*
 * Checks a record collection over an in-memory reader and over a temporary file: the count, reads
 * in order with reset, the stop after a truncated record, and writing then reading back in
 * little-endian order.
 */
using System.Collections.Generic;
using System.IO;
using WeldeNix.CodeLib;
using WeldeNix.RealMedia;
using Xunit;
using Record = WeldeNix.RealMedia.Record;

public class RecordCollectionTests
{
    private RecordDef Def = new RecordDef("Index", ("A", 1), ("B", 2), ("C", 4));

    /// <summary>
    /// Skips three filler bytes first, so records begin at the fourth byte; size is the record
    /// count handed to the collection.
    /// </summary>
    private RecordCollection OnBytes(int size, params byte[] bytes)
    {
        DataReader reader = new DataReader(new MemoryStream(bytes));
        reader.ReadBytes(3);
        return new RecordCollection(new FormatDef(), Def, reader, size);
    }

    [Fact]
    public void ReadsBigEndianRecordsAndResets()
    {
        // In big-endian order the bytes 1 | 0 2 | 0 0 0 3 give A=1, B=2, C=3, and the second
        // record's C bytes 0 0 1 0 give 256.
        RecordCollection records = OnBytes(2, 9, 9, 9, 1, 0, 2, 0, 0, 0, 3, 4, 0, 5, 0, 0, 1, 0);
        Assert.Equal(2, records.Count);
        Assert.Equal(new uint[] { 1, 2, 3 }, records.Read().Values.Values);
        Assert.Equal(new uint[] { 4, 5, 256 }, records.Read().Values.Values);
        Assert.Null(records.Read());
        records.Reset();
        Assert.Equal(1u, records.Read().Values["A"]);
        Assert.Equal("Index Records", records.ToString());
    }

    [Fact]
    public void EnumerationStopsAfterCutRecord()
    {
        // Only 4 and 0 remain for the second record, so B is cut off; enumeration yields that
        // record flagged and then stops, although the count is 3.
        List<Record> read = new List<Record>(OnBytes(3, 9, 9, 9, 1, 0, 2, 0, 0, 0, 3, 4, 0));
        Assert.Equal(2, read.Count);
        Assert.False(read[0].HasError);
        Assert.True(read[1].HasError);
    }

    [Fact]
    public void WritesToTemporaryFileAndReadsBack()
    {
        string file = Path.GetTempFileName();
        RecordCollection records = new RecordCollection(new FormatDef { BigEndian = false }, Def, file);
        // Decodes A=7, B=300 from 1 44 and C=70000 from 0 1 17 112 in big-endian order, then
        // stores the record little-endian.
        Record record = OnBytes(1, 9, 9, 9, 7, 1, 44, 0, 1, 17, 112).Read();
        records.Add(record);
        records.Reset();
        records.AddRange(new Record[] { record, record });
        Assert.Equal(3, records.Count);
        foreach (Record r in records)
        {
            Assert.Equal(record.Values, r.Values);
        }
        records.Dispose();
        Assert.False(File.Exists(file));
    }
}
