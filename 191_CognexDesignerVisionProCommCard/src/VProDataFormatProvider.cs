/*
 * As a shared export, this builds its list once at construction with six integer data formats and
 * three PLC protocols.
 */
using Cognex.Designer.Communications.DataFormatProviders;
using System.Composition;

using Cognex.Designer.InSight.IO.DataFormatTypes;

namespace Cognex.Designer.VisionPro.CommCard;

[Shared, Export(typeof(IDataFormatProvider))]
internal class VProDataFormatProvider : DataFormatProvider {
  public VProDataFormatProvider () {
    Add(new ByteDataFormat());
    Add(new ShortDataFormat());
    Add(new UShortDataFormat());
    Add(new UIntDataFormat());
    Add(new LongDataFormat());
    Add(new ULongDataFormat());

    // Only the EtherNet/IP entry passes true to Add.
    Add(new EthernetIpPlcProtocol(), true);
    Add(new ProfinetPlcProtocol());
    Add(new SlmpPlcProtocol());
  }
}
