using System;
using System.IO;
using System.Net.Mail;
using System.Reflection;
using System.Text;

namespace Cognex.SupportUtility.Extensions
{
    public static class MailMessageExtensions
    {
        /// <summary>
        /// Overwrites filename. "X-Unsent: 1" marks the file as a draft for mail clients that open
        /// it. The code relies on internal System.Net.Mail members (MailWriter, Send, Close); if
        /// their signatures differ, reflection returns null and the calls throw.
        /// </summary>
        public static void Save(this MailMessage message, string filename, bool addUnsentHeader = true)
        {
            // Use this method to save a message to file.
            // No direct methods are provided by .NET for saving a message,
            // so do the following:
            //
            // 1. Use Reflection to get an instance of MailWriter.
            // 2. Use Reflection to invoke a private method of MailMessage called Send,
            //    which takes a MailWriter as an argument.

            using (FileStream fileStream = File.Open(filename, FileMode.Create))
            {
                if (addUnsentHeader)
                {
                    byte[] data = Encoding.UTF8.GetBytes("X-Unsent: 1" + Environment.NewLine);
                    // The BinaryWriter is not disposed, so the file stream stays open for the
                    // MailWriter. Write(byte[]) writes raw bytes without a length prefix.
                    new BinaryWriter(fileStream).Write(data);
                }

                // Get reflection info for MailWriter contructor
                Type mailWriterType = typeof(SmtpClient).Assembly.GetType("System.Net.Mail.MailWriter");

                var mailWriterContructor = mailWriterType.GetConstructor(
                    BindingFlags.Instance | BindingFlags.NonPublic, null,
                    new Type[] {typeof(Stream)}, null);

                // Construct MailWriter object with our FileStream
                object mailWriter = mailWriterContructor.Invoke(new object[] {fileStream});

                // Get reflection info for Send method on MailMessage
                var sendMethod = typeof(MailMessage).GetMethod("Send",
                    BindingFlags.Instance | BindingFlags.NonPublic);

                // Call method passing in MailWriter and set the boolean flags to true
                sendMethod.Invoke(message,
                    BindingFlags.Instance | BindingFlags.NonPublic,
                    null,
                    new object[] {mailWriter, true, true},
                    null);

                // Finally get reflection info for Close method on our MailWriter to cleanup
                var closeMethod = mailWriter.GetType().GetMethod("Close",
                    BindingFlags.Instance | BindingFlags.NonPublic);

                // Call close method
                closeMethod.Invoke(mailWriter, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { }, null);
            }
        }
    }
}
