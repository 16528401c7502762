using System.Reflection;
using Cognex.InSight.Opc.Controls.Resources;
using Cognex.InSight.Opc.Server;
using Xunit;

namespace Tests.OpcControls
{
    // The OPC controls' data type labels (part 068): each label GetString gives a tag type reads back as that type.
    public class GlobalResourcesTests
    {
        [Theory]
        [InlineData(OpcTag.DataType.Float)]
        [InlineData(OpcTag.DataType.Integer)]
        [InlineData(OpcTag.DataType.Boolean)]
        [InlineData(OpcTag.DataType.String)]
        public void DataTypeLabelReadsBack(OpcTag.DataType type)
        {
            MethodInfo fromString = typeof(GlobalResources).GetMethod("DataTypeFromString", BindingFlags.Static | BindingFlags.NonPublic);
            Assert.Equal(type, fromString.Invoke(null, new object[] { GlobalResources.GetString(type) }));
        }
    }
}
