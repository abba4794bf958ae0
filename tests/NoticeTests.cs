/*
 * Drives the admission notice screen Form_notice with class 0301, whose students are 2025001 张三
 * and 2025002 李四. The photo box reads photo\<stu_no>.bmp under the startup path. The tests write a
 * 4x4 bitmap for 2025002 and delete it in finally blocks so no other test sees it.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using _syroVel;
using Xunit;

public class NoticeTests : IDisposable
{
	Ui ui = new Ui();
	Form_notice f;

	public NoticeTests()
	{
		f = ui.Show<Form_notice>();
		Ui.Pick(f, "软件1班(0301)");
	}

	public void Dispose()
	{
		ui.Dispose();
	}

	DataTable Rows()
	{
		return Ui.Get<DataSet>(f, "DS").Tables["TB_students"];
	}

	[Fact]
	public void Picking_a_class_lists_its_students_with_query_navigation_and_photo()
	{
		Assert.Equal("2025001,2025002", Ui.Column(Rows(), "学号"));
		Ui.Pick(f, "列表");
		Assert.Equal("2025001,2025002", Ui.Column(Rows(), "学号"));
		// This is the path and name the photo form saves to.
		string photo = Path.Combine(Path.Combine(Application.StartupPath, "photo"), "2025002.bmp");
		Directory.CreateDirectory(Path.GetDirectoryName(photo));
		new System.Drawing.Bitmap(4, 4).Save(photo);
		try
		{
			Assert.Equal(new[] { "当前记录已经是第一条" }, ui.Click(f, "btnUp"));
			ui.Click(f, "btnDown");
			Assert.NotNull(Ui.Get<PictureBox>(f, "photo").Image);
			Assert.Equal(new[] { "当前记录已经是最后一条" }, ui.Click(f, "btnDown"));
			ui.Click(f, "btnUp");
			// Moving back to 2025001, who has no file, clears the photo box.
			Assert.Null(Ui.Get<PictureBox>(f, "photo").Image);
		}
		finally
		{
			File.Delete(photo);
		}
		Ui.Type(f, "KeyWord", "李");
		ui.Click(f, "button1");
		Assert.Equal("2025002", Ui.Column(Rows(), "学号"));
	}

	[Fact]
	public void After_a_header_sorts_the_list_photo_and_print_take_the_clicked_student()
	{
		string photo = Path.Combine(Path.Combine(Application.StartupPath, "photo"), "2025002.bmp");
		Directory.CreateDirectory(Path.GetDirectoryName(photo));
		new System.Drawing.Bitmap(4, 4).Save(photo);
		try
		{
			// After sorting by 地址, btnDown then btnUp lands on the first sorted row. That row must
			// be 2025002, since its photo appears and printing the current student gives 李四.
			Ui.Sort(f, "地址");
			ui.Click(f, "btnDown");
			ui.Click(f, "btnUp");
			Assert.NotNull(Ui.Get<PictureBox>(f, "photo").Image);
		}
		finally
		{
			File.Delete(photo);
		}
		Ui.Get<CheckBox>(f, "cbox").Checked = false;
		ui.Click(f, "button6");
		Assert.Equal("李四", Ui.Column((DataTable)Ui.Get<DataGrid>(f, "crystalReportViewer1").DataSource, "姓名"));
	}

	[Fact]
	public void Print_all_prints_every_listed_student_else_only_the_current_one_each_with_the_notice()
	{
		// The report carries the notice trimmed, with the single quotes kept as typed.
		Ui.Type(f, "notice", "  同学：你已被我校'软件'专业录取。  ");
		Ui.Get<CheckBox>(f, "cbox").Checked = true;
		ui.Click(f, "button6");
		DataTable report = (DataTable)Ui.Get<DataGrid>(f, "crystalReportViewer1").DataSource;
		// With cbox checked, every listed student is printed, each row with the same notice.
		Assert.Equal("张三,李四", Ui.Column(report, "姓名"));
		Assert.Equal("同学：你已被我校'软件'专业录取。,同学：你已被我校'软件'专业录取。", Ui.Column(report, "内容"));
		// button3 closes the report view so navigation works again.
		ui.Click(f, "button3");
		ui.Click(f, "btnDown");
		Ui.Get<CheckBox>(f, "cbox").Checked = false;
		ui.Click(f, "button6");
		report = (DataTable)Ui.Get<DataGrid>(f, "crystalReportViewer1").DataSource;
		Assert.Equal("李四", Ui.Column(report, "姓名"));
	}
}
