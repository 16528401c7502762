/*
 * Polls an encoder count from the socket acquisition object every 500 ms and publishes it through
 * Value with change notification. Run arms a one-shot timer, and each tick reads the count, stores
 * it in Value and re-arms the timer after the read ends. A failed read sets Value to null and logs
 * only the first of a run of failures. Stop disarms the timer, Dispose also releases it, and
 * syncRoot guards isRunning and the timer.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Cognex.InSight;
using Cognex.Tuna.Common;

public class EncoderInfo : IReadonly<uint?>, INotifyPropertyChanged, IDisposable
{
    public event PropertyChangedEventHandler PropertyChanged;
    private readonly ISensorApiDS2000 sensorApi;

    private readonly SolmetorCogSocketAcq3DLineScan cogSocket;

    private bool isRunning;

    private Timer timer;

    private object syncRoot;

    private bool errorLogged;

    private uint? currentValue;

    public uint? Value
    {
        get
        {
            return currentValue;
        }
        private set
        {
            currentValue = value;
            OnPropertyChanged(qIhXZov1I5Juo9BarD.el7lbpcGG1sqS8cVZY.DZ7MY74vh0(522));
        }
    }

    public EncoderInfo(ISensorApiDS2000 sensorApi, SolmetorCogSocketAcq3DLineScan cogSocket)
    {
        this.sensorApi = sensorApi;
        this.cogSocket = cogSocket;
        // This constructor gives no due time, so the timer stays idle until Run sets one.
        timer = new Timer(new TimerCallback(OnTimerTick));
        syncRoot = new object();
    }

    public void Run()
    {
        lock (syncRoot)
        {
            if (isRunning)
            {
                return;
            }
            isRunning = true;
            ScheduleTick(500);
        }
    }

    public void Stop()
    {
        lock (syncRoot)
        {
            isRunning = false;
            // A due time and period of -1 both disable the timer.
            timer?.Change(-1, -1);
        }
    }

    private void ScheduleTick(int dueTime)
    {
        lock (syncRoot)
        {
            // A period of -1 makes each scheduling fire exactly once.
            timer?.Change(dueTime, -1);
        }
    }

    private async void OnTimerTick(object state)
    {
        lock (syncRoot)
        {
            // A tick firing after Stop exits without reading or re-arming.
            if (!isRunning)
            {
                return;
            }
        }
        try
        {
            await ReadEncoderCountAsync();
            // Resetting the flag lets the next failure after a success be logged again.
            errorLogged = false;
        }
        catch (Exception ex)
        {
            if (!errorLogged)
            {
                errorLogged = true;
                sensorApi.LogErrorException(qIhXZov1I5Juo9BarD.el7lbpcGG1sqS8cVZY.DZ7MY74vh0(2962), ex);
            }
            Value = null;
        }
        // Re-arming happens after success and failure alike, and does nothing once Dispose has
        // nulled the timer.
        ScheduleTick(500);
    }

    private async Task ReadEncoderCountAsync()
    {
        Value = await cogSocket.GetEncoderCount();
    }

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public void Dispose()
    {
        Stop();
        lock (syncRoot)
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }
    }
}
