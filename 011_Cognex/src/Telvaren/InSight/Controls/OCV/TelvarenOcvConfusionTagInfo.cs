/*
 * Holds one confusion pair: two characters, an integer confusion score and a string tag. The
 * constructor sets all four values once, and read-only properties expose them, so an instance
 * never changes after it is built.
 */
using System.Drawing.Drawing2D;

using Cognex.Telvaren;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Imaging;

using Cognex.InSight;
using Cognex.InSight.Internal;
using DialogResult = Cognex.Telvaren.UserInterface.TelvarenDialogResult;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
	/// <summary>
	/// The class is used to store confusion pair information.
	/// </summary>
	internal class TelvarenOcvConfusionTagInfo
	{
		private readonly char _firstCharacter;
		private readonly char _secondCharacter;
		private readonly int _confusionScore;
		private readonly string _tag;

		public char FirstCharacter { get { return _firstCharacter; } }

		public char SecondCharacter { get { return _secondCharacter; } }

		public int ConfusionScore { get { return _confusionScore; } }

		public string Tag { get { return _tag; } }

		/// <summary>
		/// Stores the arguments exactly as given, with no checks, so a null tag or any score value
		/// is kept unchanged.
		/// </summary>
		public TelvarenOcvConfusionTagInfo(char firstChar, char secondChar, int confusionScore, string tag)
		{
			_firstCharacter = firstChar;
			_secondCharacter = secondChar;
			_confusionScore = confusionScore;
			_tag = tag;
		}
	}
}
