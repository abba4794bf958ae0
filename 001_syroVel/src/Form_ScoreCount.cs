/*
 * Shows exam scores for one class and school year in a grid, narrowed by optional term, exam time,
 * course and student key, and sorted by a chosen column, and can print them through a Crystal
 * report. On load the form fills the exam-time and course combo boxes from lookup tables and
 * builds a tree of departments, then majors or classes, then classes. Picking a tree node writes
 * its text into the class box, whose TextChanged handler, like those of the year, term, exam-time
 * and course controls and the query button, calls Load_Data. Load_Data replaces DS, Adp and mybind
 * on each call, and the print button hands DS's TB_score table to the report.
 */
using System;
using System.Drawing;
using System.Data;
using System.Data.OleDb;
using _SchoolMsg;
using System.Windows.Forms;
namespace _syroVel
{
	/// <summary>
	/// 成绩统计窗口
	/// </summary>
	public class Form_ScoreCount:Form
	{	
		#region 变量定义
		/// <summary>
		/// Replaced with a new DataSet by every Load_Data call; its TB_score table feeds both the
		/// grid and the report, and the load handler declares a local DS that hides this field.
		/// </summary>
		DataSet DS;
		/// <summary>
		/// Adapter from the latest Load_Data, carrying its positional parameters; ccCMD is built on
		/// it.
		/// </summary>
		OleDbDataAdapter Adp;
		/// <summary>
		/// Currency manager for DS and TB_score, null until Load_Data has bound the grid once;
		/// btnUp and btnDown move its Position.
		/// </summary>
		BindingManagerBase mybind;
		OleDbCommandBuilder ccCMD;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox kskm;
		private System.Windows.Forms.ComboBox kstime;
		private System.Windows.Forms.ComboBox xq;
		private System.Windows.Forms.TextBox bj;
		private System.Windows.Forms.TextBox year;
		/// <summary>
		/// WHERE clause of the last Load_Data, without the ORDER BY part.
		/// </summary>
		private string sql_where;
		private System.Windows.Forms.DataGrid StuGrid;
		/// <summary>
		/// Class name taken from the text before "(" in the class box, passed as the bjname
		/// parameter.
		/// </summary>
		private string readbj;
		private System.Windows.Forms.Panel panel_print;
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
		private System.Windows.Forms.GroupBox groupBox_print;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox key;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.CheckBox cbox1;
		private System.Windows.Forms.CheckBox cbox2;
		private System.Windows.Forms.CheckBox cbox3;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox sort;
		/// <summary>
		/// Text between the parentheses of the selected tree node, or empty when the node text has
		/// no "(".
		/// </summary>
		private string bj_bh;
		private System.ComponentModel.Container components = null;
		public Form_ScoreCount()
		{InitializeComponent();}
		protected override void Dispose( bool disposing )
		{if( disposing ){if (components != null) {components.Dispose();}}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel_print = new System.Windows.Forms.Panel();
			this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.groupBox_print = new System.Windows.Forms.GroupBox();
			this.button4 = new System.Windows.Forms.Button();
			this.StuGrid = new System.Windows.Forms.DataGrid();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button3 = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.key = new System.Windows.Forms.TextBox();
			this.button5 = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.sort = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.cbox3 = new System.Windows.Forms.CheckBox();
			this.cbox2 = new System.Windows.Forms.CheckBox();
			this.cbox1 = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.kskm = new System.Windows.Forms.ComboBox();
			this.kstime = new System.Windows.Forms.ComboBox();
			this.xq = new System.Windows.Forms.ComboBox();
			this.bj = new System.Windows.Forms.TextBox();
			this.year = new System.Windows.Forms.TextBox();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.panel1.SuspendLayout();
			this.panel_print.SuspendLayout();
			this.groupBox_print.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.StuGrid)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 456);
			this.splitter1.Name = "splitter1";
			this.splitter1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.splitter1.Size = new System.Drawing.Size(872, 5);
			this.splitter1.TabIndex = 14;
			this.splitter1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panel_print);
			this.panel1.Controls.Add(this.StuGrid);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.groupBox3);
			this.panel1.Controls.Add(this.groupBox2);
			this.panel1.Controls.Add(this.treeView1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(872, 461);
			this.panel1.TabIndex = 15;
			// 
			// panel_print
			// 
			this.panel_print.Controls.Add(this.crystalReportViewer1);
			this.panel_print.Controls.Add(this.groupBox_print);
			this.panel_print.Location = new System.Drawing.Point(8, 8);
			this.panel_print.Name = "panel_print";
			this.panel_print.Size = new System.Drawing.Size(880, 29);
			this.panel_print.TabIndex = 18;
			this.panel_print.Visible = false;
			// 
			// crystalReportViewer1
			// 
			this.crystalReportViewer1.ActiveViewIndex = -1;
			this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.crystalReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.crystalReportViewer1.Location = new System.Drawing.Point(0, 42);
			this.crystalReportViewer1.Name = "crystalReportViewer1";
			this.crystalReportViewer1.SelectionFormula = "";
			this.crystalReportViewer1.Size = new System.Drawing.Size(880, 0);
			this.crystalReportViewer1.TabIndex = 7;
			this.crystalReportViewer1.ViewTimeSelectionFormula = "";
			// 
			// groupBox_print
			// 
			this.groupBox_print.Controls.Add(this.button4);
			this.groupBox_print.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox_print.Location = new System.Drawing.Point(0, 0);
			this.groupBox_print.Name = "groupBox_print";
			this.groupBox_print.Size = new System.Drawing.Size(880, 42);
			this.groupBox_print.TabIndex = 9;
			this.groupBox_print.TabStop = false;
			// 
			// button4
			// 
			this.button4.Dock = System.Windows.Forms.DockStyle.Right;
			this.button4.Location = new System.Drawing.Point(802, 17);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(75, 22);
			this.button4.TabIndex = 10;
			this.button4.Text = "返回";
			this.button4.Click += new System.EventHandler(this.button4_Click_1);
			// 
			// StuGrid
			// 
			this.StuGrid.DataMember = "";
			this.StuGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.StuGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.StuGrid.Location = new System.Drawing.Point(200, 232);
			this.StuGrid.Name = "StuGrid";
			this.StuGrid.Size = new System.Drawing.Size(672, 229);
			this.StuGrid.TabIndex = 15;
			this.StuGrid.CurrentCellChanged += new System.EventHandler(this.StuGrid_CurrentCellChanged_1);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.button3);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.key);
			this.groupBox1.Controls.Add(this.button5);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(200, 156);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(672, 76);
			this.groupBox1.TabIndex = 14;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "查询";
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(560, 32);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(75, 23);
			this.button3.TabIndex = 9;
			this.button3.Text = "打印";
			this.button3.Click += new System.EventHandler(this.button3_Click_1);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 33);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(80, 23);
			this.label9.TabIndex = 5;
			this.label9.Text = "学号或姓名：";
			// 
			// key
			// 
			this.key.Location = new System.Drawing.Point(112, 32);
			this.key.Name = "key";
			this.key.Size = new System.Drawing.Size(232, 21);
			this.key.TabIndex = 4;
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(360, 32);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(75, 23);
			this.button5.TabIndex = 3;
			this.button5.Text = "查询";
			this.button5.Click += new System.EventHandler(this.button5_Click_1);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.sort);
			this.groupBox3.Controls.Add(this.label6);
			this.groupBox3.Controls.Add(this.cbox3);
			this.groupBox3.Controls.Add(this.cbox2);
			this.groupBox3.Controls.Add(this.cbox1);
			this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox3.Location = new System.Drawing.Point(200, 104);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(672, 52);
			this.groupBox3.TabIndex = 16;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "选项";
			// 
			// sort
			// 
			this.sort.Items.AddRange(new object[] {
													  "学号升序",
													  "学号降序",
													  "姓名升序",
													  "姓名降序",
													  "成绩升序",
													  "成绩降序",
													  "学期升序",
													  "学期降序",
													  "考试时间升序",
													  "考试时间降序",
													  "考试课程升序",
													  "考试课程降序"});
			this.sort.Location = new System.Drawing.Point(504, 19);
			this.sort.Name = "sort";
			this.sort.Size = new System.Drawing.Size(121, 20);
			this.sort.TabIndex = 4;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(440, 23);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(56, 23);
			this.label6.TabIndex = 3;
			this.label6.Text = "排序方式";
			// 
			// cbox3
			// 
			this.cbox3.Location = new System.Drawing.Point(304, 16);
			this.cbox3.Name = "cbox3";
			this.cbox3.Size = new System.Drawing.Size(104, 24);
			this.cbox3.TabIndex = 2;
			this.cbox3.Text = "所有考试课程";
			// 
			// cbox2
			// 
			this.cbox2.Location = new System.Drawing.Point(176, 16);
			this.cbox2.Name = "cbox2";
			this.cbox2.Size = new System.Drawing.Size(104, 24);
			this.cbox2.TabIndex = 1;
			this.cbox2.Text = "所有考试时间";
			// 
			// cbox1
			// 
			this.cbox1.Location = new System.Drawing.Point(40, 17);
			this.cbox1.Name = "cbox1";
			this.cbox1.Size = new System.Drawing.Size(104, 24);
			this.cbox1.TabIndex = 0;
			this.cbox1.Text = "所有学期";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.kskm);
			this.groupBox2.Controls.Add(this.kstime);
			this.groupBox2.Controls.Add(this.xq);
			this.groupBox2.Controls.Add(this.bj);
			this.groupBox2.Controls.Add(this.year);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.Location = new System.Drawing.Point(200, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(672, 104);
			this.groupBox2.TabIndex = 13;
			this.groupBox2.TabStop = false;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 64);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(48, 23);
			this.label5.TabIndex = 10;
			this.label5.Text = "班级";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(416, 26);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 23);
			this.label4.TabIndex = 9;
			this.label4.Text = "考试时间";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(416, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 23);
			this.label3.TabIndex = 8;
			this.label3.Text = "考试课程";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(200, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 23);
			this.label2.TabIndex = 7;
			this.label2.Text = "学期";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 23);
			this.label1.TabIndex = 6;
			this.label1.Text = "学年";
			// 
			// kskm
			// 
			this.kskm.Location = new System.Drawing.Point(488, 64);
			this.kskm.Name = "kskm";
			this.kskm.Size = new System.Drawing.Size(121, 20);
			this.kskm.TabIndex = 5;
			this.kskm.SelectedIndexChanged += new System.EventHandler(this.kskm_SelectedIndexChanged);
			// 
			// kstime
			// 
			this.kstime.Location = new System.Drawing.Point(488, 24);
			this.kstime.Name = "kstime";
			this.kstime.Size = new System.Drawing.Size(121, 20);
			this.kstime.TabIndex = 4;
			this.kstime.SelectedIndexChanged += new System.EventHandler(this.kstime_SelectedIndexChanged);
			// 
			// xq
			// 
			this.xq.Items.AddRange(new object[] {
													"春季",
													"秋季"});
			this.xq.Location = new System.Drawing.Point(256, 24);
			this.xq.Name = "xq";
			this.xq.Size = new System.Drawing.Size(121, 20);
			this.xq.TabIndex = 3;
			this.xq.SelectedIndexChanged += new System.EventHandler(this.xq_SelectedIndexChanged);
			// 
			// bj
			// 
			this.bj.Location = new System.Drawing.Point(56, 64);
			this.bj.Name = "bj";
			this.bj.Size = new System.Drawing.Size(328, 21);
			this.bj.TabIndex = 1;
			this.bj.TextChanged += new System.EventHandler(this.bj_TextChanged);
			// 
			// year
			// 
			this.year.Location = new System.Drawing.Point(56, 24);
			this.year.Name = "year";
			this.year.Size = new System.Drawing.Size(100, 21);
			this.year.TabIndex = 0;
			this.year.TextChanged += new System.EventHandler(this.year_TextChanged);
			// 
			// treeView1
			// 
			this.treeView1.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.ShowRootLines = false;
			this.treeView1.Size = new System.Drawing.Size(200, 461);
			this.treeView1.TabIndex = 12;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// Form_ScoreCount
			// 
			this.ClientSize = new System.Drawing.Size(872, 461);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel1);
			this.Name = "Form_ScoreCount";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.Form_ScoreCount_Load);
			this.panel1.ResumeLayout(false);
			this.panel_print.ResumeLayout(false);
			this.groupBox_print.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.StuGrid)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void button3_Click(object sender, EventArgs e)
		{}
		private void gridstyle()
		{
			DataGridTableStyle Style=new DataGridTableStyle();
			Style.MappingName="table1";
			Style.PreferredColumnWidth=125;
			Style.PreferredRowHeight=15;
			Style.AlternatingBackColor=System.Drawing.SystemColors.Info;
			DataGridTextBoxColumn column1=new DataGridTextBoxColumn();
			column1.HeaderText="学号";
			column1.MappingName="学号";
			column1.Width=120;

			DataGridTextBoxColumn column2=new DataGridTextBoxColumn();
			column2.HeaderText="姓名";
			column2.MappingName="姓名";
			column2.Width=120;

			Style.GridColumnStyles.AddRange(new DataGridColumnStyle[] {column1,column2});
			this.StuGrid.TableStyles.Add(Style);
		}
		
		private void button1_Click(object sender, System.EventArgs e)
		{
			Load_Data();
		}
		
		private void StuGrid_DataSourceChanged(object sender, System.EventArgs e)
		{}
		private void btnUp_Click(object sender, System.EventArgs e)
		{
			// Position is zero-based, so at 0 the message is shown instead of moving.
			if (mybind.Position>0)
				mybind.Position-=1;
			else
				MessageBox.Show("当前记录已经是第一条");
		}
		private void btnDown_Click(object sender, System.EventArgs e)
		{
			// Count-1 is the last index: with 5 rows the position only advances while it is below
			// 4.
			if (mybind.Position<mybind.Count-1)
				mybind.Position+=1;
			else
				MessageBox.Show("当前记录已经是最后一条");
		}
		private void button7_Click(object sender, System.EventArgs e)
		{
			DS.Clear();
			Adp.Fill(DS,"TB_Move");
		}
		private void Clear_Edit()
		{
		}
		private void btnLoad_Click(object sender, System.EventArgs e)
		{}
		private void Modify_Data()
		{
		}
		private void button4_Click(object sender, System.EventArgs e)
		{}
		
		private void button2_Click(object sender, System.EventArgs e)
		{}
		
		private void button5_Click(object sender, System.EventArgs e)
		{
			string Del_Datas="确定要删除吗？";
			// Answering No returns before any connection or command is created.
			if ( MessageBox.Show(Del_Datas,"提示：", MessageBoxButtons.YesNo, MessageBoxIcon.Warning )==DialogResult.No ) return;
			Class_Pub del=new Class_Pub();
			OleDbConnection conn = new OleDbConnection(del.Return_Conn());	
			OleDbCommand dCmd=new OleDbCommand("delete from TB_Move where id="+DS.Tables["TB_Move"].Rows[mybind.Position]["编号"].ToString().Trim()+"",conn);
			try
			{
				conn.Open();
				
				dCmd.ExecuteNonQuery();
				MessageBox.Show("删除成功!");
				DS.Clear();
				Adp.Fill(DS,"TB_Move");
			}
			catch(Exception x)
			{
				MessageBox.Show(x.Message);
			}
		}
		private void groupBox1_Enter(object sender, System.EventArgs e)
		{}

		private void Form_Basic_Load(object sender, System.EventArgs e)
		{}

		private void StuGrid_Scroll(object sender, System.EventArgs e)
		{}
		private void StuGrid_Click(object sender, System.EventArgs e)
		{}
		private void StuGrid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{}
		private void StuGrid_CurrentCellChanged(object sender, System.EventArgs e)
		{}
		private void button6_Click(object sender, System.EventArgs e)
		{
		}

		private void button3_Click_1(object sender, System.EventArgs e)
		{
			// Swaps the query layout for the print panel, which fills the area while the grid and
			// the three group boxes are hidden; button4_Click_1 reverses this.
			panel_print.Dock=System.Windows.Forms.DockStyle.Fill;
			this.panel_print.Visible=true;
			this.groupBox1.Visible=false;
			this.groupBox2.Visible=false;
			this.groupBox3.Visible=false;
			this.StuGrid.Visible=false;
			CrystalDecisions.CrystalReports.Engine.ReportDocument rpt=new CrystalDecisions.CrystalReports.Engine.ReportDocument();
			// The report path below is relative to the current directory, so it is first pointed
			// at the startup folder; this change holds for the whole process, not just this form.
			System.IO.Directory.SetCurrentDirectory(System.Windows.Forms.Application.StartupPath);
			rpt.Load(System.IO.Directory.GetCurrentDirectory()+"\\report\\Form_scoreCount_rpt.rpt");
			// The report gets exactly the rows, filter and order of the last Load_Data.
			rpt.SetDataSource(this.DS.Tables["TB_score"]);
			// The report shown before is closed as this one takes its place.
			if (crystalReportViewer1.ReportSource!=null)
				((CrystalDecisions.CrystalReports.Engine.ReportDocument)crystalReportViewer1.ReportSource).Close();
			crystalReportViewer1.ReportSource = rpt;
			
		}

		private void button8_Click(object sender, System.EventArgs e)
		{
			// Disposing the form also closes it.
			this.Dispose();
		}

		private void stuNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void groupBox_print_Enter(object sender, System.EventArgs e)
		{}

		private void stuName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyValue 13 is Enter; sending TAB moves focus to the next control in tab order, and
			// the other KeyDown handlers below repeat this.
			if (e.KeyValue==13)
			{SendKeys.Send("{TAB}");}
		}

		private void stuSex_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue==13)
			{SendKeys.Send("{TAB}");}
		}

		private void stuClass_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue==13)
			{SendKeys.Send("{TAB}");}
		}

		private void KeyWord_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue==13)
			{SendKeys.Send("{TAB}");}
		}

		private void Move_item_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue==13)
			{SendKeys.Send("{TAB}");}
		}

		private void Move_Time_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue==13)
			{SendKeys.Send("{TAB}");}
		}

		private void Move_go_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue==13)
			{SendKeys.Send("{TAB}");}
		}

		private void Move_cause_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue==13)
			{SendKeys.Send("{TAB}");}
		}

		private void Move_remark_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue==13)
			{SendKeys.Send("{TAB}");}
		}

		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			string bjname=treeView1.SelectedNode.Text.Trim();
			// The root node carries no class, so selecting it changes nothing.
			if (bjname=="列表")
			{		
			}
			else
			{
				// Setting the class text fires bj_TextChanged, so every node selection runs a new
				// query, department and major nodes included.
				this.bj.Text=bjname;
				//读出班级表编号
				int p=bjname.IndexOf("(");
				if (p<0)
					this.bj_bh="";
				else
					this.bj_bh=bjname.Substring(p+1,bjname.Length-p-2);
			}
		}
		private void Load_Data()	
		{				
			try	
			{
				Class_Pub doCmd=new Class_Pub();
				OleDbConnection conn = new OleDbConnection(doCmd.Return_Conn());
				//读出班级名
				int p=this.bj.Text.Trim().IndexOf("(");
				// "ClassA(12)" yields "ClassA"; text without "(" is used whole.
				readbj=p<0?this.bj.Text.Trim():this.bj.Text.Trim().Substring(0,p);
				//读出关键字
				string key_where="";
				if (this.key.Text.Trim()!="")
				{
					// OleDb binds "?" markers by position, not by name, so the parameters below
					// must be added in the order these fragments are joined: bjname, xn, key
					// twice, xqi, ksTime, kc.
					key_where=" and (stu_no= ? or stu_name= ?)";					
				}
				//读出学期
				string xq_where="";
				// A checked box means all terms, so no term condition and no term parameter are
				// added.
				if (!this.cbox1.Checked)
				{
					xq_where=" and xqi= ?";	
					
				}
				//读出考试时间
				string kstime_where="";
				if (!this.cbox2.Checked)
				{
					kstime_where=" and ksTime= ?";	
					
				}
				//读出考试课程
				string kskm_where="";
				if (!this.cbox3.Checked)
				{
					kskm_where=" and kc= ?";
				}
				//读出排序方式
				string sort_where="";
				// Sort text matching none of these, including empty, leaves the query without
				// ORDER BY.
				if (this.sort.Text.Trim()=="学号升序")
				{sort_where=" order by stu_no asc";}
				else if (this.sort.Text.Trim()=="学号降序")
				{sort_where=" order by stu_no desc";}
				else if (this.sort.Text.Trim()=="姓名升序")
				{sort_where=" order by stu_name asc";}
				else if (this.sort.Text.Trim()=="姓名降序")
				{sort_where=" order by stu_name desc";}
				else if (this.sort.Text.Trim()=="成绩升序")
				{sort_where=" order by Cj asc";}
				else if (this.sort.Text.Trim()=="成绩降序")
				{sort_where=" order by Cj desc";}
				else if (this.sort.Text.Trim()=="学期升序")
				{sort_where=" order by xqi asc";}
				else if (this.sort.Text.Trim()=="学期降序")
				{sort_where=" order by xqi desc";}
				else if (this.sort.Text.Trim()=="考试时间升序")
				{sort_where="  order by kstime asc";}
				else if (this.sort.Text.Trim()=="考试时间降序")
				{sort_where="  order by kstime desc";}
				else if (this.sort.Text.Trim()=="考试课程升序")
				{sort_where=" order by  kc asc";}
				else if (this.sort.Text.Trim()=="考试课程降序")
				{sort_where=" order by  kc desc";}
				//拼合程成查询语句
				sql_where=" where bjname=? and  xn = ?"+key_where+xq_where+kstime_where+kskm_where;
				// The Chinese aliases become the DataTable's column names; id is aliased to the
				// column hidden further down.
				string select_str="select id 编号,stu_no 学号,stu_name 姓名,xn 学年,xqi 学期,kstime 考试时间,kc 课程,Cj 成绩  from TB_score "+sql_where+sort_where;
				this.DS=new DataSet();
				
				this.Adp=new OleDbDataAdapter(select_str,conn);
				// Class name and year are always bound, so an empty year box still filters on an
				// empty string.
				Adp.SelectCommand.Parameters.AddWithValue("@bjname",readbj);
				Adp.SelectCommand.Parameters.AddWithValue("@xn",this.year.Text.Trim());
				// Each optional parameter is guarded by the same fragment it belongs to, which
				// keeps the count of markers and parameters equal.
				if (key_where!="")
				{
					Adp.SelectCommand.Parameters.AddWithValue("@stu_no",this.key.Text.Trim());
					Adp.SelectCommand.Parameters.AddWithValue("@stu_name",this.key.Text.Trim());
				}
				if (xq_where!="")
					Adp.SelectCommand.Parameters.AddWithValue("@xqi",this.xq.Text.Trim());
				if (kstime_where!="")
					Adp.SelectCommand.Parameters.AddWithValue("@ksTime",this.kstime.Text.Trim());
				if (kskm_where!="")
					Adp.SelectCommand.Parameters.AddWithValue("@kc",this.kskm.Text.Trim());
				
				Adp.Fill(DS,"TB_score");
				// The command builder lets Adp derive insert, update and delete commands from the
				// select statement.
				this.ccCMD=new OleDbCommandBuilder(this.Adp);
				mybind=this.BindingContext[DS,"TB_score"];
				// No new row in the read-only grid: Mono's grid edits it on focus and fails when the list is empty.
				((DataView)((CurrencyManager)mybind).List).AllowNew=false;
				// The id column stays in the table for row lookups but its Hidden mapping keeps
				// the grid from showing it.
				DS.Tables["TB_score"].Columns["编号"].ColumnMapping=System.Data.MappingType.Hidden;
				// DataMember names the table inside DS that the grid shows; if Fill throws
				// earlier, DS is already a new empty set while the grid keeps its previous
				// binding.
				this.StuGrid.DataSource=DS;	this.StuGrid.DataMember="TB_score";
				}
			catch(Exception ex){MessageBox.Show(ex.Message);};
		}
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			Load_Data();
		}
		private void Append_Data()
		{
		}

		private void button1_Click_1(object sender, System.EventArgs e)
		{
		
		}

		private void cj_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue==13)
			{
				button1_Click_1(sender,e);
			}
		}

		private void xh_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue==13)
			{SendKeys.Send("{TAB}");}
		
		}

		private void name_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue==13)
			{SendKeys.Send("{TAB}");}
		
		}

		private void xh_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void button2_Click_1(object sender, System.EventArgs e)
		{
		
		}

		private void StuGrid_CurrentCellChanged_1(object sender, System.EventArgs e)
		{
		
		}

		private void rb2_CheckedChanged(object sender, System.EventArgs e)
		{
			Load_Data();
		}

		private void button4_Click_1(object sender, System.EventArgs e)
		{
			// Restores the query view; panel_print keeps its Fill docking but stays hidden.
			this.panel_print.Visible=false;
			this.groupBox1.Visible=true;
			this.groupBox2.Visible=true;
			this.groupBox3.Visible=true;
			this.StuGrid.Visible=true;
		}

		private void year_TextChanged(object sender, System.EventArgs e)
		{
			// Runs a full query on every keystroke in the year box, and again when the load
			// handler sets the year.
			Load_Data();
		}

		private void bj_TextChanged(object sender, System.EventArgs e)
		{
			Load_Data();
		}

		private void xq_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Load_Data();
		}

		private void kstime_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Load_Data();
		}

		private void kskm_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Load_Data();
		}

		private void button5_Click_1(object sender, System.EventArgs e)
		{
			Load_Data();
		}
		/// <summary>
		/// 加载专业列表
		/// </summary>
		/// <param name="dep_id">系部编号</param>
		/// <param name="pNode">父节点</param>
		private void Load_zy(string dep_id,TreeNode pNode)
		{
			Class_Pub doit=new Class_Pub();
			DataSet DS=new DataSet();
			try
			{
				OleDbConnection conn=new OleDbConnection(doit.Return_Conn());
				string s="select * from zy where depid="+dep_id;
				OleDbDataAdapter SqlDa=new OleDbDataAdapter(s,conn);
				SqlDa.Fill(DS,"zy");								
			}
			catch(Exception ex){MessageBox.Show(ex.Message);return;}
			// A failed query has already shown its message and returned, so the loop only runs on
			// a filled table; each major gets a node and its classes beneath it.
			for (int i=0;i<DS.Tables["zy"].Rows.Count;i++)
			{
				TreeNode tn=pNode.Nodes.Add(DS.Tables["zy"].Rows[i]["zyname"].ToString().Trim());
				string zy_id=DS.Tables["zy"].Rows[i]["zyid"].ToString().Trim();
				//載入班級列表
				this.Load_bj(zy_id,tn );
			}
		}
		/// <summary>
		/// 加载班级列表
		/// </summary>
		/// <param name="zy_id">专业编号</param>
		/// <param name="pNode">父节点</param>
		private void Load_bj(string zy_id,TreeNode pNode)
		{
			Class_Pub doit=new Class_Pub();
			DataSet DS=new DataSet();
			try
			{
				OleDbConnection conn=new OleDbConnection(doit.Return_Conn());
				// Only classes whose graduate column equals '否' are listed.
				string s="select bh,name from Tb_bj where zyid="+zy_id+" and graduate='否'";
				OleDbDataAdapter SqlDa=new OleDbDataAdapter(s,conn);
				SqlDa.Fill(DS,"Tb_bj");								
			}
			catch(Exception ex){MessageBox.Show(ex.Message);return;}
			for (int i=0;i<DS.Tables["Tb_bj"].Rows.Count;i++)
			{			
				// Node text is "name(bh)", which AfterSelect and Load_Data later split apart at
				// the "(".
				pNode.Nodes.Add(DS.Tables["Tb_bj"].Rows[i]["name"].ToString().Trim()+"("+
					DS.Tables["Tb_bj"].Rows[i]["bh"].ToString().Trim()	+")");
			}
		}

		private void Form_ScoreCount_Load(object sender, System.EventArgs e)
		{
			// Selecting the first term raises xq_SelectedIndexChanged, so Load_Data first runs
			// here with empty year and class text.
			this.xq.SelectedIndex=0;
			Class_Pub doit=new Class_Pub();
			// Setting the year fires year_TextChanged and another query.
			year.Text=System.DateTime.Now.Year.ToString();
			//考试时间
			OleDbDataAdapter Adp=new OleDbDataAdapter("select * from T_kstime",doit.Return_Conn());
			DataSet DS=new DataSet();
			Adp.Fill(DS,"T_kstime");
			// Binding a data source sets the selection and can raise SelectedIndexChanged, which
			// runs Load_Data again; Load_Data sends the displayed text, not ValueMember.
			kstime.DataSource=DS.Tables["T_kstime"].DefaultView ;
			// DataColumn.ToString returns the column name, so these are just the column names.
			kstime.DisplayMember=DS.Tables["T_kstime"].Columns["kstimename"].ToString() ;
			kstime.ValueMember=DS.Tables["T_kstime"].Columns["kstimeid"].ToString().Trim(); 
			//考试课程
			OleDbDataAdapter Adp1=new OleDbDataAdapter("select * from T_kc",doit.Return_Conn());
			DataSet DS1=new DataSet();
			Adp1.Fill(DS1,"T_kc");
			kskm.DataSource=DS1.Tables["T_kc"].DefaultView ;
			kskm.DisplayMember=DS1.Tables["T_kc"].Columns["Kcname"].ToString() ;
			kskm.ValueMember=DS1.Tables["T_kc"].Columns["kcid"].ToString() ; 
			//班级列表
			DataSet DSbj=new DataSet();
			// The root node is the one AfterSelect ignores.
			TreeNode pnode=	 treeView1.Nodes.Add("列表");
			try
			{
				OleDbConnection conn=new OleDbConnection(doit.Return_Conn());
				string s="select * from T_Dept";
				OleDbDataAdapter SqlDa=new OleDbDataAdapter(s,conn);
				SqlDa.Fill(DSbj,"T_Dept");								
			}
			catch(Exception ex){MessageBox.Show(ex.Message);return;}
				//针对软件不同处理问题
			Class_Pub.IniFile ini=new Class_Pub.IniFile(Application.StartupPath + "\\welrilio.rar");
			// Reads AppType from section MainDB of the INI file in the startup folder; its value
			// decides the shape of the tree below.
			string Appstr=ini.IniReadValue("MainDB", "AppType");
			//取得系部
			for (int i=0;i<DSbj.Tables["T_Dept"].Rows.Count;i++)
			{
				//加载系部名
				TreeNode tn=pnode.Nodes.Add(DSbj.Tables["T_Dept"].Rows[i]	["dept_name"].ToString().Trim());
				// Holds the department id despite its name.
				string zy_id=DSbj.Tables["T_Dept"].Rows[i]["dept_id"].ToString().Trim();
				//载入班级列表
				if (Appstr == "SHE" ) //幼师 
                    this.Load_bj(zy_id, tn);
                else
                    this.Load_zy(zy_id, tn);
			}
		}
	}
}
