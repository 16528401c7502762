/*
 * Keeps a start argument and a count argument linked so that their sum stays within the count
 * argument's descriptor maximum. The constructor installs a callback on each property that sends
 * its edits to UpdateLinkedProperty. When an edit would push the sum over the maximum, the other
 * property is lowered first. A flag can then make the next callback return false without doing
 * anything.
 */
using System.Threading.Tasks;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
	internal class StartCountLinkedProperties
	{
		public static StartCountLinkedProperties CreateLink(LongPropertyBasedMockArgument startProperty, LongPropertyBasedMockArgument countProperty)
		{
			// Either argument being null yields null rather than a link, so callers must check the
			// result.
			if (startProperty == null || countProperty == null)
			{
				return null;
			}
			return new StartCountLinkedProperties(startProperty, countProperty);
		}

		private StartCountLinkedProperties(LongPropertyBasedMockArgument startProperty, LongPropertyBasedMockArgument countProperty)
		{
			this.startProperty = startProperty;
			this.countProperty = countProperty;
			this.startProperty.UpdateLinkedValues = (string a) => this.UpdateLinkedProperty(this.startProperty, this.countProperty, a);
			this.countProperty.UpdateLinkedValues = (string a) => this.UpdateLinkedProperty(this.countProperty, this.startProperty, a);
		}

		private async Task<bool> UpdateLinkedProperty(LongPropertyBasedMockArgument updatedProperty, LongPropertyBasedMockArgument linkedProperty, string newExpression)
		{
			if (this.ignoreNextUpdate)
			{
				this.ignoreNextUpdate = false;
				return false;
			}
			long num;
			if (!updatedProperty.TryParseProperty(newExpression, out num))
			{
				return false;
			}
			// Parsing with the edited property's own parser, then skipping unchanged values, keeps
			// no-op edits from touching the partner.
			if (num == updatedProperty.CurrentValue)
			{
				return false;
			}
			double max = this.countProperty.ArgumentDescriptor.Max;
			if (num + linkedProperty.CurrentValue > max)
			{
				// Example: with a maximum of 100, count 60 and a new start of 50, the sum is 110,
				// so count becomes "50" before start is set.
				await linkedProperty.UpdateValue(string.Format("{0}", max - num), false);
				this.ignoreNextUpdate = updatedProperty.ArgumentIndex < linkedProperty.ArgumentIndex;
			}
			return await updatedProperty.UpdateValue(newExpression, false);
		}

		private readonly LongPropertyBasedMockArgument startProperty;

		private readonly LongPropertyBasedMockArgument countProperty;

		private bool ignoreNextUpdate;
	}
}
