/*
 * Manages student records one class at a time. A tree of departments, majors and classes on the
 * left selects the class, a read-only grid lists its students, and a bound edit panel below adds,
 * edits, deletes and prints them. Load_Data rebuilds the shared DataSet, adapter and currency
 * manager that the navigation, save, cancel, delete and refresh handlers reuse, so it must run
 * first; the form's Load runs it. The hidden cz_type box holds the add-or-edit mode that the save
 * button reads. Nation, class, status and photo are not bound; they are set by hand from the
 * current row whenever the grid's current cell changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
namespace _SchoolMsg
{
	/// <summary>
	/// Form_Basic 的摘要说明。
	/// </summary>
	public class Form_Basic : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.DataGrid StuGrid;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox KeyWord;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button btnLoad;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox stuNation;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button btnDown;
		private System.Windows.Forms.TextBox StuBak;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.DateTimePicker StuTime;
		private System.Windows.Forms.ComboBox stuClass;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox stuVizage;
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

		/// <summary>
		/// Holds the TB_students table for the selected class and search text. Load_Data replaces
		/// it, and the save, cancel, delete and refresh handlers clear and refill it in place.
		/// </summary>
		private System.Data.DataSet DS;
		/// <summary>
		/// Keeps the select command and its last parameter values, so each refill repeats the last
		/// search. Modify_Data also writes changed rows back through it.
		/// </summary>
		private System.Data.OleDb.OleDbDataAdapter Adp;
		/// <summary>
		/// Currency manager of DS's TB_students list, shared by the grid and the bound edit boxes.
		/// Its Position is the record shown in the panel.
		/// </summary>
		private System.Windows.Forms.BindingManagerBase mybind;
		/// <summary>
		/// Builds the insert, update and delete commands for Adp from its select text. Adp.Update
		/// in Modify_Data depends on them.
		/// </summary>
		private System.Data.OleDb.OleDbCommandBuilder ccCMD;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button6;
		/// <summary>
		/// The where clause of the last query. Load_Data and the print handler each set it before
		/// building their select text.
		/// </summary>
		private string sql_where;
		/// <summary>
		/// Hidden mode flag: "new" after the add button, "edit" after a save or cancel.
		/// button4_Click sends any value other than "new" to Modify_Data.
		/// </summary>
		private System.Windows.Forms.TextBox cz_type;
		private System.Windows.Forms.Panel panel_print;
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
		private System.Windows.Forms.GroupBox groupBox_print;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.ComboBox Move_item;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox stuAddr;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button button8;
		private System.Windows.Forms.PictureBox photo;
		private System.Windows.Forms.TreeView treeView1;
		/// <summary>
		/// Number of the class picked in the tree. It is null until the first selection, and empty
		/// when a department or major node is picked.
		/// </summary>
		private string bj_bh;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form_Basic()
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
			// Owned components are released only on an explicit dispose, not when called from a
			// finalizer.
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
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.StuGrid = new System.Windows.Forms.DataGrid();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button8 = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.photo = new System.Windows.Forms.PictureBox();
			this.stuAddr = new System.Windows.Forms.TextBox();
			this.Move_item = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.cz_type = new System.Windows.Forms.TextBox();
			this.button6 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button7 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.KeyWord = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.btnLoad = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.stuNation = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.btnDown = new System.Windows.Forms.Button();
			this.StuBak = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.StuTime = new System.Windows.Forms.DateTimePicker();
			this.stuClass = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.stuVizage = new System.Windows.Forms.ComboBox();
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
			((System.ComponentModel.ISupportInitialize)(this.photo)).BeginInit();
			this.panel_print.SuspendLayout();
			this.groupBox_print.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 568);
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
			this.StuGrid.Size = new System.Drawing.Size(672, 296);
			this.StuGrid.TabIndex = 4;
			this.StuGrid.DataSourceChanged += new System.EventHandler(this.StuGrid_DataSourceChanged);
			this.StuGrid.Scroll += new System.EventHandler(this.StuGrid_Scroll);
			this.StuGrid.CurrentCellChanged += new System.EventHandler(this.StuGrid_CurrentCellChanged);
			this.StuGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.StuGrid_KeyUp);
			this.StuGrid.Move += new System.EventHandler(this.StuGrid_Move);
			this.StuGrid.Navigate += new System.Windows.Forms.NavigateEventHandler(this.StuGrid_Navigate);
			this.StuGrid.Click += new System.EventHandler(this.StuGrid_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.button8);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.photo);
			this.groupBox1.Controls.Add(this.stuAddr);
			this.groupBox1.Controls.Add(this.Move_item);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.cz_type);
			this.groupBox1.Controls.Add(this.button6);
			this.groupBox1.Controls.Add(this.button2);
			this.groupBox1.Controls.Add(this.button7);
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Controls.Add(this.KeyWord);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.btnLoad);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.stuNation);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.btnDown);
			this.groupBox1.Controls.Add(this.StuBak);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.StuTime);
			this.groupBox1.Controls.Add(this.stuClass);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.stuVizage);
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
			this.groupBox1.Location = new System.Drawing.Point(0, 296);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(872, 272);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "学生";
			this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
			// 
			// button8
			// 
			this.button8.Location = new System.Drawing.Point(576, 27);
			this.button8.Name = "button8";
			this.button8.Size = new System.Drawing.Size(48, 23);
			this.button8.TabIndex = 37;
			this.button8.Text = "拍照";
			this.button8.Click += new System.EventHandler(this.button8_Click_1);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(464, 32);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(100, 23);
			this.label12.TabIndex = 36;
			this.label12.Text = "照片：";
			// 
			// photo
			// 
			this.photo.BackColor = System.Drawing.SystemColors.InactiveCaption;
			this.photo.Location = new System.Drawing.Point(512, 64);
			this.photo.Name = "photo";
			this.photo.Size = new System.Drawing.Size(112, 144);
			this.photo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.photo.TabIndex = 35;
			this.photo.TabStop = false;
			// 
			// stuAddr
			// 
			this.stuAddr.Location = new System.Drawing.Point(64, 160);
			this.stuAddr.Multiline = true;
			this.stuAddr.Name = "stuAddr";
			this.stuAddr.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.stuAddr.Size = new System.Drawing.Size(184, 56);
			this.stuAddr.TabIndex = 8;
			// 
			// Move_item
			// 
			this.Move_item.Enabled = false;
			this.Move_item.Location = new System.Drawing.Point(320, 120);
			this.Move_item.Name = "Move_item";
			this.Move_item.Size = new System.Drawing.Size(112, 20);
			this.Move_item.TabIndex = 7;
			this.Move_item.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Move_item_KeyDown);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(272, 120);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(43, 16);
			this.label11.TabIndex = 33;
			this.label11.Text = "状态：";
			// 
			// cz_type
			// 
			this.cz_type.Enabled = false;
			this.cz_type.Location = new System.Drawing.Point(520, 240);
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
            this.button2.Location = new System.Drawing.Point(773, 120);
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
			this.button1.Location = new System.Drawing.Point(384, 230);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 24;
			this.button1.Text = "查询";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// KeyWord
			// 
			this.KeyWord.Location = new System.Drawing.Point(64, 230);
			this.KeyWord.Name = "KeyWord";
			this.KeyWord.Size = new System.Drawing.Size(312, 21);
			this.KeyWord.TabIndex = 23;
			this.KeyWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyWord_KeyDown);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 238);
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
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 160);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(48, 16);
			this.label9.TabIndex = 19;
			this.label9.Text = "地址：";
			// 
			// stuNation
			// 
			this.stuNation.Location = new System.Drawing.Point(64, 120);
			this.stuNation.Name = "stuNation";
			this.stuNation.Size = new System.Drawing.Size(104, 20);
			this.stuNation.TabIndex = 3;
			this.stuNation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.stuNation_KeyDown);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(18, 128);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(48, 16);
			this.label8.TabIndex = 17;
			this.label8.Text = "民族：";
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
			// StuBak
			// 
			this.StuBak.Location = new System.Drawing.Point(320, 152);
			this.StuBak.Multiline = true;
			this.StuBak.Name = "StuBak";
			this.StuBak.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.StuBak.Size = new System.Drawing.Size(136, 56);
			this.StuBak.TabIndex = 9;
			this.StuBak.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StuBak_KeyDown);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(272, 160);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(48, 16);
			this.label7.TabIndex = 12;
			this.label7.Text = "备注：";
			// 
			// StuTime
			// 
			this.StuTime.Location = new System.Drawing.Point(320, 56);
			this.StuTime.Name = "StuTime";
			this.StuTime.Size = new System.Drawing.Size(112, 21);
			this.StuTime.TabIndex = 5;
			this.StuTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StuTime_KeyDown);
			// 
			// stuClass
			// 
			this.stuClass.Location = new System.Drawing.Point(320, 88);
			this.stuClass.Name = "stuClass";
			this.stuClass.Size = new System.Drawing.Size(112, 20);
			this.stuClass.TabIndex = 6;
			this.stuClass.Text = "请选择";
			this.stuClass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.stuClass_KeyDown);
			// 
			// label6
			// 
            this.label6.Location = new System.Drawing.Point(248, 96);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 16);
            this.label6.TabIndex = 9;
            this.label6.Text = "所属班级：";
            // 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(248, 64);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "入校时间：";
			// 
			// stuVizage
			// 
			this.stuVizage.Items.AddRange(new object[] {
														   "团员",
														   "少先队员",
														   "党员",
														   "预备党员",
														   "无",
														   "其他"});
			this.stuVizage.Location = new System.Drawing.Point(320, 24);
			this.stuVizage.Name = "stuVizage";
			this.stuVizage.Size = new System.Drawing.Size(112, 20);
			this.stuVizage.TabIndex = 4;
			this.stuVizage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.stuVizage_KeyDown);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(248, 32);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "政治面貌：";
			// 
			// stuSex
			// 
			this.stuSex.Items.AddRange(new object[] {
														"男",
														"女"});
			this.stuSex.Location = new System.Drawing.Point(64, 88);
			this.stuSex.Name = "stuSex";
			this.stuSex.Size = new System.Drawing.Size(104, 20);
			this.stuSex.TabIndex = 2;
			this.stuSex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.stuSex_KeyDown);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(18, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "性别：";
			// 
			// stuName
			// 
			this.stuName.Location = new System.Drawing.Point(64, 56);
			this.stuName.Name = "stuName";
			this.stuName.Size = new System.Drawing.Size(100, 21);
			this.stuName.TabIndex = 1;
			this.stuName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.stuName_KeyDown);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(18, 64);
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
			this.label1.Location = new System.Drawing.Point(18, 32);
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
			this.button4.TabIndex = 10;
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
			this.panel_print.Size = new System.Drawing.Size(700, 216);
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
			this.crystalReportViewer1.Size = new System.Drawing.Size(700, 174);
			this.crystalReportViewer1.TabIndex = 7;
			this.crystalReportViewer1.ViewTimeSelectionFormula = "";
			// 
			// groupBox_print
			// 
			this.groupBox_print.Controls.Add(this.button3);
			this.groupBox_print.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox_print.Location = new System.Drawing.Point(0, 0);
			this.groupBox_print.Name = "groupBox_print";
			this.groupBox_print.Size = new System.Drawing.Size(700, 42);
			this.groupBox_print.TabIndex = 9;
			this.groupBox_print.TabStop = false;
			// 
			// button3
			// 
			this.button3.Dock = System.Windows.Forms.DockStyle.Right;
			this.button3.Location = new System.Drawing.Point(622, 17);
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
			this.treeView1.Size = new System.Drawing.Size(200, 296);
			this.treeView1.TabIndex = 14;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// Form_Basic
			// 
			this.ClientSize = new System.Drawing.Size(872, 573);
			this.Controls.Add(this.panel_print);
			this.Controls.Add(this.StuGrid);
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.splitter1);
			this.Name = "Form_Basic";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "学生";
			this.Load += new System.EventHandler(this.Form_Basic_Load);
			((System.ComponentModel.ISupportInitialize)(this.StuGrid)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.photo)).EndInit();
			this.panel_print.ResumeLayout(false);
			this.groupBox_print.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void button3_Click(object sender, System.EventArgs e)
		{
		
		}
		/// <summary>
		/// Loads the students of class bj that match the search box into a new DataSet, binds the
		/// grid and the edit boxes to it, and resets mybind and the adapter used by the other
		/// handlers. Any failure is only shown in a message box, and the previous DS and Adp may
		/// then already be replaced.
		/// </summary>
		private void Load_Data(string bj)
		{
			try
			{
				Class_Pub cpub=new Class_Pub();
                System.Data.OleDb.OleDbConnection conn = new OleDbConnection(cpub.Return_Conn());
				// An empty search box gives the pattern "%%", so only the class filter narrows the
				// list.
				string keywordc = KeyWord.Text.Trim();
				// The OleDb parameters are positional, so the four values below must be added in
				// the order of these question marks: class first, then the three keyword patterns.
				sql_where=" where stu_class=? and (stu_no like ? or stu_name like ? or stu_addr like ?)";
				string sql = "select id 编号,stu_no 学号,stu_name 姓名,stu_sex 性别,stu_class 班级,stu_addr 地址 ,stu_nation 民族,stu_vizage 政治面貌,stu_addtime 入校时间,stu_remark 备注,Stu_state 状态 from TB_students "+sql_where+" order by stu_addtime desc";
				DS = new DataSet();
				Adp=new OleDbDataAdapter(sql,conn);
				// A null class becomes an empty string, so on the first load, before any tree
				// selection, the list holds only rows whose class is empty.
				Adp.SelectCommand.Parameters.AddWithValue("@bj",bj==null?"":bj);
				Adp.SelectCommand.Parameters.AddWithValue("@k1","%"+keywordc+"%");
				Adp.SelectCommand.Parameters.AddWithValue("@k2","%"+keywordc+"%");
				Adp.SelectCommand.Parameters.AddWithValue("@k3","%"+keywordc+"%");
				Adp.Fill(DS,"TB_students");
				// Created after Fill, from the same adapter, so that its generated commands match
				// the select columns.
				ccCMD = new OleDbCommandBuilder(Adp); 
				mybind=this.BindingContext[DS,"TB_students"];
				// No new row in the read-only grid: Mono's grid edits it on focus and fails when the list is empty.
				((DataView)((CurrencyManager)mybind).List).AllowNew=false;
				//民族、班级和状态列隐藏不显示
				DS.Tables["TB_students"].Columns["民族"].ColumnMapping= MappingType.Hidden;
				// The hidden columns stay in each row. StuGrid_CurrentCellChanged reads them to
				// set the unbound nation, class and status lists.
				DS.Tables["TB_students"].Columns["班级"].ColumnMapping= MappingType.Hidden;
				DS.Tables["TB_students"].Columns["状态"].ColumnMapping= MappingType.Hidden;
				StuGrid.DataSource=DS;
				StuGrid.DataMember="TB_students";
				// Load_Data runs again on every search and tree selection. The old bindings point
				// at the replaced DataSet, and adding a second binding to the same property
				// throws, so they are removed first.
				stuNo.DataBindings.Clear();
				stuName.DataBindings.Clear();
				StuBak.DataBindings.Clear();
				stuAddr.DataBindings.Clear();
				stuSex.DataBindings.Clear();
				stuVizage.DataBindings.Clear();
				StuTime.DataBindings.Clear();
				stuNo.DataBindings.Add("Text",DS,"TB_students.学号");
				stuName.DataBindings.Add("Text",DS,"TB_students.姓名");
				StuBak.DataBindings.Add("Text",DS,"TB_students.备注");
				stuAddr.DataBindings.Add("Text",DS,"TB_students.地址");
				stuSex.DataBindings.Add("Text",DS,"TB_students.性别");
				stuVizage.DataBindings.Add("Text",DS,"TB_students.政治面貌");
				// Bound by Value: Mono's DateTimePicker.Text accepts only its own display format.
				StuTime.DataBindings.Add("Value",DS,"TB_students.入校时间");
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// Builds a grid style with number and name columns, each 120 wide. A DataGrid applies it
		/// only to a list whose mapping name is "table1".
		/// </summary>
		private void gridstyle()
		{
			DataGridTableStyle ts1 = new DataGridTableStyle();
			ts1.MappingName = "table1"; 
			ts1.PreferredColumnWidth = 125;
			ts1.PreferredRowHeight = 15;
			ts1.AlternatingBackColor=SystemColors.Info;
			DataGridTextBoxColumn contactNameCol = new DataGridTextBoxColumn();
			contactNameCol.HeaderText="学号";
			contactNameCol.MappingName = "学号";
			contactNameCol.Width =120;
			DataGridTextBoxColumn contactNameCol2 = new DataGridTextBoxColumn();
			contactNameCol2.HeaderText="姓名";
			contactNameCol2.MappingName = "姓名";
			contactNameCol2.Width =120;
			ts1.GridColumnStyles.AddRange(new
				DataGridColumnStyle[] {contactNameCol,contactNameCol2});
			StuGrid.TableStyles.Add(ts1);
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Reruns the query for the current class with the text now in the search box.
			Load_Data(bj_bh);
		}

		private void StuGrid_DataSourceChanged(object sender, System.EventArgs e)
		{
			// Mono raises no CurrentCellChanged when the grid is bound or refilled.
			if(StuGrid.DataSource!=null)
				StuGrid_CurrentCellChanged(sender,e);
		}

		/// <summary>
		/// Position 0 is the first row, so the message shows there instead of moving.
		/// </summary>
		private void btnUp_Click(object sender, System.EventArgs e)
		{
			// mybind is set by Load_Data, which the form's Load runs first with no class.
			if(mybind.Position>0)
				mybind.Position -=1;
			else 
				MessageBox.Show("当前记录已经是第一条");
		}

		private void btnDown_Click(object sender, System.EventArgs e)
		{
			// With 5 rows, positions run from 0 to 4, so at 4 the message shows. With no rows,
			// Count-1 is -1 and the message shows as well.
			if(mybind.Position<mybind.Count-1)
				mybind.Position +=1;
			else
				MessageBox.Show("当前记录已经是最后一条");
		}

		private void button7_Click(object sender, System.EventArgs e)
		{
			// This reloads with the last select command and its parameter values, so it repeats
			// the last search.
			// Mono's read-only DataGrid fails when its bound list is refilled from empty, so the
			// grid is unbound while the list is reloaded and bound again afterwards.
			StuGrid.DataSource=null;
			DS.Clear();
			Adp.Fill(DS,"TB_students");
			StuGrid.SetDataBinding(DS,"TB_students");
		}

	   /// <summary>
	   /// Empties the edit panel for a new record: the lists get no selection and the entry date
	   /// becomes today.
	   /// </summary>
	   private void Clear_Edit()
		{
			stuNo.Clear();  
			stuName.Clear();
			StuBak.Clear();
			stuAddr.Clear();  
			stuSex.SelectedIndex=-1;
			stuNation.SelectedIndex=-1;
			stuClass.SelectedIndex=-1;
			stuVizage.SelectedIndex=-1; 
			StuTime.Value=System.DateTime.Today;
		}
		private void btnLoad_Click(object sender, System.EventArgs e)
		{
			// button4_Click reads this flag to choose Append_Data over Modify_Data.
			cz_type.Text="new";    //当点击增加按钮时给 该字段 赋值 表明正在对数据进行新增
			Clear_Edit();
			stuNo.ReadOnly=false;   //实际上这里可以不处理的 因为表格行会是空的 刚才有可能Grid出现在编辑记录状态，而编辑时学号不能改
			// Preselects the class picked in the tree. The value is matched against the bh column
			// of the class list.
			stuClass.SelectedValue=bj_bh;
		}

		/// <summary>
		/// Inserts the panel's values as a new student after checking that a name and class are
		/// given and that the number is not used yet. On success it returns to edit mode and
		/// reloads the list.
		/// </summary>
		private void Append_Data()
		{   
			if(stuName.Text.Trim()=="")
			{
				MessageBox.Show("姓名不有为空!");
				stuName.Focus();
			}
			else  if(stuClass.Text.Trim()=="")
			{
				MessageBox.Show("请选择班级!");
				stuClass.Focus();
			}
			else
			{
				stuNo.ReadOnly=false;
				Class_Pub cpub=new Class_Pub();
                System.Data.OleDb.OleDbConnection conn = new OleDbConnection(cpub.Return_Conn());
				// A count above zero means the number exists. An empty number is also checked and
				// can match an earlier row with an empty number.
				string sql1="SELECT count(*) FROM TB_students WHERE stu_no = ?";
				conn.Open();
				OleDbCommand cmd1=new OleDbCommand(sql1,conn);
				cmd1.Parameters.AddWithValue("@no",stuNo.Text.Trim());
				// The same connection is closed after the count and opened again for the insert.
				Int32 RecordCount=int.Parse(cmd1.ExecuteScalar().ToString());
				conn.Close();
				if(RecordCount > 0)
				{
					MessageBox.Show("这个学号已经使用！");
				}
				else
				{
					// Values are positional and follow the column list: number, name, nation,
					// address, sex, class, status of the political field, date, remark.
					OleDbCommand cmd=new OleDbCommand("insert into TB_students(stu_no,stu_name,stu_nation,stu_addr,stu_sex,stu_class,stu_vizage,stu_addtime,stu_remark) "+
						" values(?,?,?,?,?,?,?,?,?) ",conn);
					cmd.Parameters.AddWithValue("@no",stuNo.Text.Trim());
					cmd.Parameters.AddWithValue("@name",stuName.Text.Trim());
					// The nation and class are stored as their codes from the lists' ValueMember.
					// Convert.ToString turns a missing selection into an empty string.
					cmd.Parameters.AddWithValue("@nation",Convert.ToString(stuNation.SelectedValue));
					cmd.Parameters.AddWithValue("@addr",stuAddr.Text.Trim());
					cmd.Parameters.AddWithValue("@sex",stuSex.Text);
					cmd.Parameters.AddWithValue("@class",Convert.ToString(stuClass.SelectedValue));
					cmd.Parameters.AddWithValue("@vizage",stuVizage.Text);
					// The date is sent as text in the current culture's format, not as a date
					// value.
					cmd.Parameters.AddWithValue("@addtime",StuTime.Value.ToString());
					cmd.Parameters.AddWithValue("@remark",StuBak.Text.Trim());
					try
					{
						conn.Open();
						cmd.ExecuteNonQuery();
						MessageBox.Show("添加成功!");
						stuNo.ReadOnly=true;
						cz_type.Text="edit";  //表明又转入编辑记录状态
						// Unbinding the grid before the refill avoids the empty-list failure
						// described in button7_Click.
						StuGrid.DataSource=null;
						DS.Clear();
						Adp.Fill(DS,"TB_students");  
						StuGrid.SetDataBinding(DS,"TB_students");
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.Message);
					}
					finally
					{
						conn.Close();
					}
				}
			}
		}

		/// <summary>
		/// Saves the current record. It checks the required fields, the sex value and the class,
		/// then writes the bound fields through the adapter and the unbound nation and class with a
		/// separate update. Finally it reloads the list and returns to the same row index.
		/// </summary>
		private void Modify_Data()
		{   
			if(stuNo.Text==""||stuName.Text==""||stuSex.Text==""||StuTime.Text=="")
			{
				MessageBox.Show("提交的信息不完全");
			}
			else if(stuSex.Text!="男"&&stuSex.Text!="女")
			{
				MessageBox.Show("提交的信息有些问题，请仔细核查！");
			}
			else if(stuClass.Text.Trim()=="")
			{
				MessageBox.Show("请选择班级!");
				stuClass.Focus();
			}
			else
			{
				try
				{
					StuGrid.EndInit();
					//结束编辑
					mybind.EndCurrentEdit();
					// Sends the rows changed in DS to the database using the commands from ccCMD.
					// Only the bound columns take values from the panel.
					Adp.Update(DS,"TB_students");
					Class_Pub cpub=new Class_Pub();
                    System.Data.OleDb.OleDbConnection conn = new OleDbConnection(cpub.Return_Conn());
					// Nation and class are not bound to the panel, so they are written here,
					// matched on the student number.
					OleDbCommand cmd=new OleDbCommand("update TB_students set stu_nation=?,stu_class= ? where stu_no=?",conn);
					cmd.Parameters.AddWithValue("@nation",Convert.ToString(stuNation.SelectedValue));
					cmd.Parameters.AddWithValue("@class",Convert.ToString(stuClass.SelectedValue));
					cmd.Parameters.AddWithValue("@no",stuNo.Text.Trim());
					conn.Open();
					cmd.ExecuteNonQuery();
					conn.Close();
					cpub=null;
					// The index is kept across the refill. The list is ordered by entry date, so
					// the same index shows the same student unless rows were added or removed
					// meanwhile.
					int mycpos=mybind.Position;
					StuGrid.DataSource=null;
					DS.Clear();
					Adp.Fill(DS,"TB_students");
					StuGrid.SetDataBinding(DS,"TB_students");
					mybind.Position=mycpos;
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			// Any value other than "new", including the empty start value, counts as edit mode.
			if(cz_type.Text.Trim()!="new") //如果不是 刚点击新增按钮事件后的状态 那该字段肯定是edit状态
			{ 
				Modify_Data();
			}
			else //如果是 刚点击新增按钮事件后的状态 那该字段肯定是new状态
			{
				Append_Data();
			}
		}

		/// <summary>
		/// Cancel: discards unsaved panel edits by refilling from the database, locks the number
		/// again and returns to edit mode.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			stuNo.ReadOnly=true;
			cz_type.Text="edit";
			StuGrid.DataSource=null;
			DS.Clear();
			Adp.Fill(DS,"TB_students"); 
			StuGrid.SetDataBinding(DS,"TB_students");
		}

		/// <summary>
		/// Deletes the shown student and the student's photo file after a confirmation. All rows
		/// with that number are removed, and the list is then reloaded.
		/// </summary>
		private void button5_Click(object sender, System.EventArgs e)
		{
			if(stuNo.Text.Trim()=="")
			{
				MessageBox.Show("请选择要删除的记录!");
				stuNo.Focus();
			}
			else
			{
				string showmessage="确定要删除吗？" ;//提示信息
				if(MessageBox.Show(showmessage,"提示：",MessageBoxButtons.YesNo,MessageBoxIcon.Warning)==DialogResult.No)
					return;
				// The picture box gives up its image before the file with the same number is
				// deleted.
				photo.Image=null;
				string photo_path=Application.StartupPath+"\\photo\\"+stuNo.Text.Trim()+".bmp";
				if(System.IO.File.Exists(photo_path))
				{
					System.IO.File.Delete(photo_path);
				}
				Class_Pub cpub=new Class_Pub();
                System.Data.OleDb.OleDbConnection conn = new OleDbConnection(cpub.Return_Conn());
				OleDbCommand cmd=new OleDbCommand("delete from TB_students where stu_no=?",conn);
				cmd.Parameters.AddWithValue("@no",stuNo.Text.Trim());
				try
				{
					conn.Open();
					cmd.ExecuteNonQuery();
					MessageBox.Show("删除成功!");
					StuGrid.DataSource=null;
					DS.Clear();
					Adp.Fill(DS,"TB_students");	
					StuGrid.SetDataBinding(DS,"TB_students");
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				finally
				{
					conn.Close();
				}
			}
		}

		private void groupBox1_Enter(object sender, System.EventArgs e)
		{
		
		}
		/// <summary>
		/// Adds one node per major of department dep_id under pNode, then fills each major's node
		/// with its classes. If the query fails, pNode gets no children.
		/// </summary>
		private void Load_zy(string dep_id,TreeNode pNode)
		{
			Class_Pub cpub=new Class_Pub();
			DataSet DS1 = new DataSet();
			try
			{
                System.Data.OleDb.OleDbConnection conn = new OleDbConnection(cpub.Return_Conn());
				// The department id is placed straight into the SQL text, so it must be the
				// numeric id read from T_Dept.
				string sql1 = "select * from zy where depid="+dep_id;
				OleDbDataAdapter Adp1 = new OleDbDataAdapter(sql1,conn);
				Adp1.Fill(DS1, "zy");
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}
			for(int i= 0;i<DS1.Tables["zy"].Rows.Count;i++)
			{
				TreeNode myNode = pNode.Nodes.Add(DS1.Tables["zy"].Rows[i]["zyname"].ToString().Trim());
				string zy_id=DS1.Tables["zy"].Rows[i]["zyid"].ToString().Trim();
				Load_bj(zy_id,myNode);
			}
		}
		/// <summary>
		/// Adds one node per class of zy_id that is not graduated ('否') under pNode. The node text
		/// is the name with the class number in parentheses.
		/// </summary>
		private void Load_bj(string zy_id,TreeNode pNode)
		{
			Class_Pub cpub=new Class_Pub();
			DataSet DS1 = new DataSet();
			try
			{
                System.Data.OleDb.OleDbConnection conn = new OleDbConnection(cpub.Return_Conn());
				string sql1 = "select bh,name from Tb_bj where zyid="+zy_id+" and graduate='否'";
				OleDbDataAdapter Adp1 = new OleDbDataAdapter(sql1,conn);
				Adp1.Fill(DS1, "Tb_bj");
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}
			for(int i= 0;i<DS1.Tables["Tb_bj"].Rows.Count;i++)
			{
				// For example, name 一班 and number 2101 give "一班(2101)". treeView1_AfterSelect
				// takes the number back out of the parentheses.
				TreeNode myNode = pNode.Nodes.Add(DS1.Tables["Tb_bj"].Rows[i]["name"].ToString().Trim()+"("+DS1.Tables["Tb_bj"].Rows[i]["bh"].ToString().Trim()+")");
				//那么这个节点将会关联两个字段，这里将要显示的value值也强制组建为name 声级的格式;
			}
		}

		/// <summary>
		/// Binds the grid at once, fills the nation, class and status lists with their codes as
		/// values, then builds the tree under a root node.
		/// </summary>
		private void Form_Basic_Load(object sender, System.EventArgs e)
		{
			// Bound to the empty list at once, as Form_bj does: Mono's unbound grid fails when it loses the focus.
			Load_Data(bj_bh);
			Class_Pub cpub=new Class_Pub();
			//加载民族
			OleDbDataAdapter adp=new OleDbDataAdapter("select * from T_Nation_Code",cpub.Return_Conn());
			DataSet ds=new DataSet();
			adp.Fill(ds,"T_Nation_Code");
			stuNation.DataSource=ds.Tables["T_Nation_Code"].DefaultView;
			stuNation.DisplayMember=ds.Tables["T_Nation_Code"].Columns["NATION"].ToString();
			stuNation.ValueMember=ds.Tables["T_Nation_Code"].Columns["NATION_CODE"].ToString().Trim();
			//加载班级信息
			adp=new OleDbDataAdapter("select * from Tb_bj where graduate='否'",cpub.Return_Conn());
			DataSet ds1=new DataSet();
			adp.Fill(ds1,"Tb_bj");
			stuClass.DataSource=ds1.Tables["Tb_bj"].DefaultView;
			stuClass.DisplayMember=ds1.Tables["Tb_bj"].Columns["name"].ToString();
			// Class codes (bh) are the values, so SelectedValue can be set from the class column
			// of a student row or from bj_bh.
			stuClass.ValueMember=ds1.Tables["Tb_bj"].Columns["bh"].ToString();
			//加载状态
			adp=new OleDbDataAdapter("select * from T_Moveitem",cpub.Return_Conn());
			DataSet ds2=new DataSet();
			adp.Fill(ds2,"T_Moveitem");
			Move_item.DataSource=ds2.Tables["T_Moveitem"].DefaultView;
			Move_item.DisplayMember=ds2.Tables["T_Moveitem"].Columns["name"].ToString();
			Move_item.ValueMember=ds2.Tables["T_Moveitem"].Columns["bh"].ToString().Trim();
			//加载班级列表
			DataSet DS1 = new DataSet();
			
			TreeNode root = treeView1.Nodes.Add("列表");
			try
			{
                System.Data.OleDb.OleDbConnection conn = new OleDbConnection(cpub.Return_Conn());
				string sql1 = "select * from T_Dept";
				OleDbDataAdapter Adp1 = new OleDbDataAdapter(sql1,conn);
				Adp1.Fill(DS1, "T_Dept");
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}
			// The AppType setting of the MainDB section chooses the tree layout.
			Class_Pub.IniFile iniFile=new Class_Pub.IniFile(Application.StartupPath+"\\welrilio.rar");
			string str=iniFile.IniReadValue("MainDB","AppType");
			for(int i= 0;i<DS1.Tables["T_Dept"].Rows.Count;i++)
			{
				TreeNode dep = root.Nodes.Add(DS1.Tables["T_Dept"].Rows[i]["dept_name"].ToString().Trim());
				string dep_id = DS1.Tables["T_Dept"].Rows[i]["dept_id"].ToString().Trim();
				// With "SHE", classes hang directly under each department, and the department id
				// is used as the major id. Otherwise a major level lies between them.
				if(str=="SHE")
					Load_bj(dep_id,dep);
				else
					Load_zy(dep_id,dep);
			}
		}

		private void StuGrid_Scroll(object sender, System.EventArgs e)
		{
		
		}

		private void StuGrid_Navigate(object sender, System.Windows.Forms.NavigateEventArgs ne)
		{
		
		}

		private void StuGrid_Move(object sender, System.EventArgs e)
		{
		
		}

		private void StuGrid_Click(object sender, System.EventArgs e)
		{
			// A click on the current cell raises no cell change, so the unbound fields are
			// refreshed here as well.
			StuGrid_CurrentCellChanged(sender,e);
		}

		private void StuGrid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		
		}

		/// <summary>
		/// Copies the current row's photo, nation, class and status into the controls that are not
		/// bound. Without rows it does nothing, because the currency manager has no current row
		/// then.
		/// </summary>
		private void StuGrid_CurrentCellChanged(object sender, System.EventArgs e)
		{
			if(DS.Tables["TB_students"].Rows.Count>0)
			{
				// The photo file is named after the student number in the photo folder under the
				// startup directory. The delete handler and Form_photo rely on the same name. The
				// number is read from the row, as the bound stuNo box may not have moved yet.
				string photo_path=Application.StartupPath+"\\photo\\"+((DataRowView)mybind.Current)["学号"].ToString().Trim()+".bmp";
				photo.Image=null;
				if(System.IO.File.Exists(photo_path))
				{
					try
					{
						// The picture is copied out of the file, as an image read from a stream needs
						// that stream open for as long as it is shown. The file is closed either way,
						// so the delete handler can remove it. Any read failure just leaves the
						// picture empty.
						using(System.IO.FileStream fs=new System.IO.FileStream(photo_path,System.IO.FileMode.Open,System.IO.FileAccess.Read))
						using(Image img=Image.FromStream(fs))
							photo.Image=new Bitmap(img);
					}
					catch{}
				}
				// The current row is taken from the grid's list, so it is the clicked row also
				// after a column header has sorted the list.
				stuNation.SelectedValue=((DataRowView)mybind.Current)["民族"].ToString().Trim();
				stuClass.SelectedValue=((DataRowView)mybind.Current)["班级"].ToString().Trim();
				try
				{
					// A status code that is not in the T_Moveitem list leaves no selection instead
					// of showing the previous student's status. Under Mono an unknown code leaves the
					// first item shown unless the selection is cleared first.
					Move_item.SelectedIndex=-1;
					// Setting a value that no item has raises no error in .NET; the catch covers
					// any failure while matching.
					Move_item.SelectedValue=((DataRowView)mybind.Current)["状态"].ToString().Trim();
				}
				catch
				{
					Move_item.SelectedIndex=-1;
				}
			}
		}

		/// <summary>
		/// Switches to the report view and fills the report with the same class and search filter
		/// as Load_Data. Nation and class names are joined in, and their codes are kept as separate
		/// columns.
		/// </summary>
		private void button6_Click(object sender, System.EventArgs e)
		{
			panel_print.Dock=DockStyle.Fill;
			panel_print.Visible=true;
			groupBox1.Visible=false;
			StuGrid.Visible=false;
			Class_Pub cpub=new Class_Pub();
            System.Data.OleDb.OleDbConnection conn = new OleDbConnection(cpub.Return_Conn());
			string keywordc = KeyWord.Text.Trim();
			// Parameter order matches Load_Data: class, then the three keyword patterns.
			sql_where=" where  stu_class=? and ( a.stu_no like ? or stu_name like ? or stu_addr like ?)";
			string sql = "select a.id 编号,stu_no 学号,stu_name 姓名,stu_sex 性别,stu_class 班级编号,c.name 班级,stu_addr 地址 ,stu_nation 民族编号,b.nation 民族,stu_vizage 政治面貌,stu_addtime 入校时间,stu_remark 备注 from TB_students a left join T_Nation_Code b on (a.stu_nation =b.nation_code)  left join tb_bj c on (a.stu_class =c.bh) "+sql_where+" order by stu_addtime desc";
            DataSet DS1 = new DataSet();
            System.Data.OleDb.OleDbDataAdapter Adp1 = new OleDbDataAdapter(sql, conn);
			Adp1.SelectCommand.Parameters.AddWithValue("@bj",bj_bh==null?"":bj_bh);
			Adp1.SelectCommand.Parameters.AddWithValue("@k1","%"+keywordc+"%");
			Adp1.SelectCommand.Parameters.AddWithValue("@k2","%"+keywordc+"%");
			Adp1.SelectCommand.Parameters.AddWithValue("@k3","%"+keywordc+"%");
			CrystalDecisions.CrystalReports.Engine.ReportDocument myrpt=new CrystalDecisions.CrystalReports.Engine.ReportDocument();
			// The report file is taken from the report folder under the startup directory, which
			// becomes the current directory.
			System.IO.Directory.SetCurrentDirectory(Application.StartupPath);
			myrpt.Load(System.IO.Directory.GetCurrentDirectory() + @"\report\Form_Basic_rpt.rpt");
			try
			{
				DS1.Tables["TB_students_report"].Clear();
			}
			catch{}
			Adp1.Fill(DS1, "TB_students_report");
			// The report is fed from the filled table, so it does not run its own query.
			myrpt.SetDataSource(DS1.Tables["TB_students_report"]);
			// The report shown before is closed as this one takes its place.
			if(crystalReportViewer1.ReportSource!=null)
				((CrystalDecisions.CrystalReports.Engine.ReportDocument)crystalReportViewer1.ReportSource).Close();
			crystalReportViewer1.ReportSource=myrpt;
		}

		/// <summary>
		/// Leaves the report view and shows the grid and edit panel again. The report stays loaded
		/// in the viewer.
		/// </summary>
		private void button3_Click_1(object sender, System.EventArgs e)
		{
			panel_print.Visible=false;
			groupBox1.Visible=true;
			StuGrid.Visible=true;
		}

		private void button8_Click(object sender, System.EventArgs e)
		{
			Dispose();
		}

		private void stuNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Key value 13 is Enter. Sending Tab moves the focus to the next control in tab order,
			// so Enter steps through the fields.
			if(e.KeyValue==13)
			{
				SendKeys.Send("{TAB}");
			}
		}

		private void stuName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				SendKeys.Send("{TAB}");
			}
		}

		private void stuSex_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				SendKeys.Send("{TAB}");
			}
		}

		private void stuNation_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				SendKeys.Send("{TAB}");
			}
		}

		private void KeyWord_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				SendKeys.Send("{TAB}");
			}
		}

		private void stuVizage_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				SendKeys.Send("{TAB}");
			}
		}

		private void StuTime_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				SendKeys.Send("{TAB}");
			}
		}

		private void stuClass_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				SendKeys.Send("{TAB}");
			}
		}

		private void StuBak_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				SendKeys.Send("{TAB}");
			}
		}

		private void Move_item_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				SendKeys.Send("{TAB}");
			}
		}

		private void stuAddr_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				SendKeys.Send("{TAB}");
			}
		}

		private void button8_Click_1(object sender, System.EventArgs e)
		{
			// Opens the photo form modally for the shown student number. The form is disposed once
			// the dialog closes.
			Form_photo frm=new Form_photo();
			frm.stu_no=stuNo.Text.Trim();
			frm.ShowDialog();
			frm.Dispose();
		}

		/// <summary>
		/// A class node's text ends with its number in parentheses, and that number becomes the
		/// current class. Any other node except the root sets an empty class. Either way the list
		/// is reloaded and the class list is preselected.
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			string text =treeView1.SelectedNode.Text.Trim();
			if(text=="列表")
			{
			}
			else
			{
				int len=text.IndexOf("(");
				if(len<0)
					bj_bh="";
				else
					bj_bh=text.Substring(len+1,text.Length-len-2);
				Load_Data(bj_bh);
				stuClass.SelectedValue=bj_bh;
			}
		}
	}
}
