namespace Iceberg.Enums
{
    /// <summary>
    /// The languages of the installer's texts; a member's name is the culture name prefix it stands for
    /// (the converter matches cultures by it, and the string table is keyed by it).
    /// </summary>
    public enum Language
    {
        en,
        de,
        es,
        fr,
        ja,
        ko,
        zh
    }
}
