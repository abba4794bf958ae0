/*
 * Runs the program's real start path. RunMain invokes the private Main by reflection and polls the
 * open forms with a 50 ms timer, since Main blocks inside Application.Run. The seeded data holds
 * three students and three classes. Add pushes the totals to or past the trial limits of 20
 * students and 5 classes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using _SchoolMsg;
using Xunit;

public class StartTests : IDisposable
{
	Ui ui = new Ui();

	public void Dispose()
	{
		ui.Dispose();
	}

	/// <summary>Runs Main as the program starts; each form it shows is handed to onForm.</summary>
	static void RunMain(Action<Form> onForm)
	{
		Timer t = new Timer();
		t.Interval = 50;
		t.Tick += delegate
		{
			// A copy is iterated because the callback can close or dispose forms while the loop
			// runs.
			foreach (Form f in new List<Form>(Ui.Forms()))
				if (f.Visible)
					onForm(f);
		};
		t.Start();
		// Returns once Main does: right after the trial message, or after the main form closes.
		typeof(Form_Main).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
		t.Stop();
	}

	/// <summary>Adds students to class 0301 and classes under 软件技术 beside the three of each.</summary>
	static void Add(int students, int classes)
	{
		for (int i = 0; i < students; i++)
			Ui.Sql("insert into TB_students(stu_no,stu_name,stu_class) values('t" + i + "','n" + i + "','0301')");
		for (int i = 0; i < classes; i++)
			Ui.Sql("insert into TB_bj(bh,name,graduate,zyid) values('05" + i + "','c" + i + "','否',1)");
	}

	[Fact]
	public void Unlicensed_within_trial_opens_main_window_and_each_screen_with_its_tree()
	{
		// exactly 20 students and 5 classes are still within the trial
		Add(17, 2);
		List<string> trees = new List<string>();
		RunMain(delegate(Form f)
		{
			if (!(f is Form_Main))
				return;
			foreach (MenuItem item in f.Menu.MenuItems)
			{
				if (item.Text == "退出")
					continue;
				item.PerformClick();
				// Lets the new window show before it is looked for.
				Application.DoEvents();
				foreach (Form screen in new List<Form>(Ui.Forms()))
					if (!(screen is Form_Main) && screen.Visible)
					{
						// The first seven characters, 列表[计算机系, show that each tree was filled from
						// the database.
						trees.Add(screen.GetType().Name + ":" + Ui.Tree(screen).Substring(0, 7));
						screen.Dispose();
					}
			}
			// Item 5 is 退出, which ends Main.
			f.Menu.MenuItems[5].PerformClick();
		});
		Assert.Equal(new[] { "Form_Basic:列表[计算机系", "Form_bj:列表[计算机系", "Form_Move:列表[计算机系", "Form_ScoreCount:列表[计算机系", "Form_notice:列表[计算机系" }, trees.ToArray());
		Assert.Empty(ui.Messages);
	}

	[Fact]
	public void Before_a_class_is_picked_each_screen_answers_navigation_grid_click_and_refresh()
	{
		foreach (Form screen in new Form[] { ui.Show<Form_Basic>(), ui.Show<_syroVel.Form_Move>(), ui.Show<_syroVel.Form_notice>() })
		{
			Assert.Equal(new[] { "当前记录已经是第一条" }, ui.Click(screen, "btnUp"));
			Assert.Equal(new[] { "当前记录已经是最后一条" }, ui.Click(screen, "btnDown"));
			Ui.Call(screen, "StuGrid_Click", screen, EventArgs.Empty);
			Assert.Empty(ui.Click(screen, "button7"));
		}
	}

	[Theory]
	[InlineData(18, 0)]
	[InlineData(0, 3)]
	public void Past_trial_limit_start_is_refused(int students, int classes)
	{
		// 18 extra students make 21 and 3 extra classes make 6, each one past its limit.
		Add(students, classes);
		bool mainShown = false;
		RunMain(delegate(Form f)
		{
			if (f is Form_Main)
			{
				mainShown = true;
				f.Close();
			}
		});
		Assert.False(mainShown);
		Assert.Contains("试用", Assert.Single(ui.Messages));
	}
}
