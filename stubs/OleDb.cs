// Stand-in for the Jet OLE DB provider (System.Data.OleDb), which Mono does not implement and
// which has no engine on Linux. Only the members the program calls are here; each hands the call
// on to SQLite through Mono.Data.Sqlite. The connection string's Data Source names the SQLite file.
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection : IDisposable
	{
		internal SqliteConnection conn;

		public OleDbConnection(string connectionString)
		{
			DbConnectionStringBuilder builder=new DbConnectionStringBuilder();
			builder.ConnectionString=connectionString;
			conn=new SqliteConnection("Data Source="+builder["Data Source"]+";Version=3;");
		}

		public void Open()
		{
			conn.Open();
		}

		public void Close()
		{
			conn.Close();
		}

		public void Dispose()
		{
			conn.Dispose();
		}
	}

	public class OleDbCommand
	{
		internal SqliteCommand cmd;

		internal OleDbCommand(SqliteCommand command)
		{
			cmd=command;
		}

		public OleDbCommand(string cmdText,OleDbConnection connection)
		{
			cmd=new SqliteCommand(cmdText,connection.conn);
		}

		public SqliteParameterCollection Parameters
		{
			get { return cmd.Parameters; }
		}

		public int ExecuteNonQuery()
		{
			return cmd.ExecuteNonQuery();
		}

		public object ExecuteScalar()
		{
			return cmd.ExecuteScalar();
		}
	}

	public class OleDbDataAdapter : IDisposable
	{
		internal SqliteDataAdapter adp;

		public OleDbDataAdapter(string selectCommandText,OleDbConnection selectConnection)
		{
			adp=new SqliteDataAdapter(selectCommandText,selectConnection.conn);
		}

		public OleDbDataAdapter(string selectCommandText,string selectConnectionString)
			: this(selectCommandText,new OleDbConnection(selectConnectionString))
		{
		}

		public OleDbCommand SelectCommand
		{
			get { return new OleDbCommand(adp.SelectCommand); }
		}

		public int Fill(DataSet dataSet,string srcTable)
		{
			return adp.Fill(dataSet,srcTable);
		}

		public int Update(DataSet dataSet,string srcTable)
		{
			return adp.Update(dataSet,srcTable);
		}

		public void Dispose()
		{
			adp.Dispose();
		}
	}

	public class OleDbCommandBuilder
	{
		SqliteCommandBuilder builder;

		public OleDbCommandBuilder(OleDbDataAdapter adapter)
		{
			builder=new SqliteCommandBuilder(adapter.adp);
		}
	}
}
