using System;
using System.ComponentModel;

namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    /// <summary>Applies arithmetic multiplication to a value over the domain of unsigned and signed
    /// integer and floating point 64-bit operands as well as mixed operands.</summary>
    /// <remarks>Based on <see cref="AddOp"/>.</remarks>
    [TypeConverter(typeof(MultiplyOpConverter))]
    public class MultiplyOp : IArithmeticOperation
    {
        /// <summary>Represents the constant multiplier provided when the class was instantiated.
        /// </summary>
        private long _multiplicand = 0;

        /// <summary>Represents the constant unsigned multiplier provided when the class was
        /// instantiated.</summary>
        private ulong? _umultiplicand = null;

        /// <summary>Represents the constant double multiplier provided when the class was
        /// instantiated.</summary>
        private double? _dmultiplicand = null;

        /// <summary>Initializes a new instance of the <see cref="MultiplyOp"/> class.</summary>
        /// <param name="multiplicand">The signed constant provided when applying the operation.
        /// </param>
        public MultiplyOp(long multiplicand)
        {
            // Each constructor leaves exactly one multiplier representation active. Product checks
            // double first, then ulong, then long.
            _multiplicand = multiplicand;
            _umultiplicand = null;
            _dmultiplicand = null;
        }

        /// <summary>Initializes a new instance of the <see cref="MultiplyOp"/> class.</summary>
        /// <param name="multiplicand">The unsigned constant provided when applying the operation.
        /// </param>
        public MultiplyOp(ulong multiplicand)
        {
            _multiplicand = 0;
            _umultiplicand = multiplicand;
            _dmultiplicand = null;
        }

        /// <summary>Initializes a new instance of the <see cref="MultiplyOp"/> class.</summary>
        /// <param name="multiplicand">The floating point constant provided when applying the
        /// operation.</param>
        public MultiplyOp(double multiplicand)
        {
            _multiplicand = 0;
            _umultiplicand = null;
            _dmultiplicand = multiplicand;
        }

        /// <summary>Applies the operation with the pre-specified constant.</summary>
        /// <param name="operand">The value with which to apply the constant.</param>
        /// <returns>The result of the application of the arithmetic identity.</returns>
        public object Operate(object operand)
        {
            // The operand's boxed type picks the Product overload. Signed is tried before
            // unsigned, and types other than integers, float and double throw.
            if (operand.Unbox(out long sopd))
            {
                return this.Product(sopd);
            }
            else if (operand.Unbox(out ulong uopd))
            {
                return this.Product(uopd);
            }
            else if (operand.Unbox(out double dopd))
            {
                return this.Product(dopd);
            }
            else
            {
                throw new InvalidCastException();
            }
        }

        /// <summary>Applies a type-specific product in accord with the most derived representation
        /// of the constant multiplier.</summary>
        /// <param name="operand">The signed operand of the product.</param>
        /// <returns>Representation of the result, generally in the <see cref="long"/> domain unless
        /// <see cref="ulong"/> or <see cref="double"/> are internally managed by the
        /// operation.</returns>
        private object Product(long operand)
        {
            if (_dmultiplicand is double d)
            {
                return operand * d;
            }
            else if (_umultiplicand is ulong u)
            {
                // Possible sign change param2
                if (operand < 0)
                {
                    // A negative operand keeps a signed product: -4 with u = 3 gives -12.
                    return operand * (long)u;
                }

                // Could have sign-change
                var product = (ulong)operand * u;
                // The product is narrowed to long when it fits, so chained operations stay signed:
                // 4 with u = 3 gives 12L. Larger products stay ulong.
                return product <= long.MaxValue ? (long)product : product;
            }

            // `operand` is signed, no stress
            return operand * _multiplicand;
        }

        /// <summary>Applies a type-specific product in accord with the most derived representation
        /// of the constant multiplicand.</summary>
        /// <param name="operand">The unsigned operand of the product.</param>
        /// <returns>Representation of the result, generally in the <see cref="long"/> domain unless
        /// <see cref="ulong"/> or <see cref="double"/> are internally managed by the
        /// operation.</returns>
        private object Product(ulong operand)
        {
            if (_dmultiplicand is double d)
            {
                return operand * d;
            }
            else if (_umultiplicand is ulong u)
            {
                // ulong times ulong wraps on overflow in the default unchecked context.
                return operand * u;
            }

            // Possible sign change param1
            if (_multiplicand < 0)
            {
                // A negative multiplier keeps a signed product: -2 with operand 5 gives -10L.
                return _multiplicand * (long)operand;
            }

            // A non-negative multiplier returns ulong, even for small products: 2 with operand 5
            // gives 10UL.
            return (ulong)_multiplicand * operand;
        }

        /// <summary>Applies a type-specific product in accord with the most derived representation
        /// of the constant multiplicand.</summary>
        /// <param name="operand">The double operand of the product.</param>
        /// <returns>Representation of the result, generally in the <see cref="double"/> domain
        /// unless <see cref="ulong"/> or <see cref="double"/> are internally managed by the
        /// operation.</returns>
        private object Product(double operand)
        {
            if (_dmultiplicand is double d)
            {
                return operand * d;
            }
            else if (_umultiplicand is ulong u)
            {
                // The ulong multiplier is converted to double, which rounds values above 2^53.
                return operand * u;
            }

            return operand * _multiplicand;
        }
    }
}
