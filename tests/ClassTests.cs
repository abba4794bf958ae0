/*
 * Drives the class management screen Form_bj through the Ui helpers. xUnit builds a fresh instance
 * for each test, so every test starts from the same state: the seeded classes 0301, 0302 and 0401
 * plus the extra class 0303 inserted here, with the major node of id 1 picked. Dispose tears down
 * the Ui state after each test.
 */
using System;
using System.Data;
using System.Windows.Forms;
using _SchoolMsg;
using Xunit;

public class ClassTests : IDisposable
{
	Ui ui = new Ui();
	Form_bj f;

	public ClassTests()
	{
		// zyid 1 puts 0303 beside 0301 under major 1, so the picked list holds two rows. bjcount
		// 25 differs from 0301's 30.
		Ui.Sql("insert into TB_bj(bh,name,graduate,bjcount,zyid,sdate,yearnum) values('0303','软件2班','否',25,1,'2025-09-01 00:00:00','3')");
		f = ui.Show<Form_bj>();
		// A tree node's text carries its id in parentheses, so "软件技术(1)" is major 1.
		Ui.Pick(f, "软件技术(1)");
	}

	public void Dispose()
	{
		ui.Dispose();
	}

	string Codes()
	{
		// Joins the 编码 column of the form's DS.TB_bj with commas, for example "0301,0303"; an
		// empty table gives "".
		return Ui.Column(Ui.Get<DataSet>(f, "DS").Tables["TB_bj"], "编码");
	}

	void Set(string control, string text)
	{
		Ui.Type(f, control, text);
	}

	[Fact]
	public void Picking_a_major_lists_its_classes_and_query_filters_them()
	{
		// The fields show the first listed row, 0301 with 30 students.
		Assert.Equal("0301,0303", Codes());
		Assert.Equal("0301|软件1班|否|30", Ui.Get<Control>(f, "text_bh").Text + "|" + Ui.Get<Control>(f, "text_name").Text + "|" + Ui.Get<Control>(f, "by").Text + "|" + Ui.Get<Control>(f, "bjcount").Text);
		Set("KeyWord", "2班");
		ui.Click(f, "button1");
		Assert.Equal("0303", Codes());
		// Picking another major keeps the typed keyword, so 网络1班 fails "2班" and the list is empty
		// until the keyword is cleared and the query is rerun.
		Ui.Pick(f, "网络技术(2)");
		Assert.Equal("", Codes());
		Set("KeyWord", "");
		ui.Click(f, "button1");
		Assert.Equal("0302", Codes());
	}

	[Fact]
	public void Picking_a_department_above_majors_leaves_the_list_and_owner_of_the_major()
	{
		// A department node changes neither the list nor zyid, which stay those of major 1. Only
		// the major 英语(3) switches both.
		Ui.Pick(f, "外语系(2)");
		Assert.Equal("0301,0303|1", Codes() + "|" + Ui.Get<Control>(f, "zyid").Text);
		Ui.Pick(f, "英语(3)");
		Assert.Equal("0401|3", Codes() + "|" + Ui.Get<Control>(f, "zyid").Text);
	}

	void FillNew(string bh, string name)
	{
		// btnLoad starts a blank record. The graduate combo is set separately by each caller.
		ui.Click(f, "btnLoad");
		Set("text_bh", bh);
		Set("text_name", name);
		Set("bjcount", "40");
		Set("yearNum", "3");
	}

	[Fact]
	public void New_and_save_adds_a_class_under_the_picked_major()
	{
		Ui.Pick(f, "网络技术(2)");
		FillNew("0304", "网络2班");
		Ui.Get<ComboBox>(f, "by").SelectedIndex = 0;
		Assert.Equal(new[] { "添加成功!" }, ui.Click(f, "button4"));
		// Index 0 of "by" stores 否, and zyid 2 comes from the picked major 网络技术(2).
		Assert.Equal("网络2班|否|40|2|3", Ui.Str("select name||'|'||graduate||'|'||bjcount||'|'||zyid||'|'||yearnum from TB_bj where bh='0304'"));
		Assert.Equal("0302,0304", Codes());
	}

	[Fact]
	public void Save_of_a_new_class_refuses_empty_fields_used_code_or_name_and_no_graduate_choice()
	{
		FillNew("", "软件3班");
		Assert.Equal(new[] { "班级编码或班级名不能为空!" }, ui.Click(f, "button4"));
		FillNew("0301", "软件3班");
		Assert.Equal(new[] { "这个编码或班级名已经使用！" }, ui.Click(f, "button4"));
		FillNew("0309", "网络1班");
		Assert.Equal(new[] { "这个编码或班级名已经使用！" }, ui.Click(f, "button4"));
		FillNew("0309", "软件3班");
		Ui.Get<ComboBox>(f, "by").SelectedIndex = -1;
		Assert.Equal(new[] { "请选择班级是否是毕业班！" }, ui.Click(f, "button4"));
		// Four rows means none of the refused saves wrote anything: the three seeded classes plus
		// 0303.
		Assert.Equal("4", Ui.Str("select count(*) from TB_bj"));
	}

	[Fact]
	public void Save_edits_the_class_warning_when_the_name_is_used()
	{
		Set("text_name", "软件一班");
		Ui.Get<ComboBox>(f, "by").SelectedIndex = 1;
		Set("bjcount", "31");
		Assert.Empty(ui.Click(f, "button4"));
		Assert.Equal("软件一班|是|31", Ui.Str("select name||'|'||graduate||'|'||bjcount from TB_bj where bh='0301'"));
		Set("text_name", "网络1班");
		// Answering No to the duplicate-name question leaves the stored name as it was after the
		// first save.
		ui.Answer = DialogResult.No;
		Assert.Equal(new[] { "这个班级名已经存在，是否确定修改！" }, ui.Click(f, "button4"));
		Assert.Equal("软件一班", Ui.Str("select name from TB_bj where bh='0301'"));
	}

	[Fact]
	public void Delete_is_refused_while_the_class_has_students_else_asks_and_deletes()
	{
		// Class 0301 holds students 2025001 and 2025002, so deletion is refused. btnDown moves to
		// 0303, which has none.
		Assert.Equal(new[] { "下面还有2个学生数据，请先删除学生！" }, ui.Click(f, "button5"));
		ui.Click(f, "btnDown");
		ui.Answer = DialogResult.No;
		Assert.Equal(new[] { "确定要删除吗？" }, ui.Click(f, "button5"));
		ui.Answer = DialogResult.Yes;
		Assert.Equal(new[] { "确定要删除吗？", "删除成功!" }, ui.Click(f, "button5"));
		Assert.Equal("0", Ui.Str("select count(*) from TB_bj where bh='0303'"));
		Assert.Equal("0301", Codes());
	}
}
