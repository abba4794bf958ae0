/*
 * Lets the user browse, add, edit, delete and print student movement records kept in TB_Move. On
 * load the form binds an empty list, fills the class and movement-type combos, and builds a tree
 * of departments, majors and classes. Choosing a class node runs Load_Data, which creates the
 * DataSet, adapter and binding manager that every later handler reuses. The grid and the edit
 * fields share one binding manager, so moving its position updates both, and
 * StuGrid_CurrentCellChanged sets the two combos from hidden columns. Saving inserts or updates a
 * row, then sets the student's state and may lower the class headcount; each write refills the
 * list through the same adapter.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using _SchoolMsg;

namespace _syroVel
{
	/// <summary>
	/// Form_Move 的摘要说明。
	/// </summary>
	public class Form_Move : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.DataGrid StuGrid;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox KeyWord;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button btnLoad;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button btnDown;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox stuClass;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox stuSex;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox stuName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox stuNo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button btnUp;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button6;
		/// <summary>
		/// Hidden, disabled text box used as a mode flag: btnLoad sets "new", while a successful
		/// append and Cancel set "edit".
		/// </summary>
		private System.Windows.Forms.TextBox cz_type;
		private System.Windows.Forms.Panel panel_print;
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
		private System.Windows.Forms.GroupBox groupBox_print;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.TextBox Move_go;
		private System.Windows.Forms.TextBox Move_cause;
		private System.Windows.Forms.TextBox Move_remark;
		private System.Windows.Forms.DateTimePicker Move_Time;
		private System.Windows.Forms.ComboBox Move_item;
		

		private System.Windows.Forms.TreeView treeView1;

		/// <summary>
		/// Holds table TB_Move; each Load_Data makes a new one, and other handlers only clear and
		/// refill it, so the bindings made on it stay attached.
		/// </summary>
		private System.Data.DataSet DS;
		/// <summary>
		/// Keeps the select command and its four parameter values from the last Load_Data, so every
		/// later Fill repeats the same class and keyword filter.
		/// </summary>
		private System.Data.OleDb.OleDbDataAdapter Adp;			
		/// <summary>
		/// Currency manager for DS.TB_Move; its Position is the row shown in the edit fields and
		/// the row that Modify_Data and delete act on.
		/// </summary>
		private System.Windows.Forms.BindingManagerBase mybind;
		/// <summary>
		/// Generates Adp's insert, update and delete commands from its select text, so Adp.Update
		/// in Modify_Data can write edited rows back.
		/// </summary>
		private System.Data.OleDb.OleDbCommandBuilder ccCMD;
		
		/// <summary>
		/// Filter text with four positional ? markers, rebuilt by Load_Data and by the print query.
		/// </summary>
		private string sql_where;
		/// <summary>
		/// Class code parsed from the selected tree node; null until a non-root node is picked, and
		/// empty for department or major nodes.
		/// </summary>
		private string bj_bh;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form_Move()
		{
			
			InitializeComponent();

		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.StuGrid = new System.Windows.Forms.DataGrid();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.Move_item = new System.Windows.Forms.ComboBox();
			this.Move_go = new System.Windows.Forms.TextBox();
			this.cz_type = new System.Windows.Forms.TextBox();
			this.button6 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button7 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.KeyWord = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.btnLoad = new System.Windows.Forms.Button();
			this.Move_cause = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.btnDown = new System.Windows.Forms.Button();
			this.Move_remark = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.Move_Time = new System.Windows.Forms.DateTimePicker();
			this.stuClass = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.stuSex = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.stuName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.stuNo = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.button4 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.btnUp = new System.Windows.Forms.Button();
			this.panel_print = new System.Windows.Forms.Panel();
			this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.groupBox_print = new System.Windows.Forms.GroupBox();
			this.button3 = new System.Windows.Forms.Button();
			this.treeView1 = new System.Windows.Forms.TreeView();
			((System.ComponentModel.ISupportInitialize)(this.StuGrid)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.panel_print.SuspendLayout();
			this.groupBox_print.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 456);
			this.splitter1.Name = "splitter1";
			this.splitter1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.splitter1.Size = new System.Drawing.Size(872, 5);
			this.splitter1.TabIndex = 5;
			this.splitter1.TabStop = false;
			// 
			// StuGrid
			// 
			this.StuGrid.AlternatingBackColor = System.Drawing.Color.LightGray;
			this.StuGrid.BackColor = System.Drawing.Color.DarkGray;
			this.StuGrid.CaptionBackColor = System.Drawing.Color.White;
			this.StuGrid.CaptionFont = new System.Drawing.Font("Verdana", 10F);
			this.StuGrid.CaptionForeColor = System.Drawing.Color.Navy;
			this.StuGrid.DataMember = "";
			this.StuGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.StuGrid.ForeColor = System.Drawing.Color.Black;
			this.StuGrid.GridLineColor = System.Drawing.Color.Black;
			this.StuGrid.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
			this.StuGrid.HeaderBackColor = System.Drawing.Color.Silver;
			this.StuGrid.HeaderForeColor = System.Drawing.Color.Black;
			this.StuGrid.LinkColor = System.Drawing.Color.Navy;
			this.StuGrid.Location = new System.Drawing.Point(200, 0);
			this.StuGrid.Name = "StuGrid";
			this.StuGrid.ParentRowsBackColor = System.Drawing.Color.White;
			this.StuGrid.ParentRowsForeColor = System.Drawing.Color.Black;
			this.StuGrid.ReadOnly = true;
			this.StuGrid.SelectionBackColor = System.Drawing.Color.Navy;
			this.StuGrid.SelectionForeColor = System.Drawing.Color.White;
			this.StuGrid.Size = new System.Drawing.Size(672, 272);
			this.StuGrid.TabIndex = 4;
			this.StuGrid.DataSourceChanged += new System.EventHandler(this.StuGrid_DataSourceChanged);
			this.StuGrid.CurrentCellChanged += new System.EventHandler(this.StuGrid_CurrentCellChanged);
			this.StuGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.StuGrid_KeyUp);
			this.StuGrid.Navigate += new System.Windows.Forms.NavigateEventHandler(this.StuGrid_Navigate);
			this.StuGrid.Scroll += new System.EventHandler(this.StuGrid_Scroll);
			this.StuGrid.Click += new System.EventHandler(this.StuGrid_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.Move_item);
			this.groupBox1.Controls.Add(this.Move_go);
			this.groupBox1.Controls.Add(this.cz_type);
			this.groupBox1.Controls.Add(this.button6);
			this.groupBox1.Controls.Add(this.button2);
			this.groupBox1.Controls.Add(this.button7);
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Controls.Add(this.KeyWord);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.btnLoad);
			this.groupBox1.Controls.Add(this.Move_cause);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.btnDown);
			this.groupBox1.Controls.Add(this.Move_remark);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.Move_Time);
			this.groupBox1.Controls.Add(this.stuClass);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.stuSex);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.stuName);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.stuNo);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.button4);
			this.groupBox1.Controls.Add(this.button5);
			this.groupBox1.Controls.Add(this.btnUp);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 272);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(872, 184);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "学生流动管理";
			this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
			// 
			// Move_item
			// 
			this.Move_item.Location = new System.Drawing.Point(264, 25);
			this.Move_item.Name = "Move_item";
			this.Move_item.Size = new System.Drawing.Size(112, 20);
			this.Move_item.TabIndex = 4;
			this.Move_item.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Move_item_KeyDown);
			// 
			// Move_go
			// 
			this.Move_go.Location = new System.Drawing.Point(264, 88);
			this.Move_go.Name = "Move_go";
			this.Move_go.Size = new System.Drawing.Size(368, 21);
			this.Move_go.TabIndex = 6;
			this.Move_go.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Move_go_KeyDown);
			// 
			// cz_type
			// 
			this.cz_type.Enabled = false;
			this.cz_type.Location = new System.Drawing.Point(552, 152);
			this.cz_type.Name = "cz_type";
			this.cz_type.Size = new System.Drawing.Size(56, 21);
			this.cz_type.TabIndex = 27;
			this.cz_type.Visible = false;
			// 
			// button6
			// 
			this.button6.Location = new System.Drawing.Point(672, 120);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(75, 23);
			this.button6.TabIndex = 15;
			this.button6.Text = "打印";
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(774, 120);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 16;
			this.button2.Text = "取消";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button7
			// 
			this.button7.Location = new System.Drawing.Point(771, 56);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(75, 23);
			this.button7.TabIndex = 12;
			this.button7.Text = "刷 新";
			this.button7.Click += new System.EventHandler(this.button7_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(384, 152);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 24;
			this.button1.Text = "查询";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// KeyWord
			// 
			this.KeyWord.Location = new System.Drawing.Point(64, 152);
			this.KeyWord.Name = "KeyWord";
			this.KeyWord.Size = new System.Drawing.Size(312, 21);
			this.KeyWord.TabIndex = 23;
			this.KeyWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyWord_KeyDown);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 160);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(100, 16);
			this.label10.TabIndex = 22;
			this.label10.Text = "查询：";
			// 
			// btnLoad
			// 
			this.btnLoad.Location = new System.Drawing.Point(672, 24);
			this.btnLoad.Name = "btnLoad";
			this.btnLoad.Size = new System.Drawing.Size(72, 23);
			this.btnLoad.TabIndex = 17;
			this.btnLoad.Text = "新 增";
			this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
			// 
			// Move_cause
			// 
			this.Move_cause.Location = new System.Drawing.Point(264, 120);
			this.Move_cause.Name = "Move_cause";
			this.Move_cause.Size = new System.Drawing.Size(368, 21);
			this.Move_cause.TabIndex = 7;
			this.Move_cause.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Move_cause_KeyDown);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(192, 128);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(72, 16);
			this.label9.TabIndex = 19;
			this.label9.Text = "变动事由：";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(193, 96);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(66, 16);
			this.label8.TabIndex = 17;
			this.label8.Text = "去向：";
			// 
			// btnDown
			// 
			this.btnDown.Location = new System.Drawing.Point(771, 88);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(75, 23);
			this.btnDown.TabIndex = 14;
			this.btnDown.Text = "下一条";
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// Move_remark
			// 
			this.Move_remark.Location = new System.Drawing.Point(453, 24);
			this.Move_remark.Multiline = true;
			this.Move_remark.Name = "Move_remark";
			this.Move_remark.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.Move_remark.Size = new System.Drawing.Size(184, 48);
			this.Move_remark.TabIndex = 8;
			this.Move_remark.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Move_remark_KeyDown);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(404, 32);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(49, 16);
			this.label7.TabIndex = 12;
			this.label7.Text = "备注：";
			// 
			// Move_Time
			// 
			this.Move_Time.Location = new System.Drawing.Point(264, 56);
			this.Move_Time.Name = "Move_Time";
			this.Move_Time.Size = new System.Drawing.Size(112, 21);
			this.Move_Time.TabIndex = 5;
			this.Move_Time.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Move_Time_KeyDown);
			// 
			// stuClass
			// 
			this.stuClass.Enabled = false;
			this.stuClass.Location = new System.Drawing.Point(65, 120);
			this.stuClass.Name = "stuClass";
			this.stuClass.Size = new System.Drawing.Size(112, 20);
			this.stuClass.TabIndex = 3;
			this.stuClass.Text = "请选择";
			this.stuClass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.stuClass_KeyDown);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(17, 128);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 16);
			this.label6.TabIndex = 9;
			this.label6.Text = "班级：";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(192, 64);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "变动日期：";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(192, 32);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "变动类型：";
			// 
			// stuSex
			// 
			this.stuSex.Enabled = false;
			this.stuSex.Items.AddRange(new object[] {
														"男",
														"女"});
			this.stuSex.Location = new System.Drawing.Point(64, 88);
			this.stuSex.Name = "stuSex";
			this.stuSex.Size = new System.Drawing.Size(96, 20);
			this.stuSex.TabIndex = 2;
			this.stuSex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.stuSex_KeyDown);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "性别：";
			// 
			// stuName
			// 
			this.stuName.Enabled = false;
			this.stuName.Location = new System.Drawing.Point(64, 56);
			this.stuName.Name = "stuName";
			this.stuName.Size = new System.Drawing.Size(100, 21);
			this.stuName.TabIndex = 1;
			this.stuName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.stuName_KeyDown);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "姓名：";
			// 
			// stuNo
			// 
			this.stuNo.Location = new System.Drawing.Point(64, 24);
			this.stuNo.Name = "stuNo";
			this.stuNo.ReadOnly = true;
			this.stuNo.Size = new System.Drawing.Size(100, 21);
			this.stuNo.TabIndex = 0;
			this.stuNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.stuNo_KeyDown);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "学号：";
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(771, 24);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(75, 23);
			this.button4.TabIndex = 9;
			this.button4.Text = "保 存";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(672, 56);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(72, 23);
			this.button5.TabIndex = 11;
			this.button5.Text = "删 除";
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// btnUp
			// 
			this.btnUp.Location = new System.Drawing.Point(672, 88);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(72, 23);
			this.btnUp.TabIndex = 13;
			this.btnUp.Text = "上一条";
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// panel_print
			// 
			this.panel_print.Controls.Add(this.crystalReportViewer1);
			this.panel_print.Controls.Add(this.groupBox_print);
			this.panel_print.Location = new System.Drawing.Point(0, 0);
			this.panel_print.Name = "panel_print";
			this.panel_print.Size = new System.Drawing.Size(816, 208);
			this.panel_print.TabIndex = 7;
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
			this.crystalReportViewer1.Size = new System.Drawing.Size(816, 166);
			this.crystalReportViewer1.TabIndex = 7;
			this.crystalReportViewer1.ViewTimeSelectionFormula = "";
			// 
			// groupBox_print
			// 
			this.groupBox_print.Controls.Add(this.button3);
			this.groupBox_print.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox_print.Location = new System.Drawing.Point(0, 0);
			this.groupBox_print.Name = "groupBox_print";
			this.groupBox_print.Size = new System.Drawing.Size(816, 42);
			this.groupBox_print.TabIndex = 9;
			this.groupBox_print.TabStop = false;
			this.groupBox_print.Enter += new System.EventHandler(this.groupBox_print_Enter);
			// 
			// button3
			// 
			this.button3.Dock = System.Windows.Forms.DockStyle.Right;
			this.button3.Location = new System.Drawing.Point(738, 17);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(75, 22);
			this.button3.TabIndex = 10;
			this.button3.Text = "返回";
			this.button3.Click += new System.EventHandler(this.button3_Click_1);
			// 
			// treeView1
			// 
			this.treeView1.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.ShowRootLines = false;
			this.treeView1.Size = new System.Drawing.Size(200, 272);
			this.treeView1.TabIndex = 14;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// Form_Move
			// 
			this.ClientSize = new System.Drawing.Size(872, 461);
			this.Controls.Add(this.panel_print);
			this.Controls.Add(this.StuGrid);
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.splitter1);
			this.Name = "Form_Move";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.Form_Move_Load);
			((System.ComponentModel.ISupportInitialize)(this.StuGrid)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panel_print.ResumeLayout(false);
			this.groupBox_print.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void button3_Click(object sender, System.EventArgs e)
		{
		
		}

		private void gridstyle()
		{
			DataGridTableStyle ts1 = new DataGridTableStyle();
			ts1.MappingName = "table1";
			ts1.PreferredColumnWidth=125;
			ts1.PreferredRowHeight=15;
			ts1.AlternatingBackColor = System.Drawing.SystemColors.Info;
			
			DataGridTextBoxColumn cs1=new DataGridTextBoxColumn();
			cs1.HeaderText="学号"; /*栏头标题*/
			cs1.MappingName="学号";/*绑定的数据集对应字段*/
			cs1.Width=120;/*栏头宽度*/
			
			DataGridTextBoxColumn cs2=new DataGridTextBoxColumn();
			cs2.HeaderText="姓名"; /*栏头标题*/
			cs2.MappingName="姓名";/*绑定的数据集对应字段*/
			cs2.Width=120;/*栏头宽度*/
			
			ts1.GridColumnStyles.AddRange(new DataGridColumnStyle[]{cs1,cs2});
			StuGrid.TableStyles.Add(ts1);
			
	
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			Load_Data(bj_bh);
		}

		/// <summary>
		/// The only place DS, Adp, mybind and ccCMD are created; the form's Load runs it first with
		/// no class. A failure is shown, and the grid keeps its previous contents.
		/// </summary>
		private void Load_Data(string bj)
		{
			try
			{
				Class_Pub mypub = new Class_Pub();
				OleDbConnection myConn = new OleDbConnection(mypub.Return_Conn());
				// An empty keyword gives the pattern "%%", which matches every non-null number,
				// name or cause, so only the class filter applies.
				string keyvalue = KeyWord.Text.Trim();
				sql_where=" where stu_class=? and ( stu_no like ? or stu_name like ? or Move_cause like ?)"; 
				string strSql="select id 编号,stu_no 学号,stu_name 姓名,stu_sex 性别,stu_class 班级,Move_item 变动类型,Move_Time 变动时间,Move_go 去向,Move_cause 变动事由,Move_remark 备注  from TB_Move  " + sql_where + " order by Move_Time desc";
				
				DS = new DataSet();
				Adp = new OleDbDataAdapter(strSql,myConn);
				// OleDb binds ? markers by position, not by name, so these four values must stay
				// in the order of the markers in sql_where. At form load bj is null, so "" is
				// used.
				Adp.SelectCommand.Parameters.AddWithValue("@stu_class", bj ?? "");
				Adp.SelectCommand.Parameters.AddWithValue("@stu_no", "%" + keyvalue + "%");
				Adp.SelectCommand.Parameters.AddWithValue("@stu_name", "%" + keyvalue + "%");
				Adp.SelectCommand.Parameters.AddWithValue("@Move_cause", "%" + keyvalue + "%");
				Adp.Fill(DS,"TB_Move");

				ccCMD=new OleDbCommandBuilder(Adp);
				mybind = this.BindingContext[DS,"TB_Move"];
				// No new row in the read-only grid: Mono's grid edits it on focus and fails when the list is empty.
				((DataView)((CurrencyManager)mybind).List).AllowNew=false;
			
				// These columns stay in the table for StuGrid_CurrentCellChanged to read but are
				// not shown in the grid.
				DS.Tables["TB_Move"].Columns["班级"].ColumnMapping=MappingType.Hidden;
				DS.Tables["TB_Move"].Columns["变动类型"].ColumnMapping=MappingType.Hidden;
				StuGrid.DataSource=DS;
				StuGrid.DataMember="TB_Move";


				// Old bindings are removed first because each call makes a new DS, and a second
				// Text binding on the same control would throw.
				stuNo.DataBindings.Clear();
				stuName.DataBindings.Clear();
				stuSex.DataBindings.Clear();
				Move_cause.DataBindings.Clear();
				Move_go.DataBindings.Clear();
				Move_Time.DataBindings.Clear();
				Move_remark.DataBindings.Clear();

				stuNo.DataBindings.Add("Text",DS,"TB_Move.学号");
				stuName.DataBindings.Add("Text",DS,"TB_Move.姓名");
				stuSex.DataBindings.Add("Text",DS,"TB_Move.性别");
				Move_cause.DataBindings.Add("Text",DS,"TB_Move.变动事由");
				Move_go.DataBindings.Add("Text",DS,"TB_Move.去向");
				// Bound by Value: Mono's DateTimePicker.Text accepts only its own display format.
				Move_Time.DataBindings.Add("Value",DS,"TB_Move.变动时间");
				Move_remark.DataBindings.Add("Text",DS,"TB_Move.备注");
			
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message);
			}   
			
		}

		private void StuGrid_DataSourceChanged(object sender, System.EventArgs e)
		{
			// Mono raises no CurrentCellChanged when the grid is bound or refilled.
			if(StuGrid.DataSource!=null)
				StuGrid_CurrentCellChanged(sender,e);
		}

		private void btnUp_Click(object sender, System.EventArgs e)
		{
			// Position is zero-based, so at 0 only the message is shown.
			if (mybind.Position>0)
				mybind.Position=mybind.Position-1;
			else
				MessageBox.Show("当前记录已经是第一条");
		}

		private void btnDown_Click(object sender, System.EventArgs e)
		{
			// With 5 rows the last index is 4, so from Position 4 the message appears instead of a
			// move.
			if (mybind.Position<mybind.Count-1)
				mybind.Position=mybind.Position+1;
			else
				MessageBox.Show("当前记录已经是最后一条");
		}

		private void button7_Click(object sender, System.EventArgs e)
		{
			// Re-runs the last select with its stored parameters, so it refreshes the same class
			// and keyword.
			// Mono's read-only DataGrid fails when its bound list is refilled from empty, so the
			// grid is unbound while the list is reloaded and bound again afterwards.
			StuGrid.DataSource=null;
			DS.Clear();
			Adp.Fill(DS,"TB_Move");
			StuGrid.SetDataBinding(DS,"TB_Move");
		}

		/// <summary>
		/// Resets only the date picker to today; the text fields keep whatever the bound row
		/// showed.
		/// </summary>
		private void Clear_Edit()
		{		
			Move_Time.Value = System.DateTime.Today;
		}

		/// <summary>
		/// Switches to append mode and unlocks the student number, so a number can be typed and
		/// looked up with Enter in stuNo_KeyDown.
		/// </summary>
		private void btnLoad_Click(object sender, System.EventArgs e)
		{
			cz_type.Text="new";
			Clear_Edit();
			stuNo.ReadOnly=false;
		
		}

		/// <summary>
		/// Inserts one movement from the edit fields and returns true only when the insert ran; a
		/// blank name returns false without touching the database. Class and movement type come
		/// from the combos' values (bh codes), not their text. After success the list is refilled
		/// with the last select's parameters, so the new row appears only if it matches the current
		/// class and keyword.
		/// </summary>
		private bool Append_Data()
		{
			if (stuName.Text.Trim()=="") 
			{
				MessageBox.Show("姓名不有为空!");
				stuName.Focus();
			}
			else
			{
				stuNo.ReadOnly=false;
				Class_Pub mypub = new Class_Pub();
				OleDbConnection myConn = new OleDbConnection(mypub.Return_Conn());
				// The nine values below are bound by position to the nine ? markers, in the column
				// order of the insert list.
				OleDbCommand myCom = new OleDbCommand("insert into TB_Move(stu_no,stu_name,stu_sex,stu_class,Move_Time,Move_item,Move_cause,Move_go,Move_remark)  values(?,?,?,?,?,?,?,?,?) ",myConn);
				myCom.Parameters.AddWithValue("@stu_no", stuNo.Text.Trim());
				myCom.Parameters.AddWithValue("@stu_name", stuName.Text.Trim());
				myCom.Parameters.AddWithValue("@stu_sex", stuSex.Text);
				myCom.Parameters.AddWithValue("@stu_class", Convert.ToString(stuClass.SelectedValue));
				myCom.Parameters.AddWithValue("@Move_Time", Move_Time.Value.ToString());
				myCom.Parameters.AddWithValue("@Move_item", Convert.ToString(Move_item.SelectedValue));
				myCom.Parameters.AddWithValue("@Move_cause", Move_cause.Text.Trim());
				myCom.Parameters.AddWithValue("@Move_go", Move_go.Text);
				myCom.Parameters.AddWithValue("@Move_remark", Move_remark.Text.Trim());
				try
				{
					myConn.Open();
					myCom.ExecuteNonQuery();
					MessageBox.Show("添加成功!");
					stuNo.ReadOnly=true;
					cz_type.Text="edit";
					StuGrid.DataSource=null;
					DS.Clear();
					Adp.Fill(DS,"TB_Move");
					StuGrid.SetDataBinding(DS,"TB_Move");
					return true;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				finally
				{
					myConn.Close();
				}
			}
			return false;
		}

		/// <summary>
		/// Writes the edited current row back through the command-builder commands. It then stores
		/// the movement-type combo with a separate update, because no control is bound to that
		/// column. Returns false on an empty number or on any error.
		/// </summary>
		private bool Modify_Data()
		{
			if (stuNo.Text=="") 
			{
				MessageBox.Show("学号不能为空！");
			} 
			else
			{
				try
				{
					StuGrid.EndInit();
					mybind.EndCurrentEdit();
					Adp.Update(DS,"TB_Move"); 

					Class_Pub mypub = new Class_Pub();
					OleDbConnection myConn = new OleDbConnection(mypub.Return_Conn());
                    OleDbCommand myCom = new OleDbCommand("update TB_Move set Move_item=? where id=?", myConn);
					myCom.Parameters.AddWithValue("@Move_item", Convert.ToString(Move_item.SelectedValue));
					// The id is the 编号 of the current row, read before the list is refilled.
					myCom.Parameters.AddWithValue("@id", ((DataRowView)mybind.Current)["编号"].ToString().Trim());
					myConn.Open();
					myCom.ExecuteNonQuery();
					myConn.Close();
					mypub=null;

					// The index is kept across the refill, so the same position is current again
					// afterwards.
					int pos = mybind.Position;
					StuGrid.DataSource=null;
					DS.Clear();
					Adp.Fill(DS,"TB_Move");
					StuGrid.SetDataBinding(DS,"TB_Move");
					mybind.Position=pos;     
					return true;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
			return false;
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			// cz_type is a hidden text box holding the mode. "new" appends; any other value,
			// including empty, edits the current row.
			// The save reloads the list, which moves stuNo and the two combos to another row, so
			// the number, movement type and class are taken first.
			string stu_no = stuNo.Text.Trim();
			object move_item = Move_item.SelectedValue, stu_class = stuClass.SelectedValue;
			string move_name = Move_item.Text.Trim();
			// The student's status and the headcount change only when the movement was saved.
			if (cz_type.Text.Trim() != "new") 
			{					
				if (!Modify_Data()) return;
			}
			else
			{
				if (!Append_Data()) return;
			}
			/*修改学生状态*/
			Class_Pub mypub = new Class_Pub();
			// Stu_state gets the movement-type code; single quotes are doubled so the values fit
			// inside the string literals.
			mypub.ExecSQL("update TB_students set Stu_state='"+Convert.ToString(move_item).Replace("'","''")+"' where stu_no='"+ stu_no.Replace("'","''") +"'");
			string strMessage="变动类型为："+ move_name +"，是否影响到班级总人数？选是将减少1人，选否将保持总人数不变";
			// Yes subtracts one from bjcount of the class taken before the save; No leaves the
			// count unchanged.
			if (MessageBox.Show(strMessage,"提示：",MessageBoxButtons.YesNo,MessageBoxIcon.Warning)==DialogResult.Yes)
			{
				mypub.ExecSQL("update tb_bj set bjcount=bjcount-1 where bh='"+ stu_class.ToString().Replace("'","''") +"' ");	
			}
		}

		/// <summary>
		/// Cancel leaves append mode, relocks the number and refills the list, so the bound fields
		/// show stored values again.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			stuNo.ReadOnly=true;
			cz_type.Text="edit";
			StuGrid.DataSource=null;
			DS.Clear();
			Adp.Fill(DS,"TB_Move");
			StuGrid.SetDataBinding(DS,"TB_Move");
		}

		private void button5_Click(object sender, System.EventArgs e)
		{
			// Needs a number in the edit fields and a Yes answer; the list is refilled only after
			// the delete succeeds.
			if (stuNo.Text.Trim()=="") 
			{
				MessageBox.Show("请选择要删除的记录!");
				stuNo.Focus();
			}
			else
			{
				string strMessage="确定要删除吗？";
				if (MessageBox.Show(strMessage,"提示：",MessageBoxButtons.YesNo,MessageBoxIcon.Warning)==DialogResult.No) return ;

				Class_Pub mypub = new Class_Pub();
				OleDbConnection myConn = new OleDbConnection(mypub.Return_Conn());
                OleDbCommand myCom = new OleDbCommand("delete from TB_Move where id=?", myConn);
				// Deletes by the id of the current row of the grid's list, sorted or not, which is the
				// row shown in the edit fields.
				myCom.Parameters.AddWithValue("@id", ((DataRowView)mybind.Current)["编号"]);
				try
				{
					myConn.Open();
					myCom.ExecuteNonQuery();
					MessageBox.Show("删除成功!");
					StuGrid.DataSource=null;
					DS.Clear();
					Adp.Fill(DS,"TB_Move");
					StuGrid.SetDataBinding(DS,"TB_Move");
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				finally
				{
					myConn.Close();
				}
			}
		}

		private void groupBox1_Enter(object sender, System.EventArgs e)
		{
		
		}


		private void StuGrid_Scroll(object sender, System.EventArgs e)
		{
		
		}

		private void StuGrid_Click(object sender, System.EventArgs e)
		{
		
		}

		private void StuGrid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		
		}

		private void StuGrid_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Returns on an empty list, where reading mybind.Current would throw.
			if(mybind.Count==0)
				return;
			// Selects the combo items whose value (bh) equals the current row's hidden class and
			// movement-type codes.
			stuClass.SelectedValue=((DataRowView)mybind.Current)["班级"].ToString().Trim();
			Move_item.SelectedValue=((DataRowView)mybind.Current)["变动类型"].ToString().Trim();
		}

		private void button6_Click(object sender, System.EventArgs e)
		{
			// Swaps the form into report view. The report comes from a second query that joins
			// class and movement-type names, filtered by the current bj_bh and keyword rather than
			// by the grid's rows.
			panel_print.Dock=DockStyle.Fill;
			panel_print.Visible=true;
			groupBox1.Visible =false;
			StuGrid.Visible =false;

			Class_Pub mypub = new Class_Pub();
			OleDbConnection myConn = new OleDbConnection(mypub.Return_Conn());

			string keyvalue = KeyWord.Text.Trim();
			sql_where=" where  stu_class=? and (stu_no like ? or stu_name like ? or Move_cause like ?)"; 
			string strSql="select a.id 编号,stu_no 学号,stu_name 姓名,stu_sex 性别,stu_class 班级编码,c.name 班级,Move_item 变动类型编码,d.name 变动类型,Move_Time 变动时间,Move_go 去向,Move_cause 变动事由,Move_remark 备注  from TB_Move a  " +
																			  " left join tb_bj c on (a.stu_class =c.bh)" +
																			  " left join T_Moveitem d on (a.Move_item =d.bh) " + sql_where + " order by Move_Time desc";
			DataSet MyDs = new DataSet();
			OleDbDataAdapter MyAp=new OleDbDataAdapter(strSql,myConn);	
			// Same positional order as the four ? markers in sql_where.
			MyAp.SelectCommand.Parameters.AddWithValue("@stu_class", bj_bh ?? "");
			MyAp.SelectCommand.Parameters.AddWithValue("@stu_no", "%" + keyvalue + "%");
			MyAp.SelectCommand.Parameters.AddWithValue("@stu_name", "%" + keyvalue + "%");
			MyAp.SelectCommand.Parameters.AddWithValue("@Move_cause", "%" + keyvalue + "%");

			CrystalDecisions.CrystalReports.Engine.ReportDocument myreport = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
		
			// The report file is looked up in a report folder under the application folder, so the
			// current directory is set there first.
			System.IO.Directory.SetCurrentDirectory(System.Windows.Forms.Application.StartupPath);
			myreport.Load(System.IO.Directory.GetCurrentDirectory()+ "\\report\\Form_Move_rpt.rpt");
			
			try
			{
				MyDs.Tables["TB_Move_report"].Clear();
			}
			catch
			{}
			MyAp.Fill(MyDs,"TB_Move_report");
			myreport.SetDataSource(MyDs.Tables["TB_Move_report"]);
			
			// The report shown before is closed as this one takes its place.
			if (crystalReportViewer1.ReportSource!=null)
				((CrystalDecisions.CrystalReports.Engine.ReportDocument)crystalReportViewer1.ReportSource).Close();
			crystalReportViewer1.ReportSource=myreport;	

		}

		private void button3_Click_1(object sender, System.EventArgs e)
		{
			// Returns from report view; panel_print keeps its Fill docking for the next print.
			panel_print.Visible =false;
			groupBox1.Visible =true;
			StuGrid.Visible =true;
		}

		private void button8_Click(object sender, System.EventArgs e)
		{
			this.Dispose();
		}

		private void stuNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only Enter (key value 13) acts: it looks the number up in TB_students and fills
			// name, sex and class. With no match only a message is shown.
			if (e.KeyValue != 13) 
			{
			
			}
			else
			{
				try
				{
					Class_Pub mypub = new Class_Pub();
					OleDbConnection myConn = new OleDbConnection(mypub.Return_Conn());
					
					string strSql="select stu_name 姓名,Stu_class 班级,stu_sex 性别  from TB_students  where stu_no=?";
					DataSet myds = new DataSet();
					OleDbDataAdapter myAp=new OleDbDataAdapter(strSql,myConn);
					myAp.SelectCommand.Parameters.AddWithValue("@stu_no", stuNo.Text);
					myAp.Fill(myds,"Read_TB_students");
					if (myds.Tables["Read_TB_students"].Rows.Count<=0)
						MessageBox.Show("没有找到学号为："+ stuNo.Text.Trim() +"的学生!");
					else
					{
						SendKeys.Send("{TAB}");
						stuName.Text=myds.Tables["Read_TB_students"].Rows[0]["姓名"].ToString().Trim();
						stuSex.Text=myds.Tables["Read_TB_students"].Rows[0]["性别"].ToString().Trim();	
						// The class is set by value, so the combo selects the class whose bh
						// equals the student's Stu_class.
						stuClass.SelectedValue=myds.Tables["Read_TB_students"].Rows[0]["班级"].ToString().Trim();	
					}
					myds.Dispose();
					myAp.Dispose();
					myConn.Dispose();
					
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
		}

		private void groupBox_print_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void stuName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter acts as Tab here and in the handlers below, moving focus through the edit
			// fields in tab order.
			if(e.KeyValue==13)
			{ 
				SendKeys.Send("{TAB}");
			}
		}

		private void stuSex_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue == 13)
			{ 
				SendKeys.Send("{TAB}");
			}
		}

		private void stuClass_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue == 13)
			{ 
				SendKeys.Send("{TAB}");
			}
		}

		private void KeyWord_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue == 13)
			{ 
				SendKeys.Send("{TAB}");
			}
		
		}

		private void Move_item_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue == 13)
			{ 
				SendKeys.Send("{TAB}");
			}
		
		}

		private void Move_Time_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue == 13)
			{ 
				SendKeys.Send("{TAB}");
			}
		
		}

		private void Move_go_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue == 13)
			{ 
				SendKeys.Send("{TAB}");
			}
		
		}

		private void Move_cause_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue == 13)
			{ 
				SendKeys.Send("{TAB}");
			}
		
		}

		private void Move_remark_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue == 13)
			{ 
				SendKeys.Send("{TAB}");
			}
		
		}


        private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // The root "列表" node loads nothing. Class nodes read "name(bh)", so the code is the
            // text between the first "(" and the last character. For "Web(12)", pos is 3 and
            // Substring(4, 7-3-2) gives "12".
            string str = treeView1.SelectedNode.Text.Trim();
            if (str == "列表")
            {

            }
            else
            {
                int pos = str.IndexOf("(");
                if (pos < 0)
                    bj_bh = "";
                else
                    bj_bh = str.Substring(pos + 1, str.Length - pos - 2);
                Load_Data(bj_bh);
            }
        }
        /// <summary>
        /// Adds one node per major of the department and fills each with its classes through
        /// Load_bj. On a query error the error is shown and no majors are added.
        /// </summary>
        private void Load_zy(string dep_id, TreeNode pNode)
        {
            Class_Pub mypub = new Class_Pub();
            DataSet ds = new DataSet();
            try
            {
                OleDbConnection conn = new OleDbConnection(mypub.Return_Conn());
                string sql = "select * from zy where depid=?";
                OleDbDataAdapter ad = new OleDbDataAdapter(sql, conn);
                ad.SelectCommand.Parameters.AddWithValue("@depid", dep_id);
                ad.Fill(ds, "zy");
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); return; }

            for (int j = 0; j < ds.Tables["zy"].Rows.Count; j++)
            {
                TreeNode node = pNode.Nodes.Add(ds.Tables["zy"].Rows[j]["zyname"].ToString().Trim());
                string zy_id = ds.Tables["zy"].Rows[j]["zyid"].ToString().Trim();

                Load_bj(zy_id, node);
            }
        }
        /// <summary>
        /// Adds only classes whose graduate column is '否', as "name(bh)" nodes for
        /// treeView1_AfterSelect to parse. It is also called with a department id when the tree has
        /// no major level.
        /// </summary>
        private void Load_bj(string zy_id, TreeNode pNode)
        {
            Class_Pub mypub = new Class_Pub();
            DataSet ds = new DataSet();
            try
            {
                OleDbConnection conn = new OleDbConnection(mypub.Return_Conn());
                string sql = "select bh,name from Tb_bj where zyid=? and graduate='否'";
                OleDbDataAdapter ad = new OleDbDataAdapter(sql, conn);
                ad.SelectCommand.Parameters.AddWithValue("@zyid", zy_id);
                ad.Fill(ds, "Tb_bj");
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); return; }

            for (int j = 0; j < ds.Tables["Tb_bj"].Rows.Count; j++)
            {
                pNode.Nodes.Add(ds.Tables["Tb_bj"].Rows[j]["name"].ToString().Trim() + "(" + ds.Tables["Tb_bj"].Rows[j]["bh"].ToString().Trim() + ")");
            }
        }

        private void Form_Move_Load(object sender, System.EventArgs e)
        {
            // Bound to the empty list at once, as Form_bj does: Mono's unbound grid fails when it loses the focus.
            Load_Data(bj_bh);
            // The combos are filled after the empty list is bound; each shows name and yields bh
            // as SelectedValue, the code that TB_Move stores.
            Class_Pub mypub = new Class_Pub();

            OleDbDataAdapter myAp = new OleDbDataAdapter("select * from Tb_bj where graduate='否'", mypub.Return_Conn());
            DataSet Mydata = new DataSet();
            myAp.Fill(Mydata, "Tb_bj");
            // Uses the same graduate='否' filter as the tree, so only classes still listed there
            // can be picked.
            stuClass.DataSource = Mydata.Tables["Tb_bj"].DefaultView;
            stuClass.DisplayMember = Mydata.Tables["Tb_bj"].Columns["name"].ToString();
            stuClass.ValueMember = Mydata.Tables["Tb_bj"].Columns["bh"].ToString();

            OleDbDataAdapter mymove = new OleDbDataAdapter("select * from T_Moveitem", mypub.Return_Conn());
            DataSet Moveitem = new DataSet();
            mymove.Fill(Moveitem, "T_Moveitem");
            Move_item.DataSource = Moveitem.Tables["T_Moveitem"].DefaultView;
            Move_item.DisplayMember = Moveitem.Tables["T_Moveitem"].Columns["name"].ToString();
            Move_item.ValueMember = Moveitem.Tables["T_Moveitem"].Columns["bh"].ToString().Trim();


            DataSet ds = new DataSet();
            // Its text is what treeView1_AfterSelect checks to skip loading.
            TreeNode pNode = treeView1.Nodes.Add("列表");//根目录
            try
            {
                OleDbConnection conn = new OleDbConnection(mypub.Return_Conn());
                string sql = "select * from T_Dept";
                OleDbDataAdapter ad = new OleDbDataAdapter(sql, conn);
                ad.Fill(ds, "T_Dept");
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); return; }

            Class_Pub.IniFile myini = new Class_Pub.IniFile(Application.StartupPath + "\\welrilio.rar");
            // AppType in the MainDB section chooses the tree shape: "SHE" puts classes straight
            // under departments, and any other value puts majors between them.
            string apptype = myini.IniReadValue("MainDB", "AppType");

            for (int i = 0; i < ds.Tables["T_Dept"].Rows.Count; i++)
            {
                TreeNode node = pNode.Nodes.Add(ds.Tables["T_Dept"].Rows[i]["dept_name"].ToString().Trim());
                string dept_id = ds.Tables["T_Dept"].Rows[i]["dept_id"].ToString().Trim();

                if (apptype == "SHE")
                    Load_bj(dept_id, node);
                else
                    Load_zy(dept_id, node);
            }
        }

        private void StuGrid_Navigate(object sender, NavigateEventArgs ne)
        {

        }

	}
}
