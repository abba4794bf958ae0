/*
 * Drives the student movement screen Form_Move. Each test inserts two movements for class 0301 and
 * picks that class's node. Student 2025003 王五 of class 0302 (网络1班, 20 students) has no movement
 * yet. Saving a movement writes the movement code into the student's Stu_state and, on a Yes
 * answer, lowers the class size. Deletion and the class-size question are driven through
 * ui.Answer.
 */
using System;
using System.Data;
using System.Windows.Forms;
using _syroVel;
using Xunit;

public class MoveTests : IDisposable
{
	Ui ui = new Ui();
	Form_Move f;

	public MoveTests()
	{
		// 2025002 is inserted first; the list keeps this order, which the sort test relies on.
		Ui.Sql(@"insert into TB_Move(stu_no,stu_name,stu_sex,stu_class,Move_item,Move_Time,Move_go,Move_cause,Move_remark) values
 ('2025002','李四','女','0301','03','2026-11-01 00:00:00','家中','生病',''),
 ('2025001','张三','男','0301','02','2026-10-01 00:00:00','外校','搬家','')");
		f = ui.Show<Form_Move>();
		Ui.Pick(f, "软件1班(0301)");
	}

	public void Dispose()
	{
		ui.Dispose();
	}

	DataTable Rows()
	{
		return Ui.Get<DataSet>(f, "DS").Tables["TB_Move"];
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
	public void Picking_a_class_lists_its_movements_with_query_refresh_and_navigation()
	{
		// The list follows insertion order, not student number.
		Assert.Equal("2025002,2025001", Ui.Column(Rows(), "学号"));
		Assert.Equal(new[] { "当前记录已经是第一条" }, ui.Click(f, "btnUp"));
		ui.Click(f, "btnDown");
		// Codes are shown as names: class 0301 as 软件1班 and item 02 as 转出.
		Assert.Equal("2025001|张三|搬家|软件1班|转出", Text("stuNo") + "|" + Text("stuName") + "|" + Text("Move_cause") + "|" + Text("stuClass") + "|" + Text("Move_item"));
		Assert.Equal(new[] { "当前记录已经是最后一条" }, ui.Click(f, "btnDown"));
		Set("KeyWord", "生病");
		ui.Click(f, "button1");
		Assert.Equal("2025002", Ui.Column(Rows(), "学号"));
		Ui.Sql("update TB_Move set Move_go='医院' where stu_no='2025002'");
		// button7 rereads the table, so the changed destination shows without picking again.
		ui.Click(f, "button7");
		Assert.Equal("医院", Ui.Column(Rows(), "去向"));
		Ui.Pick(f, "列表");
		Assert.Equal("2025002", Ui.Column(Rows(), "学号"));
	}

	void NewFor(string no)
	{
		ui.Click(f, "btnLoad");
		Set("stuNo", no);
		// Clearing the messages leaves only what the Enter lookup reports. stuNo_KeyDown is
		// invoked directly with an Enter key.
		ui.Messages.Clear();
		Ui.Call(f, "stuNo_KeyDown", Ui.Get<TextBox>(f, "stuNo"), new KeyEventArgs(Keys.Enter));
	}

	[Fact]
	public void New_number_with_Enter_fills_the_student_and_save_records_the_movement()
	{
		NewFor("2025003");
		Assert.Equal("王五|男|网络1班", Text("stuName") + "|" + Text("stuSex") + "|" + Text("stuClass"));
		Ui.Get<ComboBox>(f, "Move_item").SelectedValue = "05";
		Set("Move_cause", "出国");
		// With the default answer the class-size question is accepted, and 0302 drops from 20 to
		// 19.
		Assert.Equal(new[] { "添加成功!", "变动类型为：退学，是否影响到班级总人数？选是将减少1人，选否将保持总人数不变" }, ui.Click(f, "button4"));
		Assert.Equal("王五|0302|05|出国", Ui.Str("select stu_name||'|'||stu_class||'|'||Move_item||'|'||Move_cause from TB_Move where stu_no='2025003'"));
		// Saving a movement sets the student's Stu_state to the movement code.
		Assert.Equal("05", Ui.Str("select Stu_state from TB_students where stu_no='2025003'"));
		Assert.Equal("19", Ui.Str("select bjcount from TB_bj where bh='0302'"));
	}

	[Fact]
	public void Unknown_number_is_reported_and_no_answer_keeps_the_class_size()
	{
		NewFor("2099999");
		Assert.Equal(new[] { "没有找到学号为：2099999的学生!" }, ui.Messages);
		ui.Click(f, "btnLoad");
		NewFor("2025003");
		ui.Answer = DialogResult.No;
		ui.Click(f, "button4");
		// Answering No keeps 0302 at 20.
		Assert.Equal("20", Ui.Str("select bjcount from TB_bj where bh='0302'"));
	}

	[Fact]
	public void Save_edits_the_current_movement_and_delete_asks_then_removes_it()
	{
		Set("Move_go", "家乡");
		Ui.Get<ComboBox>(f, "Move_item").SelectedValue = "04";
		ui.Answer = DialogResult.No;
		ui.Click(f, "button4");
		// An edit changes the current row (2025002), and its new type 04 is copied to the
		// student's state, while No keeps 0301 at 30.
		Assert.Equal("家乡|04", Ui.Str("select Move_go||'|'||Move_item from TB_Move where stu_no='2025002'"));
		Assert.Equal("04", Ui.Str("select Stu_state from TB_students where stu_no='2025002'"));
		Assert.Equal("30", Ui.Str("select bjcount from TB_bj where bh='0301'"));
		Assert.Equal(new[] { "确定要删除吗？" }, ui.Click(f, "button5"));
		// Answering No to the delete question keeps both rows.
		Assert.Equal("2", Ui.Str("select count(*) from TB_Move"));
		ui.Answer = DialogResult.Yes;
		Assert.Equal(new[] { "确定要删除吗？", "删除成功!" }, ui.Click(f, "button5"));
		Assert.Equal("2025001", Ui.Str("select group_concat(stu_no) from TB_Move"));
		Assert.Equal("2025001", Ui.Column(Rows(), "学号"));
		// After deletion the grid and fields move to the remaining row.
		Assert.Equal("2025001|1", Text("stuNo") + "|" + Ui.Get<DataGrid>(f, "StuGrid").VisibleRowCount);
	}

	[Fact]
	public void Saving_only_the_destination_of_the_first_listed_movement_keeps_its_type_and_status()
	{
		Assert.Equal("软件1班|休学", Text("stuClass") + "|" + Text("Move_item"));
		Set("Move_go", "家乡");
		ui.Answer = DialogResult.No;
		ui.Click(f, "button4");
		// Saving only the destination keeps the stored code 03, though the combo shows the name
		// 休学.
		Assert.Equal("家乡|03", Ui.Str("select Move_go||'|'||Move_item from TB_Move where stu_no='2025002'"));
		Assert.Equal("03", Ui.Str("select Stu_state from TB_students where stu_no='2025002'"));
	}

	[Fact]
	public void After_a_header_sorts_the_list_save_and_delete_take_the_clicked_movement()
	{
		// Sorting by 学号 puts 2025001 first, so btnDown reaches 2025002. Saves and deletes must hit
		// that row, not the second one in insertion order.
		Ui.Sort(f, "学号");
		ui.Click(f, "btnDown");
		Assert.Equal("2025002|休学", Text("stuNo") + "|" + Text("Move_item"));
		Set("Move_go", "家乡");
		ui.Answer = DialogResult.No;
		ui.Click(f, "button4");
		// 2025001 keeps item 02, so the edit landed on 2025002 only.
		Assert.Equal("2025002:03,2025001:02|03", Ui.Str("select group_concat(stu_no||':'||Move_item) from TB_Move") + "|" + Ui.Str("select Stu_state from TB_students where stu_no='2025002'"));
		Assert.Equal("2025002", Text("stuNo"));
		ui.Answer = DialogResult.Yes;
		ui.Click(f, "button5");
		Assert.Equal("2025001", Ui.Str("select group_concat(stu_no) from TB_Move"));
	}

	[Fact]
	public void Save_that_records_no_movement_leaves_the_status_and_asks_nothing_more()
	{
		ui.Click(f, "btnLoad");
		Set("stuNo", "2025003");
		Set("stuName", "");
		// A refused save leaves student 2025003's state empty.
		Assert.Equal(new[] { "姓名不有为空!" }, ui.Click(f, "button4"));
		Assert.Equal("", Ui.Str("select Stu_state from TB_students where stu_no='2025003'"));
	}

	[Fact]
	public void Print_shows_the_listed_movements_with_class_and_movement_type_names()
	{
		Set("KeyWord", "搬家");
		ui.Click(f, "button1");
		ui.Click(f, "button6");
		DataTable report = (DataTable)Ui.Get<DataGrid>(f, "crystalReportViewer1").DataSource;
		// The report resolves codes to the class and movement-type names and holds only the rows
		// left by the keyword filter.
		Assert.Equal("张三|软件1班|转出", Ui.Column(report, "姓名") + "|" + Ui.Column(report, "班级") + "|" + Ui.Column(report, "变动类型"));
		// button3 leaves the report and shows the grid again.
		ui.Click(f, "button3");
		Assert.True(Ui.Get<DataGrid>(f, "StuGrid").Visible);
	}
}
