/*
 * Declares a DataView-shaped type whose members each carry a js script alias; it holds a Buffer
 * reference with byte-typed offset and length, and every typed get and set method throws
 * NotImplementedException with ExceptionMessage rather than touching the buffer.
 */
using System;

namespace Cognex.Designer.InSight.IO.Deserialization {

    [Core.TypeName("DataView")]
    public class DataView : SkeletonBase {

        /// <summary>
        /// Nothing in this class relates Buffer.Length to ByteOffset or ByteLength, and each
        /// property is set on its own.
        /// </summary>
        [Core.ScriptAlias("js", "buffer")]
        public ArrayBuffer Buffer { get; set; }

        /// <summary>
        /// Because ByteOffset and ByteLength are typed byte, each ranges from 0 to 255; storing an
        /// int needs a cast, which wraps in an unchecked context, so (byte)300 is 44.
        /// </summary>
        [Core.ScriptAlias("js", "byteOffset")]
        public byte ByteOffset { get; set; }

        [Core.ScriptAlias("js", "byteLength")]
        public byte ByteLength { get; set; }

        [Core.ScriptAlias("js", "getFloat32")]
        public float GetFloat32(byte byteOffset) {
            throw new NotImplementedException(ExceptionMessage);
        }

        [Core.ScriptAlias("js", "getFloat64")]
        public float GetFloat64(byte byteOffset) {
            throw new NotImplementedException(ExceptionMessage);
        }

        [Core.ScriptAlias("js", "getInt16")]
        public short GetInt16(byte byteOffset) {
            throw new NotImplementedException(ExceptionMessage);
        }

        [Core.ScriptAlias("js", "getInt32")]
        public int GetInt32(byte byteOffset) {
            throw new NotImplementedException(ExceptionMessage);
        }

        [Core.ScriptAlias("js", "getInt8")]
        public short GetInt8(byte byteOffset) {
            throw new NotImplementedException(ExceptionMessage);
        }

        [Core.ScriptAlias("js", "getUint16")]
        public uint GetUint16(byte byteOffset) {
            throw new NotImplementedException(ExceptionMessage);
        }

        [Core.ScriptAlias("js", "getUint32")]
        public uint GetUint32(byte byteOffset) {
            throw new NotImplementedException(ExceptionMessage);
        }

        [Core.ScriptAlias("js", "getUint8")]
        public uint GetUint8(byte byteOffset) {
            throw new NotImplementedException(ExceptionMessage);
        }

        [Core.ScriptAlias("js", "setFloat32")]
        public void SetFloat32(byte byteOffset, float value) {
            throw new NotImplementedException(ExceptionMessage);
        }

        [Core.ScriptAlias("js", "setFloat64")]
        public void SetFloat64(byte byteOffset, float value) {
            throw new NotImplementedException(ExceptionMessage);
        }

        [Core.ScriptAlias("js", "setInt16")]
        public void SetInt16(byte byteOffset, int value) {
            throw new NotImplementedException(ExceptionMessage);
        }

        [Core.ScriptAlias("js", "setInt32")]
        public void SetInt32(byte byteOffset, int value) {
            throw new NotImplementedException(ExceptionMessage);
        }

        [Core.ScriptAlias("js", "setInt8")]
        public void SetInt8(byte byteOffset, int value) {
            throw new NotImplementedException(ExceptionMessage);
        }

        [Core.ScriptAlias("js", "setUint16")]
        public void SetUint16(byte byteOffset, uint value) {
            throw new NotImplementedException(ExceptionMessage);
        }

        [Core.ScriptAlias("js", "setUint32")]
        public void SetUint32(byte byteOffset, uint value) {
            throw new NotImplementedException(ExceptionMessage);
        }

        [Core.ScriptAlias("js", "setUint8")]
        public void SetUint8(byte byteOffset, uint value) {
            throw new NotImplementedException(ExceptionMessage);
        }
    }
}
