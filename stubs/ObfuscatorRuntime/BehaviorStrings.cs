// Stands in for two more of the obfuscator's hidden string tables (class StringTable in namespaces ControlBehaviors and
// InteractionBehaviors, read by index), the ones that part 334's click-state and interaction-state behaviors read their
// visual state names from. Their encrypted data is not part of these sources and is not decoded or replaced here: the
// tables are empty, so each lookup gives null (and no state is entered).

namespace ControlBehaviors
{
    public static class StringTable
    {
        public static string IX48ik73bN(int index)
        {
            return null;
        }
    }
}

namespace InteractionBehaviors
{
    public static class StringTable
    {
        public static string Psn1OvD2Xx(int index)
        {
            return null;
        }
    }
}
