/*
 * Assembles a bead path's vertices from one or more received chunks. The constructor reads the
 * header, sizes the vertex array from TotalPointCount and reads the first chunk; each later Read
 * must present an equal header before it fills another range. A chunk is a start index and a
 * count, followed by that many fixed-size points. When received-message tracing is enabled, a
 * trace block stays open across the chunks and is disposed once Complete turns true or
 * construction fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.InSight.Internal;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.InSight.Graphic.Internal
{
    class SolmetorGraphicBeadPathTransfer
    {
        private readonly SolmetorGraphicBeadPathHeader mHeader;
        private readonly SolmetorGraphicBeadPath.Vertex[] mVertices;

        /// <summary>
        /// Kept only while tracing is enabled and the path is incomplete; it is set to null after
        /// disposal so it is disposed at most once.
        /// </summary>
        private IDisposable mTraceBlock;

        public SolmetorGraphicBeadPathTransfer(IspReader reader, IspMsgType msgType)
        {
            if (Cognex.Telvaren.Diagnostics.TelvarenTrace.Comm.Isp.Received.Enabled)
            {
                mTraceBlock = Cognex.Telvaren.Diagnostics.TelvarenTrace.Comm.Isp.Received.TraceBlock("SolmetorGraphicBeadPathTransfer");
            }
            try
            {
                mHeader = new SolmetorGraphicBeadPathHeader(reader, msgType);
                // Negative counts are rejected before allocation; zero gives an empty array, so
                // Complete is already true after the first chunk.
                if (mHeader.TotalPointCount < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                mVertices = new SolmetorGraphicBeadPath.Vertex[mHeader.TotalPointCount];
                ReadVertices(reader);
            }
            catch
            {
                if (mTraceBlock != null)
                {
                    mTraceBlock.Dispose();
                    mTraceBlock = null;
                }
                throw;
            }
        }

        public void Read(IspReader reader, IspMsgType msgType)
        {
            var header = new SolmetorGraphicBeadPathHeader(reader, msgType);
            // Equality requires the same runtime type, equal base fields, flags, count and point
            // size, and a scan width within 0.001, so a mismatching chunk is refused before any
            // vertex is read.
            if (!mHeader.Equals(header))
            {
                throw new InvalidOperationException();
            }
            ReadVertices(reader);
        }

        public SolmetorGraphicBeadPathHeader Header { get { return mHeader; } }
        public IEnumerable<SolmetorGraphicBeadPath.Vertex> Vertices { get { return mVertices; } }

        public bool Complete { get { return Vertices.All(v => v != null); } }

        private void ReadVertices(IspReader reader)
        {
            var first = reader.ReadInt32();
            var count = reader.ReadInt32();
            TelvarenTrace.Comm.Isp.Received.TraceMessage("SolmetorGraphicBeadPathTransfer: first={0}", first);
            TelvarenTrace.Comm.Isp.Received.TraceMessage("SolmetorGraphicBeadPathTransfer: count={0}", count);
            TelvarenTrace.Comm.Isp.Received.TraceMessage("SolmetorGraphicBeadPathTransfer: total={0}", mVertices.Length);
            // Comparing with Length - count avoids overflowing first + count. Example: total 10,
            // first 8, count 3 gives 8 > 7 and throws; first 7 fits exactly.
            if (first < 0 || count < 0 || first > mVertices.Length - count)
            {
                throw new ArgumentOutOfRangeException();
            }
            if (mHeader.PointSize < 8)
            {
                throw new ArgumentException();
            }
            for (var i = first; i < first + count; ++i)
            {
                var flags = SolmetorGraphicBeadPath.CaliperInspectionFlags.None;
                var x = reader.ReadSingle();
                var y = reader.ReadSingle();
                // Flags are read only when the point size is at least 12; for size 8 they stay
                // None.
                if (mHeader.PointSize >= 12)
                {
                    var flagValue = reader.ReadSingle();
                    flags = RemoveIncompatibleFlags((SolmetorGraphicBeadPath.CaliperInspectionFlags)flagValue);
                }
                // Sizes above 12 carry trailing bytes that are skipped so the next point starts in
                // the right place; a size of 16 skips 4 bytes.
                if (mHeader.PointSize > 12)
                {
                    reader.ReadBytes(mHeader.PointSize - 12);
                }
                mVertices[i] = new SolmetorGraphicBeadPath.Vertex(new SolmetorImageLocation(x, y), flags);
            }
            if ((mTraceBlock != null) && Complete)
            {
                mTraceBlock.Dispose();
                mTraceBlock = null;
            }
        }

        /// <summary>
        /// When Ignore is set together with any FillEither bit, FillEdge1 and FillEdge2 are cleared
        /// and Ignore is kept; other combinations pass through unchanged.
        /// </summary>
        private static SolmetorGraphicBeadPath.CaliperInspectionFlags RemoveIncompatibleFlags(SolmetorGraphicBeadPath.CaliperInspectionFlags flags)
        {
            var r = flags;
            var ignoreOn = (flags & SolmetorGraphicBeadPath.CaliperInspectionFlags.Ignore) != 0;
            var fillEitherOn = (flags & SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEither) != 0;
            if (ignoreOn && fillEitherOn)
            {
                r = flags & ~(SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEdge1 | SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEdge2);
            }
            return r;
        }
    }
}
