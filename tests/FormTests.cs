/*
 * Drives the task and input forms end to end against one shared server. Each test sets the static
 * Database session through the fixture's SignIn, shows a form, fills controls found by name and
 * clicks its buttons. It then checks the form's fields or the rows the server returns.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Canon.Eos.CameraCockpit;
using Canon.Eos.CameraCockpit.Forms;
using Xunit;

[Collection("server")]
public class FormTests
{
    private readonly ServerFixture server;

    public FormTests(ServerFixture server)
    {
        this.server = server;
        // xUnit builds a new instance for each test, so this seeding runs before every test; "or
        // ignore" keeps the repeat from failing on keys already stored, and each department ends
        // up with one rule of its own.
        Database.webExecuteCommand("insert or ignore into GRule values('x1', '甲科室规则', '甲科室')");
        Database.webExecuteCommand("insert or ignore into GRule values('x2', '乙科室规则', '乙科室')");
    }

    private static T Find<T>(Form form, string name) where T : Control
    {
        // The search descends into nested containers; a missing name throws on [0] and fails the
        // test rather than giving null.
        return (T)form.Controls.Find(name, true)[0];
    }

    /// <summary>Runs the action, closing the message box it shows; tells whether it showed one.</summary>
    private static bool ShowsMessage(Action action)
    {
        bool shown = false;
        using (Timer timer = new Timer { Interval = 100 })
        {
            // A Windows Forms timer ticks on the UI thread only while a message loop runs, such as
            // the one a modal dialog opened inside the action provides; each tick closes the first
            // modal form and records that one was seen.
            timer.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal);
                shown |= box != null;
                box?.Close();
            };
            timer.Start();
            action();
        }
        return shown;
    }

    private static string[] Rules(string user, string department, string defaultDepartment, ServerFixture server)
    {
        server.SignIn(user, department);
        Database.gbDefaultDepartmentName = defaultDepartment;
        using (frmAddTask form = new frmAddTask())
        {
            // Showing the form raises its Load event, so any setup done there happens before the
            // items are read.
            form.Show();
            return Find<ComboBox>(form, "txtRules").Items.Cast<string>().ToArray();
        }
    }

    [Fact]
    public void AddTask_StartAddsTheCountOfRecordsAndCloseAddsNone()
    {
        server.SignIn("admin", "全部");
        Database.gbDefaultDepartmentName = "";
        // The count is taken first because other tests sharing the server may already have added
        // rows of this kind.
        int before = Database.webExecuteQuery("select * from GTask where 证书类型='中卡'").Rows.Count;
        using (frmAddTask form = new frmAddTask())
        {
            form.Show();
            Assert.Equal(new[] { "中卡" }, Find<ComboBox>(form, "txtKinds").Items.Cast<string>());
            Find<ComboBox>(form, "txtCount").Text = "2";
            Find<Button>(form, "buttonX2").PerformClick();
            Assert.True(Program.AddTasks(form));
        }
        DataTable tasks = Database.webExecuteQuery("select * from GTask where 证书类型='中卡'");
        Assert.Equal(before + 2, tasks.Rows.Count);
        Assert.Equal("中卡号", tasks.Rows[before + 1]["编号规则"]);
        Assert.Equal("admin", tasks.Rows[before + 1]["主检"]);

        int all = Database.webExecuteQuery("select * from GTask").Rows.Count;
        using (frmAddTask form = new frmAddTask())
        {
            form.Show();
            Find<Button>(form, "buttonX1").PerformClick();
            Assert.False(Program.AddTasks(form));
        }
        Assert.Equal(all, Database.webExecuteQuery("select * from GTask").Rows.Count);

        using (frmAddTask form = new frmAddTask())
        {
            form.Show();
            Find<Button>(form, "buttonX2").PerformClick();
            Database.gbCurrentUserKeyCode = "";
            Assert.True(ShowsMessage(() => Assert.False(Program.AddTasks(form))));
        }
        // Restores the key code cleared above, since the fixture and the static session outlive
        // this test.
        server.SignIn("admin", "全部");
    }

    [Fact]
    public void AddTask_ListsTheRulesOfTheUsersDepartment()
    {
        Assert.Equal(new[] { "中卡号", "甲科室规则" }, Rules("张三", "甲科室", "", server));
        // The 全部 department sees every department's rule besides the shared one, while a default
        // department of 中卡 narrows the list to that single rule.
        Assert.Equal(new[] { "中卡号", "乙科室规则", "甲科室规则" }, Rules("admin", "全部", "", server));
        Assert.Equal(new[] { "中卡号" }, Rules("admin", "全部", "中卡", server));
    }

    [Fact]
    public void AddTask_CountThatIsNoNumberGivesNothing()
    {
        server.SignIn("admin", "全部");
        using (frmAddTask form = new frmAddTask())
        {
            form.Show();
            Find<ComboBox>(form, "txtCount").Text = "两";
            Find<Button>(form, "buttonX2").PerformClick();
            Assert.Equal(0, form.gbTotal);
            Assert.Equal("", form.gbRuleName);
        }
    }

    [Fact]
    public void Input_SavesTheTextToTheFieldWithLineBreaksAsMarks()
    {
        server.SignIn("admin", "全部");
        string keyCode = Database.getKeyCode();
        Database.webExecuteCommand("insert into GTask(关键码) values('" + keyCode + "')");
        // The stored text marks line breaks with '!', which the form splits into lines and joins
        // back on save.
        using (frmInput form = new frmInput(keyCode, "检测参数", "一!二"))
        {
            form.Show();
            RichTextBox text = Find<RichTextBox>(form, "txtContent");
            Assert.Equal(new[] { "一", "二" }, text.Lines);
            text.Text = "三\n四";
            Find<Button>(form, "buttonX2").PerformClick();
        }
        DataTable task = Database.webExecuteQuery("select 检测参数 from GTask where 关键码='" + keyCode + "'");
        Assert.Equal("三!四", task.Rows[0]["检测参数"]);

        // A field name with no matching column makes the save fail: a message appears, the form
        // stays open and gbContent stays empty.
        using (frmInput form = new frmInput(keyCode, "无此字段", ""))
        {
            form.Show();
            Find<RichTextBox>(form, "txtContent").Text = "五";
            Assert.True(ShowsMessage(() => Find<Button>(form, "buttonX2").PerformClick()));
            Assert.True(form.Visible);
            Assert.Equal("", form.gbContent);
        }
    }
}
