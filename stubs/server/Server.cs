// Stand-in for the back-end web server (server.ashx) that CameraCockpit's Database talks to.
// Usage: mono Server.exe <prefix> <data folder>, e.g. mono Server.exe http://127.0.0.1:8080/ data
// Data lives in SQLite (<data folder>/data.db, made from schema.sql on first start);
// attachments in <data folder>/Files/<wid>/, signatures and templates in <data folder>/Reports/.
// Bodies are the program's own format: one zip entry holding a BinaryFormatter-serialized ArrayList.
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Mono.Data.Sqlite;

internal static class Server
{
    private static SqliteConnection db;
    private static string dataFolder;

    private static void Main(string[] args)
    {
        dataFolder = Path.GetFullPath(args[1]);
        Directory.CreateDirectory(dataFolder);
        string file = Path.Combine(dataFolder, "data.db");
        bool isNew = !File.Exists(file);
        db = new SqliteConnection("Data Source=" + file);
        db.Open();
        if (isNew)
        {
            Command(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"))).ExecuteNonQuery();
        }

        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(args[0]);
        listener.Start();
        Console.WriteLine("listening on " + args[0]);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            byte[] answer;
            try
            {
                answer = Handle(context.Request, context.Response);
            }
            catch (Exception e)
            {
                context.Response.StatusCode = e is FileNotFoundException ? 404 : 500;
                answer = Text(e.Message);
            }
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
        }
    }

    private static byte[] Handle(HttpListenerRequest request, HttpListenerResponse response)
    {
        string path = request.Url.AbsolutePath;
        if (path.StartsWith("/Reports/"))
        {
            return File.ReadAllBytes(Path.Combine(dataFolder, "Reports", Path.GetFileName(Uri.UnescapeDataString(path))));
        }

        var query = request.QueryString;
        string cmd = query["cmd"];
        if (cmd == "elogin")
        {
            object key = Command("select 关键码 from GMember where 用户名称=@p0 and 用户密码=@p1", query["uname"], query["upwd"]).ExecuteScalar();
            return Text(key == null ? "0" : "ok" + key);
        }
        if (Command("select 关键码 from GMember where 关键码=@p0", query["uid"]).ExecuteScalar() == null)
        {
            response.StatusCode = 403;
            return Text("0");
        }

        switch (cmd)
        {
            case "equery":
                ArrayList tables = new ArrayList();
                foreach (string sql in Unpack(request))
                {
                    DataTable table = new DataTable("Table");
                    using (IDataReader reader = Command(sql).ExecuteReader())
                    {
                        table.Load(reader);
                    }
                    tables.Add(table);
                }
                return Pack(tables);
            case "ecommand":
                using (SqliteTransaction transaction = db.BeginTransaction())
                {
                    try
                    {
                        foreach (string sql in Unpack(request))
                        {
                            Command(sql).ExecuteNonQuery();
                        }
                        transaction.Commit();
                        return Text("ok");
                    }
                    catch (Exception e)
                    {
                        transaction.Rollback();
                        return Text(e.Message);
                    }
                }
            case "enew":
                DataTable rows = (DataTable)Unpack(request)[0];
                string columns = "", values = "";
                for (int i = 0; i < rows.Columns.Count; i++)
                {
                    columns += (i > 0 ? "," : "") + "\"" + rows.Columns[i].ColumnName.Replace("\"", "\"\"") + "\"";
                    values += (i > 0 ? "," : "") + "@p" + i;
                }
                using (SqliteTransaction transaction = db.BeginTransaction())
                {
                    foreach (DataRow row in rows.Rows)
                    {
                        Command("insert into \"" + rows.TableName.Replace("\"", "\"\"") + "\"(" + columns + ") values(" + values + ")", row.ItemArray).ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
                return Text("ok");
            case "echeck":
                return Text(File.Exists(Path.Combine(dataFolder, "Files", query["wid"], query["cid"])) ? "ok" : "0");
            case "ename":
                return Pack(Listing(Path.Combine(dataFolder, "Files", query["wid"]), "*", Path.GetFileName));
            case "esign":
                return Pack(Listing(Path.Combine(dataFolder, "Reports"), "*", Path.GetFileNameWithoutExtension));
        }
        response.StatusCode = 400;
        return Text("unknown command");
    }

    /// <summary>The names of a folder's files, and each name followed by its size in bytes.</summary>
    private static ArrayList Listing(string folder, string pattern, Func<string, string> name)
    {
        ArrayList names = new ArrayList();
        ArrayList sizes = new ArrayList();
        if (Directory.Exists(folder))
        {
            foreach (string file in Directory.GetFiles(folder, pattern))
            {
                names.Add(name(file));
                sizes.Add(name(file) + new FileInfo(file).Length);
            }
        }
        return new ArrayList { names, sizes };
    }

    private static SqliteCommand Command(string sql, params object[] values)
    {
        SqliteCommand command = new SqliteCommand(sql, db);
        for (int i = 0; i < values.Length; i++)
        {
            command.Parameters.AddWithValue("@p" + i, values[i]);
        }
        return command;
    }

    private static byte[] Text(string text)
    {
        return Encoding.UTF8.GetBytes(text);
    }

    private static ArrayList Unpack(HttpListenerRequest request)
    {
        using (ZipInputStream zip = new ZipInputStream(request.InputStream))
        {
            zip.GetNextEntry();
            return (ArrayList)new BinaryFormatter().Deserialize(zip);
        }
    }

    private static byte[] Pack(ArrayList data)
    {
        MemoryStream memory = new MemoryStream();
        using (ZipOutputStream zip = new ZipOutputStream(memory))
        {
            zip.PutNextEntry(new ZipEntry("data"));
            new BinaryFormatter().Serialize(zip, data);
            zip.CloseEntry();
        }
        return memory.ToArray();
    }
}
