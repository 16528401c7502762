using System.Collections.Generic;
using System.IO;
using Cognex.InSight.Job.Common;
using Cognex.InSight.Job.Common.EasyView;

namespace Cognex.InSight.Job.Ise
{
    /// <summary>
    /// A job of this format holds exactly one sheet; the interface view wraps it in a one-element
    /// array on every access.
    /// </summary>
    public class IseJob : IJob<IseCell>
    {
        /// <summary>
        /// Builds a new array each call, so replacing Sheet is reflected immediately.
        /// </summary>
        IReadOnlyCollection<IReadOnlySheet<IseCell>> IReadOnlyJob<IseCell>.Sheets => new[] { Sheet };
        public IseSheet Sheet { get; set; }

        /// <summary>
        /// The name of the job.
        /// 
        /// Note: This is only valid if the job was frozen!
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The internal integer job version.
        /// 
        /// Note: This is only set when a VERSION line is present.
        /// </summary>
        public int JobVersion { get; set; }

        /// <summary>
        /// The camera firmware version. Only set when the job was frozen.
        ///
        /// Note: This is only set when a VERSION line is present.
        /// </summary>
        public string CameraFirmwareVersion { get; set; }

        /// <summary>
        /// The camera model name. Only set when the job was frozen.
        ///
        /// Note: This is only set when a VERSION line is present.
        /// </summary>
        public string CameraModel { get; set; }

        /// <summary>
        /// Stays null unless the job tags carry a view whose Editor attribute starts with
        /// "EasyViewEditor".
        /// </summary>
        public EasyViewTable EasyViewTable { get; set; }

        /// <summary>
        /// A list of the lines that could not be recognized during parsing.
        /// </summary>
        public List<string> ExtraLines { get; set; }

        /// <summary>
        /// Null when no SetOverallPassFail line is present or its address row is 65535.
        /// </summary>
        public IsePassFailSettings PassFailSettings { get; set; }

        /// <summary>
        /// Sheet and ExtraLines start non-null so the reader can add to them without checks.
        /// </summary>
        public IseJob()
        {
            Sheet = new IseSheet();
            ExtraLines = new List<string>();
        }

        /// <summary>
        /// The file is closed when Read returns or throws.
        /// </summary>
        public static IseJob Read(string filename)
        {
            using (var fs = File.OpenRead(filename))
                return Read(fs);
        }

        /// <summary>
        /// Each call uses a fresh reader, so concurrent reads share no parse state.
        /// </summary>
        public static IseJob Read(Stream stream)
        {
            var jr = new IseJobReader();
            return jr.Read(stream);
        }
    }
}
