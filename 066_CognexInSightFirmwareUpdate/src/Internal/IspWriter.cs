using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.IO;
using Cognex.Launcher.Sdk;
using IspMsgType = Cognex.Launcher.Sdk.InSight.Internal.IspMsgType;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
	/// <summary>
	/// class used to compose messages to send to cameras
	/// </summary>
	[Serializable]
	internal sealed class IspWriter : BinaryWriter, IDisposable
	{
		#region Data Members

		/// <summary>
		/// the language of the destination where this message will be sent to
		/// </summary>
		private readonly CognexLanguage mLanguage;

		/// <summary>
		/// a memory stream that contains the data used to send a packet
		/// </summary>
		private MemoryStream ms;

		/// <summary>
		/// the type of messages that has been composed, if the packet hasn't been started yet
		/// this is defaulted to NotSet
		/// </summary>
		private IspMsgType mMsgType;

		#endregion

		#region Constructor

		/// <summary>
		/// construct a IspWriter when you know the language of the destination but the data length
		/// has to be computed using GetStringSize
		/// </summary>
		/// <param name="lang"></param>
		internal IspWriter(CognexLanguage lang) : base(Stream.Null, InSightEncoding.GetEncoding(lang))
		{
			mLanguage = lang;
		}

		/// <summary>
		/// when the size is know, call this constructor to be able to write strings out as well
		/// </summary>
		/// <param name="len">size of expected buffer</param>
		/// <param name="lang">destination language</param>
		/// <remarks>
		/// you can always write the isp packet without ever calling this constructor and getting the size
		/// out in advance.  You would simply have to call Compose, write the data, commit and call GetBuffer
		/// to get the buffer out and do the sizing of it out in advace, when you have the number of bytes available.
		/// 
		/// I tried implementing another 'GetByteCount' function that was analagous to other languages encoding
		/// function, but it took as lone to implemet as the constructor call below, so its not very efficient, and
		/// this class was meant to be opaque
		/// </remarks>
		internal IspWriter(int len, CognexLanguage lang) : this(lang)
		{
			ms = new MemoryStream(len);

			OutStream = ms;
		}

		#endregion

		#region Accessors

		/// <summary>
		/// language for the string conversion unicode strings  have to be converted to appropriate
		/// multi byte strings to be sent to i/v, if you are composing ascii packets you won't need
		/// to make sure that you set this correctly
		/// </summary>
		internal CognexLanguage Language
		{
			get
			{
				return mLanguage;
			}
		}

		#endregion

		#region Composing

		/// <summary>
		/// start an isp packet with a the expectation of having this many bytes available
		/// </summary>
		/// <param name="msgType">the type of message</param>
		/// <param name="len">the length of the message</param>
		internal void Compose(IspMsgType msgType, int len)
		{
			ms = new MemoryStream(len);
			
			OutStream = ms;
			
			// write the message type
			Write((short)msgType);
			
			mMsgType = msgType;
		}

		/// <summary>
		/// start an isp packet with a the expectation of having this many bytes available
		/// </summary>
		/// <param name="msgType">the type of message</param>
		/// <param name="flags">the packet command flags</param>
		/// <param name="len">the length of the message</param>
		internal void Compose(IspMsgType msgType, short flags, int len)
		{
			Compose(msgType, len);

			// write the flags
			Write(flags);
		}

		/// <summary>
		/// gets the number of bytes to allocate to this packet given the language that is being used
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		internal int GetStringSize(string str)
		{
			// returns the number of bytes to allocate for the packet
			// not currently getting used, but in case we need to write
			// one pass ispsocket classes I'm leaving this here
			return InSightEncoding.GetEncoding(mLanguage).GetByteCount(str);
		}

		/// <summary>
		/// write a fixed length string jiving with unicode v. multi byte equivilances and buffer sizes
		/// </summary>
		/// <param name="str">the string</param>
		/// <param name="len">the fixed length buffer</param>
		internal void Write(string str, int len)
		{
			#region Build Output String Data 

			// strings are truncated if too long to fit in the destination,
			// and are null terminated
			int j = str.Length;
			int n;
			Encoding encoding = InSightEncoding.GetEncoding(mLanguage);

			// we chop off the string if it does not fit
			while((n = encoding.GetByteCount(str.ToCharArray(),0,j)) > len)
			{
				j -= Math.Max(1,(int)Math.Ceiling((n-len)/2.0));
			}

			// allocate a buffer and write the string bytes into it
			var b = new byte[len];

			// convert string to multibyte and write it into the destination
			encoding.GetBytes(str,0,Math.Min(str.Length,j),b,0);

			Write(b);
			#endregion
		}

		/// <summary>
		/// write an array of strings out using the length for a buffer size of each string
		/// </summary>
		/// <param name="array"></param>
		/// <param name="length"></param>
		internal void Write(string[] array, int length)
		{
			for(int i = 0; i < array.Length; i++)
			{
				Write(array[i],length);
			}
		}

		/// <summary>
		/// write an entire int array out
		/// </summary>
		/// <param name="array"></param>
		/// <param name="sendBytes">whether or not to send the array as a byte or integer</param>
		internal void Write(int[] array,bool sendBytes)
		{
			for(int i = 0; i < array.Length; i++)
			{
				if(sendBytes)
				{
					Write((byte)array[i]);
				}
				else
				{
					Write(array[i]);
				}
			}
		}

		/// <summary>
		/// write a boolean array out
		/// </summary>
		/// <param name="array"></param>
		/// <param name="sendBytes">whether or not to send the array as a byte or integer</param>
		internal void Write(bool[] array,bool sendBytes)
		{
			for(int i = 0; i < array.Length; i++)
			{
				if(sendBytes)
				{
					Write((byte)(array[i] ? 1 : 0));
				}
				else
				{
					Write(array[i] ? 1 : 0);
				}
			}
		}

		/// <summary>
		/// writes out an ip address in fixed length 16 bytes
		/// </summary>
		/// <param name="ip"></param>
		internal void WriteIP(string ip)
		{
			// need to send 0.0.0.0 when this is blank
			if(ip.Length == 0 || ip.Equals("..."))
			{
				Write("0.0.0.0",16);
			}
			else
			{
				Write(ip,16);
			}
		}

		#endregion
		
		#region Position and positioning

		/// <summary>
		/// get the current position that we are writing to
		/// </summary>
		internal long Position
		{
			get
			{
				return ms.Position;
			}
		}

		/// <summary>
		/// get the message type of the message that was composed
		/// </summary>
		internal IspMsgType MessageType
		{
			get
			{
				return mMsgType;
			}
		}

		#endregion

		#region Data Retrieval

		/// <summary>
		/// get the underlying memory stream's buffer and send it away
		/// </summary>
		/// <returns></returns>
		internal byte[] GetBuffer()
		{
			return ms.GetBuffer();
		}

		#endregion

		#region Dispose

		/// <summary>
		/// clean up the memory stream
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
			
			if(ms != null)
			{
				ms.Close();

				ms = null;
			}
		}

		#endregion
	}
}
