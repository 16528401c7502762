using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Xunit;

namespace Tests.EditGrid
{
    [Collection("Windows")]
    public class EditGridTests
    {
        public class Item : CogChangedEventBase
        {
            public readonly string Name;

            public Item(string name)
            {
                Name = name;
            }
        }

        /// <summary>Shows a collection grid on a form run by a message loop on a thread of its own, in an application
        /// domain of its own (Mono's forms marshal every synchronous call to a domain's first window thread), edits its
        /// collection through the grid and directly, and gives the items its rows show after each step.</summary>
        public class Window : MarshalByRefObject
        {
            public string[] Run()
            {
                var steps = new System.Collections.Generic.List<string>();
                var shown = new ManualResetEvent(false);
                Form form = null;
                CogEditGrid grid = null;
                var thread = new Thread(() =>
                {
                    form = new Form();
                    grid = new CogEditGrid { Dock = DockStyle.Fill };
                    grid.DataGridView.Columns.Add(new DataGridViewTextBoxColumn());
                    form.Controls.Add(grid);
                    form.Shown += (sender, e) => shown.Set();
                    Application.Run(form);
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                try
                {
                    if (!shown.WaitOne(60000)) throw new TimeoutException("no window");
                    form.Invoke(new Action(() =>
                    {
                        var items = new CogSerializableCollectionBase<Item> { new Item("a"), new Item("b") };
                        Func<string> rows = () => string.Join(",", grid.DataGridView.Rows.Cast<DataGridViewRow>()
                            .Select(r => ((Item)((CogGridViewRow)r).Item).Name));
                        grid.Subject = items;
                        steps.Add(rows());
                        grid.AddNewItemSafely(new Item("c"));
                        steps.Add(rows() + "/" + items.Count);
                        items.Move(2, 0);
                        steps.Add(rows());
                        items.RemoveAt(1);
                        steps.Add(rows());
                    }));
                }
                finally
                {
                    if (form != null && form.IsHandleCreated) form.Invoke(new Action(form.Close));
                    thread.Join(60000);
                }
                return steps.ToArray();
            }
        }

        // The grid shows a row for each item of its collection and follows the collection's adds, moves and removes.
        [Fact]
        public void GridRowsFollowTheCollection()
        {
            AppDomain domain = AppDomain.CreateDomain("EditGrid", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var window = (Window)domain.CreateInstanceAndUnwrap(typeof(Window).Assembly.FullName, typeof(Window).FullName);
                Assert.Equal(new[] { "a,b", "a,b,c/3", "c,a,b", "c,b" }, window.Run());
            }
            finally
            {
                var unload = new Thread(() =>
                {
                    try { AppDomain.Unload(domain); } catch (CannotUnloadAppDomainException) { }
                }) { IsBackground = true };
                unload.Start();
                unload.Join(10000);
            }
        }
    }
}
