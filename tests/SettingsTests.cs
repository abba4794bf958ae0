/*
 * Checks how the AppType value in welrilio.rar's [MainDB] section shapes the trees. SHE hangs
 * classes directly under departments. ZHONG nests department, major and class, and Form_bj then
 * lists departments with their majors. Dispose deletes the file so later tests do not read it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using _SchoolMsg;
using _syroVel;
using Xunit;

public class SettingsTests : IDisposable
{
	Ui ui = new Ui();
	string settings = Path.Combine(Application.StartupPath, "welrilio.rar");

	public void Dispose()
	{
		File.Delete(settings);
		ui.Dispose();
	}

	[Fact]
	public void AppType_SHE_hangs_classes_under_departments_in_every_tree_and_other_values_keep_majors()
	{
		// The file is written in INI form with \r\n endings, which the line-by-line reader splits.
		File.WriteAllText(settings, "[MainDB]\r\nAppType=SHE\r\n");
		Assert.Equal("列表[计算机系[软件1班(0301)],外语系[网络1班(0302)]]", Ui.Tree(ui.Show<Form_notice>()));
		Assert.Equal("列表[计算机系[软件1班(0301)],外语系[网络1班(0302)]]", Ui.Tree(ui.Show<Form_Move>()));
		Form_bj bj = ui.Show<Form_bj>();
		Assert.Equal("列表[计算机系(1),外语系(2)]", Ui.Tree(bj));
		// Under SHE a department id is matched against the classes' zyid, so 外语系(2) lists 0302,
		// whose zyid is 2.
		Ui.Pick(bj, "外语系(2)");
		Assert.Equal("0302", Ui.Column(Ui.Get<System.Data.DataSet>(bj, "DS").Tables["TB_bj"], "编码"));
		File.WriteAllText(settings, "[MainDB]\r\nAppType=ZHONG\r\n");
		Assert.Equal("列表[计算机系[软件技术[软件1班(0301)],网络技术[网络1班(0302)]],外语系[英语[英语1班(0401)]]]", Ui.Tree(ui.Show<Form_notice>()));
		Assert.Equal("列表[计算机系[软件技术[软件1班(0301)],网络技术[网络1班(0302)]],外语系[英语[英语1班(0401)]]]", Ui.Tree(ui.Show<Form_Move>()));
		Assert.Equal("列表[计算机系(1)[软件技术(1),网络技术(2)],外语系(2)[英语(3)]]", Ui.Tree(ui.Show<Form_bj>()));
	}
}
