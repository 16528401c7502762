// Stands in for the obfuscator's hidden string table that part 042's remote sequence results provider reads its
// results path pieces, tag suffix and log message from (numbered structs that it names as Cognex.Designer.StringId, used
// as default values that give their text). Its encrypted data is not part of these sources and is not decoded or
// replaced here: each lookup gives null. They stand in the caller's namespace: a namespace Cognex.Designer.StringId
// would hide the StringId class that files of parts 241 and 352 name.

namespace Cognex.Designer.InSight.IDE.Exports.SequenceResults.StringId
{
    public struct StringId107536694
    {
        public override string ToString() => null;
    }

    public struct StringId401347273
    {
        public override string ToString() => null;
    }

    public struct StringId17650
    {
        public override string ToString() => null;
    }

    public struct StringId1105052928
    {
        public override string ToString() => null;

        public static implicit operator string(StringId1105052928 id) => null;
    }
}
