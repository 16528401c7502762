/*
 * Fetches resources by reference through a wrapped stream service and turns them into 3D image
 * geometry, bitmaps, arrays of six doubles, or raw payload bytes. Geometry is built by
 * ImageGeometry3DSerializer from a BinaryReader over the fetched stream. The async geometry path
 * keeps one task per reference in a static cache, so every instance shares it, and a static
 * semaphore serialises the cache lookup and insertion. The other methods do not touch the cache,
 * and each reads its stream to the end or to a fixed length before disposing it.
 */
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.ViewControls;
using Cognex.InSight3D.Acquistion;
using Cognex.InSight3D.Geometry;
using Cognex.ThreeD.Geometry;
using Cognex.ThreeD.Geometry.Serialization;
using System;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.InSight3D.Services
{
    public class ThreedGeometryService : CognexRemoteServiceBase<IImageGeometry3D>
    {
        /// <summary>
        /// Every fetch in this class goes through this service, whose streams this class disposes
        /// after reading.
        /// </summary>
        private CognexRemoteServiceBase<Stream> _baseService;

        /// <summary>
        /// Holds tasks rather than results, so callers that arrive while a download is still
        /// running await the same task instead of starting another.
        /// </summary>
        private static readonly DownloadCache<Task<IImageGeometry3D>> Cache;
        private static SemaphoreSlim _semaphore;

        static ThreedGeometryService()
        {
            _semaphore = new SemaphoreSlim(1);
            Cache = new DownloadCache<Task<IImageGeometry3D>>(10);
        }

        public ThreedGeometryService(CognexRemoteServiceBase<Stream> baseService)
        {
            _baseService = baseService;
        }

        /// <summary>
        /// Failures are written to the console and rethrown unchanged.
        /// </summary>
        public override IImageGeometry3D Get(string reference)
        {
            try
            {
                using (var stream = _baseService.Get(reference))
                using (BinaryReader binaryReader = new BinaryReader(stream))
                {
                    return (IImageGeometry3D)ImageGeometry3DSerializer.Deserialize((BinaryReader)binaryReader);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw;
            }
        }

        public override async Task<IImageGeometry3D> GetAsync(string reference)
        {
            // The lock covers only the lookup and insertion, so two callers can never both miss
            // and start separate downloads, yet a slow download does not block callers asking for
            // other references.
            await _semaphore.WaitAsync();
            try
            {
                if (!Cache.TryGet(reference, out Task<IImageGeometry3D> t))
                {
                    t = Task.Run(async () =>
                    {
                        IImageGeometry3D imageGeometry3D = null;

                        try
                        {
                             using (var stream = await _baseService.GetAsync(reference))
                             using (BinaryReader binaryReader = new BinaryReader(stream))
                             {
                                 imageGeometry3D = (IImageGeometry3D)ImageGeometry3DSerializer.Deserialize((BinaryReader)binaryReader);
                             }
                        }
                        catch (Exception ex)
                        {
                            // Errors are swallowed here, so the task yields null and that null
                            // result is what the cache keeps for this reference for as long as the
                            // entry stays.
                            Console.WriteLine(ex.Message);
                        }

                        return imageGeometry3D;
                    });
                    Cache.Add(reference, t);
                }
            }
            finally
            {
                _semaphore.Release();
            }

            // Awaited outside the lock so waiting on the download does not hold the semaphore.
            return await t;
        }

        public async Task<Bitmap> GetBitmapImageAsync(string reference, CancellationToken token,
            IProgress<double> progress)
        {
            Bitmap image = null;

            // This check is outside the try, so only cancellation before the fetch throws; any
            // later failure, including cancellation, returns null.
            token.ThrowIfCancellationRequested();

            try
            {
                using var stream = await _baseService.GetAsync(reference).ConfigureAwait(false);

                // Only a ProgressReportingStream can report download progress; other streams give
                // just the initial 0 report.
                if (stream is ProgressReportingStream readstream)
                {
                    readstream.Progress = progress;
                }

                var ms = new MemoryStream();

                progress?.Report(0);

                await stream.CopyToAsync(ms, 81920, token);
                token.ThrowIfCancellationRequested();

                // Rewinds the copy so Bitmap reads from the first byte rather than from the end.
                ms.Seek(0, SeekOrigin.Begin);
                image = new Bitmap(ms);
            }
            catch (Exception)
            {
                image = null;
            }

            return image;
        }

        /// <summary>
        /// Reads exactly 48 bytes and converts them, in the platform's byte order, into six
        /// doubles, so bytes 8 to 15 become element 1; a stream shorter than 48 bytes throws
        /// EndOfStreamException.
        /// </summary>
        public async Task<double[]> GetTransformationAsync(string reference, CancellationToken token)
        {
            var array = new double[0];
            using (var stream = await _baseService.GetAsync(reference).ConfigureAwait(false))
            {
                var data = new byte[48];

                token.ThrowIfCancellationRequested();

                var offset = 0;
                while (offset < data.Length)
                {
                    // A single read may return fewer bytes than asked, so the loop keeps reading
                    // until the buffer is full.
                    var readCount = await stream.ReadAsync(data, offset, data.Length - offset, token);
                    if (readCount == 0)
                    {
                        throw new EndOfStreamException($"Expected {data.Length} bytes but received {offset}.");
                    }
                    offset += readCount;
                }

                Array.Resize(ref array, data.Length / 8);

                int i = 0;
                while (i < data.Length)
                {
                    var value = BitConverter.ToDouble(data, i);
                    array[i / 8] = value;
                    i += 8;
                }
            }

            return array;
        }

        public async Task<byte[]> GetBytesWithProgress(string reference, CancellationToken token,
            IProgress<double> progress)
        {
            byte[] buffer;

            token.ThrowIfCancellationRequested();

            // The 20-byte header ends with a 4-byte payload length, which is read at offset 16.
            var headerSize = 20;

            using (var stream = await _baseService.GetAsync(reference).ConfigureAwait(false))
            {
                progress?.Report(0);

                var header = new byte[headerSize];
                var remaining = headerSize;

                while (remaining > 0)
                {
                    token.ThrowIfCancellationRequested();
                    var read = await stream.ReadAsync(header, headerSize - remaining, remaining, token);
                    if (read == 0)
                    {
                        throw new EndOfStreamException($"Expected {headerSize} header bytes but received {headerSize - remaining}.");
                    }
                    remaining -= read;
                }

                var total = BitConverter.ToInt32(header, headerSize - 4);
                if (total < 0)
                {
                    throw new InvalidDataException($"Invalid payload size {total}.");
                }

                long pos = 0;
                var chunkSize = 32768;
                var reading = true;
                double previousPercent = 0;

                // the buffer grows with the data actually received, up to the announced size
                buffer = new byte[Math.Min(total, chunkSize)];

                while (reading)
                {
                    token.ThrowIfCancellationRequested();

                    // Shrinks the request to what is left; with total 50000, the second read asks
                    // for 17232. Once pos reaches total the request is 0, the read returns 0, and
                    // the loop ends.
                    chunkSize = (int)Math.Min(chunkSize, total - pos);
                    if (pos + chunkSize > buffer.Length)
                    {
                        // Doubles the buffer but caps it at total; with total 100000 it grows from
                        // 32768 to 65536 to 100000, so the returned array is exactly total bytes
                        // long.
                        var newSize = Math.Min(total, Math.Max(pos + chunkSize, (long)buffer.Length * 2));
                        Array.Resize(ref buffer, (int)newSize);
                    }

                    var count = await stream.ReadAsync(buffer, (int)pos, chunkSize, token);

                    // A total of 0 ends here on the first pass, and percent is never computed.
                    if (count == 0)
                    {
                        reading = false;
                        continue;
                    }

                    pos += count;
                    var percent = pos * 1.0 / (total * 1.0) * 100;

                    // report when change greater than 10% or 100% reached
                    if (progress != null && (percent - previousPercent > 10 || percent == 100))
                    {
                        previousPercent = percent;
                        progress.Report(percent);
                    }
                }

                // An early end of stream leaves pos short of total, which is treated as an error
                // instead of returning a partly filled buffer.
                if (pos < total)
                {
                    throw new EndOfStreamException($"Expected {total} bytes but received {pos}.");
                }
            }

            return buffer;
        }
    }
}
