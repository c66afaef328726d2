/*
 * Writes two points to a record collection backed by a temporary file, prints the collection and
 * each point read back, then disposes it.
 */
#:project ../src/WeldeNix.RealMedia.csproj
using System;
using System.IO;
using WeldeNix.RealMedia;

// X takes 2 bytes and Y takes 4, so a Y of 2000 fits.
RecordDef def = new RecordDef("Point", ("X", 2), ("Y", 4));
RecordCollection points = new RecordCollection(new FormatDef(), def, Path.GetTempFileName());
foreach (uint i in new uint[] { 1, 2 })
{
    Record point = new Record();
    point.Values["X"] = i;
    point.Values["Y"] = i * 1000;
    points.Add(point);
}
Console.WriteLine(points);
foreach (Record point in points)
{
    Console.WriteLine("X={0} Y={1}", point.Values["X"], point.Values["Y"]);
}
points.Dispose();
