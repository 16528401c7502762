namespace Cognex.Designer.Database
{
    /// <summary>
    /// A database that is a project component (the services' DatabaseBase implements it): the
    /// database members of IDatabase, seen by the database manager service among its children.
    /// </summary>
    public interface IDatabaseComponent : IDatabase
    {
        /// <summary>Begins a transaction on the open connection (the recorder's bulk commits).</summary>
        System.Data.Common.DbTransaction BeginTransaction();
    }
}
