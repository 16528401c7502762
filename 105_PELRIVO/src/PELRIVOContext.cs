/*
 * Defines eight named context values; Top, the first, is the default zero value.
 */
namespace PELRIVO
{
    public enum PELRIVOContext
    {
        Top,
        Config,
        Install,
        Transfer,
        Repair,
        Process,
        Backup,
        Emergency
    }
}
