// Part 213's hidden string table that the service keeping script completion's outline of tags and functions reads its
// name, texts and indents from (StringTable.MFHgvsMYti of namespace uONn2bMAdFfjfFbTnn, read by index). Its encrypted
// data is not part of these sources and is not decoded here: the table is empty, so each lookup gives null.
namespace uONn2bMAdFfjfFbTnn
{
    public static class StringTable
    {
        public static string MFHgvsMYti(int index) => null;
    }
}
