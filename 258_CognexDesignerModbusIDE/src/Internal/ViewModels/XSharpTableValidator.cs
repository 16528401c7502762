/*
 * Declares error codes for data-format checks and a contract, generic over the error-ID type, that
 * yields table-level errors for a validated row.
 */
namespace Cognex.Designer.Modbus.IDE.Internal.ViewModels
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

    internal interface ITableValidator<TErrorID>
    {
        System.Collections.Generic.IEnumerable<TableError<TErrorID>> GetTableLevelErrors(ValidatedRow<TErrorID> row);
    }
}
