/*
 * Gives the serial-settings window its static setup and close-time cleanup. The static constructor
 * runs the runtime initialization step once and then fills a static string field for each settings
 * control from an integer-keyed string lookup. When the window closes, the handler disposes the
 * window's data context if that object is disposable. The other static helpers each do a single
 * cast and member access, so a wrong argument type fails at that cast.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Markup;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Launcher.Controls.Wpf.Windows
{
	public partial class SerialConfigurationWindow : BaseViewModelWindow, IViewFor<SerialConfigurationViewModel>, IComponentConnector
	{
		/// <summary>
		/// Runs on Closed and frees the view model once the window is gone, so later use of that
		/// view model after close is not expected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnWindowClosed(object sender, EventArgs args)
		{
			// The as-cast gives null both when there is no data context and when it is not
			// disposable, and the check below skips disposal in either case.
			IDisposable disposable = (SerialConfigurationWindow.GetDataContext(this) as IDisposable);
			if (disposable != null)
			{
				SerialConfigurationWindow.DisposeObject(disposable);
			}
		}

		/// <summary>
		/// The CLR runs this once before the type is first used, and the initialization call comes
		/// before every string lookup here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static SerialConfigurationWindow()
		{
			SerialConfigurationWindow.InitializeRuntime();
			// The lookup returns object, so a string or null is stored, and any other type throws
			// InvalidCastException here, inside the static constructor.
			SerialConfigurationWindow.MainWindowAid = (string)SerialConfigurationWindow.GetString(202);
			SerialConfigurationWindow.BaudRateSelectAid = (string)SerialConfigurationWindow.GetString(264);
			SerialConfigurationWindow.DataBitsSelectAid = (string)SerialConfigurationWindow.GetString(322);
			SerialConfigurationWindow.StopBitsSelectAid = (string)SerialConfigurationWindow.GetString(380);
			SerialConfigurationWindow.ParitySelectAid = (string)SerialConfigurationWindow.GetString(438);
			SerialConfigurationWindow.HandshakeSelectAid = (string)SerialConfigurationWindow.GetString(498);
			SerialConfigurationWindow.UseFixedInputLengthSelectAid = (string)SerialConfigurationWindow.GetString(558);
			SerialConfigurationWindow.FixedInputLengthSelectAid = (string)SerialConfigurationWindow.GetString(638);
			SerialConfigurationWindow.InputTerminatorSelectAid = (string)SerialConfigurationWindow.GetString(712);
			SerialConfigurationWindow.OutputTerminatorSelectAid = (string)SerialConfigurationWindow.GetString(784);
			SerialConfigurationWindow.DescriptionTextAid = (string)SerialConfigurationWindow.GetString(858);
			SerialConfigurationWindow.ModeSelectAid = (string)SerialConfigurationWindow.GetString(936);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
			puB12jyefpQ9jugtot.fjdX95jareGeew8UlP.Hf770fczIGdkI();
		}

		/// <summary>
		/// A null key is stored as is, and a non-string object throws InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLicenseKey(object key)
		{
			Xceed.Wpf.Toolkit.Licenser.LicenseKey = (string)key;
		}

		/// <summary>
		/// Both casts throw when the arguments are not a Window and an EventHandler, and attaching
		/// the same handler twice makes it run twice on close.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddClosedHandler(object window, object handler)
		{
			((Window)window).Closed += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDataContext(object element)
		{
			return ((FrameworkElement)element).DataContext;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object value)
		{
			((IDisposable)value).Dispose();
		}

		/// <summary>
		/// Returns object, so each caller casts the result itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetString(int id)
		{
			return zuTUWB0WLMs4qq87r9.DC0T7dUTUyUn0mx6ye.i5Yg09MKcD(id);
		}
	}
}
