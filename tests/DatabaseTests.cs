/*
 * Exercises the CameraCockpit Database helpers against the back-end server shared through the
 * "server" collection's ServerFixture, into whose DataFolder the tests write attachments and
 * reports. xUnit builds a new instance for every test, so the constructor signs in as admin before
 * each one. The tests cover login, queries and command batches, saving DataGridView rows,
 * attachment and signature checks, packing of data and string helpers.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Canon.Eos.CameraCockpit.Forms;
using Xunit;

[Collection("server")]
public class DatabaseTests
{
    private readonly ServerFixture server;

    public DatabaseTests(ServerFixture server)
    {
        this.server = server;
        server.SignIn("admin", "全部");
    }

    private static DataRow Task(string keyCode)
    {
        // Queries GTask afresh on each call and returns the first row with the given 关键码, or null,
        // which is how the tests see deletions and rollbacks.
        foreach (DataRow row in Database.webExecuteQuery("select * from GTask").Rows)
        {
            if (Database.GV(row["关键码"]) == keyCode)
            {
                return row;
            }
        }
        return null;
    }

    [Fact]
    public void WebLogin_RightPasswordGivesKeyCode_WrongOneDoesNot()
    {
        Database.gbLoginKeyCode = "";
        Assert.Equal("1", Database.webLogin("admin", "admin"));
        // Clearing gbLoginKeyCode first shows that webLogin sets it; admin's key code is "1".
        Assert.Equal("1", Database.gbLoginKeyCode);
        Assert.NotEqual("1", Database.webLogin("admin", "wrong"));
    }

    [Fact]
    public void WebExecuteUpdate_SavesAddedChangedAndDeletedGridRows()
    {
        DataTable rows = new DataTable("GTask");
        rows.Columns.Add("关键码");
        rows.Columns.Add("证书类型");
        string changed = Database.getKeyCode(), deleted = Database.getKeyCode();
        rows.Rows.Add(changed, "旧");
        rows.Rows.Add(deleted, "旧");
        Assert.True(Database.webExecuteAddCommand(rows));

        Database.gbCurrentUserName = "张三";
        DataGridView grid = new DataGridView { AllowUserToAddRows = false };
        grid.Columns.Add("关键码", "关键码");
        grid.Columns.Add("证书类型", "证书类型");
        grid.Rows.Add("", "新增");
        grid.Rows.Add(changed, "改过");
        grid.Rows.Add(deleted, "旧");
        grid.Rows[0].Tag = "add";
        Database.setTagValue(grid, 0, 1);
        Database.setTagValue(grid, 1, 1);
        Database.setTagValue(grid, 1, 1);
        Assert.Equal("add", grid.Rows[0].Tag);
        // A row already tagged "add" keeps its tag, and a changed row is tagged "1" however many
        // times setTagValue is called on it.
        Assert.Equal("1", grid.Rows[1].Tag);
        grid.Rows[2].Tag = "delete";

        // Saving inserts row 0, updates row 1 and deletes row 2, the row tagged "delete"; the
        // updated record gets the current user 张三 as 主检, and row 1's tag is reset to "".
        Assert.True(Database.webExecuteUpdate("GTask", grid));

        DataRow added = Task(Database.GV(grid.Rows[0].Cells["关键码"].Value));
        Assert.Equal("新增", added["证书类型"]);
        DataRow row = Task(changed);
        Assert.Equal("改过", row["证书类型"]);
        Assert.Equal("张三", row["主检"]);
        Assert.Null(Task(deleted));
        Assert.Equal("", grid.Rows[1].Tag);
    }

    [Fact]
    public void WebExecuteCommand_BatchIsAllOrNothing()
    {
        string keyCode = Database.getKeyCode();
        // The second statement fails on a missing table, so the insert before it must be rolled
        // back with it.
        ArrayList sqls = new ArrayList { "insert into GTask(关键码) values('" + keyCode + "')", "update NoSuchTable set a=1" };
        Assert.False(Database.webExecuteCommand(sqls));
        Assert.Null(Task(keyCode));

        ArrayList tables = Database.webExecuteQuery(new ArrayList { "select * from GMember", "select * from GRule" });
        Assert.Equal("admin", ((DataTable)tables[0]).Rows[0]["用户名称"]);
        Assert.Equal("中卡号", ((DataTable)tables[1]).Rows[0]["规则名称"]);
    }

    [Fact]
    public void WebHaveFileAndWebName_SeeAnAttachment()
    {
        Directory.CreateDirectory(Path.Combine(server.DataFolder, "Files", "w1"));
        File.WriteAllText(Path.Combine(server.DataFolder, "Files", "w1", "c1.txt"), "12345");

        Assert.True(Database.webHaveFile("w1", "c1.txt"));
        Assert.False(Database.webHaveFile("w1", "c2.txt"));
        ArrayList names = Database.webName("w1");
        Assert.Equal(new ArrayList { "c1.txt" }, names[0]);
        // The second list joins each name and its size with nothing between: c1.txt holding 5
        // bytes gives c1.txt5.
        Assert.Equal(new ArrayList { "c1.txt5" }, names[1]);
    }

    [Fact]
    public void DownloadSingnatures_FetchesOnlyMissingOrResizedSignaturesAndTemplates()
    {
        Directory.CreateDirectory(Path.Combine(server.DataFolder, "Reports"));
        File.WriteAllText(Path.Combine(server.DataFolder, "Reports", "1.jpg"), "signature");
        File.WriteAllText(Path.Combine(server.DataFolder, "Reports", "1.frx"), "template");
        DataTable members = Database.webExecuteQuery("select * from GMember");
        Database.GReportTable = Database.webExecuteQuery("select * from GReport");
        // The server keeps both files under key code 1, admin's, while the local copies are named
        // admin.jpg and 中卡.frx.
        string local = "d:\\Signs\\admin.jpg", template = "d:\\Signs\\中卡.frx";
        File.Delete(local);
        File.Delete(template);
        try
        {
            Database.downloadSingnatures(members);
            Assert.Equal("signature", File.ReadAllText(local));
            Assert.Equal("template", File.ReadAllText(template));

            File.WriteAllText(local, "SIGNATURE");
            // SIGNATURE has the same 9 bytes as the server copy, so it is not downloaded again;
            // "old", at 3 bytes, differs in size and is replaced.
            Database.downloadSingnatures(members);
            Assert.Equal("SIGNATURE", File.ReadAllText(local));

            File.WriteAllText(local, "old");
            Database.downloadSingnatures(members);
            Assert.Equal("signature", File.ReadAllText(local));
        }
        finally
        {
            File.Delete(local);
            File.Delete(template);
        }
    }

    [Fact]
    public void CompressData_DecompressData_GiveBackWhatWasPacked()
    {
        DataTable table = new DataTable("T");
        table.Columns.Add("名称");
        table.Rows.Add("值");
        ArrayList back = Database.DecompressData(Database.CompressData(new ArrayList { "文本", table }));
        Assert.Equal("文本", back[0]);
        Assert.Equal("值", ((DataTable)back[1]).Rows[0]["名称"]);
        // Bytes that are not a packed body, and a packed list holding a Hashtable, both give null
        // instead of an exception.
        Assert.Null(Database.DecompressData(new byte[] { 1, 2, 3 }));
        Assert.Null(Database.DecompressData(Database.CompressData(new ArrayList { new Hashtable() })));
    }

    [Fact]
    public void Helpers_KeepTheirRules()
    {
        Assert.Equal("", Database.GV(null));
        // GV gives "" for null, trims, and shows NULL as /: " a NULL " becomes "a /".
        Assert.Equal("a /", Database.GV(" a NULL "));

        string first = Database.getKeyCode(), second = Database.getKeyCode();
        Assert.Equal(22, first.Length);
        Assert.True(string.CompareOrdinal(first, second) < 0);

        Assert.Equal("AB12,中￥", Database.GetBanJiao("ＡＢ１２，中￥"));
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Database.getMD5("abc"));
    }
}
