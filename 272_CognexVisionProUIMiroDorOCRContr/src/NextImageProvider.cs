/*
 * Chooses which unlabeled training image to suggest next for labeling. SuggestNextImage removes
 * the items already offered in the current round, then GetBestTrainData scans what remains. For
 * each candidate it counts characters per class in the OCR result and compares those counts with
 * the counts of every assignment already in the operator's training database. IsFirstBetter ranks
 * the candidates. The winner is stored in _skipped, so repeated calls offer different images until
 * all have been shown, and then the round starts over.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls;

using MivaNix.ELCore;
using MivaNix.ELCore.Implementation;
using MivaNix.MiroDor;
using MivaNix.MiroDor.Implementation;

internal class NextImageProvider
{
    /// <summary>
    /// Only the training database is read from the operator, so the second constructor accepts any
    /// source of one.
    /// </summary>
    public interface IOCROperator
    {
        TrainDataDatabase TrainingDatabase { get; }
    }

    private class OCROperatorAdapter : IOCROperator
    {
        private readonly OCROperator _operator;

        public OCROperatorAdapter(OCROperator @operator)
        {
            _operator = @operator;
        }

        /// <summary>
        /// A null operator yields a null database, and candidates are then ranked against an empty
        /// trained set.
        /// </summary>
        public TrainDataDatabase TrainingDatabase => _operator?.TrainingDatabase;
    }

    private readonly IOCROperator _operator;
    private readonly UnlabeledResults _unlabeledResults;
    /// <summary>
    /// Items already suggested in the current round; Except removes them using
    /// UnlabeledResultItem's own equality.
    /// </summary>
    private readonly List<UnlabeledResultItem> _skipped = new();

    public NextImageProvider(OCROperator @operator, UnlabeledResults unlabeledResults)
        : this(new OCROperatorAdapter(@operator), unlabeledResults)
    {
    }

    public NextImageProvider(IOCROperator @operator, UnlabeledResults unlabeledResults)
    {
        _operator = @operator;
        _unlabeledResults = unlabeledResults;
    }

    public TrainData SuggestNextImage()
    {
        var suggestable = _unlabeledResults.TrainingData.Except(_skipped).ToArray();
        // When every item has been offered, the round restarts with all training data available
        // again.
        if (!suggestable.Any())
        {
            _skipped.Clear();
            suggestable = _unlabeledResults.TrainingData.ToArray();
        }

        var suggestion = GetBestTrainData(suggestable, _operator?.TrainingDatabase?.TrainingData);
        if (suggestion != null)
        {
            // Remembering the suggestion makes the next call pick a different item.
            _skipped.Add(suggestion);
        }

        // Null when there is no unlabeled training data at all.
        return suggestion?.TrainData;
    }

    private UnlabeledResultItem GetBestTrainData(IEnumerable<UnlabeledResultItem> suggestable, ReadOnlyCollectionOfTrainDataPtr trainingData)
    {
        UnlabeledResultItem result = null;
        Dictionary<string, int> characters = null;
        var trainedCharacters = Convert(trainingData);
        foreach (var suggestion in suggestable)
        {
            var currentCharacters = Convert(suggestion.Results);
            // The result == null check keeps IsFirstBetter from being called with null characters
            // on the first item. Because IsFirstBetter uses strict comparisons, a tie keeps the
            // earlier candidate.
            if (result == null || IsFirstBetter(currentCharacters, characters, trainedCharacters))
            {
                result = suggestion;
                characters = currentCharacters;
            }
        }

        return result;
    }

    /// <summary>
    /// Sums the per-class counts of all training data into one dictionary by folding each item's
    /// counts in through Join.
    /// </summary>
    private static Dictionary<string, int> Convert(ReadOnlyCollectionOfTrainDataPtr trainingData) =>
        trainingData == null
            ? new Dictionary<string, int>()
            : trainingData.Aggregate(new Dictionary<string, int>(), (current, data) => Join(current, Convert(data)));

    private static Dictionary<string, int> Convert(TrainData data)
    {
        var result = new Dictionary<string, int>();
        // Missing data or assignments count as no characters, giving an empty dictionary.
        if (data?.Assignments == null)
        {
            return result;
        }

        foreach (var assignment in data.Assignments)
        {
            // An assignment without a class is not counted.
            var asm = assignment?.ClassItem?.Class;
            if (asm == null)
            {
                continue;
            }

            if (!result.ContainsKey(asm))
            {
                result[asm] = 0;
            }

            result[asm]++;
        }

        return result;
    }

    private static Dictionary<string, int> Convert(OCRResult resultData)
    {
        var result = new Dictionary<string, int>();
        if (resultData?.CharacterResults == null)
        {
            return result;
        }

        foreach (var characterResult in resultData.CharacterResults)
        {
            // Only the top-ranked class score (index 0) of each recognized character is counted.
            var c = characterResult?.ClassScores?[0]?.ClassItem?.Class;
            if (c == null)
            {
                continue;
            }

            if (!result.ContainsKey(c))
            {
                result[c] = 0;
            }

            result[c]++;
        }

        return result;
    }

    private static Dictionary<string, int> Join(Dictionary<string, int> lhs, Dictionary<string, int> rhs)
    {
        // Merges two count maps and sums the values of shared keys, e.g. {A:1,B:2} and {B:3} give
        // {A:1,B:5}.
        return new[] { lhs, rhs }
            .SelectMany(d => d)
            .GroupBy(kvp => kvp.Key)
            .ToDictionary(p => p.Key, grp => grp.Sum(x => x.Value));
    }

    /// <summary>
    /// Ranks candidates on three criteria in turn. First, more classes absent from training wins.
    /// Next, the larger highest per-class surplus over the trained counts wins. Last, the larger
    /// total surplus wins.
    /// </summary>
    private static bool IsFirstBetter(Dictionary<string, int> firstClassItems, Dictionary<string, int> secondClassItems, Dictionary<string, int> trainedClassItems)
    {
        var firstDelta = SubtractByCharacter(firstClassItems, trainedClassItems);
        var secondDelta = SubtractByCharacter(secondClassItems, trainedClassItems);
        if (firstDelta.Count != secondDelta.Count)
        {
            return firstDelta.Count > secondDelta.Count;
        }

        // With first {A:3,B:1} and trained {A:1,C:4}, the delta is {A:2,B:1,C:-4}, giving a
        // highest value of 2 and a sum of -1.
        var firstCountDelta  = SubtractByCount(firstClassItems, trainedClassItems);
        var secondCountDelta = SubtractByCount(secondClassItems, trainedClassItems);

        var firstCh = GetHighestCountCharacter(firstCountDelta);
        var secondCh = GetHighestCountCharacter(secondCountDelta);
        if (firstCh != secondCh)
        {
            return firstCh > secondCh;
        }

        // Both sums subtract the same trained total, so this step compares the candidates' total
        // character counts.
        var firstCt = GetCharacterCount(firstCountDelta);
        var secondCt = GetCharacterCount(secondCountDelta);
        return firstCt > secondCt;
    }

    private static int GetCharacterCount(Dictionary<string, int> coll)
    {
        if (!coll.Any())
        {
            return 0;
        }

        return coll.Sum(kvp1 => kvp1.Value);
    }

    private static int GetHighestCountCharacter(Dictionary<string, int> coll)
    {
        if (!coll.Any())
        {
            return 0;
        }

        return coll.Max(i => i.Value);
    }

    private static Dictionary<string, int> SubtractByCount(Dictionary<string, int> lhs, Dictionary<string, int> rhs)
    {
        var result = new Dictionary<string, int>(lhs);
        foreach (var pair in rhs)
        {
            if (!result.ContainsKey(pair.Key))
            {
                // Classes that are trained but absent from the candidate enter as negative counts.
                result[pair.Key] = -pair.Value;
            }
            else
            {
                result[pair.Key] -= pair.Value;
            }
        }

        return result;
    }

    private static readonly KeyComparer __keyComparer = new();

    private static Dictionary<string, int> SubtractByCharacter(Dictionary<string, int> lhs, Dictionary<string, int> rhs)
    {
        // Keeps the lhs entries whose key is not in rhs, e.g. {A:3,B:1} and {A:1,C:4} give {B:1}.
        return lhs.Except(rhs, __keyComparer).ToDictionary(pair => pair.Key, pair => pair.Value);
    }

    private class KeyComparer : IEqualityComparer<KeyValuePair<string, int>>
    {
        /// <summary>
        /// Equality looks only at the key, so counts never affect which classes count as new.
        /// </summary>
        public bool Equals(KeyValuePair<string, int> x, KeyValuePair<string, int> y) => x.Key == y.Key;

        public int GetHashCode(KeyValuePair<string, int> obj) => obj.Key.GetHashCode();
    }
}
