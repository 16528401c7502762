/*
 * A service contract with Read and Commit, whose generic form adds a T-typed Data.
 */
namespace Cognex.InSight.Controls.UI.Services
{
    public interface IDataService : IService
    {
        void Read();
        void Commit();
    }

    public interface IDataService<T> : IDataService, IService
    {
        T Data { get; set; }
    }
}
