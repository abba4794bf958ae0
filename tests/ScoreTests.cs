/*
 * Drives the score statistics screen Form_ScoreCount. It seeds two exam times, two courses and
 * five scores, sets the year to 2026 and picks class 0301. The default filters pick year, term 春季,
 * the first exam time 期中 and the first course 数学. cbox1, cbox2 and cbox3 lift the term, exam-time
 * and course filters in turn. Changing a combo or typing the year refreshes the list without a
 * button click.
 */
using System;
using System.Data;
using System.Windows.Forms;
using _syroVel;
using Xunit;

public class ScoreTests : IDisposable
{
	Ui ui = new Ui();
	Form_ScoreCount f;

	public ScoreTests()
	{
		Ui.Sql(@"insert into T_kstime(kstimename) values('期中'),('期末');
insert into T_kc(Kcname) values('数学'),('语文');
insert into TB_score(stu_no,stu_name,bjname,xn,xqi,kstime,kc,Cj) values
 ('2025001','张三','软件1班','2026','春季','期中','数学',88),
 ('2025002','李四','软件1班','2026','春季','期中','数学',92),
 ('2025001','张三','软件1班','2026','春季','期末','语文',75),
 ('2025002','李四','软件1班','2026','秋季','期末','语文',81),
 ('2025001','张三','软件1班','2025','春季','期中','数学',70)");
		f = ui.Show<Form_ScoreCount>();
		Ui.Get<TextBox>(f, "year").Text = "2026";
		Ui.Pick(f, "软件1班(0301)");
	}

	public void Dispose()
	{
		ui.Dispose();
	}

	string Scores()
	{
		return Ui.Column(Ui.Get<DataSet>(f, "DS").Tables["TB_score"], "成绩");
	}

	void Check(string box, bool on)
	{
		Ui.Get<CheckBox>(f, box).Checked = on;
	}

	[Fact]
	public void Picking_a_class_selects_its_scores_for_year_term_time_and_course_and_print_shows_them()
	{
		// Only the two 2026 春季 期中 数学 rows pass the defaults.
		Assert.Equal("88,92", Scores());
		Ui.Pick(f, "列表");
		// Picking the root node leaves the chosen class in the bj box.
		Assert.Equal("软件1班(0301)", Ui.Get<TextBox>(f, "bj").Text);
		Ui.Type(f, "key", "2025002");
		ui.Click(f, "button5");
		// The key box filters by student number.
		Assert.Equal("92", Scores());
		ui.Click(f, "button3");
		DataTable report = (DataTable)Ui.Get<DataGrid>(f, "crystalReportViewer1").DataSource;
		Assert.Equal("李四|92", Ui.Column(report, "姓名") + "|" + Ui.Column(report, "成绩"));
		// The report lives in panel_print; button4 returns to the grid.
		Assert.True(Ui.Get<Panel>(f, "panel_print").Visible);
		ui.Click(f, "button4");
		Assert.True(Ui.Get<DataGrid>(f, "StuGrid").Visible);
	}

	[Fact]
	public void Print_on_a_new_screen_shows_an_empty_report()
	{
		Form_ScoreCount fresh = ui.Show<Form_ScoreCount>();
		ui.Click(fresh, "button3");
		// Printing before any class is picked yields a report table with 0 rows.
		Assert.Equal(0, ((DataTable)Ui.Get<DataGrid>(fresh, "crystalReportViewer1").DataSource).Rows.Count);
	}

	[Fact]
	public void Each_filter_narrows_and_each_all_box_lifts_its_filter()
	{
		Check("cbox1", true);
		Ui.Get<ComboBox>(f, "kstime").SelectedIndex = 1;
		Ui.Get<ComboBox>(f, "kskm").SelectedIndex = 1;
		// With the term filter lifted, 期末 语文 takes both the 春季 75 and the 秋季 81.
		Assert.Equal("75,81", Scores());
		Check("cbox1", false);
		Check("cbox2", true);
		Check("cbox3", true);
		ui.Click(f, "button5");
		// All three 2026 春季 rows pass once exam time and course are lifted.
		Assert.Equal("88,92,75", Scores());
		Check("cbox2", false);
		Check("cbox3", false);
		Ui.Get<ComboBox>(f, "kstime").SelectedIndex = 0;
		Ui.Get<ComboBox>(f, "kskm").SelectedIndex = 0;
		Ui.Type(f, "year", "2025");
		// Only the 2025 row, 70, passes for the year 2025.
		Assert.Equal("70", Scores());
	}

	[Fact]
	public void Each_of_the_twelve_orders_sorts_by_its_column()
	{
		// in each column the four rows stand in another order, so no two orders give the same list
		Ui.Sql(@"insert into TB_score(stu_no,stu_name,bjname,xn,xqi,kstime,kc,Cj) values
 ('2025001','乙','网络1班','2026','2','1','3',70),
 ('2025002','丁','网络1班','2026','1','3','1',80),
 ('2025003','甲','网络1班','2026','4','2','2',60),
 ('2025004','丙','网络1班','2026','3','4','4',90)");
		Ui.Pick(f, "网络1班(0302)");
		Check("cbox1", true);
		Check("cbox2", true);
		Check("cbox3", true);
		// Pairs of a column and its ascending order. 姓名 gives bdac because the names order by code
		// point: 丁 U+4E01, 丙, 乙, 甲 U+7532. 成绩 60,70,80,90 gives c,a,b,d.
		string[] orders = { "学号", "abcd", "姓名", "bdac", "成绩", "cabd", "学期", "badc", "考试时间", "acbd", "考试课程", "bcad" };
		for (int i = 0; i < orders.Length; i += 2)
		{
			char[] desc = orders[i + 1].ToCharArray();
			Array.Reverse(desc);
			Assert.Equal(orders[i] + ":" + orders[i + 1], orders[i] + ":" + Sorted(orders[i] + "升序"));
			// The descending order must be the exact reverse, for example dcba for 学号.
			Assert.Equal(orders[i] + ":" + new string(desc), orders[i] + ":" + Sorted(orders[i] + "降序"));
		}
	}

	/// <summary>The rows in the given order, each named by the last digit of its number: 1 is a.</summary>
	string Sorted(string order)
	{
		// The sort combo takes a column name followed by 升序 or 降序.
		Ui.Get<ComboBox>(f, "sort").Text = order;
		ui.Click(f, "button5");
		string rows = "";
		foreach (string no in Ui.Column(Ui.Get<DataSet>(f, "DS").Tables["TB_score"], "学号").Split(','))
			rows += (char)('a' + no[6] - '1');
		return rows;
	}
}
