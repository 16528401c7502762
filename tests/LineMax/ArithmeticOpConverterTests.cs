using System.ComponentModel;
using Cognex.VisionProUI.LineMax.Implementation.Internal;
using Xunit;

namespace Tests.LineMax
{
    // Part 229: an operation given as text (its TypeConverter attribute) is read into an AddOp or MultiplyOp
    // that applies the constant.
    public class ArithmeticOpConverterTests
    {
        [Fact]
        public void TextBecomesTheOperationItNames()
        {
            var add = (IArithmeticOperation)TypeDescriptor.GetConverter(typeof(AddOp)).ConvertFrom("-3");
            Assert.Equal(7L, add.Operate(10L));

            var multiply = (IArithmeticOperation)TypeDescriptor.GetConverter(typeof(MultiplyOp)).ConvertFrom("0.5");
            Assert.Equal(2.0, multiply.Operate(4.0));
        }
    }
}
