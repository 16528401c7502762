/*
 * Wraps a WPF bitmap so it can go through .NET serialization. The bitmap is written as a byte
 * array under the key "Content" and rebuilt from that array when deserialized.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Media.Imaging;

namespace Cognex.Explorer.Common
{
    [Serializable]
    public class XImage : ISerializable
    {
        public XImage(BitmapSource content)
        {
            m_Content = content;
        }

        protected XImage(SerializationInfo info, StreamingContext context)
        {
            m_Content = Utils.ArrayToImageSource((byte[])info.GetValue("Content", typeof(byte[])));
            // Freezing lets the rebuilt bitmap be used from threads other than the one that
            // deserialized it, and the null check skips this when conversion gives no image.
            Content?.Freeze();
        }

        public BitmapSource Content => m_Content;

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Content", Utils.ImageSourceToArray(Content));
        }

        private readonly BitmapSource m_Content;
    }
}
