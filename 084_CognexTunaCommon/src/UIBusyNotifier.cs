using System;
using System.ComponentModel;
using System.Threading;

namespace Cognex.Tuna.Common
{
    /// <summary>
    /// Reports busy (Value true) while at least one locker handed out by GetLocker is held;
    /// disposing a locker releases its hold. Each change of Value raises PropertyChanged.
    /// </summary>
    public class UIBusyNotifier : IReadonly<bool>
    {
        private int _holds;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool Value => Volatile.Read(ref _holds) > 0;

        public IDisposable GetLocker()
        {
            if (Interlocked.Increment(ref _holds) == 1)
                OnValueChanged();
            return new Locker(this);
        }

        private void Release()
        {
            if (Interlocked.Decrement(ref _holds) == 0)
                OnValueChanged();
        }

        private void OnValueChanged()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
        }

        private sealed class Locker : IDisposable
        {
            private UIBusyNotifier _owner;

            public Locker(UIBusyNotifier owner)
            {
                _owner = owner;
            }

            public void Dispose()
            {
                Interlocked.Exchange(ref _owner, null)?.Release();
            }
        }
    }
}
