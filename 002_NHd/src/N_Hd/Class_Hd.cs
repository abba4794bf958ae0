/*
 * Decides how far the program may be used by tying it to the machine's disk. Check_HD builds a key
 * from a disk identifier, encrypts a fixed text with it and compares the result with the last line
 * of UConfig.asax in the current directory. show_copyright accepts that verdict and, when it
 * fails, falls back to record-count limits in the database. HardDiskVal supplies drive C's volume
 * serial through the Windows API.
 */
using System;
//加入如下两个名字空间
using System.Runtime.InteropServices;
using Ixlenix.ReadOrWriteIniAndReg;

namespace N_Hd
{
    public class Class_Hd:System.Windows.Forms.Control
    {
        public string show_copyright()
        { 
            // _p is used only for its connection string, and the connection is opened only when
            // the disk check fails.
            _SchoolMsg.Class_Pub _p = new _SchoolMsg.Class_Pub();
            string Flag;
            // The result is "ok" only when Check_HD passes. Otherwise it is "no" if there are more
            // than 20 students or more than 5 classes, and stays an empty string when both counts
            // are within those limits.
            Flag = "";          
            //若HD校验通过，则可以完全使用
            if(Check_HD()=="ok")
                Flag = "ok";
            else
            {
                string myOleDB;
                myOleDB = "select count(*) as _count from TB_students";
                System.Data.OleDb.OleDbConnection myConn = new System.Data.OleDb.OleDbConnection(_p.Return_Conn());
                myConn.Open();
                System.Data.OleDb.OleDbDataAdapter myData = new System.Data.OleDb.OleDbDataAdapter(myOleDB, myConn);
                System.Data.DataSet myds = new System.Data.DataSet();
                myData.Fill(myds, "select");
                // Each query returns one row whose _count column holds the total; 21 students set
                // "no" even when the class count is small.
                if (Convert.ToInt32(myds.Tables["select"].Rows[0]["_count"])>20)
                {
                    Flag="no";
                }
                myOleDB = "select count(*) as _count from TB_bj";
                myData = new System.Data.OleDb.OleDbDataAdapter(myOleDB, myConn);
                myds = new System.Data.DataSet();
                myData.Fill(myds, "select");
                if (Convert.ToInt32(myds.Tables["select"].Rows[0]["_count"])>5)
                {
                    Flag = "no";
                }
                myConn.Close();
            }
            return Flag;
        }

        public string Check_HD()
        {
            ////加密，HD卷标号去掉“-”后加上后缀再取10位字符作为秘钥来加密，文件最后一行的字符应和加密得到的值相等，则成立
            System.IO.StreamReader mytxtfile = new System.IO.StreamReader(System.IO.Directory.GetCurrentDirectory() + "\\UConfig.asax");
            string t = "";
            string lastline = "";
            // Reads to the end of the file, keeping the last non-null line; an empty file leaves
            // lastline empty.
            while (t != null)
            {
                t = mytxtfile.ReadLine();
                if(t!=null)
                    lastline = t;
            }
            mytxtfile.Close();
            string hdvalue = "";
            hdvalue = IDE.Read(0).Trim();
            // An empty identifier from the first source falls back to drive C's volume serial.
            if(hdvalue=="")
            {
                hdvalue = Get_HDNO2();
            }
            string p = hdvalue.Replace("-","").Trim()+"BYZHANGMING";
            // The fixed suffix adds 11 characters, so Substring(0,10) cannot fail even when
            // hdvalue is empty.
            string key = p.Substring(0,10).ToUpper();
            Class1 token = new Class1();
            string str2=token.Encrypt(key, "01234567890");
            if(str2==lastline)
            {
                return "ok";
            }
            else
            {
                return "no";
            }

        }

        public string Get_HDNO2()
        {
            HardDiskVal myHD = new HardDiskVal();
            return myHD.HDVal("c").Trim();

        }
    }
}
namespace Ixlenix.ReadOrWriteIniAndReg
{
    public class HardDiskVal
    {
        [DllImport("kernel32.dll")]
        private static   extern int GetVolumeInformation(string lpRootPathName, string lpVolumeNameBuffer, int nVolumeNameSize, ref int lpVolumeSerialNumber, int lpMaximumComponentLength, int lpFileSystemFlags, string lpFileSystemNameBuffer, int nFileSystemNameSize);
        /// <summary>
        /// 获得硬盘卷标号
        /// </summary>
        /// <param name="drvID">驱动器盘符</param>
        /// <returns>硬盘卷序列号</returns>
        public    string HDVal(string drvID)
        {
            int vsn = 0;
            int mcl = 0;
            int dfg = 0;
            string a = null;
            string b = null;
            // Both buffers are null, so only the serial in vsn is wanted; the API result is
            // ignored, and vsn stays 0 if the call fails. The serial is an int, so high serials
            // come back as negative decimal strings.
            int result = GetVolumeInformation(drvID + ":\\", a, 256, ref vsn, mcl, dfg, b, 256);

            return Convert.ToString(vsn);
        }
        public string HDVal()
        {
            int vsn = 0;
            int mcl = 0;
            int dfg = 0;
            string a = null;
            string b = null;
            int result = GetVolumeInformation("c"+":\\", a, 256, ref vsn, mcl, dfg, b, 256);

            return Convert.ToString(vsn);

        }
    }

}
