namespace Cognex.Designer.Utils.IO
{
    /// <summary>
    /// One entry of an archive built from memory: its name in the archive and its bytes.
    /// </summary>
    public class ByteEntry
    {
        public string Name { get; set; }

        public byte[] Content { get; set; }
    }
}
