/*
 * Drives the student screen of Form_Basic through Ui and checks it. Each test gets a fresh
 * database and a shown form with the seeded class 0301 picked in the tree. The test clicks
 * buttons, types into fields, and then compares three things with the expected values: the form's
 * DataSet rows, the control texts, and direct SQL reads. Click returns the message-box texts that
 * the click raised, so tests can assert on the program's prompts.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using _SchoolMsg;
using Xunit;

public class StudentTests : IDisposable
{
	Ui ui = new Ui();
	Form_Basic f;

	public StudentTests()
	{
		// The Ui is built first, so the database is already seeded when the form loads.
		f = ui.Show<Form_Basic>();
		// Class 0301 holds students 2025001 and 2025002, so the grid lists two rows.
		Ui.Pick(f, "软件1班(0301)");
	}

	public void Dispose()
	{
		ui.Dispose();
	}

	/// <summary>
	/// Reads the form's private DataSet, which holds the rows the grid binds to.
	/// </summary>
	DataTable Rows()
	{
		return Ui.Get<DataSet>(f, "DS").Tables["TB_students"];
	}

	string Text(string control)
	{
		return Ui.Get<Control>(f, control).Text;
	}

	void Set(string control, string text)
	{
		Ui.Type(f, control, text);
	}

	[Fact]
	public void Picking_a_class_lists_its_students_and_the_fields_and_combos_follow_the_row()
	{
		// 2025002 is listed first, so the grid starts on that row and the Up button at once
		// reports the first-record boundary.
		Assert.Equal("2025002,2025001", Ui.Column(Rows(), "学号"));
		Assert.Equal(new[] { "当前记录已经是第一条" }, ui.Click(f, "btnUp"));
		Assert.Empty(ui.Click(f, "btnDown"));
		// Move_item is empty because 2025001 has an empty Stu_state.
		Assert.Equal("2025001|张三|汉族|软件1班|", Text("stuNo") + "|" + Text("stuName") + "|" + Text("stuNation") + "|" + Text("stuClass") + "|" + Text("Move_item"));
		Assert.Equal(new[] { "当前记录已经是最后一条" }, ui.Click(f, "btnDown"));
		ui.Click(f, "btnUp");
		// 2025002 has state '02', which Move_item shows by its name.
		Assert.Equal("2025002|李四|回族|软件1班|转出", Text("stuNo") + "|" + Text("stuName") + "|" + Text("stuNation") + "|" + Text("stuClass") + "|" + Text("Move_item"));
	}

	[Fact]
	public void Query_filters_the_class_by_number_name_or_address_and_refresh_reloads()
	{
		// The keyword matches the address of 2025002 only.
		Set("KeyWord", "上海");
		ui.Click(f, "button1");
		Assert.Equal("2025002", Ui.Column(Rows(), "学号"));
		Set("KeyWord", "王五");
		ui.Click(f, "button1");
		// No student of class 0301 matches, and Column of an empty table gives "".
		Assert.Equal("", Ui.Column(Rows(), "学号"));
		Set("KeyWord", "2025001");
		ui.Click(f, "button1");
		Assert.Equal("张三", Ui.Column(Rows(), "姓名"));
		// Changing the database behind the form shows that button7 reads it again rather than
		// keeping the old rows.
		Ui.Sql("update TB_students set stu_name='张三丰' where stu_no='2025001'");
		ui.Click(f, "button7");
		Assert.Equal("张三丰", Ui.Column(Rows(), "姓名"));
	}

	/// <summary>
	/// Starts a new record and fills every field a save needs; tests then blank or change one of
	/// them.
	/// </summary>
	void FillNew(string no, string name)
	{
		ui.Click(f, "btnLoad");
		Set("stuNo", no);
		Set("stuName", name);
		Set("stuSex", "男");
		Set("stuAddr", "南京路5号");
		// The nation is set by its code, like the seeded '01' and '03'.
		Ui.Get<ComboBox>(f, "stuNation").SelectedValue = "05";
	}

	[Fact]
	public void New_and_save_adds_a_student_to_the_picked_class()
	{
		FillNew("2025009", "赵六");
		Assert.Equal(new[] { "添加成功!" }, ui.Click(f, "button4"));
		// The stored class is 0301, taken from the class picked in the tree.
		Assert.Equal("赵六|0301|05|南京路5号|男", Ui.Str("select stu_name||'|'||stu_class||'|'||stu_nation||'|'||stu_addr||'|'||stu_sex from TB_students where stu_no='2025009'"));
		Assert.Contains("2025009", Ui.Column(Rows(), "学号"));
		// Two seeded rows plus the new one.
		Assert.Equal(3, Ui.Get<DataGrid>(f, "StuGrid").VisibleRowCount);
		ui.Click(f, "btnDown");
		Assert.Equal(1, Ui.Get<DataGrid>(f, "StuGrid").CurrentCell.RowNumber);
		Assert.True(Ui.Get<TextBox>(f, "stuNo").ReadOnly);
	}

	[Fact]
	public void Save_of_a_new_student_refuses_empty_name_missing_class_and_used_number()
	{
		FillNew("2025009", "");
		Assert.Equal(new[] { "姓名不有为空!" }, ui.Click(f, "button4"));
		FillNew("2025009", "赵六");
		Ui.Get<ComboBox>(f, "stuClass").SelectedIndex = -1;
		Assert.Equal(new[] { "请选择班级!" }, ui.Click(f, "button4"));
		FillNew("2025001", "赵六");
		Assert.Equal(new[] { "这个学号已经使用！" }, ui.Click(f, "button4"));
		// Three is the seeded total, so none of the refused saves wrote a row.
		Assert.Equal("3", Ui.Str("select count(*) from TB_students"));
	}

	[Fact]
	public void Save_edits_the_current_student_with_nation_and_class()
	{
		Set("stuName", "李思");
		Set("stuAddr", "上海路9号");
		Ui.Get<ComboBox>(f, "stuNation").SelectedValue = "04";
		Ui.Get<ComboBox>(f, "stuClass").SelectedValue = "0302";
		// An edit of an existing row saves without any message box.
		Assert.Empty(ui.Click(f, "button4"));
		Assert.Equal("李思|上海路9号|04|0302", Ui.Str("select stu_name||'|'||stu_addr||'|'||stu_nation||'|'||stu_class from TB_students where stu_no='2025002'"));
		// The other student of the class is untouched, so the update hits only the current row.
		Assert.Equal("张三", Ui.Str("select stu_name from TB_students where stu_no='2025001'"));
	}

	[Fact]
	public void Combos_show_the_current_row_after_each_load_so_saving_an_address_keeps_the_nation()
	{
		Assert.Equal("李四|回族|转出", Text("stuName") + "|" + Text("stuNation") + "|" + Text("Move_item"));
		Set("stuAddr", "上海路9号");
		Assert.Empty(ui.Click(f, "button4"));
		// Only the address was typed, yet nation 03 and class 0301 survive because the combos were
		// set from the current row.
		Assert.Equal("上海路9号|03|0301", Ui.Str("select stu_addr||'|'||stu_nation||'|'||stu_class from TB_students where stu_no='2025002'"));
		ui.Click(f, "btnDown");
		ui.Click(f, "button7");
		Assert.Equal("李四|回族", Text("stuName") + "|" + Text("stuNation"));
	}

	[Fact]
	public void After_a_header_sorts_the_list_the_combos_and_save_follow_the_clicked_row()
	{
		// Sorting by number puts 2025001 first, so btnDown lands on 2025002 at a different
		// position than before.
		Ui.Sort(f, "学号");
		ui.Click(f, "btnDown");
		Assert.Equal("李四|回族|转出", Text("stuName") + "|" + Text("stuNation") + "|" + Text("Move_item"));
		Set("stuAddr", "上海路9号");
		ui.Click(f, "button4");
		Assert.Equal("上海路9号|03", Ui.Str("select stu_addr||'|'||stu_nation from TB_students where stu_no='2025002'"));
	}

	/// <summary>
	/// Moves focus into the grid and out again, with DoEvents letting the focus handlers run each
	/// time.
	/// </summary>
	void ClickGridThenTree(Form form)
	{
		Ui.Get<DataGrid>(form, "StuGrid").Focus();
		Application.DoEvents();
		Ui.Get<TreeView>(form, "treeView1").Focus();
		Application.DoEvents();
	}

	[Fact]
	public void Clicking_into_the_grid_of_a_new_screen_or_an_empty_class_keeps_the_program_running()
	{
		// This form has no class picked yet.
		Form_Basic fresh = ui.Show<Form_Basic>();
		ClickGridThenTree(fresh);
		// Class 0401 has no students.
		Ui.Pick(fresh, "英语1班(0401)");
		ClickGridThenTree(fresh);
		Assert.Equal(0, Ui.Get<DataSet>(fresh, "DS").Tables["TB_students"].Rows.Count);
		// The form is still open, so no handler closed it or ended the program.
		Assert.Contains(fresh, Ui.Forms());
	}

	[Fact]
	public void Delete_asks_then_removes_the_student_and_the_photo_and_cancel_reloads()
	{
		string photo = Path.Combine(Path.Combine(Application.StartupPath, "photo"), "2025002.bmp");
		Directory.CreateDirectory(Path.GetDirectoryName(photo));
		// An empty file is enough to check that delete removes it.
		File.WriteAllText(photo, "");
		try
		{
			// Answering No to the confirmation must leave all three students in place.
			ui.Answer = DialogResult.No;
			Assert.Equal(new[] { "确定要删除吗？" }, ui.Click(f, "button5"));
			Assert.Equal("3", Ui.Str("select count(*) from TB_students"));
			ui.Answer = DialogResult.Yes;
			Assert.Equal(new[] { "确定要删除吗？", "删除成功!" }, ui.Click(f, "button5"));
			Assert.Equal("0", Ui.Str("select count(*) from TB_students where stu_no='2025002'"));
			Assert.Equal("2025001", Ui.Column(Rows(), "学号"));
			Assert.False(File.Exists(photo));
		}
		finally
		{
			// Runs even if an assertion fails, so no photo file is left for later tests;
			// File.Delete does nothing if the file is already gone.
			File.Delete(photo);
		}
		// A new record is started and then cancelled with button2, which must reload the rows and
		// show the name changed behind the form.
		ui.Click(f, "btnLoad");
		Ui.Sql("update TB_students set stu_name='张三丰' where stu_no='2025001'");
		ui.Click(f, "button2");
		Assert.Equal("张三丰", Ui.Column(Rows(), "姓名"));
		Assert.True(Ui.Get<TextBox>(f, "stuNo").ReadOnly);
	}

	[Fact]
	public void Print_shows_the_listed_students_with_class_and_nation_names_and_back_returns()
	{
		Set("KeyWord", "北京");
		ui.Click(f, "button1");
		ui.Click(f, "button6");
		// The report viewer is read as a DataGrid whose DataSource is a DataTable.
		DataTable report = (DataTable)Ui.Get<DataGrid>(f, "crystalReportViewer1").DataSource;
		// The filter leaves 2025001, and the report shows names for class and nation instead of
		// the codes 0301 and 01.
		Assert.Equal("张三|软件1班|汉族", Ui.Column(report, "姓名") + "|" + Ui.Column(report, "班级") + "|" + Ui.Column(report, "民族"));
		Assert.True(Ui.Get<Panel>(f, "panel_print").Visible);
		ui.Click(f, "button3");
		Assert.False(Ui.Get<Panel>(f, "panel_print").Visible);
		Assert.True(Ui.Get<GroupBox>(f, "groupBox1").Visible);
	}

	[Fact]
	public void Take_photo_saves_the_file_that_the_record_shows()
	{
		string photo = Path.Combine(Path.Combine(Application.StartupPath, "photo"), "2025002.bmp");
		// The camera dialog opened by button8 is modal, so the timer hands it to this delegate,
		// which clicks its button1.
		ui.OnDialog = delegate(Form dialog) { ui.Click(dialog, "button1"); };
		try
		{
			ui.Click(f, "button8");
			Assert.True(File.Exists(photo));
			// The image is cleared and the record is left and shown again, so a non-null image
			// proves it was loaded again from the saved file.
			Ui.Get<PictureBox>(f, "photo").Image = null;
			ui.Click(f, "btnDown");
			ui.Click(f, "btnUp");
			Assert.NotNull(Ui.Get<PictureBox>(f, "photo").Image);
		}
		finally
		{
			File.Delete(photo);
		}
	}
}
