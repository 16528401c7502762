/*
 * Exposes a stored expert-mode flag through IExpertModeStateService and registers it with the
 * shared service locator. ExpertModeState is a struct, copied into the service's readonly field.
 * So calling SetExpertMode on the caller's copy after construction does not change what
 * IsExpertMode reports.
 */
using ViDi2.Common.Utilities;
using ViDi2.Training.UI;
namespace ExpertMode;

internal class ExpertModeStateService : IExpertModeStateService
{
    // Fields
    private readonly ExpertModeState state;

    // Constructors
    public ExpertModeStateService(ExpertModeState e)
    {
        state = e;
    }

    // Properties
    public bool IsExpertMode => state.GetExpertMode();

    // Methods
    public static void RegisterService(ExpertModeState e)
    {
        ExpertModeStateService service = new ExpertModeStateService(e);
        // The factory lambda returns the same captured instance on every resolve.
        Register<IExpertModeStateService>();

        void Register<T>() where T : class
        {
            T instance = (T)(object)service;
            ServiceLocator.Instance.Register<T>(() => instance);
        }
    }

    // Nested Types
    internal struct ExpertModeState
    {
        private bool expertMode;

        public bool GetExpertMode()
        {
            return expertMode;
        }

        public void SetExpertMode(bool e)
        {
            expertMode = e;
        }
    }
}
