/*
 * Db rebuilds the SQLite file the program reads and inserts test rows with numbered parameters.
 * MainWindow shows the real form and drives its private fields and handlers by reflection. Every
 * handler call goes through MainWindow.Run, whose timer answers any message box or save dialog the
 * handler opens, so each call returns once the handler does. Tests build the database before
 * opening a window.
 */
namespace WirelessRpt.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Steema.TeeChart;

    /// <summary>
    /// The database beside the program, made anew from src/ZCLOGDAQDB.sql with the test's own rows.
    /// </summary>
    internal static class Db
    {
        /// <summary>
        /// The program's database file, in the directory the tests run from.
        /// </summary>
        private static readonly string FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZCLOGDAQDB.db");

        public static void Create()
        {
            // Pooled SQLite connections can keep the file open, so they are closed before the file
            // is deleted.
            SQLiteConnection.ClearAllPools();
            File.Delete(FilePath);
            // The schema script builds the tables from scratch before any row goes in.
            Exec(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZCLOGDAQDB.sql")));
            Exec("insert into SystemPara (CompName) values ('Test Company')");
        }

        public static void Project(int id, string name, string date, int axisNum, string pressUnit = "kPa", int tempLen = 1, int humiLen = 1, int pressLen = 2)
        {
            // The values are positional, so their order must follow the CollProject columns in the
            // schema; the constant and empty-text columns are filled the same for every project.
            Exec("insert into CollProject values (@p0, @p1, 60, @p2, @p3, '', '', @p4, @p5, @p6, @p7)", id, name, date, axisNum, pressUnit, tempLen, humiLen, pressLen);
        }

        /// <summary>
        /// A logger with its readings one minute apart from start; second is null for one probe.
        /// </summary>
        public static void Logger(int projId, string type, string serial, DateTime start, double[] first, double[] second = null)
        {
            // The probe count is 2 when second readings are given, otherwise 1; the remaining text
            // columns are the same for every logger.
            Exec("insert into Logger values (@p0, @p1, @p2, '', '', '', '', @p3, 'T', '℃', 'X', 'x')", type, serial, projId, second == null ? 1 : 2);
            for (int i = 0; i < first.Length; i++)
            {
                // The time is written with DateTime.ToString in the thread's current culture. A
                // one-probe logger stores DBNull as its second value. Readings are taken pairwise,
                // so second must be at least as long as first.
                Exec("insert into CollData values (@p0, @p1, @p2, @p3, @p4)", projId, serial, start.AddMinutes(i).ToString(), first[i], second == null ? (object)DBNull.Value : second[i]);
            }
        }

        public static long Count(string sql, params object[] values)
        {
            // ExecuteScalar's result is cast straight to long, so the query must return an
            // integer, as SQLite's COUNT does.
            return (long)Run(sql, values, command => command.ExecuteScalar());
        }

        public static void Exec(string sql, params object[] values)
        {
            Run(sql, values, command => command.ExecuteNonQuery());
        }

        private static object Run(string sql, object[] values, Func<SQLiteCommand, object> action)
        {
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + FilePath))
            {
                connection.Open();
                SQLiteCommand command = new SQLiteCommand(sql, connection);
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                return action(command);
            }
        }
    }

    /// <summary>
    /// The main window, shown, with its handlers called as the user's clicks call them. While a
    /// handler runs, a timer answers each message box with No (recording its text) and the save
    /// dialog with the file name given, or Cancel.
    /// </summary>
    internal sealed class MainWindow : IDisposable
    {
        /// <summary>
        /// The form under test, shown in the constructor and closed on Dispose.
        /// </summary>
        public readonly Form1 Form = new Form1();
        /// <summary>
        /// Texts of the message boxes answered by Run, in the order they appeared.
        /// </summary>
        public readonly List<string> Messages = new List<string>();

        public MainWindow()
        {
            this.Form.Show();
            // DoEvents handles the messages queued by Show before a test reads the form's
            // controls.
            Application.DoEvents();
        }

        public TChart Chart
        {
            get { return this.Get<TChart>("tChart1"); }
        }

        public TreeView Tree
        {
            get { return this.Get<TreeView>("treeView1"); }
        }

        public T Get<T>(string field)
        {
            // Reads a private instance field of Form1; a wrong name makes GetField return null,
            // and the call throws.
            return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this.Form);
        }

        public void Call(string method, params object[] args)
        {
            // Calls a private method with the given arguments; any save dialog it opens is
            // cancelled.
            this.Run(null, () => typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this.Form, args));
        }

        public void Click(string handler, string saveAs = null)
        {
            // Invokes a click handler with the form as sender and EventArgs.Empty; saveAs, when
            // given, is typed into the save dialog.
            this.Run(saveAs, () => typeof(Form1).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this.Form, new object[] { this.Form, EventArgs.Empty }));
        }

        public void Query(string text = "")
        {
            // The text is set before the search is clicked; an empty text lists every project.
            this.Get<TextBox>("SearchInfoTB").Text = text;
            this.Click("SearchButton_Click");
        }

        /// <summary>
        /// Ticks a node's box as a mouse click does, then selects the node.
        /// </summary>
        public void Check(TreeNode node, bool state = true)
        {
            node.Checked = state;
            // Setting Checked raises AfterCheck without a mouse action, so the handler is called
            // again with ByMouse, as a tick by the mouse reports it.
            this.Call("treeView1_AfterCheck", this.Tree, new TreeViewEventArgs(node, TreeViewAction.ByMouse));
            // The View menu compares the selected node's project with the checked one, so the
            // selection made here matters to it.
            this.Tree.SelectedNode = node;
        }

        /// <summary>
        /// Right-clicks a node as the mouse does, which opens the tree's context menu.
        /// </summary>
        public void RightClick(TreeNode node)
        {
            // The click lands 5 pixels inside the node's bounds, so it falls on this node.
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Right, 1, node.Bounds.X + 5, node.Bounds.Y + 5, 0);
            this.Call("treeView1_MouseDown", this.Tree, click);
            this.Call("treeView1_MouseUp", this.Tree, click);
            // The menu opened by the release is closed at once; Menu calls an item's handler
            // directly and does not need the menu open.
            this.Get<ContextMenuStrip>("contexMenuStrip").Close();
        }

        /// <summary>
        /// Clicks an item of the tree's context menu, by its text.
        /// </summary>
        public void Menu(string item)
        {
            ContextMenuStrip menu = this.Get<ContextMenuStrip>("contexMenuStrip");
            // Single throws unless exactly one item has this text.
            ToolStripItem menuItem = menu.Items.Cast<ToolStripItem>().Single(i => i.Text == item);
            // The shared item handler is called with the item itself as sender.
            this.Call("ToolStripItemClick", menuItem, EventArgs.Empty);
        }

        public void View(int projectIndex)
        {
            // Check also selects the project, so the menu finds one project both checked and
            // selected.
            this.Check(this.Tree.Nodes[projectIndex]);
            this.Menu("查看(View)");
        }

        public void Mouse(string what, int x, int y)
        {
            // Control's protected OnMouseDown, OnMouseMove or OnMouseUp; invoking the virtual
            // method on the chart runs TChart's override.
            MethodInfo method = typeof(Control).GetMethod("On" + what, BindingFlags.NonPublic | BindingFlags.Instance);
            // Always the left button and one click, at the given chart pixel coordinates.
            this.Run(null, () => method.Invoke(this.Chart, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) }));
        }

        /// <summary>
        /// Clicks the legend entry of the series with this index.
        /// </summary>
        public void ClickLegend(int series)
        {
            // LegendItems is a non-public TChart method that gives each legend entry's rectangle
            // in series order. A press 5 pixels inside an entry toggles that series.
            Rectangle entry = ((List<Rectangle>)typeof(TChart).GetMethod("LegendItems", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this.Chart, null))[series];
            this.Mouse("MouseDown", entry.X + 5, entry.Y + 5);
        }

        public void Dispose()
        {
            // Close runs before Dispose, so the form's closing events are raised.
            this.Form.Close();
            this.Form.Dispose();
        }

        private void Run(string saveAs, Action action)
        {
            // A Windows Forms timer ticks on this thread through whichever message loop is
            // running, including a modal dialog's. That lets it answer dialogs while the action is
            // blocked inside one.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // ToList takes a snapshot, because answering a form can close it and change
                // OpenForms during the loop.
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != this.Form).ToList())
                {
                    // A form with a private msgbox_text field is treated as a message box: its
                    // text is recorded, and setting DialogResult to No closes it.
                    FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        this.Messages.Add((string)text.GetValue(open));
                        open.DialogResult = DialogResult.No;
                    }
                    else if (saveAs == null)
                    {
                        // Single throws if the dialog has no Cancel button, or more than one.
                        Find<Button>(open).Single(b => b.Text == "Cancel").PerformClick();
                    }
                    else
                    {
                        // The file name goes into the topmost control whose type is exactly
                        // ComboBox; subclasses of ComboBox are skipped.
                        Find<ComboBox>(open).Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = saveAs;
                        Find<Button>(open).Single(b => b.Text == "Save").PerformClick();
                    }
                }
            };
            // The timer starts before the action, so a dialog the handler opens is found on a tick
            // at most 100 ms later.
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // The timer is stopped and disposed in finally, so no tick answers a later call's
                // dialogs, even when the handler throws.
                timer.Stop();
                timer.Dispose();
            }
        }

        private static IEnumerable<T> Find<T>(Control parent)
        {
            // The search is depth-first: each control is yielded before its own children.
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                {
                    // The cast through object lets a Control be converted to an unconstrained T.
                    yield return (T)(object)child;
                }
                foreach (T found in Find<T>(child))
                {
                    yield return found;
                }
            }
        }
    }
}
