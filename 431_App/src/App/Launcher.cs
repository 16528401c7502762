/*
 * Starts a WPF application that registers a service on a channel named by the first argument. Main
 * reads four arguments and may set the default culture. It then registers an ExplorerHostProxy
 * bound to the application's dispatcher, sets a named event to announce readiness and runs the
 * message loop. OnAssemblyResolve loads assemblies the runtime cannot find from the working
 * directory.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using App.Hosting;
using Cognex.Dependency.Implementation;
using Cognex.Designer.HMI.Controls.Internal.Remote;
using Cognex.Explorer.XProc;
using Dispatching;
using Loading;
using Shell;
using Strings;

namespace App;

[ExcludeFromCodeCoverage]
internal class Launcher
{
    [DllImport("kernel32.dll", EntryPoint = "SetDllDirectory", SetLastError = true, CharSet = CharSet.Auto)]
    private static extern bool SetDllDirectory(string? path);

    [STAThread]
	[MethodImpl(MethodImplOptions.NoInlining)]
    private static void Main(string[] args)
    {
		try
		{
			AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
			AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
			Console.WriteLine(Texts.Get(422));
			Console.WriteLine(Texts.Get(462) + Environment.CurrentDirectory);
			Console.WriteLine(Texts.Get(504) + Environment.CurrentDirectory);
			SetDllDirectory(Environment.CurrentDirectory);
			// Must exist before RegisterServices, which reads Application.Current's dispatcher.
			// OnExplicitShutdown keeps Run going with no windows open until Shutdown is called.
			var application = new MainApplication
				{ ShutdownMode = ShutdownMode.OnExplicitShutdown };
			// Fewer than four arguments throw here, and the outer catch prints the exception so
			// Main returns without running. The first argument also names the ready event.
			var memoryMappedFile = args[0];
			var cultureName = args[1];
			var firstTitleValue = args[2];
			var secondTitleValue = args[3];
			Console.Title = string.Format(Texts.Get(548), firstTitleValue, secondTitleValue);
			try
			{
				Console.WriteLine(Texts.Get(630));

				// An unknown culture name throws inside this try and is ignored, so the default
				// cultures stay in force.
				if (cultureName != Texts.Get(62))
				{
					CultureInfo.DefaultThreadCurrentCulture = new CultureInfo(cultureName);
					CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo(cultureName);
				}
			}
			catch (Exception)
			{
			}

			RegisterServices(memoryMappedFile);
			// Comes after registration so that, once signalled, the waiting side can call the
			// service.
			SignalReady(memoryMappedFile);
			Console.WriteLine(Texts.Get(666));
			application.Run();
		}
		catch (Exception ex2)
		{
			Console.WriteLine(Texts.Get(692) + ex2);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void OnUnhandledException(object? sender, UnhandledExceptionEventArgs e)
		=> Console.WriteLine(e.ExceptionObject);

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void RegisterServices(string memoryMappedFile)
	{
		Console.WriteLine(Texts.Get(736) + memoryMappedFile);
		XProcConfig.RegisterChannel(true, memoryMappedFile);
		XProcConfig.RegisterService<ExplorerHostProxy>(new ExplorerHostProxy(new DispatcherAdapter(((DispatcherObject)Application.Current).Dispatcher), new AssemblyLoaderAdapter(new AssemblyLoaderImpl())), Texts.Get(784));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void SignalReady(string memoryMappedFile)
	{
		// Another party must have created this event already. If it is missing, OpenExisting
		// throws and Main's catch ends startup before Run.
		using (var readyEvent = EventWaitHandle.OpenExisting(memoryMappedFile + Texts.Get(804)))
		{
			readyEvent.Set();
		}
		Console.WriteLine(Texts.Get(820) + memoryMappedFile);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static Assembly? OnAssemblyResolve(object sender, ResolveEventArgs args)
	{
		var assemblyName = new AssemblyName(args.Name);
		var fileName = assemblyName.Name + Texts.Get(858);
		// For a file name ending in the checked suffix, a request with Culture=de gives working
		// directory, then de, then the file. Other names resolve directly in the working
		// directory.
		var text = fileName.EndsWith(Texts.Get(870))
			? Path.Combine(Environment.CurrentDirectory, assemblyName.CultureInfo.Name, fileName)
			: Path.Combine(Environment.CurrentDirectory, fileName);
		Console.WriteLine(Texts.Get(902), args.Name, text);

		try
		{
			if (File.Exists(text))
			{
				return Assembly.LoadFrom(text);
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(Texts.Get(944) + ex.Message);
		}

		Console.WriteLine(Texts.Get(964) + args.Name);
		return null;
	}
}
