using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Internal;
using Cognex.ServiceLocator;
using Xunit;

namespace Tests.DesignerDatabase
{
    public class SQLiteDatabaseTests
    {
        // Part 155's table update without a progress callback: a table of 100 rows that loses a
        // column keeps its rows, since the rows are copied into the rebuilt table.
        [Fact]
        public void UpdatedTableWithoutProgressKeepsItsRows()
        {
            Locator.Init(new ServedInstances(new Addins()));
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db3");
            var db = new SQLiteDatabase { Filename = file };
            db.Connect();
            db.CreateTable("Parts", new DataColumn("Name", typeof(string)), new DataColumn("Count", typeof(int)));
            using (var insert = db.CreateCommand())
            {
                insert.CommandText = "INSERT INTO [Parts] ([Name], [Count]) VALUES ('bolt', 3)";
                for (int i = 0; i < 100; i++)
                    insert.ExecuteNonQuery();
            }

            db.UpdateColumns("Parts", new[] { new DataColumn("Name", typeof(string)) });

            using (var count = db.CreateCommand())
            {
                count.CommandText = "SELECT COUNT(*) FROM [Parts] WHERE [Name] = 'bolt'";
                Assert.Equal(100L, Convert.ToInt64(count.ExecuteScalar()));
            }
            db.Disconnect();
            File.Delete(file);
            Locator.Reset();
        }

        // Part 155's column adding: two columns added in one call both reach the table.
        [Fact]
        public void TwoAddedColumnsBothReachTheTable()
        {
            Locator.Init(new ServedInstances());
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db3");
            var db = new SQLiteDatabase { Filename = file };
            db.Connect();
            db.CreateTable("Parts", new DataColumn("Name", typeof(string)));

            db.AddColumns("Parts", new[] { new DataColumn("Count", typeof(int)), new DataColumn("Weight", typeof(double)) });

            Assert.Equal(new[] { "Name", "Count", "Weight" }, db.GetColumnList("Parts").Select(c => c.Name));
            db.Disconnect();
            File.Delete(file);
            Locator.Reset();
        }

        // Part 155's type names: decimal and TimeSpan columns read back with their own types.
        [Fact]
        public void DecimalAndTimeColumnsReadBackWithTheirTypes()
        {
            Locator.Init(new ServedInstances());
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db3");
            var db = new SQLiteDatabase { Filename = file };
            db.Connect();
            db.CreateTable("Prices", new DataColumn("Price", typeof(decimal)), new DataColumn("Duration", typeof(TimeSpan)));

            Assert.Equal(new[] { typeof(decimal), typeof(TimeSpan) }, db.GetColumnList("Prices").Select(c => c.DataType));
            db.Disconnect();
            File.Delete(file);
            Locator.Reset();
        }

        // The rebuilt table's old proxy is deleted through the add-ins of the host.
        class Addins : IAddinLocator
        {
            public ReadOnlyCollection<AddinModule> DevelopmentModules => throw new NotSupportedException();
            public ReadOnlyCollection<AddinModule> RuntimeModules => throw new NotSupportedException();
            public IApplicationService[] Services => throw new NotSupportedException();
            public void AddService(IApplicationService service) => throw new NotSupportedException();
            public void Enable() => throw new NotSupportedException();
            public void Disable() => throw new NotSupportedException();
            public IApplicationComponent CreateComponent(Type addin, string name = "", IApplicationComponent parent = null) => throw new NotSupportedException();
            public T CreateComponent<T>(string name = "", IApplicationComponent parent = null) where T : IApplicationComponent => throw new NotSupportedException();
            public T CreateComponent<T>(Type addin, string name = "", IApplicationComponent parent = null) where T : IApplicationComponent => throw new NotSupportedException();
            public void DeleteComponent(IApplicationComponent component) { }
            public Addin[] FindCompatibleAddins(Type baseType) => throw new NotSupportedException();
            public Addin[] FindCompatibleAddins(Type baseType, Type attributeType) => throw new NotSupportedException();
            public void WaitForServiceStart(string serviceName, Action callback) => throw new NotSupportedException();
        }
    }
}
