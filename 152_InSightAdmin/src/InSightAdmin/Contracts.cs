/*
 * Defines the data contracts that DataContractSerializer exchanges as XML. The main contract is a
 * message with a type, a string payload and an optional error, and there are payload types for
 * logon start-up, a security key, a system command, an IP route and an emulator settings entry.
 * InSightAdminError copies an exception chain, with its inner exceptions and Data entries, into a
 * tree that can be serialized, and an implicit conversion turns any Exception into an error
 * message. ReadFrom collects bytes from a stream until they deserialize, and WriteTo serializes a
 * message into a buffer before writing it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Net;
using System.Collections;
using System.Diagnostics;

namespace InSightAdmin
{
  /// <summary>
  /// Serializable copy of an exception; InnerError nests once for each inner exception in the
  /// chain.
  /// </summary>
  [DataContract(Name = "InSightAdminError", Namespace = "http://vision-tools.example/insightadmin")]
  internal class InSightAdminError
  {
    [DataMember]
    public string Message { get; set; }

    [DataMember]
    public string StackTrace { get; set; }

    [DataMember]
    public string Source { get; set; }

    [DataMember]
    public string Name { get; set; }

    /// <summary>
    /// Keys and values are typed as object, so serialization can fail unless their runtime types
    /// are known to the serializer.
    /// </summary>
    [DataMember]
    public Dictionary<object, object> Data { get; set; }

    [DataMember]
    public InSightAdminError InnerError { get; set; }

    /// <summary>
    /// Returns null for a null exception, which ends the recursion at the innermost exception.
    /// </summary>
    public static InSightAdminError FromException(Exception exception)
    {
      if (exception == null)
        return null;

      return new InSightAdminError()
      {
        Message = exception.Message,
        StackTrace = exception.StackTrace,
        Data = CreateData(exception.Data),
        Source = exception.Source,
        Name = exception.GetType().Name,
        InnerError = InSightAdminError.FromException(exception.InnerException)
      };
    }

    static Dictionary<object, object> CreateData(IDictionary dict)
    {
      if (dict == null)
        return null;

      // Copies the entries into a generic Dictionary because Exception.Data is a non-generic
      // IDictionary.
      Dictionary<object, object> result = new Dictionary<object, object>();
      foreach (var key in dict.Keys)
        result[key] = dict[key];

      return result;
    }
  }

  [DataContract(Name = "InSightAdminMessage", Namespace = "http://vision-tools.example/insightadmin")]
  internal class InSightAdminMessage
  {
    /// <summary>
    /// The lock covers only fetching the shared serializer, not the calls that are then made on it.
    /// </summary>
    static readonly object syncRoot = new object();
    static readonly System.Runtime.Serialization.DataContractSerializer _serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(InSightAdminMessage));

    static System.Runtime.Serialization.DataContractSerializer Serializer
    {
      get
      {
        lock (InSightAdminMessage.syncRoot)
        {
          return InSightAdminMessage._serializer;
        }
      }
    }

    [DataMember]
    public InSightAdminMessageType Type { get; set; }

    [DataMember]
    public string Data { get; set; }

    [DataMember]
    public InSightAdminError Error { get; set; }

    /// <summary>
    /// Each get builds a new instance, so a caller can change the result without affecting other
    /// callers.
    /// </summary>
    public static InSightAdminMessage Success
    {
      get
      {
        return new InSightAdminMessage()
        {
          Data = "",
          Error = null,
          Type = InSightAdminMessageType.Success
        };
      }
    }

    /// <summary>
    /// Buffers the reply until the bytes read so far deserialize as a complete message or the
    /// stream ends, so one message per call is assumed. Returns null when nothing was read.
    /// </summary>
    public static InSightAdminMessage ReadFrom(Stream stream)
    {
      InSightAdminMessage result = null;
      using (MemoryStream ms = new MemoryStream())
      {
        int bytesRead = 0;
        byte[] buffer = new byte[1024];
        do
        {
          bytesRead = stream.Read(buffer, 0, buffer.Length);
          if (bytesRead > 0)
          {
            ms.Write(buffer, 0, bytesRead);
            // Tries a full parse after each chunk and stops once the buffered bytes form a
            // complete message, so a peer that keeps the stream open does not keep ReadFrom
            // waiting. If each Read fills the buffer, a 2500-byte reply is parsed at 1024, 2048
            // and 2500 bytes and succeeds on the third try.
            result = InSightAdminMessage.TryDeserialize(ms);
            if (result != null)
              break;
          }
        }
        while (bytesRead > 0);

        ms.Position = 0;
        // Last attempt once the stream has ended. Unlike TryDeserialize, errors here propagate, so
        // a truncated reply raises an exception instead of returning null.
        if (result == null && ms.Length > 0)
          result = InSightAdminMessage.Serializer.ReadObject(ms) as InSightAdminMessage;
      }
      return result;
    }

    static InSightAdminMessage TryDeserialize(MemoryStream ms)
    {
      // Rewinds so the parse reads every buffered byte from the start.
      ms.Position = 0;
      try
      {
        return InSightAdminMessage.Serializer.ReadObject(ms) as InSightAdminMessage;
      }
      catch (SerializationException)
      {
        return null;
      }
      catch (System.Xml.XmlException)
      {
        return null;
      }
      finally
      {
        // Moves back to the end so the next chunk is appended after the existing bytes instead of
        // overwriting them.
        ms.Position = ms.Length;
      }
    }

    public static void WriteTo(Stream stream, InSightAdminMessageType type, string data)
    {
      InSightAdminMessage message = new InSightAdminMessage()
      {
        Data = data,
        Error = null,
        Type = type
      };
      InSightAdminMessage.WriteTo(stream, message);
    }

    public static void WriteTo(Stream stream, InSightAdminMessage message)
    {
      byte[] serializedResponse = null;
      using (MemoryStream ms = new MemoryStream())
      {
        // Serializes into memory first so the target stream receives the whole message in a single
        // Write.
        InSightAdminMessage.Serializer.WriteObject((Stream)ms, (object)message);
        serializedResponse = ms.ToArray();
      }
      stream.Write(serializedResponse, 0, serializedResponse.Length);
    }

    /// <summary>
    /// Lets an Exception be passed wherever a message is expected, for example to WriteTo, and
    /// produces an Error-type message with empty Data.
    /// </summary>
    public static implicit operator InSightAdminMessage(Exception exception)
    {
      return new InSightAdminMessage()
      {
        Data = "",
        Error = InSightAdminError.FromException(exception),
        Type = InSightAdminMessageType.Error
      };
    }
  }

  [DataContract(Name = "StartAtWindowsLogonInfo", Namespace = "http://vision-tools.example/insightadmin")]
  public class StartAtWindowsLogonInfo : InSightAdminData<StartAtWindowsLogonInfo>
  {
    [DataMember]
    public bool StartAtLogon { get; set; }

    [DataMember]
    public string ApplicationPath { get; set; }
  }

  [DataContract(Name = "SecurityKeyInfo", Namespace = "http://vision-tools.example/insightadmin")]
  public class SecurityKeyInfo : InSightAdminData<SecurityKeyInfo>
  {
    [DataMember]
    public int EmulatorID { get; set; }

    [DataMember]
    public int EmulatorCode { get; set; }
  }

  [DataContract(Name = "SystemCommandInfo", Namespace = "http://vision-tools.example/insightadmin")]
  public class SystemCommandInfo : InSightAdminData<SystemCommandInfo>
  {
    [DataMember]
    public string Command { get; set; }

    [DataMember]
    public string[] Args { get; set; }
  }

  [DataContract(Name = "IPForwardEntry", Namespace = "http://vision-tools.example/insightadmin")]
  public class IPForwardEntry : InSightAdminData<IPForwardEntry>
  {
    [DataMember]
    public IPAddress Address { get; set; }

    [DataMember]
    public IPAddress Mask { get; set; }

    [DataMember]
    public IPAddress Gateway { get; set; }

    [DataMember]
    public bool Remove { get; set; }
  }

  /// <summary>
  /// No Name or Namespace is given, so this contract uses the serializer's default naming, unlike
  /// the other types in this file.
  /// </summary>
  [DataContract]
  public class EmulatorSettingsFileInfo : InSightAdminData<EmulatorSettingsFileInfo>
  {
    [DataMember]
    public string Directory { get; set; }

    [DataMember]
    public string Key { get; set; }

    [DataMember]
    public string Value { get; set; }
  }
}
