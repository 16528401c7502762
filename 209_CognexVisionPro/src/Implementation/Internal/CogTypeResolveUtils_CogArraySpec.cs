/*
 * Describes one bracket group of an array suffix in a type name and turns it back into a Type or
 * into text. Resolve builds the array first and then wraps it in one pointer per pointer_level.
 * ToString writes "[*]" for a bound group, or "[" plus dimensions−1 commas plus "]", and then one
 * '*' per pointer level.
 */
using System;


namespace Cognex.VisionPro.Implementation.Internal
{
    public partial class CogTypeResolveUtils
    {
        private class CogArraySpec
        {
            int dimensions;
            bool bound;
            public int pointer_level;

            public CogArraySpec(int dimensions, bool bound)
            {
                this.dimensions = dimensions;
                this.bound = bound;
            }

            public Type Resolve(Type type)
            {
                Type ret = null;
                // A bound "[*]" gives MakeArrayType(1), a rank-1 array type that differs from the
                // plain vector that MakeArrayType() returns for "[]". Likewise "[,,]" has
                // dimensions 3 and gives MakeArrayType(3).
                if (bound)
                {
                    ret = type.MakeArrayType(1);
                }
                else if (dimensions == 1)
                {
                    ret = type.MakeArrayType();
                }
                else
                {
                    ret = type.MakeArrayType(dimensions);
                }
                for (int i = 0; i < pointer_level; i++)
                {
                    ret = ret.MakePointerType();
                }

                return ret;
            }

            public override string ToString()
            {
                string str = "";
                if (bound)
                {
                    str = "[*]";
                }
                else
                {
                    str = "[";
                    for (int i = 1; i < dimensions; i++)
                    {
                        str += ",";
                    }
                    str += "]";
                }

                for (int i = 0; i < pointer_level; i++)
                {
                    str += "*";
                }

                return str;
            }
        }
    }
}
