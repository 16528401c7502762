/*
 * Checks components that refer to other components by name, and is exported as an ISystemSearcher.
 * For each non-empty reference, it resolves the name through the injected register. It reports an
 * error when the resolved object's runtime type is not a subtype of the declared type. It reports
 * the component as nonexistent when any step of that check throws. It contributes nothing to tag
 * search.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Text.RegularExpressions;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.Internal.Search
{
	[Export(typeof (ISystemSearcher))]
	internal class ReferenceSearcher : SystemSearcher<IApplicationComponent>
	{
		/// <summary>
		/// Supplied through the importing constructor and used only to resolve referenced names to
		/// components.
		/// </summary>
		private readonly IRegister register;

		[ImportingConstructor]
		public ReferenceSearcher(IRegister register)
		{
			this.register = register;
		}

		public override ErrorInformation[] FindErrors(IApplicationComponent component)
		{
			if (!(component is IReferencingComponent referencingComponent))
				return new ErrorInformation[0];
			List<ErrorInformation> errorInformationList = new List<ErrorInformation>();
			foreach (ReferencedComponent reference in referencingComponent.References)
			{
				// References with a null or empty name are skipped, so unassigned references
				// produce no error.
				if (!string.IsNullOrEmpty(reference.ReferencedItem))
				{
					try
					{
						// If GetComponent returns null, GetType throws, and the catch then reports
						// the component as nonexistent.
						if (!TypeHelper.IsSubType(this.register.GetComponent(reference.ReferencedItem).GetType(), reference.ReferencedType))
							errorInformationList.Add(new ErrorInformation(Cognex.Designer.IDE.Properties.Resources.ErrorIdReferenceError, string.Format(Resources.ReferencedComponent0IsNotOfTheCorrectType1, (object) reference.ReferencedItem, (object) reference.ReferencedType.FullName), component.Handle.Name, true));
					}
					catch (Exception)
					{
						// Any exception, including one from IsSubType, is reported as a missing
						// component.
						errorInformationList.Add(new ErrorInformation(Cognex.Designer.IDE.Properties.Resources.ErrorIdReferenceError, string.Format(Resources.ReferencedComponent0DoesNotExist, (object) reference.ReferencedItem), component.Handle.Name, true));
					}
				}
			}
			return errorInformationList.ToArray();
		}

		public override TagSearchReference[] FindWithFilter(
		  IApplicationComponent component,
		  Regex filter)
		{
			// Component references are not tag references, so tag searches always get an empty
			// result here.
			return new TagSearchReference[0];
		}
	}
}
