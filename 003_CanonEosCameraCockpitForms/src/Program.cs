/*
 * Starts the program from the command line. It signs in with the first two arguments and records
 * the user's name, key code and department in Database's static fields. It then either opens
 * frmInput on one field of an existing GTask record, or shows frmAddTask and saves the tasks it
 * asks for.
 */
using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;
using Canon.Eos.CameraCockpit.Forms;

namespace Canon.Eos.CameraCockpit
{
    internal static class Program
    {
        /// <summary>
        /// CameraCockpit &lt;user&gt; &lt;password&gt; [&lt;task key code&gt; &lt;field&gt;]
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Database.gbRemoteServer = ConfigurationManager.AppSettings["RemoteServer"];
            Database.gbDefaultDepartmentName = ConfigurationManager.AppSettings["DefaultDepartmentName"];
            // The length check runs first, so args[0] and args[1] exist before webLogin is called;
            // webLogin answers "1" on success.
            if (args.Length < 2 || Database.webLogin(args[0], args[1]) != "1")
            {
                MessageBox.Show("登录失败");
                return;
            }
            Database.gbCurrentUserName = args[0];
            Database.gbCurrentUserKeyCode = Database.gbLoginKeyCode;
            Database.GMemberTable = Database.webExecuteQuery("select * from GMember");
            // The loop does not stop at a match, so with several rows of the same 用户名称 the last
            // one's 所属科室 is kept; with none, the department is left unchanged.
            foreach (DataRow row in Database.GMemberTable.Rows)
            {
                if (Database.GV(row["用户名称"]) == Database.gbCurrentUserName)
                {
                    Database.gbCurrentUserDepartment = Database.GV(row["所属科室"]);
                }
            }

            if (args.Length >= 4)
            {
                Database.GTaskTable = Database.webExecuteQuery("select * from GTask");
                foreach (DataRow row in Database.GTaskTable.Rows)
                {
                    if (Database.GV(row["关键码"]) == args[2])
                    {
                        // args[3] indexes the matching row as a column name, and that column's
                        // value is what frmInput starts with; after the loop the program returns
                        // without showing frmAddTask.
                        Application.Run(new frmInput(args[2], args[3], Database.GV(row[args[3]])));
                    }
                }
                return;
            }

            frmAddTask form = new frmAddTask();
            Application.Run(form);
            AddTasks(form);
        }

        /// <summary>
        /// Reads the closed <see cref="frmAddTask"/>: only 开始新增 returns a rule name, and then
        /// gbTotal GTask records with its rule and certificate kind are added, the current user
        /// being their 主检. A failed save shows 保存失败.
        /// </summary>
        internal static bool AddTasks(frmAddTask form)
        {
            if (form.gbTotal <= 0 || form.gbRuleName == "")
            {
                return false;
            }
            DataTable table = new DataTable("GTask");
            table.Columns.Add("关键码");
            table.Columns.Add("编号规则");
            table.Columns.Add("证书类型");
            table.Columns.Add("主检");
            // Each of the gbTotal rows gets its own key code from getKeyCode, so gbTotal = 3 adds
            // three records that differ only in 关键码.
            for (int i = 0; i < form.gbTotal; i++)
            {
                table.Rows.Add(Database.getKeyCode(), form.gbRuleName, form.gbCertKind, Database.gbCurrentUserName);
            }
            if (!Database.webExecuteAddCommand(table))
            {
                MessageBox.Show("保存失败");
                return false;
            }
            return true;
        }
    }
}
