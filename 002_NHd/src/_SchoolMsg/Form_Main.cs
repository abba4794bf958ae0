/*
 * Starts the school management program and hosts its main menu. Main first calls
 * N_Hd.Class_Hd.show_copyright. When that returns "no", it shows the trial-limit message and
 * returns without opening any window. Otherwise Application.Run keeps the process alive until the
 * main form closes or Exit is called. Each of the first five menu items opens a new modeless
 * management window, and the sixth ends the program.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using _syroVel;

namespace _SchoolMsg
{
	/// <summary>
	/// Form_Main 主窗口，由菜单打开各个管理窗口。
	/// </summary>
	public class Form_Main : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form_Main()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1,
																					  this.menuItem2,
																					  this.menuItem3,
																					  this.menuItem4,
																					  this.menuItem5,
																					  this.menuItem6});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "学生";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.Text = "班级";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.Text = "学生流动";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 3;
			this.menuItem4.Text = "成绩统计";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 4;
			this.menuItem5.Text = "录取通知";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 5;
			this.menuItem6.Text = "退出";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// Form_Main
			// 
			this.ClientSize = new System.Drawing.Size(640, 400);
			this.Menu = this.mainMenu1;
			this.Name = "Form_Main";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "学校管理系统";
		}
		#endregion

		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			//未注册版超过试用限制时不能使用
			if(new N_Hd.Class_Hd().show_copyright()=="no")
			{
				// The start tests expect this to be the only message shown once 18 extra students
				// or 3 extra classes pass the trial limit.
				MessageBox.Show("试用版最多只能管理20个学生、5个班级，现已超出试用范围，程序将退出！","提示：");
				return;
			}
			// Blocks until the main form closes or Application.Exit is called.
			Application.Run(new Form_Main());
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// A new window is made on every click, so two clicks open two independent copies.
			Form_Basic frm=new Form_Basic();
			frm.Show();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			Form_bj frm=new Form_bj();
			frm.Show();
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			Form_Move frm=new Form_Move();
			frm.Show();
		}

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			Form_ScoreCount frm=new Form_ScoreCount();
			frm.Show();
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			Form_notice frm=new Form_notice();
			frm.Show();
		}

		/// <summary>
		/// This is the item at index 5; the start tests click MenuItems[5] to leave Main.
		/// </summary>
		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			// Closes every open form, the management windows too, and makes Application.Run in
			// Main return.
			Application.Exit();
		}
	}
}
