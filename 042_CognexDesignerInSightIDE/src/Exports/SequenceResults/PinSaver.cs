/*
 * Captures the input and output pin values of a sequence's latest execution results, keeps them in
 * a list, and can write them back to the device later over the remote connection. Save first
 * rebuilds the pin list and then collects the distinct Ref URLs among those values, posting a
 * refImage command for each. Dispose posts the matching unrefImage commands for the URLs gathered
 * by the last Save. Restore posts one write per saved pin, waiting on each in turn.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Remote;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.InSight.IDE.Exports.SequenceResults
{
    /// <summary>
    ///     Copy all values pinned in a sequence from Device to the Projects.
    /// </summary>
    internal class PinSaver
    {
        private readonly Sequence m_sequence;
        private readonly ISequenceResultsProvider m_ResultProvider;
        private readonly IRemoteConnection m_Connection;

        /// <summary>
        /// Saved pins; replaced on each Save and read by Restore and by the partial-run carry-over
        /// in SaveSequence.
        /// </summary>
        private readonly List<PinData> m_Data = new List<PinData>();
        /// <summary>
        /// Distinct Ref URLs referenced by the last Save; Dispose unreferences exactly this list.
        /// </summary>
        private readonly List<string> m_Refs = new List<string>();

        public PinSaver(Sequence sequence, ISequenceResultsProvider resultProvider, IRemoteConnection connection)
        {
            m_Connection = connection;
            m_sequence = sequence;
            m_ResultProvider = resultProvider;
        }

        /// <summary>
        ///     Save all the current pin values.
        /// </summary>
        public void Save()
        {
            SaveSequence();
            SaveRefs();
        }

        /// <summary>
        ///     Restore all the current pin values.
        /// </summary>
        public void Restore()
        {
            if (m_Data == null)
            {
                return;
            }

            foreach (var pinData in m_Data)
            {
                // Each post is awaited before the next, so writes reach the device one at a time
                // in list order.
                m_Connection.Post($"{pinData.TaskName}.Value._Write",
                    pinData.BlockName, pinData.PinName, pinData.IsInputPin,
                    pinData.PinResult).Wait();
            }
        }

        /// <summary>
        ///     Unrefernce the saved references.
        /// </summary>
        public void Dispose()
        {
            m_Refs?.ForEach(UnRef);
        }

        private void SaveSequence()
        {
            var pinData = new List<PinData>();
            var results = (SequenceExecutionResults)m_ResultProvider.Results;

            foreach (var block in m_sequence.Blocks)
            {
                // Blocks are matched to result children by short name, and the first match wins.
                var blockResults = results?.Children?.FirstOrDefault(b => b.BlockName == block.Handle.ShortName);

                if (blockResults != null)
                {
                    foreach (var pin in block.Inputs)
                    {
                        // When no result has this pin's name, FirstOrDefault yields a default
                        // pair, so the pin is saved with that default value.
                        var pinResult = blockResults.InputPinResults.FirstOrDefault(p => p.Key == pin.Value.Name);
                        pinData.Add(new PinData(block, pin, pinResult.Value));
                    }

                    foreach (var pin in block.Outputs)
                    {
                        var pinResult = blockResults.OutputPinResults.FirstOrDefault(p => p.Key == pin.Value.Name);

                        object value = pinResult.Value;

                        pinData.Add(new PinData(block, pin, value));
                    }
                }
                else
                {
                    // On a partial run, a block with no results keeps the pins saved last time for
                    // the same task and block; on a full run its pins are dropped.
                    if (results != null && results.PartialRun)
                    {
                        pinData.AddRange(m_Data.Where(p => p.TaskName == block.Parent.Handle.Name && p.BlockName == block.Handle.ShortName));
                    }
                }
            }

            // The old list is cleared only after the new one is built, because the partial-run
            // branch reads it.
            m_Data.Clear();
            m_Data.AddRange(pinData);
        }

        private void SaveRefs()
        {
            CollectRefs();
            RefAll();
        }

        private void CollectRefs()
        {
            var data = m_Data.Select(d => d.PinResult?.Value);

            m_Refs.Clear();

            foreach (var datum in data)
            {
                // Values that are not Ref, or whose URL is null, are skipped, and a repeated URL
                // is added once so it is referenced once.
                var value = (datum as Ref)?.Url;

                // Be sure it was a ref.
                if (value == null || m_Refs.Contains(value))
                {
                    continue;
                }

                m_Refs.Add(value);
            }
        }

        private void RefAll()
        {
            m_Refs.ForEach(m_Refs_ForEach);
        }

        private void m_Refs_ForEach(string obj)
        {
            Ref(obj, true);
        }

        private void UnRef(string obj)
        {
            Ref(obj, false);
        }

        private void Ref(string image, bool reference)
        {
            string[] refParams = null;

            // The second path segment is taken as the camera name, e.g. "/cam1/img" splits into
            // "", "cam1", "img"; a URL without '/' posts nothing.
            refParams = image?.Split('/');

            if (refParams?.Length > 1)
            {
                var cameraName = refParams[1];

                var action = reference ? "refImage" : "unrefImage";

                // For camera "cam1" this gives cameraList['cam1']:refImage or
                // cameraList['cam1']:unrefImage.
                var command = string.Format("cameraList['{0}']:{1}", cameraName, action);

                m_Connection.Post(command, image, "PinSaver").Wait();
            }
        }
    }
}
