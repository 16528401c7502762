using System;
using System.ComponentModel;

namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    /// <summary>Applies arithmetic addition to a value over the domain of unsigned and signed
    /// integer and floating point 64-bit operands as well as mixed operands.</summary>
    [TypeConverter(typeof(AddOpConverter))]
    public class AddOp : IArithmeticOperation
    {
        /// <summary>Represents the constant addend provided when the class was instantiated.
        /// </summary>
        private long _addend = 0;

        /// <summary>Represents the constant unsigned addend provided when the class was
        /// instantiated.</summary>
        private ulong? _uaddend = null;

        /// <summary>Represents the constant double addend provided when the class was instantiated.
        /// </summary>
        private double? _daddend = null;

        /// <summary>Initializes a new instance of the <see cref="AddOp"/> class.</summary>
        /// <param name="addend">The signed constant provided when applying the operation.
        /// </param>
        public AddOp(long addend)
        {
            // Each constructor leaves exactly one addend representation active. Sum checks double
            // first, then ulong, then long.
            _addend = addend;
            _uaddend = null;
            _daddend = null;
        }

        /// <summary>Initializes a new instance of the <see cref="AddOp"/> class.</summary>
        /// <param name="addend">The unsigned constant provided when applying the operation.
        /// </param>
        public AddOp(ulong addend)
        {
            _addend = 0;
            _uaddend = addend;
            _daddend = null;
        }

        /// <summary>Initializes a new instance of the <see cref="AddOp"/> class.</summary>
        /// <param name="addend">The floating point constant provided when applying the operation.
        /// </param>
        public AddOp(double addend)
        {
            _addend = 0;
            _uaddend = null;
            _daddend = addend;
        }

        /// <summary>Applies the operation with the pre-specified constant.</summary>
        /// <param name="operand">The value with which to apply the constant.</param>
        /// <returns>The result of the application of the arithmetic identity.</returns>
        public object Operate(object operand)
        {
            // The operand's boxed type picks the Sum overload. Signed is tried before unsigned,
            // and types other than integers, float and double throw.
            if (operand.Unbox(out long sopd))
            {
                return this.Sum(sopd);
            }
            else if (operand.Unbox(out ulong uopd))
            {
                return this.Sum(uopd);
            }
            else if (operand.Unbox(out double dopd))
            {
                return this.Sum(dopd);
            }
            else
            {
                throw new InvalidCastException();
            }
        }

        /// <summary>Applies a type-specific sum in accord with the most derived representation of
        /// the constant addend.</summary>
        /// <param name="operand">The signed operand of the sum.</param>
        /// <returns>Representation of the result, generally in the <see cref="long"/> domain unless
        /// <see cref="ulong"/> or <see cref="double"/> are internally managed by the
        /// operation.</returns>
        private object Sum(long operand)
        {
            // Possible arithmetic inversion; source is unsigned
            if (_daddend is double d)
            {
                return operand + d;
            }
            else if (_uaddend is ulong u)
            {
                // This branch covers a negative operand larger in magnitude than u, so the sum is
                // negative: -10 with u = 3 gives -7.
                if ((ulong)System.Math.Abs(operand < 0 ? operand : 0) > u)
                {
                    return operand + (long)u;
                }
                else
                {
                    // Unchecked wraparound gives the correct positive sum: -3 with u = 10 gives 7.
                    var sum = (ulong)operand + u;
                    // The sum is narrowed back to long when it fits, so chained operations keep a
                    // signed type. Otherwise it stays ulong.
                    return sum <= long.MaxValue ? (long)sum : sum;
                }
            }

            // This is the long-constructed case, and it overflows silently in the default
            // unchecked context.
            return operand + _addend;
        }

        /// <summary>Applies a type-specific sum in accord with the most derived representation of
        /// the constant addend.</summary>
        /// <param name="operand">The unsigned operand of the sum.</param>
        /// <returns>Representation of the result, generally in the <see cref="long"/> domain unless
        /// <see cref="ulong"/> or <see cref="double"/> are internally managed by the
        /// operation.</returns>
        private object Sum(ulong operand)
        {
            if (_daddend is double d)
            {
                return operand + d;
            }
            else if (_uaddend is ulong u)
            {
                // ulong plus ulong wraps on overflow in the default unchecked context.
                return operand + u;
            }

            // Possible arithmetic inversion; source is signed
            if ((ulong)System.Math.Abs(_addend < 0 ? _addend : 0) > operand)
            {
                return _addend + (long)operand;
            }

            // Otherwise the wraparound yields the positive sum as ulong, even when it is small:
            // operand 10 with addend -3 gives 7UL.
            return (ulong)_addend + operand;
        }

        /// <summary>Applies a type-specific sum in accord with the most derived representation of
        /// the constant addend.</summary>
        /// <param name="operand">The double operand of the sum.</param>
        /// <returns>Representation of the result, generally in the <see cref="double"/> domain
        /// unless <see cref="ulong"/> or <see cref="double"/> are internally managed by the
        /// operation.</returns>
        private object Sum(double operand)
        {
            if (_daddend is double d)
            {
                return operand + d;
            }
            else if (_uaddend is ulong u)
            {
                // The ulong addend is converted to double, which rounds values above 2^53.
                return operand + u;
            }

            return operand + _addend;
        }
    }
}
