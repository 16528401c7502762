/*
 * Presents the acquisition settings as one editable spreadsheet function whose arguments are
 * mocked objects backed by acquisition system properties, rather than by a real function call.
 * InitializeAsync stores the starting expression, and SetExpressionAsync splits each edited
 * expression by position into those arguments, runs the acquisition sequence when any value
 * changed, and rebuilds the result. CreateResultAsync decides which arguments are disabled and
 * adds override notes for cells that apply acquisition settings. RollbackAsync and CommitAsync
 * both use the expression stored by InitializeAsync. A wrapped property sheet service is kept in
 * step at each stage.
 */
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.IDE;
using Cognex.Extensions;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.ViewModels;
using Cognex.InSight.Controls.ViewModels.PropertySheet;
using Cognex.InSight.Internal;
using Cognex.InSight.Remoting.Serialization;
using Cognex.InSight.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition;

public class AcquireImageMockedPropertySheetService : MockedPropertySheetService
{
	/// <summary>
	/// Wrapped service that gets the same initialize, set, rollback and embed calls, and supplies
	/// the image views for GetResultsAsync.
	/// </summary>
	private readonly IPropertySheetService m_propertySheetService;

	private readonly IAcqSystemService m_service;

	/// <summary>
	/// Set through StdViewModel, whose setter also wires the intensity control into the
	/// illumination links.
	/// </summary>
	private StandardPropertySheetViewModel m_stdViewModel;

	private readonly IMockedPropertySheetArgument[] m_args;

	private readonly SolmetorFunctionTable m_funcTable;

	/// <summary>
	/// Expression produced by the first CreateResultAsync call in InitializeAsync; RollbackAsync
	/// reapplies it and CommitAsync passes it on as the old value.
	/// </summary>
	private string m_originalExpression;

	/// <summary>
	/// Initialization expression after CognexAcqEmbeddedParser.ConvertGraphicAcqNameToUser, which
	/// is what the wrapped service is given.
	/// </summary>
	protected internal string ActualExpression;

	/// <summary>
	/// Result of IlluminationModeProperties.CreateLink in LinkPropertyArgs; it stays null until
	/// then, and the StdViewModel setter skips it while it is null.
	/// </summary>
	private IlluminationModeProperties m_illuminationArgs;

	private readonly SolmetorFunction m_func;

	public StandardPropertySheetViewModel StdViewModel
	{
		get
		{
			return m_stdViewModel;
		}
		set
		{
			m_stdViewModel = value;
			if (m_illuminationArgs != null)
			{
				PropertySheetArgViewModel intensityArg = null;
				// The intensity control is nested one level down, under the "lightingForRGBimager"
				// argument; if either level is missing, null is assigned, which clears any earlier
				// link.
				PropertySheetArgViewModel lightingArg = m_stdViewModel.Args.FirstOrDefault((PropertySheetArgViewModel a) => a.Id == "lightingForRGBimager");
				if (lightingArg != null)
				{
					intensityArg = lightingArg.Args.FirstOrDefault((PropertySheetArgViewModel a) => a.Id == "intensity");
				}
				
				m_illuminationArgs.IntensityArgViewModel = intensityArg;
			}
		}
	}

	public SolmetorFunction FakedFunction => m_func;

	/// <summary>
	/// Builds a new configuration on each read, copying the base one and replacing only its
	/// function table.
	/// </summary>
	public override SensorConfiguration Configuration => new SensorConfiguration(base.Configuration)
	{
		FunctionTable = m_funcTable
	};

	public override async Task<SolmetorPropertySheetResult> InitializeAsync(SolmetorCellLocation location, string expression)
	{
		ActualExpression = CognexAcqEmbeddedParser.ConvertGraphicAcqNameToUser(expression);
		m_propertySheetService.InitializeAsync(location, ActualExpression).Wait();
		// The result's expression, not the incoming one, becomes the rollback and commit baseline.
		SolmetorPropertySheetResult results = await CreateResultAsync();
		m_originalExpression = results.Expression;

		return results;
	}

	public override async Task<SolmetorPropertySheetResult> SetExpressionAsync(string expression)
	{
		// Arguments are matched by position: the i-th argument in the expression feeds m_args[i].
		string[] argList = Cognex.InSight.Internal.SolmetorParse.FindAllArgs(expression).ToArray();

		var isUpdated = false;
		for (var i = 0; i < m_args.Length; i++)
		{
			var arg = m_args[i];
			// Arguments linked to others update through UpdateLinkedValues instead of UpdateValue,
			// and any true result marks the sheet as changed.
			if (arg.UpdateLinkedValues != null)
			{
				isUpdated |= await arg.UpdateLinkedValues(argList[i]);
			}
			else
			{
				isUpdated |= await arg.UpdateValue(argList[i], false);
			}
		}

		await m_propertySheetService.SetExpressionAsync(ActualExpression);

		// The acquisition sequence reruns only when at least one argument reports a change, so
		// resubmitting an unchanged expression triggers no acquisition.
		if (isUpdated)
		{
			await m_service.RunSequence(false);
		}

		return await CreateResultAsync();
	}

	/// <summary>
	/// The index and value parameters are ignored; every single or graphic edit is handled by
	/// re-reading the whole expression.
	/// </summary>
	public override Task<SolmetorPropertySheetResult> ChangeValueAsync(string expression, int argIndex, string argValue)
	{
		return SetExpressionAsync(expression);
	}

	public override Task<SolmetorPropertySheetResult> ChangeValuesAsync(string expression, int argIndex, string[] argValue)
	{
		return SetExpressionAsync(expression);
	}

	public override Task<SolmetorPropertySheetResult> ChangeGraphicValueAsync(string expression, int argIndex, string argValue)
	{
		return SetExpressionAsync(expression);
	}

	public override Task<SolmetorPropertySheetResult> ChangeGraphicValuesAsync(string expression, int argIndex, string[] argValue)
	{
		return SetExpressionAsync(expression);
	}

	public override Task<SolmetorCellRange> EmbedArgumentAsync(SolmetorCellLocation location, IUndoPropertyAction embedAction)
	{
		return m_propertySheetService.EmbedArgumentAsync(location, embedAction);
	}

	/// <summary>
	/// Rules are applied in order, and later ones overwrite earlier ones for the same argument: for
	/// example, a fixed-range argument that is also the primary camera is re-enabled when flash
	/// mode is on.
	/// </summary>
	private async Task<SolmetorPropertySheetResult> CreateResultAsync()
	{
		SolmetorRunSingleArg[] args = m_args.Select((IMockedPropertySheetArgument p) => (SolmetorRunSingleArg)p.GetRunArgValue())
			.ToArray();
		List<IMockedPropertySheetArgument> mockedArgs = m_args.ToList();

		int triggerModeIndex = mockedArgs.FindIndex(p => p.Name == Properties.Resources.AcqTriggerModeName);
		if (triggerModeIndex >= 0)
		{
			args[triggerModeIndex].Disabled = true;
		}

		// A long argument whose minimum equals its maximum has one possible value, so it is shown
		// disabled.
		IEnumerable<(IMockedPropertySheetArgument Arg, int Index)> fixedArgs = m_args
			.Select((IMockedPropertySheetArgument arg, int index) => (Arg: arg, Index: index))
			.Where(pair => pair.Arg is LongPropertyBasedMockArgument && pair.Arg.ArgumentDescriptor.Min == pair.Arg.ArgumentDescriptor.Max);
		foreach (var pair in fixedArgs)
		{
			args[pair.Index].Disabled = true;
		}

		EnumPropertyBasedMockArgument flashModeArg = m_args.FirstOrDefault((IMockedPropertySheetArgument p) => p.Name == "IlluminationFlashMode") as EnumPropertyBasedMockArgument;
		if (flashModeArg != null)
		{
			// Flash mode value 0 counts as off; when it is off, the primary camera and extend
			// arguments are disabled and camera exposure is enabled, and when it is any other
			// value the reverse holds.
			bool flashEnabled = flashModeArg.CurrentValue != 0;
			string[] argNames = new string[] { Properties.Resources.AcqPrimaryCameraName, Properties.Resources.AcqExtendArgsName };

			foreach (var argName in argNames)
			{
				int index = mockedArgs.FindIndex(p => p.Name == argName);
				if (index >= 0)
				{
					args[index].Disabled = !flashEnabled;
				}
			}

			int exposureIndex = mockedArgs.FindIndex(p => p.Name == "cameraExposure");
			if (exposureIndex >= 0)
			{
				args[exposureIndex].Disabled = flashEnabled;
			}

			// With at most one enum choice there is nothing to pick, so the flash mode argument
			// itself is disabled.
			bool singleMode = flashModeArg.Property.EnumValues.Count <= 1;
			int flashModeIndex = mockedArgs.FindIndex(p => p.Name == "IlluminationFlashMode");
			if (flashModeIndex >= 0)
			{
				args[flashModeIndex].Disabled = singleMode;
			}
		}

		IEnumerable<(SolmetorCellLocation, IEnumerable<string>)> applyAcqSettingCells = await m_service.FindApplyAcqSettingCells();
		foreach (SolmetorRunSingleArg arg in args)
		{
			// ArgNum can index mockedArgs because CreateArgs numbers only the arguments it keeps,
			// so ArgNum equals the list position.
			arg.Info = ApplyAcqSettings(mockedArgs[arg.ArgNum], applyAcqSettingCells);
		}

		return new SolmetorPropertySheetResult(ConvertToExpression(FakedFunction, args), args);
	}

	private IEnumerable<IMockedPropertySheetArgument> CreateArgs(IEnumerable<UntypedDescribedProperty> properties, IAcqSystemService service)
	{
		int index = 0;
		List<IMockedPropertySheetArgument> args = new List<IMockedPropertySheetArgument>();
		foreach (UntypedDescribedProperty property in properties)
		{
			// Properties of unsupported types yield null and are skipped without consuming an
			// index, keeping argument numbers contiguous from 0.
			IMockedPropertySheetArgument arg = CreateArgument(index, property, service);
			if (arg != null)
			{
				args.Add(arg);
				index++;
			}
		}
		// Links are made after all arguments exist, because they join arguments found by name
		// anywhere in the list.
		LinkPropertyArgs(args);
		return args;
	}

	private void LinkPropertyArgs(List<IMockedPropertySheetArgument> args)
	{
		// Find returns null when a name is absent, and the as cast also gives null for a different
		// argument type; these values are passed to the CreateLink calls unchecked here.
		LongPropertyBasedMockArgument longPropertyBasedMockArgument = args.Find((IMockedPropertySheetArgument x) => x.Name == "startCount") as LongPropertyBasedMockArgument;
		LongPropertyBasedMockArgument longPropertyBasedMockArgument2 = args.Find((IMockedPropertySheetArgument x) => x.Name == "startCount.default") as LongPropertyBasedMockArgument;
		StartCountLinkedProperties.CreateLink(longPropertyBasedMockArgument, longPropertyBasedMockArgument2);
		
		EnumPropertyBasedMockArgument enumPropertyBasedMockArgument = args.Find((IMockedPropertySheetArgument x) => x.Name == "IlluminationFlashMode") as EnumPropertyBasedMockArgument;
		LongPropertyBasedMockArgument longPropertyBasedMockArgument3 = args.Find((IMockedPropertySheetArgument x) => x.Name == "startCount") as LongPropertyBasedMockArgument;
		m_illuminationArgs = IlluminationModeProperties.CreateLink(enumPropertyBasedMockArgument, longPropertyBasedMockArgument3, m_service);

		AutoFocusPropertyBasedMockArgument autoFocusPropertyBasedMockArgument = args.Find((IMockedPropertySheetArgument x) => x.Name == "autoFocus") as AutoFocusPropertyBasedMockArgument;
		DoublePropertyBasedMockArgument doublePropertyBasedMockArgument = args.Find((IMockedPropertySheetArgument x) => x.Name == "focusPosition") as DoublePropertyBasedMockArgument;
		// The focus position is attached only when an autofocus argument exists, and it may itself
		// be null.
		if (autoFocusPropertyBasedMockArgument != null)
		{
			autoFocusPropertyBasedMockArgument.FocusPositionArg = doublePropertyBasedMockArgument;
		}
	}

	private static SolmetorFunction CreateFunction(SolmetorFunction currentFunction, IMockedPropertySheetArgument[] args)
	{
		// The descriptor keeps the current function's category, allows exactly as many arguments
		// as there are mocked arguments, and takes each argument's descriptor in list order.
		return SolmetorFunction.CreateFunction(currentFunction.Category, new FunctionDescriptor
		{
			Name = Properties.Resources.AcqFuncName,
			DisplayName = Properties.Resources.AcqFuncName,
			Help = Properties.Resources.AcqFuncHelp,
			MaxArgs = args.Length,
			Arguments = args.Select((IMockedPropertySheetArgument a) => (FunctionArgumentDescriptor)a.ArgumentDescriptor).ToArray()
		});
	}

	private IMockedPropertySheetArgument CreateArgument(int argNum, UntypedDescribedProperty prop, IAcqSystemService service)
	{
		switch (prop.Type)
		{
		default:
			return null;
		case UntypedDescribedProperty.EditType.Long:
			return new LongPropertyBasedMockArgument(argNum, prop, service);
		case UntypedDescribedProperty.EditType.Double:
		{
			// The final constructor flag is false only for the property named as the trigger
			// interval, and true for every other double property.
			bool flag = true;
			if (prop.Name == Properties.Resources.AcqTriggerIntervalName)
				flag = false;

			return new DoublePropertyBasedMockArgument(argNum, prop, service, flag);
		}
		case UntypedDescribedProperty.EditType.Enum:
			return new EnumPropertyBasedMockArgument(argNum, prop, service);
		case UntypedDescribedProperty.EditType.TriggerMode:
			return new TriggerModePropertyBasedMockArgument(argNum, prop, service);
		case UntypedDescribedProperty.EditType.TriggerInterval:
			return new TriggerIntervalPropertyBasedMockArgument(argNum, prop, service);
		case UntypedDescribedProperty.EditType.BankEnables:
			return new BankEnablesPropertyBasedMockArgument(argNum, prop, service);
		case UntypedDescribedProperty.EditType.FocusRegion:
			return new FocusRegionPropertyBasedMockArgument(argNum, prop, service, this);
		case UntypedDescribedProperty.EditType.AutoFocus:
			return new AutoFocusPropertyBasedMockArgument(argNum, prop, service);
		case UntypedDescribedProperty.EditType.WhiteBalanceRegion:
			return new WhiteBalanceRegionPropertyBasedMockArgument(argNum, prop, service, this);
		case UntypedDescribedProperty.EditType.AutoWhiteBalance:
			return new AutoWhiteBalancePropertyBasedMockArgument(argNum, prop, service);
		}
	}

	/// <summary>
	/// The original expression is reapplied first, and this can rerun the acquisition sequence,
	/// before the wrapped service and the base roll back.
	/// </summary>
	public override async Task RollbackAsync()
	{
		await SetExpressionAsync(m_originalExpression);
		await m_propertySheetService.RollbackAsync();
		await base.RollbackAsync();
	}

	public override async Task CommitAsync(SolmetorCellLocation location, string expression, string undoText = null)
	{
		// The acquisition service receives both the original and new expressions along with the
		// argument objects before the base commit runs.
		await m_service.CommitAsync(location, m_originalExpression, expression, m_args);
		await base.CommitAsync(location, expression, undoText);
	}

	public override async Task<SolmetorPropertySheetResult> GetResultsAsync()
	{
		SolmetorPropertySheetResult result = await m_propertySheetService.GetResultsAsync();

		if (result.Views.Length != 0)
		{
			SolmetorCogView view = result.Views[0];
			SolmetorCogImageLayer imageLayer = null;
			// If a record has several image layers, the last one in the list sets the viewport
			// size.
			foreach (var layer in view.Record.Layers)
			{
				if (layer is SolmetorCogImageLayer image)
				{
					imageLayer = image;
				}
			}

			if (imageLayer != null)
			{
				// The first view's viewport is resized to the image's width and height.
				view.Record.Viewport.Width = imageLayer.Width;
				view.Record.Viewport.Height = imageLayer.Height;
			}
		}

		return result;
	}

	/// <summary>
	/// Returns null when no cell applies this argument's name, so no info is shown for it.
	/// </summary>
	private String ApplyAcqSettings(IMockedPropertySheetArgument a, IEnumerable<(SolmetorCellLocation, IEnumerable<string>)> applyAcqSettingCells)
	{
		var cells = applyAcqSettingCells.Where(m => m.Item2.Contains(a.Name)).Select(m => m.Item1);

		int count = cells.Count();

		if (count > 0)
		{
			StringBuilder stringBuilder = new StringBuilder(String.Format(Cognex.Designer.InSight.IDE.Properties.Resources.ApplyAcqSettingsOverrideMessage, a.ArgumentDescriptor.DisplayName));

			String separator = CognexAcqEmbeddedParser.separator;

			stringBuilder.Append(separator);
			// At most five cell locations are listed; for example, seven matching cells give the
			// message, five locations joined by the separator, then "...".
			stringBuilder.Append(cells.Take(5).JoinToString(separator));

			if (count > 5)
				stringBuilder.Append("...");

			return stringBuilder.ToString();
		}

		return null;
	}
}
