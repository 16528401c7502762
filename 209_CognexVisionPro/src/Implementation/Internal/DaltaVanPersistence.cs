/*
 * Loads and saves object graphs for COM callers, through a file or a string, with a binary or SOAP
 * formatter chosen by a flag. Each path builds its formatter with GetFormatterFromEnum, which
 * attaches a CogSerializationSurrogateSelector, and passes the option bits as the extra state of a
 * File streaming context. Saving treats the pointer from GetImpl as a GCHandle and serializes its
 * target. Loading deserializes the root, requires it to implement IDaltaVanInternal, and returns
 * its GetImpl pointer after one AddRef. Saving to a string is accepted only for the SOAP format.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.InteropServices;

using Cognex.VisionPro.Implementation.Internal;


namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach this class only through
    /// IDaltaVanPersistence, whose members are all implemented explicitly below.
    /// </summary>
    [ComVisible(true),
    ClassInterface(ClassInterfaceType.None),
    Guid("4926A18C-C7FB-411b-97A4-73A581E18A43"),
    ProgId("Cognex.DaltaVanPersistence")]
    public sealed class DaltaVanPersistence : IDaltaVanPersistence
    {
        IntPtr IDaltaVanPersistence.LoadObjectFromFile(string Filename, CogSerializationOptionsConstants Options, DaltaVanFormatterType FormatterType)
        {
            IDaltaVanInternal rootobj = null;

            using (FileStream stream = System.IO.File.OpenRead(Filename))
            {

                IFormatter formatter = this.GetFormatterFromEnum(FormatterType);
                if (formatter == null)
                {
                    throw new SerializationException(CogLocalizer.GetString(this.GetType(), "RkBadFormat"));
                }

                // Only the load paths wrap the formatter's existing binder, so
                // CogSerializationBinder takes part in resolving the type names read from the
                // stream.
                formatter.Binder = new CogSerializationBinder(formatter.Binder);
                // The option bits travel as the context's additional state, where surrogates and
                // serialization callbacks can read them during the walk.
                formatter.Context = new StreamingContext(StreamingContextStates.File, CogSerializationOptionsContext.FromOptionBits(Options));

                // A stream that holds a valid graph whose root does not implement
                // IDaltaVanInternal yields null here and is rejected below.
                rootobj = formatter.Deserialize(stream) as IDaltaVanInternal;

                if (rootobj == null)
                {
                    throw new SerializationException(CogLocalizer.GetString(this.GetType(), "RkBadRootComObject"));
                }
            }

            IntPtr ptr = rootobj.GetImpl();
            // AddRef gives the caller its own COM reference to the returned pointer, which the
            // caller is then responsible for releasing.
            Marshal.AddRef(ptr);

            return ptr;
        }

        void IDaltaVanPersistence.SaveObjectToFile(string Filename, ICogComInternal ComObj, CogSerializationOptionsConstants Options, DaltaVanFormatterType FormatterType)
        {
            // OpenWrite keeps an existing file's bytes, so without the SetLength(0) below, a
            // shorter new payload would leave a stale tail from the old file.
            using (FileStream stream = System.IO.File.OpenWrite(Filename))
            {
                IFormatter formatter = this.GetFormatterFromEnum(FormatterType);
                if (formatter == null)
                {
                    throw new SerializationException(CogLocalizer.GetString(this.GetType(), "RkBadFormat"));
                }

                formatter.Context = new StreamingContext(StreamingContextStates.File, CogSerializationOptionsContext.FromOptionBits(Options));

                GCHandle ObjRef;

                try
                {
                    // Converting the IntPtr to a GCHandle throws if it is not a valid handle, so
                    // an object not backed by a .NET implementation ends up as RkNotVProDotNet.
                    ObjRef = (GCHandle)ComObj.GetImpl();
                }
                catch (Exception)
                {
                    throw new SerializationException(CogLocalizer.GetString(this.GetType(), "RkNotVProDotNet"));
                }

                // The old contents are dropped only once the object is ready to be written.
                stream.SetLength(0);
                formatter.Serialize(stream, ObjRef.Target);
            }
        }

        IntPtr IDaltaVanPersistence.LoadObjectFromString(string objstring, CogSerializationOptionsConstants options, DaltaVanFormatterType formatterType)
        {
            IDaltaVanInternal rootobj = null;
            using (MemoryStream stream = new MemoryStream(objstring.Length))
            {
                using (StreamWriter sr = new StreamWriter(stream))
                {
                    // The text is written through a StreamWriter with its default encoding, and
                    // the stream is then rewound so the formatter reads from the first byte.
                    sr.Write(objstring);
                    sr.Flush();
                    stream.Seek(0, SeekOrigin.Begin);
                    IFormatter formatter = this.GetFormatterFromEnum(formatterType);
                    if (formatter == null)
                    {
                        throw new SerializationException(CogLocalizer.GetString(this.GetType(), "RkBadFormat"));
                    }

                    formatter.Binder = new CogSerializationBinder(formatter.Binder);
                    formatter.Context = new StreamingContext(StreamingContextStates.File, CogSerializationOptionsContext.FromOptionBits(options));

                    rootobj = formatter.Deserialize(stream) as IDaltaVanInternal;

                    if (rootobj == null)
                    {
                        throw new SerializationException(CogLocalizer.GetString(this.GetType(), "RkBadRootComObject"));
                    }
                }
            }
            IntPtr ptr = rootobj.GetImpl();
            Marshal.AddRef(ptr);

            return ptr;
        }

        string IDaltaVanPersistence.SaveObjectToString(ICogComInternal ComObj, CogSerializationOptionsConstants Options, DaltaVanFormatterType FormatterType)
        {
            string objString = null;
            using (MemoryStream stream = new MemoryStream())
            {
                IFormatter formatter = this.GetFormatterFromEnum(FormatterType);
                if (formatter == null)
                {
                    throw new SerializationException(CogLocalizer.GetString(this.GetType(), "RkBadFormat"));
                }

                // A binary payload is not valid text and would not survive a round trip through a
                // string, so only SOAP output is allowed here.
                if (FormatterType != DaltaVanFormatterType.Soap)
                {
                    throw new SerializationException(CogLocalizer.GetString(this.GetType(), "RkNotForString"));
                }

                formatter.Context = new StreamingContext(StreamingContextStates.File, CogSerializationOptionsContext.FromOptionBits(Options));

                GCHandle ObjRef;

                try
                {
                    ObjRef = (GCHandle)ComObj.GetImpl();
                }
                catch (Exception)
                {
                    throw new SerializationException(CogLocalizer.GetString(this.GetType(), "RkNotVProDotNet"));
                }

                formatter.Serialize(stream, ObjRef.Target);
                // The stream must be rewound after serializing, or ReadToEnd would start at the
                // end and return an empty string.
                stream.Seek(0, SeekOrigin.Begin);
                using (StreamReader sr = new StreamReader(stream))
                {
                    objString = sr.ReadToEnd();
                }
            }

            return objString;
        }

        /// <summary>
        /// Returns a <see cref="IFormatter"/> with the <see cref="CogSerializationSurrogateSelector"/>.
        /// </summary>
        private IFormatter GetFormatterFromEnum(DaltaVanFormatterType formatterType)
        {
            IFormatter formatter = null;

            switch (formatterType)
            {
                case DaltaVanFormatterType.Binary:
                    formatter = new BinaryFormatter();
                    break;
                case DaltaVanFormatterType.Soap:
                    formatter = new SoapFormatter();
                    break;
            }

            // The new selector wraps the formatter's current selector, so objects the Cog selector
            // does not handle fall through to it.
            formatter.SurrogateSelector = new CogSerializationSurrogateSelector(formatter.SurrogateSelector);
            return formatter;
        }
    }
}
