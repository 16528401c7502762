/*
 * Declares a base benchmark contract with two strings, setup, options and XML output, plus two
 * extensions: one adds a scale value and a single Run call, the other a Start/Stop pair.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace Cognex.Telvaren.Diagnostics
{
    public interface ITelvarenBenchmark : IDisposable
    {
        string DisplayName { get; }
        string Description { get; }
        void Setup();
        void ShowOptions();
        /// <summary>
        /// Nothing is returned, so any details reach the caller only through the writer it passes
        /// in.
        /// </summary>
        void GetInfo(XmlWriter writer); 
    } //End Interface
    
    public interface ITelvarenTimedBenchmark : ITelvarenBenchmark, IDisposable
    {
        double TimeScale { get; } 
        void Run();
    } //End Interface
    
    public interface ITelvarenPerformanceBenchmark : ITelvarenBenchmark, IDisposable
    {
        void Start();
        void Stop();
    } //End Interface
}
