/*
 * Data format error kinds, numbered from zero in declared order, so reordering members changes
 * their values.
 */
namespace Cognex.Designer.Modbus.IDE.Internal.Helpers
{
    public enum DataFormatErrors
    {
        NoSuchTag,
        DataFormatNotSupporterForIOType,
        AddressOutOfBounds,
        UnitCountTooLarge,
        TagAlreadyUsed,
        AssociatedAreasOverlap,
        InvalidUnitCount
    }
}
