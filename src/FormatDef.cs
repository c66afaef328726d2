namespace WeldeNix.RealMedia
{
    /// <summary>
    /// The definition of a file format: the byte order of its numbers (RM files are big-endian)
    /// </summary>
    public class FormatDef
    {
        public bool BigEndian { get; set; } = true;
    }
}
