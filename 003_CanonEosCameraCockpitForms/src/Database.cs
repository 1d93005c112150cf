/*
 * Holds the application's shared state (settings, serial-port options, current-user details,
 * cached lookup tables) as static fields and talks to a remote HTTP handler at gbRemoteServer +
 * "/server.ashx". Outgoing SQL statements or DataTables are put in an ArrayList, serialized by
 * CompressData into a one-entry zip, and POSTed with a cmd and uid query. Replies are either the
 * text "ok" or a zipped ArrayList that DecompressData reads back, with DataBinder limiting which
 * types may appear. Grid edits are recorded in each row's Tag by setTagValue, and webExecuteUpdate
 * turns those tags into one insert/update/delete batch. gbRemoteServer and gbCurrentUserKeyCode
 * must be set before the web calls, which swallow errors and return false, null or a fallback
 * list.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Management;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography;

namespace Canon.Eos.CameraCockpit.Forms
{
    class Database
    {
        /// <summary>
        /// Hashes the text's bytes in the system default ANSI code page and returns 32 lowercase
        /// hex characters, for example "AB-CD-…" from BitConverter becomes "abcd…"; any exception
        /// gives an empty string.
        /// </summary>
        public static string getMD5(string strContent)
        {
            string result = "";
            try
            {
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] bt = Encoding.Default.GetBytes(strContent);
                byte[] outBt = md5.ComputeHash(bt);
                result = BitConverter.ToString(outBt).Replace("-", "").ToLower();
            }
            catch { }
            return result;
        }

        /// <summary>
        /// Asks WMI for network adapter configurations and returns the MAC of the first one with IP
        /// enabled: "" if none qualifies, "unknow" if the query or a property read throws.
        /// </summary>
        public static string GetMacAddress()
        {
            try
            {
                string strMac = "";
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();

                foreach (ManagementObject mo in moc)
                {
                    // A null IPEnabled value makes this cast throw, which lands in the catch and
                    // yields "unknow".
                    if ((bool)mo["IPEnabled"])
                    {
                        strMac = mo["MacAddress"].ToString();
                        break;
                    }
                }
                moc = null;
                mc = null;
                return strMac;
            }
            catch
            {
                return "unknow";
            }
        }

        public static string gbDefaultDepartmentName = "";//初始化的工作单位名称
        public static string gbMan1 = "";
        public static string gbMan2 = "";
        public static string gbMan3 = "";
        public static string gbManA1 = "";
        public static string gbManA2 = "";
        public static string gbManA3 = "";
        public static int gbPrintDigitNumber = 2;
        public static string gbTestPeople = "";
        public static string gbCheckPeople = "";
        public static string gbVerifyPeople = "";

        public static string ConnectionString = "";
        public static string gbWTParentName = "";//我方监证人
        public static string gbRemoteServer = "";
        public static string gbUploadServer = "";
        public static string gbWeightEndString = "";
        public static string gbWeightDataLength = "";
        /// <summary>
        /// Seed for getKeyCode; 0 means no key has been issued yet in this run.
        /// </summary>
        private static long gbStartTicks = 0;
        /// <summary>
        /// Serial-port settings are kept as text and must be parsed by whoever opens the port.
        /// </summary>
        public static string gbPortName = "Com1";
        public static string gbPortRate = "9600";
        public static string gbPortParity = "None";
        public static string gbPortDatabits = "8";
        public static string gbPortStopbits = "1";
        public static string gbPortHandsharke = "None";
        public static string gbPortDigits = "2";
        public static string gbSendCommand = "";
        public static string gbCanonCommand = "";
        public static string gbDTREnable = "false";
        public static string gbRTSEnable = "false";
        public static string gbCurrentUserCode = "";
        public static string gbCurrentPower = "";
        public static string gbCurrentUserName = "";
        public static string gbCurrentUserPassword = "";
        public static string gbCurrentUserKeyCode = "";
        public static string gbCurrentUserDepartment = "";
        public static string gbCurrentUserHideFields = "";
        public static string gbCurrentUserKeyNumber = "";
        public static ArrayList gbCertIDS = new ArrayList();
        public static ArrayList gbCertNOS = new ArrayList();
        public static string gbPowerList = "";
        public static Hashtable gbFastKeys = new Hashtable();//常用数据
        public static SqlConnection dbConnection = null;
        /// <summary>
        /// Cached tables; downloadSingnatures reads GReportTable and expects columns 关键码 and 模板名称.
        /// </summary>
        public static DataTable GFastKeyTable = new DataTable();
        public static DataTable GValueTable = new DataTable();
        public static DataTable GMemberTable = new DataTable();
        public static DataTable GReportTable = new DataTable();
        public static DataTable GRuleTable = new DataTable();
        public static DataTable GDeptTable = new DataTable();
        public static DataTable GTaskTable = new DataTable();
        public static DataTable GBasicTable = new DataTable();

        /// <summary>
        /// Set by webLogin to whatever the server returns after its leading "ok".
        /// </summary>
        public static string gbLoginKeyCode = "";
        public static string gbMacAddress = "";
        public static string gbCompressImageWidth = "";
        public static string gbCompressImageLevel = "";
        public static string gbCurrentUserCondition = "";//检测员工作条件
        public static string gbWeightCode = ""; //录入的计量器具型号
        //记录行中被修改的列
        public static void setTagValue(DataGridView dgvData, int rowIndex, int colIndex)
        {
            // Tag protocol: "" means unchanged, "add" or "delete" mark whole-row actions,
            // otherwise a comma list of edited column indexes. Example: editing column 3 then 5
            // then 3 again gives "3", "3,5", "3,5". A row already tagged add or delete keeps that
            // tag, so the whole-row action wins over cell edits.
            string strTag;
            strTag = colIndex.ToString();
            string existSaved = GV(dgvData.Rows[rowIndex].Tag);
            if (existSaved == "delete" || existSaved == "add") return;
            string[] arrs = existSaved.Split(new char[] { ','});
            for (int i = 0; i < arrs.Length; i++) if (arrs[i] == strTag) return;
            existSaved = (existSaved.Length == 0 ? strTag : existSaved + "," + strTag);
            dgvData.Rows[rowIndex].Tag = existSaved;
        }

        /// <summary>
        /// Turns the tags left by setTagValue into SQL for the whole grid, sends it as one batch
        /// and, only on success, clears every tag. Column Names must match the table's field names,
        /// since they are written straight into the statements.
        /// </summary>
        public static bool webExecuteUpdate(string strTableName, DataGridView dgvData)
        {
            ArrayList arrs = new ArrayList();
            bool hasDeleted=false;
            // Keys of deleted rows are gathered into a single IN list instead of one statement per
            // row.
            string sqld = "delete from " + strTableName + " where 关键码 in('";
            bool rt;
            for (int i = 0; i < dgvData.Rows.Count; i++)
            {
                DataGridViewRow row = dgvData.Rows[i];
                string curTag = GV(row.Tag);
                // Single quotes are doubled so values can sit inside the '…' literals built below.
                string kc = GV(row.Cells["关键码"].Value).Replace("'", "''");
                
                if (curTag == "delete")
                {
                    hasDeleted = true;
                    sqld += kc + "','";
                }
                else if (curTag == "add")
                {
                    // The new key is written back into the grid cell first, so the inserted row
                    // and the grid hold the same key.
                    row.Cells["关键码"].Value = getKeyCode();
                    string sqlt = "insert into " + strTableName + "(";
                    string sqlv = "values('";
                    for (int j = 0; j < dgvData.Columns.Count; j++)
                    {
                        string fieldName = dgvData.Columns[j].Name;
                        sqlt += fieldName + ",";
                        sqlv += GV(row.Cells[fieldName].Value).Replace("'", "''") + "','";
                    }
                    // Trims the trailing "," from the field list and the trailing ",'" from the
                    // values. Example with fields A,B and values x,y: "insert into T(A,B," and
                    // "values('x','y','" become "insert into T(A,B) values('x','y')".
                    string sql = sqlt.Substring(0, sqlt.Length - 1) + ") " + sqlv.Substring(0, sqlv.Length - 2) + ")";
                    arrs.Add(sql);
                }
                else if (curTag.Length > 0)
                {
                    string sql = "update " + strTableName + " set ";
                    string[] changeds = curTag.Split(new char[] { ',' });
                    for (int j = 0; j < changeds.Length; j++)
                    {
                        // Tag entries are column indexes from setTagValue; a non-numeric entry
                        // throws, and nothing in this method catches it.
                        int fIndex = Convert.ToInt32(changeds[j]);
                        string fieldName = dgvData.Columns[fIndex].Name;
                        sql += fieldName + "='" + GV(row.Cells[fieldName].Value).Replace("'", "''") + "',";
                    }
                    // Updates to GTask also stamp 主检 with the current user name.
                    if (strTableName == "GTask")
                    {
                        sql = sql.Substring(0, sql.Length - 1) + ",主检='" + gbCurrentUserName.Replace("'", "''") + "' where 关键码='" + kc + "'";
                    }
                    else
                    {
                        sql = sql.Substring(0, sql.Length - 1) + " where 关键码='" + kc + "'";
                    }
                    arrs.Add(sql);
                }
            }
            // The delete statement is added after all inserts and updates, so it runs last in the
            // batch.
            if(hasDeleted)
            {
                // Drops the trailing "','" remainder. Example: "in('k1','k2','" becomes
                // "in('k1','k2')".
                sqld = sqld.Substring(0, sqld.Length - 2) + ")";
                arrs.Add(sqld);
            }
            rt = webExecuteCommand(arrs);
            // Tags survive a failed send, so the same edits are sent again on the next call.
            if (rt)
            {
                for (int i = 0; i < dgvData.Rows.Count; i++)
                {
                    DataGridViewRow row = dgvData.Rows[i];
                    row.Tag = "";
                }
            }
            return rt;
        }

        public static string webLogin(string uname, string upwd)//登陆检查
        {
            // Returns "1" on success, otherwise the raw server reply, or "0" if the request
            // throws.
            string rt="0";
            try
            {
                WebClient2 wcs=new WebClient2 ();
                string a=DateTime.Now.Ticks.ToString();
                string url = gbRemoteServer + "/server.ashx?cmd=elogin&uname=" + Uri.EscapeDataString(uname ?? "") + "&upwd=" + Uri.EscapeDataString(upwd ?? "") + "&umac="+GetMacAddress();
                rt = wcs.UploadString(url, "0");//上传字符串的原型,为了使用POST方式才设置成上传
                // A reply beginning with "ok" counts as success; the text after those two
                // characters is kept as the login key code.
                if (rt.IndexOf("ok") == 0)
                {
                    gbLoginKeyCode = rt.Substring(2);
                    rt = "1";
                }
            }
            catch { }
            return rt;
        }

        //检查附件
        public static bool webHaveFile(string wid, string cid)
        {
            // True only when the reply body is exactly "ok"; any error or other reply gives false.
            bool rt = false;
            try
            {
                WebClient2 wcs = new WebClient2();
                string url = gbRemoteServer + "/server.ashx?cmd=echeck&uid=" + gbCurrentUserKeyCode + "&wid=" + wid+"&cid="+cid;
                byte[] bt = wcs.DownloadData(url);
                
                string sbt = Encoding.ASCII.GetString(bt);
                if (sbt == "ok") rt = true;
            }
            catch { }
            return rt;
        }

        //获取数据
        public static ArrayList webName(string wid)
        {
            ArrayList rt = null;
            try
            {
                WebClient2 wcs = new WebClient2();
                // The tick count makes each request URL distinct.
                string url = gbRemoteServer + "/server.ashx?cmd=ename&uid=" + gbCurrentUserKeyCode + "&wid=" + wid+"&time="+DateTime.Now.Ticks;
                byte[] bt = wcs.DownloadData(url);
                rt = DecompressData(bt);
            }
            catch { }
            // Callers always receive a list, since a failed call or an undecodable reply is
            // replaced by addEmptyList.
            if(rt==null) rt=addEmptyList();
            return rt;
        }

        public static ArrayList webSign()
        {
            // The decoded list is read by downloadSingnatures as two lists: [0] holds keys, [1]
            // holds key-plus-file-size strings.
            ArrayList rt = null;
            try
            {
                WebClient2 wcs = new WebClient2();
                string url = gbRemoteServer + "/server.ashx?cmd=esign&uid=" + gbCurrentUserKeyCode;
                byte[] bt = wcs.DownloadData(url);
                rt = DecompressData(bt);
            }
            catch { }
            if (rt == null) rt = addEmptyList();
            return rt;
        }

        public static ArrayList addEmptyList()
        {
            // Returns two one-item lists ("0" and "00"), so callers that index [0] and [1] still
            // find lists when the server call fails.
            ArrayList rt = new ArrayList();
            try
            {
                ArrayList a1 = new ArrayList();
                ArrayList a2 = new ArrayList();
                a1.Add("0");
                a2.Add("00");
                rt.Add(a1);
                rt.Add(a2);
            }
            catch { }
            return rt;
        }

        //更新数据库,添加操作
        public static bool webExecuteAddCommand(DataTable gbNewTable)
        {
            // The table is wrapped in an ArrayList because CompressData only serializes lists;
            // success means the reply is exactly "ok".
            bool rt = false;
            try
            {
                ArrayList ar = new ArrayList();
                ar.Add(gbNewTable);
                byte[] bt = CompressData(ar);

                WebClient2 wcs = new WebClient2();
                string a=DateTime.Now.Ticks.ToString();//防止cache！

                string url = gbRemoteServer + "/server.ashx?cmd=enew&uid=" + gbCurrentUserKeyCode+"&time="+a;
                byte[] bt2 = wcs.UploadData(url, bt);//上传字符串的原型,为了使用POST方式才设置成上传
                string rt2 = Encoding.ASCII.GetString(bt2);
                if (rt2 == "ok") rt = true;
            }
            catch { }
            return rt;
        }
        //更新数据库
        public static bool webExecuteCommand(string strSQL)
        {
            // Single-statement form of the batch call below; it sends a one-item list to the same
            // ecommand endpoint.
            bool rt = false;
            try
            {
                ArrayList ar = new ArrayList();
                ar.Add(strSQL);
                byte[] bt = CompressData(ar);

                WebClient2 wcs = new WebClient2();
                string aquery = DateTime.Now.Ticks.ToString();
                string url = gbRemoteServer + "/server.ashx?cmd=ecommand&uid=" + gbCurrentUserKeyCode + "&time=" + aquery;
                byte[] bt2 = wcs.UploadData(url, bt);//上传字符串的原型,为了使用POST方式才设置成上传
                string rt2 = Encoding.ASCII.GetString(bt2);
                if (rt2 == "ok") rt = true;
            }
            catch { }
            return rt;
        }
        //更新数据库,批量操作
        public static bool webExecuteCommand(ArrayList SQLS)
        {
            // Sends every statement in one upload; true only if the reply is exactly "ok".
            bool rt = false;
            try
            {
                byte[] bt = CompressData(SQLS);

                WebClient2 wcs = new WebClient2();
                string aquery = DateTime.Now.Ticks.ToString();
                string url = gbRemoteServer + "/server.ashx?cmd=ecommand&uid=" + gbCurrentUserKeyCode+"&time="+aquery ;
                byte[] bt2 = wcs.UploadData(url, bt);//上传字符串的原型,为了使用POST方式才设置成上传
                string rt2 = Encoding.ASCII.GetString(bt2);
                if (rt2 == "ok") rt = true;
            }
            catch { }
            return rt;
        }

        //批量检索
        public static ArrayList webExecuteQuery(ArrayList SQLS)
        {
            // Returns an empty list if the request throws, but null if the request succeeds and
            // its reply cannot be decoded.
            ArrayList rt = new ArrayList();
            try
            {
                byte[] bt = CompressData(SQLS);

                WebClient2 wcs = new WebClient2();
                string a=DateTime.Now.Ticks.ToString();
                string url = gbRemoteServer + "/server.ashx?cmd=equery&uid=" + gbCurrentUserKeyCode + "&time=" + a;
                byte[] bt2 = wcs.UploadData(url, bt);//上传字符串的原型,为了使用POST方式才设置成上传
                rt = DecompressData(bt2);
            }
            catch { }
            return rt;
        }
        //检索数据库
        public static DataTable webExecuteQuery(string strSQL)
        {
            ArrayList lst = new ArrayList();
            lst.Add(strSQL);
            // The first element of the decoded reply is taken as the table; a null reply, an empty
            // list or a non-table first element all end in the catch and return null.
            DataTable rt = null;
            try
            {
                byte[] bt = CompressData(lst);

                WebClient2 wcs = new WebClient2();
                string a = DateTime.Now.Ticks.ToString();
                string url = gbRemoteServer + "/server.ashx?cmd=equery&uid=" + gbCurrentUserKeyCode + "&time=" + a;
                byte[] bt2 = wcs.UploadData(url, bt);//上传字符串的原型,为了使用POST方式才设置成上传
                rt = (DataTable) DecompressData(bt2)[0];
            }
            catch { }
            return rt;
        }

        //压缩格式数据
        public static byte[] CompressData(ArrayList curData)
        {
            // Writes the list into a zip entry named "data" inside an in-memory archive; returns
            // null on any exception.
            try
            {
                MemoryStream memoryStream = new MemoryStream();
                ZipOutputStream ss = new ZipOutputStream(memoryStream);
                ss.PutNextEntry(new ZipEntry("data"));
                BinaryFormatter b = new BinaryFormatter();
                b.Serialize(ss, curData);
                // Closing the entry and then the zip stream finishes the archive before the bytes
                // are read; MemoryStream.ToArray still works after the stream is closed.
                ss.CloseEntry();
                ss.Close();

                byte[] bytes = memoryStream.ToArray();
                memoryStream.Close();
                return bytes;
            }
            catch { }
            return null;
        }
        //反压缩格式数据
        public static ArrayList DecompressData(byte[] byt)
        {
            try
            {
                // Only the first zip entry is read; it must hold a serialized ArrayList, otherwise
                // the cast fails and null is returned.
                MemoryStream memoryStream = new MemoryStream(byt);
                BinaryFormatter b = new BinaryFormatter();
                // Any type outside DataBinder's allowed set makes deserialization throw, which
                // ends here as null.
                b.Binder = new DataBinder();
                ZipInputStream ss = new ZipInputStream(memoryStream);
                ZipEntry ze = ss.GetNextEntry();
                ArrayList bytes=(ArrayList)b.Deserialize(ss);
                ss.Close();
                memoryStream.Close();
                return bytes;
            }
            catch{}
            return null;
        }

        public static void downloadSingnatures(DataTable GUserTable)
        {
            // Refreshes local signature images and report templates under d:\Signs. A file is
            // fetched only if its key is in the server's list, and an existing copy is skipped
            // when the server lists its key followed by its length. Example: key "123" with a
            // 4567-byte file is skipped if "1234567" is listed.
            try
            {
                ArrayList rt = webSign();
                ArrayList ids = (ArrayList)rt[0];
                ArrayList idsv = (ArrayList)rt[1];
                DataTable gt = GUserTable;
                for (int i = 0; i < gt.Rows.Count; i++)
                {
                    try
                    {
                        string nm = GV(gt.Rows[i]["用户名称"]);
                        string kc = GV(gt.Rows[i]["关键码"]);

                        if (!ids.Contains(kc)) continue;

                        // Files are saved under the user name, not the key, so two users sharing a
                        // name write to the same file.
                        string fp = "d:\\Signs\\" + nm + ".jpg";
                        if (File.Exists(fp))
                        {
                            FileInfo fi = new FileInfo(fp);
                            long fs = fi.Length;
                            if (idsv.Contains(kc+fs)) continue;
                        }
                        string u = gbRemoteServer + "/Reports/" + kc + ".jpg";
                        WebClient2 wc = new WebClient2();
                        wc.DownloadFile(u, fp);
                        wc.Dispose();
                    }
                    catch { }
                }
                // Same rule for report templates, saved as .frx under the template name.
                DataTable rp = GReportTable;
                for (int i = 0; i < rp.Rows.Count; i++)
                {
                    try
                    {
                        string kc = GV(rp.Rows[i]["关键码"]);
                        string nm = GV(rp.Rows[i]["模板名称"]);
                        if (!ids.Contains(kc)) continue;

                        string fp = "d:\\Signs\\" + nm + ".frx";
                        if (File.Exists(fp))
                        {
                            FileInfo fi = new FileInfo(fp);
                            long fs = fi.Length;
                            if (idsv.Contains(kc+fs)) continue;
                        }
                        string u = gbRemoteServer + "/Reports/" + kc + ".frx";
                        WebClient2 wc = new WebClient2();
                        wc.DownloadFile(u, fp);
                        wc.Dispose();
                    }
                    catch { }
                }
            }
            catch { }
        }

        /// <summary>
        /// Null gives ""; otherwise the ToString text with every "NULL" substring replaced by "/"
        /// and trimmed, e.g. " NULL " becomes "/". DBNull gives "" since its ToString is empty.
        /// </summary>
        public static string GV(object strValue)//获取数据
        {
            try
            {
                if (strValue == null)
                    return "";
                string rt = strValue.ToString();
                rt = rt.Replace("NULL", "/");
                return rt.Trim();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// The first call seeds from the current clock ticks and later calls add 20, so keys only
        /// increase within a run; the seed resets on restart. The text is right-padded with zeros
        /// to 22 characters, e.g. an 18-digit tick count gets "0000" appended.
        /// </summary>
        public static string getKeyCode()//时间差创建唯一码
        {
            if (gbStartTicks == 0)
                gbStartTicks = System.DateTime.Now.Ticks;
            else gbStartTicks = gbStartTicks + 20;

            string rt = gbStartTicks.ToString();
            string result = rt;
            for (int i = 1; i <= 22 - (rt.Length); i++)
                result = result + "0"; //补足22位
            return result; //起始行唯一码递增
        }

        public static string getRunDirectory()
        {
            // Returns the executable's folder without a trailing backslash, e.g. "C:\App\x.exe"
            // gives "C:\App"; a path with no backslash after position 0 is returned whole.
            string fn = Application.ExecutablePath;

            int n = fn.LastIndexOf("\\");
            if (n > 0) fn = fn.Substring(0, n);
            return fn;
        }

        /// <summary>
        /// Converts full-width ASCII forms (U+FF01–U+FF5E) to half-width by their UTF-16LE bytes:
        /// high byte 0xFF with low byte at most 0x5E. Example: U+FF21 has bytes [0x21,0xFF], which
        /// become [0x41,0x00], giving 'A'. Other characters, including the ideographic space
        /// U+3000, are left unchanged; null input throws.
        /// </summary>
        public static string GetBanJiao(string QJstr)
        {
            char[] Ch;
            string GetBanJiao;
            byte[] List;
            Ch = QJstr.ToCharArray();

            for (int i = 0; i < Ch.Length; i++)
            {
                List = System.Text.Encoding.Unicode.GetBytes(Ch, i, 1);
                if (List.Length == 2)
                {
                    if (List[1] == 255 && List[0] <= 0x5E)
                    {
                        List[0] = (byte)(List[0] + 32);
                        List[1] = 0;
                        Ch[i] = System.Text.Encoding.Unicode.GetChars(List)[0];
                    }
                }
            }
            GetBanJiao = new string(Ch);
            return GetBanJiao;
        }
    }

    /// <summary>
    /// WebClient whose requests take timeouts from the Timeout property, given in seconds.
    /// </summary>
    class WebClient2 : WebClient
    {
    
        /// <summary>
        ///重新GetWebRequest 添加此句防止阻塞
        /// </summary>
        /// <param name="uri"> </param>
        /// <returns> </returns>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            // The base request is cast to HttpWebRequest, so this client only works with http and
            // https addresses.
            HttpWebRequest webRequest = (HttpWebRequest)base.GetWebRequest(uri);
            
            // Seconds become milliseconds for both the response timeout and stream reads; the
            // default 30 gives 30000 ms.
            webRequest.Timeout =1000*this.Timeout ;//设置访问时间
            webRequest.ReadWriteTimeout =1000*this.Timeout;//读写访问时间
            return webRequest;
        }

        private int _timeOut = 30;//访问限制30秒
        /// <summary>
        /// Timeout =30 Timeout:单位是秒为
        /// </summary>
        public int Timeout
        {
            get { return _timeOut; }
            set {
                // Zero or a negative value falls back to 30 seconds.
                if (value <= 0) _timeOut = 30;
                else _timeOut = value; 
                }
        }
 
    }

    //数据包只含ArrayList、DataTable及其版本号,拒绝其他类型
    class DataBinder : SerializationBinder
    {
        /// <summary>
        /// Types are matched by full name only; the assembly name is ignored. Any other type name
        /// throws SerializationException, which DecompressData catches and turns into null.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            foreach (Type type in new Type[] { typeof(ArrayList), typeof(DataTable), typeof(Version) })
            {
                if (type.FullName == typeName) return type;
            }
            throw new SerializationException(typeName);
        }
    }
}
