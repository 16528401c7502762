using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Cognex.Telvaren.Implementation;

namespace Cognex.Telvaren.Diagnostics
{
   /// <summary>
   ///   The <c>PerformanceCounterState</c> class maintains the state for any custom
   ///   performance counters that are created by the <see cref="TelvarenPerformanceCounter"/>
   /// </summary>
   /// <remarks>
   ///   The <c>PerformanceCounterState</c> class maintains the state for any custom
   ///   performance counters that are created by the <see cref="TelvarenPerformanceCounter"/>
   /// </remarks>
   public class PerformanceCounterState
   {
      private string _counterName;
      private string _categoryName;
      private long _rawValue;
      internal long _lastTicks;
      private Int32 _lastIdleTime;
      private string _counterHelp = "Not Implemented";
      private PerformanceCounterState _baseCounter;
      private static List<PerformanceCounterState> _list = new List<PerformanceCounterState>();
      private PerformanceCounterType _counterType;

      /// <summary>
      /// Internal method for <see cref="TelvarenPerformanceCounter"/> class to use to build
      /// out the list of custom performance counters and their state.
      /// </summary>
      /// <param name="categoryName"></param>
      /// <param name="counterName"></param>
      /// <returns></returns>
      internal static PerformanceCounterState Get(string categoryName, string counterName)
      {
         foreach (PerformanceCounterState state in _list)
         {
            if (state.CategoryName == categoryName &&
                state.CounterName == counterName)
               return state;
         }
         return null;
      }

      /// <summary>
      /// Gets a read only collection of <see cref="PerformanceCounterState"/> classes.
      /// </summary>
      /// <returns>A Read only collection of <see cref="PerformanceCounterState"/> classes.</returns>
      public static ReadOnlyCollection<PerformanceCounterState> GetAll()
      {
         return _list.AsReadOnly();
      }

      /// <summary>
      /// PerformanceCounterState class constructor built by the <see cref="TelvarenPerformanceCounter"/> class.
      /// </summary>
      /// <param name="categoryName"></param>
      /// <param name="counterName"></param>
      /// <param name="counterType"></param>
      internal PerformanceCounterState(string categoryName, string counterName, PerformanceCounterType counterType)
      {
         if (categoryName == null)
            throw new ArgumentNullException("Category name cannot be null");

         if (counterName == null)
            throw new ArgumentNullException("Counter name cannot be null");

         if (categoryName == "")
            throw new InvalidOperationException("Category name cannot be an empty string.");

         if (counterName == "")
            throw new InvalidOperationException("Counter name cannot be an empty string.");

         _categoryName = categoryName;
         _counterName = counterName;
         _counterType = counterType;

         _list.Add(this);

         _lastTicks = TelvarenPerformanceCounter.GetTicks();
         _lastIdleTime = TelvarenNativeMethods.GetIdleTime();
      }

      /// <summary>
      /// Gets or sets the performance counter Category Name.
      /// </summary>
      public string CategoryName
      {
         get { return _categoryName; }
         set { _categoryName = value; }
      }

      /// <summary>
      /// Gets the counter help.
      /// </summary>
      public string CounterHelp
      {
         get { return _counterHelp; }
      }

      /// <summary>
      /// Gets the or sets the performance counter name.
      /// </summary>
      public string CounterName
      {
         get { return _counterName; }
         set { _counterName = value; }
      }

      /// <summary>
      /// Gets the performance counter type.
      /// </summary>
      public PerformanceCounterType CounterType
      {
         get { return _counterType; }
      }

      /// <summary>
      /// Gets the current raw (uncalculated) value of this counter.
      /// </summary>
      public long RawValue
      {
         get { return _rawValue; }
         set { _rawValue = value; }
      }

      /// <summary>
      /// Decrements a 32-bit performance counter by 1.
      /// </summary>
      /// <returns>The new value of the counter</returns>
      public long Decrement()
      {
         return RawValue -= 1;
      }

      /// <summary>
      /// Increments a 32-bit performance counter by 1.
      /// </summary>
      /// <returns>The new value of the counter</returns>
      public long Increment()
      {
         return RawValue += 1;
      }

      /// <summary>
      /// Increments a 32-bit performance counter by a specified amount.
      /// </summary>
      /// <param name="value">The value to add to the counter.</param>
      /// <returns>The new value of the counter.</returns>
      public long IncrementBy(long value)
      {
         return RawValue += value;
      }

      /// <summary>
      /// Gets the <see cref="PerformanceCounterState.RawValue"/> calculated based on the Type.
      /// </summary>
      /// <returns>Calculated value of RawValue</returns>
      public float NextValue()
      {
         float nextValue = RawValue;

         if (_baseCounter == null)
            _baseCounter = PerformanceCounterState.Get(_categoryName, (_counterName + "Base"));

         long newTicks = TelvarenPerformanceCounter.GetTicks();

         switch (_counterType)
         {
            case PerformanceCounterType.RateOfCountsPerSecond32:
               float elapsedTime = (float) TelvarenPerformanceCounter.ElapsedMilliseconds(_lastTicks, newTicks) / 1000;
               if (elapsedTime > 0)
                  nextValue = (RawValue / elapsedTime);
               else
                  nextValue = 0;
               break;
            case PerformanceCounterType.CounterTimer:
               {
                  long deltaTicks = (newTicks - _lastTicks);
                  if (deltaTicks > 0)
                     nextValue = (((float) _rawValue / deltaTicks) * 100f);
                  else
                     nextValue = 0;
                  break;
               }
            case PerformanceCounterType.AverageTimer32:
               long baseValue = _baseCounter.RawValue;
               if (baseValue == 0)
                  nextValue = 0;
               else
                  nextValue =  (float) TelvarenPerformanceCounter.ElapsedMilliseconds(0, _rawValue) / baseValue / 1000;
               break;
            default:
               break;
         }

         // per the Microsoft .NET 2.0 framework implementation, set the raw 
         // value of rate of counters back to zero for the next sample cycle.
         if (_counterType == PerformanceCounterType.CounterTimer ||
            _counterType == PerformanceCounterType.RateOfCountsPerSecond32)
         {
            _rawValue = 0;
            _lastTicks = newTicks;
         }

         return nextValue;
      }

      /// <summary>
      /// Special Case Method that calculates the % processor time.
      /// </summary>
      /// <returns></returns>
      private float CalculateCpuUsage()
      {
         long newTicks = TelvarenPerformanceCounter.GetTicks();
         Int32 idleTime = TelvarenNativeMethods.GetIdleTime();

         float elapsedTimeMs = (float)TelvarenPerformanceCounter.ElapsedMilliseconds(_lastTicks, newTicks);
         float result = 100.0f - 100.0f * (idleTime - _lastIdleTime) / elapsedTimeMs;
         if (result < 0)
            result = 0;
         if (result > 100)
            result = 100;

         _lastTicks = newTicks;
         _lastIdleTime = idleTime;

         return result;
      }
   }
}
