/*
 * Gives each test a fresh SQLite school.db in the base directory, built from schema.sql and a
 * fixed seed. It also gives helpers that reach the program's private fields and methods by
 * reflection. A 30 ms WinForms timer runs on the UI thread, so it keeps ticking inside the message
 * loop of any modal dialog that a click opens. On each tick it records message-box texts into
 * Messages and closes each box, and it passes other modal forms to OnDialog. Tests run one at a
 * time because they share the database file and the current directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a new database made from schema.sql plus a few departments, majors,
/// classes and students, shows the program's forms, and answers their message boxes.
/// </summary>
public class Ui : IDisposable
{
	public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
	/// <summary>
	/// Cleared at the start of every Click; Click returns this same list, so a caller that keeps it
	/// across clicks sees it change.
	/// </summary>
	public List<string> Messages = new List<string>();
	/// <summary>
	/// The reply given to message boxes that have more than an OK button.
	/// </summary>
	public DialogResult Answer = DialogResult.Yes;
	public Action<Form> OnDialog;
	Timer timer = new Timer();
	List<Form> shown = new List<Form>();

	public Ui()
	{
		// Makes relative paths in the program resolve against the test's base directory.
		Directory.SetCurrentDirectory(Dir);
		File.Delete(Path.Combine(Dir, "school.db"));
		Sql(File.ReadAllText(Path.Combine(Dir, "schema.sql")));
		// Seeds two departments, three majors and three classes, plus three students: two in 0301,
		// with 2025002 in state '02', and one in 0302, which leaves 0401 empty.
		Sql(@"insert into T_Dept(dept_name) values('计算机系'),('外语系');
insert into zy(zyname,depid) values('软件技术',1),('网络技术',1),('英语',2);
insert into TB_bj(bh,name,graduate,bjcount,zyid,sdate,yearnum) values
 ('0301','软件1班','否',30,1,'2025-09-01 00:00:00','3'),('0302','网络1班','否',20,2,'2025-09-01 00:00:00','3'),('0401','英语1班','否',10,3,'2025-09-01 00:00:00','4');
insert into TB_students(stu_no,stu_name,stu_sex,stu_class,stu_addr,stu_nation,stu_vizage,stu_addtime,stu_remark,Stu_state) values
 ('2025001','张三','男','0301','北京路1号','01','团员','2025-09-01 00:00:00','',''),
 ('2025002','李四','女','0301','上海路2号','03','团员','2025-09-02 00:00:00','','02'),
 ('2025003','王五','男','0302','广州路3号','01','无','2025-09-03 00:00:00','','');");
		timer.Interval = 30;
		timer.Tick += Tick;
		timer.Start();
	}

	public static object Sql(string sql)
	{
		// Each call opens its own connection, so the program's connections and the test's never
		// share state.
		using (SqliteConnection conn = new SqliteConnection("Data Source=" + Path.Combine(Dir, "school.db")))
		{
			conn.Open();
			return new SqliteCommand(sql, conn).ExecuteScalar();
		}
	}

	public static string Str(string sql)
	{
		// A query with no rows gives null, which becomes "".
		return Convert.ToString(Sql(sql));
	}

	void Tick(object sender, EventArgs e)
	{
		// Works on a copy because closing a box changes Application.OpenForms during the loop.
		foreach (Form f in new List<Form>(Forms()))
		{
			if (f.GetType().Name == "MessageBoxForm" && f.Visible)
			{
				Messages.Add((string)Get<object>(f, "msgbox_text"));
				// Setting DialogResult closes the modal box; OK-only boxes get OK, and the others
				// get Answer.
				f.DialogResult = Get<object>(f, "msgbox_buttons").Equals(MessageBoxButtons.OK) ? DialogResult.OK : Answer;
			}
			else if (f.Modal && f.Visible && OnDialog != null)
				OnDialog(f);
		}
	}

	public static IEnumerable<Form> Forms()
	{
		foreach (Form f in Application.OpenForms)
			yield return f;
	}

	public T Show<T>() where T : Form, new()
	{
		T form = new T();
		shown.Add(form);
		form.Show();
		Application.DoEvents();
		return form;
	}

	public static T Get<T>(object target, string name)
	{
		// Finds public or private instance fields, which is how tests reach the form's controls
		// and data.
		return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
	}

	public static void Call(object target, string method, params object[] args)
	{
		// Only non-public instance methods are found.
		target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
		Application.DoEvents();
	}

	/// <summary>Clicks a button of the form as the mouse does, focus first, answering any message box it shows.</summary>
	public List<string> Click(Form form, string button)
	{
		Messages.Clear();
		Get<Button>(form, button).Focus();
		// PerformClick runs the handler, including any modal box it opens, before returning; the
		// timer answers those boxes meanwhile.
		Get<Button>(form, button).PerformClick();
		Application.DoEvents();
		return Messages;
	}

	/// <summary>Types into a control as a person does, focus first.</summary>
	public static void Type(Form form, string control, string text)
	{
		Get<Control>(form, control).Focus();
		// Only Text is set, so no key events are raised.
		Get<Control>(form, control).Text = text;
	}

	public static void Pick(Form form, string text)
	{
		TreeView tree = Get<TreeView>(form, "treeView1");
		// If no node matches, Find gives null and the selection is cleared.
		tree.SelectedNode = Find(tree.Nodes, text);
		Application.DoEvents();
	}

	/// <summary>
	/// Searches depth first and returns the first node whose text matches.
	/// </summary>
	public static TreeNode Find(TreeNodeCollection nodes, string text)
	{
		foreach (TreeNode n in nodes)
		{
			if (n.Text == text)
				return n;
			TreeNode c = Find(n.Nodes, text);
			if (c != null)
				return c;
		}
		return null;
	}

	/// <summary>Sorts the grid's list by a column, as a click on the column's header does.</summary>
	public static void Sort(Form form, string sort)
	{
		((System.Data.DataView)Get<CurrencyManager>(form, "mybind").List).Sort = sort;
		Application.DoEvents();
	}

	/// <summary>The tree as text: each node, its children in brackets.</summary>
	public static string Tree(Form form)
	{
		return Tree(Get<TreeView>(form, "treeView1").Nodes);
	}

	static string Tree(TreeNodeCollection nodes)
	{
		List<string> parts = new List<string>();
		foreach (TreeNode n in nodes)
			parts.Add(n.Nodes.Count > 0 ? n.Text + "[" + Tree(n.Nodes) + "]" : n.Text);
		return string.Join(",", parts.ToArray());
	}

	/// <summary>A column of the grid's rows, joined with commas.</summary>
	public static string Column(System.Data.DataTable table, string column)
	{
		List<string> values = new List<string>();
		foreach (System.Data.DataRow r in table.Rows)
			values.Add(Convert.ToString(r[column]));
		return string.Join(",", values.ToArray());
	}

	public void Dispose()
	{
		// The timer is stopped first so that no tick runs against forms that are being disposed.
		timer.Stop();
		// Only forms opened through Show are disposed.
		foreach (Form f in shown)
			f.Dispose();
		Directory.SetCurrentDirectory(Dir);
	}
}
