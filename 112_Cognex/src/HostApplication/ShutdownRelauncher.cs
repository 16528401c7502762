/*
 * After host shutdown, checks two keys with yFmeNGAml; when both exist and the second returns a
 * non-null value, it builds command-line arguments from that value and an optional third value,
 * launches an executable from the application base directory, and then always shuts down the WPF
 * application.
 */
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Common;
using Cognex.Diagnostics.Logging;
using Ltk6St1lAmdSgi1K1N;
using System;
using System.Composition;
using System.Diagnostics;
using System.IO;
using System.Windows;

namespace HostApplication
{
	[Shared]
	[Export(typeof(IHostApplication))]
	internal partial class ShutdownRelauncher : HostApplicationBase
	{
		protected override void OnShutdownComplete()
		{
			// Exceptions from the lookups or the launch are logged, not rethrown.
			try
			{
				if (yFmeNGAml.Exists(KOk0CHnuuhvEvBuNRK.KBRyAuIamd(0)) && yFmeNGAml.Exists(KOk0CHnuuhvEvBuNRK.KBRyAuIamd(20)))
				{
					string text = yFmeNGAml.Get(KOk0CHnuuhvEvBuNRK.KBRyAuIamd(20));
					if (text != null)
					{
						string text2 = KOk0CHnuuhvEvBuNRK.KBRyAuIamd(54) + text + KOk0CHnuuhvEvBuNRK.KBRyAuIamd(78);
						string text3 = yFmeNGAml.Get(KOk0CHnuuhvEvBuNRK.KBRyAuIamd(84));
						// A null or empty third value leaves only the first argument in the
						// command line.
						if (!string.IsNullOrEmpty(text3))
						{
							text2 = text2 + KOk0CHnuuhvEvBuNRK.KBRyAuIamd(118) + text3 + KOk0CHnuuhvEvBuNRK.KBRyAuIamd(78);
						}
						ProcessStartInfo startInfo = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, KOk0CHnuuhvEvBuNRK.KBRyAuIamd(160)), text2);
						startInfo.UseShellExecute = false;
						ProcessStartInfo value = startInfo;
						Process process = new Process();
						process.StartInfo = value;
						process.Start();
						return;
					}
				}
			}
			catch (Exception exception)
			{
				Logger.ErrorException(KOk0CHnuuhvEvBuNRK.KBRyAuIamd(202), exception);
			}
			finally
			{
				// The finally block runs on every path, including the early return after the
				// process starts.
				Application.Current.Shutdown();
			}
		}

		private static ILogger Logger = LogManager.GetLogger(typeof(ShutdownRelauncher));
	}
}
