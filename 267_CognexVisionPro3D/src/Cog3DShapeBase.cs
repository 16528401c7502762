/*
 * Abstract serializable base for 3D shapes; each subclass must supply an unmanaged cc3DShape
 * pointer through GetNORBELORShape.
 */
using System;

using Cognex.VisionPro.LSR.Implementation;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D
{
    [Serializable]
    public abstract class Cog3DShapeBase : Cognex.VisionPro.Implementation.CogSerializableObjectBase
    {
        #region public and internal methods

        /// <summary>
        /// Returns a raw pointer, so callers need an unsafe context; being internal, it can be
        /// reached only within this assembly.
        /// </summary>
        internal unsafe abstract cc3DShape* GetNORBELORShape();

        #endregion  public and internal methods

        /// <summary>
        /// Deserialization constructor, passing info and ctxt unchanged to the base class.
        /// </summary>
        protected Cog3DShapeBase(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        protected Cog3DShapeBase()
            : base()
        {
        }
    } // end of class Cog3DShapeBase
} // end of namespace Cognex.VisionPro3D
