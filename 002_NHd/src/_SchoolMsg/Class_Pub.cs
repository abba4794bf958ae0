/*
 * Holds the program's shared helpers: the OLE DB connection string for school.db in the
 * executable's folder, a runner that executes one SQL statement on a connection it opens and
 * closes itself, and an INI reader that scans a settings file line by line.
 */
using System;
using System.IO;
using System.Data.OleDb;

namespace _SchoolMsg
{
	/// <summary>
	/// 公共类：数据库连接、执行SQL语句、读取INI设置文件。
	/// </summary>
	public class Class_Pub
	{
		/// <summary>
		/// 返回数据库连接字符串，数据库文件 school.db 在程序所在的文件夹中。
		/// </summary>
		public string Return_Conn()
		{
			return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"school.db");
		}

		/// <summary>
		/// 执行一条SQL语句
		/// </summary>
		public void ExecSQL(string sql)
		{
			// Each call uses its own fresh connection, so two statements run through here share no
			// transaction.
			OleDbConnection conn=new OleDbConnection(Return_Conn());
			OleDbCommand cmd=new OleDbCommand(sql,conn);
			conn.Open();
			cmd.ExecuteNonQuery();
			conn.Close();
		}

		/// <summary>
		/// 读取INI文件。文件、节或键不存在时返回空字符串。
		/// </summary>
		public class IniFile
		{
			public string path;

			public IniFile(string INIPath)
			{
				path=INIPath;
			}

			public string IniReadValue(string Section,string Key)
			{
				if(!File.Exists(path))
					return "";
				string section="";
				foreach(string line in File.ReadAllLines(path))
				{
					string s=line.Trim();
					int pos=s.IndexOf("=");
					// Lines before the first [header] belong to section "", and pos>0 skips lines
					// without a key. Section and key compare case-insensitively, the first match
					// wins and its value is trimmed, so "AppType = SHE " under [MainDB] gives
					// "SHE" for ("maindb","apptype").
					if(s.StartsWith("[")&&s.EndsWith("]"))
						section=s.Substring(1,s.Length-2).Trim();
					else if(pos>0&&string.Compare(section,Section,true)==0&&string.Compare(s.Substring(0,pos).Trim(),Key,true)==0)
						return s.Substring(pos+1).Trim();
				}
				return "";
			}
		}
	}
}
