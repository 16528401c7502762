/*
 * Saves a MailMessage to a file as raw message text by driving the framework's internal mail
 * writer through reflection instead of sending it. The file is created or overwritten, an optional
 * header line is written first, and then the message is serialized and the writer closed.
 */
using System;
using System.IO;
using System.Net.Mail;
using System.Reflection;
using System.Text;

namespace Cognex.SupportUtility.Extensions
{
  public static class MailMessageExtensions
  {
    public static void Save(this MailMessage message, string filename, bool addUnsentHeader = true)
    {
      using (FileStream file = File.Open(filename, FileMode.Create))
      {
        // The header bytes go straight into the file ahead of the message. The BinaryWriter is not
        // disposed, because disposing it would also close the file stream.
        if (addUnsentHeader)
        {
          // This is necessary so that Outlook will properly open the .eml file.
          new BinaryWriter(file).Write(Encoding.UTF8.GetBytes("X-Unsent: 1" + Environment.NewLine));
        }

        // MailWriter is internal to System.Net.Mail. It is found by name in the assembly that
        // holds SmtpClient and built through its non-public Stream constructor.
        object mailWriter = typeof(SmtpClient).Assembly
                        .GetType("System.Net.Mail.MailWriter")
                        .GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(Stream) }, null)
                        .Invoke(new object[] { file });

        typeof(MailMessage).GetMethod("Send", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(message, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { mailWriter, true, true }, null);

        // Close runs before the using block disposes the file stream, so the writer finishes while
        // the stream is still open.
        mailWriter.GetType().GetMethod("Close", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(mailWriter, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { }, null);
      }
    }
  }
}
