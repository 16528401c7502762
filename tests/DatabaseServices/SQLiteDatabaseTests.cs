using System;
using System.IO;
using System.Linq;
using System.Threading;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Services.Internal;
using Cognex.Designer.Implementation;
using Cognex.ServiceLocator;
using Xunit;

namespace Tests.DatabaseServices
{
    public class SQLiteDatabaseTests
    {
        // Part 389's SQLite database: a table that it creates in a new file keeps the row written
        // through the database's own command and parameters, and gives back its columns, after the
        // file is closed and opened again.
        [Fact]
        public void CreatedTableKeepsItsRowsAcrossConnections()
        {
            // A project component asks the service locator for the project's services; the
            // database is not part of a project here, so the locator holds none.
            Locator.Init(new ServedInstances());
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db3");
            var db = new SQLiteDatabase(null, null, new EnvironmentPathConverter(null)) { Filename = file };
            db.Connect();
            Assert.True(db.IsConnected);
            db.CreateTable("Parts", new DataColumn("Name", typeof(string)), new DataColumn("Count", typeof(int)));
            Assert.Contains("Parts", db.AvailableTables);
            Assert.Contains(db.CurrentTables, t => t.Name == "Parts");

            using (var insert = db.CreateCommand())
            {
                insert.CommandText = "INSERT INTO [Parts] ([Name], [Count]) VALUES (@name, @count)";
                var name = db.CreateParameter();
                name.ParameterName = "@name";
                name.Value = "bolt";
                insert.Parameters.Add(name);
                var count = db.CreateParameter();
                count.ParameterName = "@count";
                count.Value = 3;
                insert.Parameters.Add(count);
                Assert.Equal(1, insert.ExecuteNonQuery());
            }
            db.Disconnect();
            Assert.False(db.IsConnected);

            db.Connect();
            using (var select = db.CreateCommand())
            {
                select.CommandText = "SELECT [Name], [Count] FROM [Parts]";
                using (var reader = select.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal("bolt", reader.GetString(0));
                    Assert.Equal(3, Convert.ToInt32(reader.GetValue(1)));
                    Assert.False(reader.Read());
                }
            }
            Assert.Equal(new[] { "Name", "Count" }, db.GetColumnList("Parts").Select(c => c.Name));
            db.Disconnect();
            File.Delete(file);
            Locator.Reset();
        }

        // Part 389's table update: a table whose key column is auto-increment keeps its rows when a
        // column is added, since the rows are copied into the rebuilt table without the key.
        [Fact]
        public void UpdatedTableWithAutoIncrementKeyKeepsItsRows()
        {
            Locator.Init(new ServedInstances());
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db3");
            var db = new SQLiteDatabase(null, null, new EnvironmentPathConverter(null)) { Filename = file };
            db.Connect();
            var id = new DataColumn("Id", typeof(int));
            id.Index.IsAutoIncrement = true;
            db.CreateTable("Parts", id, new DataColumn("Name", typeof(string)));
            using (var insert = db.CreateCommand())
            {
                insert.CommandText = "INSERT INTO [Parts] ([Name]) VALUES ('bolt')";
                insert.ExecuteNonQuery();
            }

            db.UpdateColumns("Parts", new[] { id, new DataColumn("Name", typeof(string)), new DataColumn("Count", typeof(int)) });

            using (var select = db.CreateCommand())
            {
                select.CommandText = "SELECT [Name] FROM [Parts]";
                Assert.Equal("bolt", select.ExecuteScalar());
            }
            db.Disconnect();
            File.Delete(file);
            Locator.Reset();
        }

        // Part 389's recorder: a value queued while the project is stopped leaves its worker task
        // cancelled; the next start still succeeds and writes the value.
        [Fact]
        public void RecorderStartsAgainAfterValueQueuedWhileStopped()
        {
            Locator.Init(new ServedInstances());
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db3");
            var db = new SQLiteDatabase(null, null, new EnvironmentPathConverter(null)) { Filename = file };
            db.Connect();
            db.CreateTable("Parts", new DataColumn("Name", typeof(string)));
            var recorder = new Recorder { ThreadPriority = ThreadPriority.Normal, BulkBufferSize = 1 };
            recorder.RefreshThreads();
            recorder.Stop();

            var insert = db.CreateCommand();
            insert.CommandText = "INSERT INTO [Parts] ([Name]) VALUES (@name)";
            var name = db.CreateParameter();
            name.ParameterName = "@name";
            insert.Parameters.Add(name);
            recorder.EnqueueBulk(db, insert, new object[] { "bolt" });
            recorder.RefreshThreads();
            recorder.EnqueueBulk(db, insert, new object[] { "nut" });

            // The rows are counted on a connection of their own, beside the recorder's.
            var check = new SQLiteDatabase(null, null, new EnvironmentPathConverter(null)) { Filename = file };
            check.Connect();
            long rows = 0;
            for (int i = 0; i < 100 && rows < 2; i++)
            {
                Thread.Sleep(50);
                using (var count = check.CreateCommand())
                {
                    count.CommandText = "SELECT COUNT(*) FROM [Parts]";
                    rows = Convert.ToInt64(count.ExecuteScalar());
                }
            }
            recorder.Stop();
            Assert.Equal(2, rows);
            check.Disconnect();
            db.Disconnect();
            File.Delete(file);
            Locator.Reset();
        }

        class Recorder : DatabaseRecorderService
        {
            public Recorder() : base(null, null) { }

            public void Stop() => OnStop();
        }
    }
}
