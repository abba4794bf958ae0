/*
 * Maintains the class table TB_bj through a form. A tree on the left lists departments from T_Dept
 * and, unless the INI setting AppType is "SHE", their majors from zy. Picking a node reloads the
 * grid with the classes whose zyid is the number in that node's brackets. Load_Data builds the
 * DataSet, adapter and binding manager that every other handler reuses, so Form_bj_Load runs it
 * first. The grid and the edit boxes share one bound list, so the previous and next buttons move
 * both, and the hidden cz_type box decides whether Save inserts a row or writes edits back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace _SchoolMsg
{
	/// <summary>
	/// Form_bj 的摘要说明。
	/// </summary>
	public class Form_bj : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the single table "TB_bj" that the grid and the edit boxes bind to; it is recreated
		/// by each Load_Data call and refilled in place by the other handlers.
		/// </summary>
		private System.Data.DataSet DS;
		private System.Windows.Forms.DataGrid StuGrid;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Hidden mode holder: "new" after the New button, "edit" after a save or cancel, and empty
		/// at start; button4_Click inserts only when it reads "new".
		/// </summary>
		private System.Windows.Forms.TextBox cz_type;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox KeyWord;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button btnLoad;
		private System.Windows.Forms.Button btnDown;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button btnUp;
		private System.Windows.Forms.TextBox text_id;
		private System.Windows.Forms.TextBox text_bh;
		private System.Windows.Forms.TextBox text_name;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Graduating-class choice with the items "否" and "是"; Save refuses to run while nothing is
		/// selected.
		/// </summary>
		private System.Windows.Forms.ComboBox by;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox yearNum;
		private System.Windows.Forms.TextBox bjcount;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.DateTimePicker sdate;
		private System.Windows.Forms.TreeView treeView1;
		/// <summary>
		/// Position manager of DS's "TB_bj" list, shared by the grid and the bound boxes, so
		/// changing Position changes the record shown in both.
		/// </summary>
		private System.Windows.Forms.BindingManagerBase mybind;
		/// <summary>
		/// Keeps the last Load_Data query with its parameter values, so later Fill calls repeat the
		/// same zyid and keyword filter until Load_Data runs again.
		/// </summary>
		private System.Data.OleDb.OleDbDataAdapter Adp;
		/// <summary>
		/// Generates from Adp's select query the insert, update and delete commands that the
		/// Adp.Update call in Modify_Data uses.
		/// </summary>
		private System.Data.OleDb.OleDbCommandBuilder ccCMD;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox zyid;
		/// <summary>
		/// Number cut from the selected tree node's brackets and used as Load_Data's zyid filter;
		/// it is null until a node is selected, and Load_Data then sends an empty string.
		/// </summary>
		private string bj_bh;
		/// <summary>
		/// AppType value read in Form_bj_Load; "SHE" changes both how the tree is built and which
		/// tree level can be selected. It stays null if the department query fails.
		/// </summary>
		private string apptype;

		public Form_bj()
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
			this.StuGrid = new System.Windows.Forms.DataGrid();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.zyid = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.sdate = new System.Windows.Forms.DateTimePicker();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.yearNum = new System.Windows.Forms.TextBox();
			this.bjcount = new System.Windows.Forms.TextBox();
			this.by = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.text_name = new System.Windows.Forms.TextBox();
			this.text_bh = new System.Windows.Forms.TextBox();
			this.cz_type = new System.Windows.Forms.TextBox();
			this.button6 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button7 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.KeyWord = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.btnLoad = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.text_id = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.button4 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.btnUp = new System.Windows.Forms.Button();
			this.treeView1 = new System.Windows.Forms.TreeView();
			((System.ComponentModel.ISupportInitialize)(this.StuGrid)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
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
			this.StuGrid.Size = new System.Drawing.Size(662, 280);
			this.StuGrid.TabIndex = 7;
			this.StuGrid.CurrentCellChanged += new System.EventHandler(this.StuGrid_CurrentCellChanged);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 280);
			this.splitter1.Name = "splitter1";
			this.splitter1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.splitter1.Size = new System.Drawing.Size(862, 5);
			this.splitter1.TabIndex = 8;
			this.splitter1.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.zyid);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.sdate);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.yearNum);
			this.groupBox1.Controls.Add(this.bjcount);
			this.groupBox1.Controls.Add(this.by);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.text_name);
			this.groupBox1.Controls.Add(this.text_bh);
			this.groupBox1.Controls.Add(this.cz_type);
			this.groupBox1.Controls.Add(this.button6);
			this.groupBox1.Controls.Add(this.button2);
			this.groupBox1.Controls.Add(this.button7);
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Controls.Add(this.KeyWord);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.btnLoad);
			this.groupBox1.Controls.Add(this.btnDown);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.text_id);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.button4);
			this.groupBox1.Controls.Add(this.button5);
			this.groupBox1.Controls.Add(this.btnUp);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 285);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(862, 184);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "班级";
			this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(504, 27);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(41, 16);
			this.label9.TabIndex = 38;
			this.label9.Text = "所属";
			// 
			// zyid
			// 
			this.zyid.Location = new System.Drawing.Point(547, 24);
			this.zyid.Name = "zyid";
			this.zyid.Size = new System.Drawing.Size(100, 21);
			this.zyid.TabIndex = 37;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(471, 61);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(32, 23);
			this.label8.TabIndex = 36;
			this.label8.Text = "年";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 62);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(54, 23);
			this.label7.TabIndex = 35;
			this.label7.Text = "入学年份";
			// 
			// sdate
			// 
			this.sdate.Location = new System.Drawing.Point(80, 58);
			this.sdate.Name = "sdate";
			this.sdate.Size = new System.Drawing.Size(106, 21);
			this.sdate.TabIndex = 34;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(370, 62);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(32, 23);
			this.label6.TabIndex = 33;
			this.label6.Text = "年制";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(192, 62);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(37, 23);
			this.label5.TabIndex = 32;
			this.label5.Text = "人数";
			// 
			// yearNum
			// 
			this.yearNum.Location = new System.Drawing.Point(414, 58);
			this.yearNum.Name = "yearNum";
			this.yearNum.Size = new System.Drawing.Size(51, 21);
			this.yearNum.TabIndex = 31;
			// 
			// bjcount
			// 
			this.bjcount.Location = new System.Drawing.Point(240, 58);
			this.bjcount.Name = "bjcount";
			this.bjcount.Size = new System.Drawing.Size(100, 21);
			this.bjcount.TabIndex = 30;
			// 
			// by
			// 
			this.by.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.by.Items.AddRange(new object[] {
															"否",
															"是"});
			this.by.Location = new System.Drawing.Point(398, 91);
			this.by.Name = "by";
			this.by.Size = new System.Drawing.Size(82, 20);
			this.by.TabIndex = 29;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(344, 94);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 23);
			this.label3.TabIndex = 28;
			this.label3.Text = "毕业班";
			// 
			// text_name
			// 
			this.text_name.Location = new System.Drawing.Point(414, 24);
			this.text_name.Name = "text_name";
			this.text_name.Size = new System.Drawing.Size(82, 21);
			this.text_name.TabIndex = 2;
			this.text_name.KeyDown += new System.Windows.Forms.KeyEventHandler(this.text_name_KeyDown);
			// 
			// text_bh
			// 
			this.text_bh.Location = new System.Drawing.Point(240, 24);
			this.text_bh.Name = "text_bh";
			this.text_bh.ReadOnly = true;
			this.text_bh.Size = new System.Drawing.Size(100, 21);
			this.text_bh.TabIndex = 1;
			this.text_bh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.text_bh_KeyDown);
			// 
			// cz_type
			// 
			this.cz_type.Enabled = false;
			this.cz_type.Location = new System.Drawing.Point(535, 96);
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
			this.button6.Visible = false;
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(774, 120);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(72, 23);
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
			this.button1.Location = new System.Drawing.Point(384, 144);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 24;
			this.button1.Text = "查询";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// KeyWord
			// 
			this.KeyWord.Location = new System.Drawing.Point(64, 144);
			this.KeyWord.Name = "KeyWord";
			this.KeyWord.Size = new System.Drawing.Size(312, 21);
			this.KeyWord.TabIndex = 23;
			this.KeyWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyWord_KeyDown);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 152);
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
			// btnDown
			// 
			this.btnDown.Location = new System.Drawing.Point(771, 88);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(75, 23);
			this.btnDown.TabIndex = 14;
			this.btnDown.Text = "下一条";
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(192, 32);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "编码";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(360, 29);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "班级名";
			// 
			// text_id
			// 
			this.text_id.Location = new System.Drawing.Point(80, 24);
			this.text_id.Name = "text_id";
			this.text_id.ReadOnly = true;
			this.text_id.Size = new System.Drawing.Size(103, 21);
			this.text_id.TabIndex = 0;
			this.text_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.text_id_KeyDown);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "自动编号";
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(771, 24);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(75, 23);
			this.button4.TabIndex = 3;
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
			// treeView1
			// 
			this.treeView1.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.ShowRootLines = false;
			this.treeView1.Size = new System.Drawing.Size(200, 280);
			this.treeView1.TabIndex = 15;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// Form_bj
			// 
			this.ClientSize = new System.Drawing.Size(862, 469);
			this.Controls.Add(this.StuGrid);
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.groupBox1);
			this.Name = "Form_bj";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "班级";
			this.Load += new System.EventHandler(this.Form_bj_Load);
			((System.ComponentModel.ISupportInitialize)(this.StuGrid)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// Rebuilds DS, Adp and mybind for the classes whose zyid equals Rzyid and whose bh or name
		/// contains the trimmed KeyWord text, then rebinds the grid and the edit boxes to the new
		/// DataSet. Any failure is only reported in a message box.
		/// </summary>
		private void Load_Data(string Rzyid)
		{
			try
			{
				Class_Pub DK_Class=new Class_Pub();
				OleDbConnection myConnection = new OleDbConnection(DK_Class.Return_Conn());
				string pKeyWord=KeyWord.Text.Trim();
				// OleDb ignores parameter names and fills the ? marks by position, so the
				// AddWithValue calls must stay in zyid, bh, name order; the column aliases become
				// the DataTable column names used by the bindings below.
				string StuSelectString="select id 自动编号,zyid 所属,bh 编码,name 班级名,graduate 毕业班,bjcount 人数,sdate 入校时间,yearnum 年制 from TB_bj where  zyid = ? and  ([bh] like ? or [name] like ?)";    
				DS=new DataSet();
				Adp=new OleDbDataAdapter(StuSelectString, myConnection);
				Adp.SelectCommand.Parameters.AddWithValue("@zyid",Rzyid==null?"":Rzyid);
				// With an empty keyword the pattern is "%%", which matches any non-null bh or
				// name, so the zyid filter alone limits the rows.
				Adp.SelectCommand.Parameters.AddWithValue("@bh","%"+pKeyWord+"%");
				Adp.SelectCommand.Parameters.AddWithValue("@name","%"+pKeyWord+"%");
				Adp.Fill(DS,"TB_bj");
				ccCMD=new OleDbCommandBuilder(Adp);

				mybind=(BindingManagerBase)this.BindingContext[DS,"TB_bj"];
				// No new row in the read-only grid: Mono's grid edits it on focus and fails when the list is empty.
				((DataView)((CurrencyManager)mybind).List).AllowNew=false;
				StuGrid.DataSource=DS;
				StuGrid.DataMember="TB_bj";

				// The old bindings point at the previous DataSet, and binding the same property of
				// a control twice throws, so each control's bindings are cleared first.
				text_id.DataBindings.Clear();
				text_bh.DataBindings.Clear();
				text_name.DataBindings.Clear();
				by.DataBindings.Clear();
				bjcount.DataBindings.Clear();
				sdate.DataBindings.Clear();
				yearNum.DataBindings.Clear();
				zyid.DataBindings.Clear();

				text_id.DataBindings.Add("Text",DS,"TB_bj.自动编号");
				text_bh.DataBindings.Add("Text",DS,"TB_bj.编码");
				text_name.DataBindings.Add("Text",DS,"TB_bj.班级名");
				by.DataBindings.Add("Text",DS,"TB_bj.毕业班");
				bjcount.DataBindings.Add("Text",DS,"TB_bj.人数");
				// Bound by Value: Mono's DateTimePicker.Text accepts only its own display format.
				sdate.DataBindings.Add("Value",DS,"TB_bj.入校时间");
				yearNum.DataBindings.Add("Text",DS,"TB_bj.年制");
				zyid.DataBindings.Add("Text",DS,"TB_bj.所属");
			}
			catch(Exception Err)
			{
				MessageBox.Show(Err.Message);
			}
		}
		/// <summary>
		/// Adds under pNode one node per major of department dep_id, labelled "zyname(zyid)" so
		/// that treeView1_AfterSelect can cut the zyid out of the brackets. A query error is
		/// reported and leaves pNode without children.
		/// </summary>
		private void Load_zy(string dep_id,TreeNode pNode)
		{
			Class_Pub dkclass=new Class_Pub();
			DataSet StuSet=new DataSet();
			try
			{
				OleDbConnection myConnection = new OleDbConnection(dkclass.Return_Conn());
				string StuSelectString="select * from zy where depid=?";
				OleDbDataAdapter myCommand=new OleDbDataAdapter(StuSelectString,myConnection);
				myCommand.SelectCommand.Parameters.AddWithValue("@depid",dep_id==null?"":dep_id);
				myCommand.Fill(StuSet,"zy");
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
				return;
			}
			for(int i=0;i<StuSet.Tables["zy"].Rows.Count;i++)
			{
				TreeNode Node1= pNode.Nodes.Add(StuSet.Tables["zy"].Rows[i]["zyname"].ToString().Trim()+"("+StuSet.Tables["zy"].Rows[i]["zyid"].ToString().Trim()+")");
				string sid=StuSet.Tables["zy"].Rows[i]["zyid"].ToString().Trim();
				Load_bj(sid,Node1);	
			}
		}
		private void Load_bj(string zy_id,TreeNode pNode)
		{
		}
		/// <summary>
		/// Loads the grid first, so that DS, Adp and mybind exist before any button can use them.
		/// It then builds the tree: a root "列表" with one "dept_name(dept_id)" node per department.
		/// If the department query fails, the tree keeps only the root.
		/// </summary>
		private void Form_bj_Load(object sender, System.EventArgs e)
		{
			Load_Data(this.bj_bh);
			Class_Pub DK_Class=new Class_Pub();
			DataSet DKSet=new DataSet();
			
			TreeNode wjnode=treeView1.Nodes.Add("列表");
			try
			{
				OleDbConnection myConnection = new OleDbConnection(DK_Class.Return_Conn());
				string DKString="select * from T_Dept";
				OleDbDataAdapter OleMyDataAdapter=new OleDbDataAdapter(DKString,myConnection);
				OleMyDataAdapter.Fill(DKSet,"T_Dept");
			}
			catch(Exception Err)
			{
				MessageBox.Show(Err.Message);
				return;
			}
			// AppType is read from the MainDB section of an INI file in the program's startup
			// folder.
			Class_Pub.IniFile DK_ini=new Class_Pub.IniFile(Application.StartupPath+"\\welrilio.rar");
			apptype=DK_ini.IniReadValue("MainDB","AppType");	

			for(int i=0;i<DKSet.Tables["T_Dept"].Rows.Count;i++)
			{
				TreeNode Node1= wjnode.Nodes.Add(DKSet.Tables["T_Dept"].Rows[i]["dept_name"].ToString().Trim()+"("+DKSet.Tables["T_Dept"].Rows[i]["dept_id"].ToString().Trim()+")");
				string sid=DKSet.Tables["T_Dept"].Rows[i]["dept_id"].ToString().Trim();	
				// With "SHE" the department node is handed to Load_bj; otherwise it gets its
				// majors from Load_zy.
				if(apptype=="SHE")	
					Load_bj(sid,Node1);	
				else
					Load_zy(sid,Node1);	
			}
		}
		/// <summary>
		/// 条件查询
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button1_Click(object sender, System.EventArgs e)
		{
			Load_Data(this.bj_bh);			
		}
		/// <summary>
		/// Moves the shared position back one row; at the first row, or with no rows (Position -1),
		/// it shows a message instead.
		/// </summary>
		private void btnUp_Click(object sender, System.EventArgs e)
		{
			if(mybind.Position>0)			
				mybind.Position=mybind.Position-1;
			else
				MessageBox.Show("当前记录已经是第一条");			
		}

		/// <summary>
		/// Example: with 5 rows Position can reach 4, and from 4 a click shows the last-row
		/// message. With no rows Count-1 and Position are both -1, so nothing moves.
		/// </summary>
		private void btnDown_Click(object sender, System.EventArgs e)
		{
			if(mybind.Position<mybind.Count-1)
				mybind.Position = mybind.Position+1;
			else
				MessageBox.Show("当前记录已经是最后一条");			
		}

		/// <summary>
		/// Cancel drops unsaved edits by emptying DS and refilling it from Adp's stored query, then
		/// locks the code box and returns to edit mode.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			text_bh.ReadOnly =true;	
			cz_type.Text="edit";
			// Mono's read-only DataGrid fails when its bound list is refilled from empty, so the
			// grid is unbound while the list is reloaded and bound again afterwards.
			StuGrid.DataSource=null;
			DS.Clear();			
			Adp.Fill(DS,"TB_bj");			
			StuGrid.SetDataBinding(DS,"TB_bj");
		}

		/// <summary>
		/// Switches to insert mode: the code box becomes editable and the id, code and name boxes
		/// are emptied. The other boxes keep the current row's values, and Append_Data inserts them
		/// as shown.
		/// </summary>
		private void btnLoad_Click(object sender, System.EventArgs e)
		{
			cz_type.Text="new";
			Clear_Edit();
			text_bh.ReadOnly =false;			
		}
		/// <summary>
		/// 清除编辑框中的数据值
		/// </summary>
		private void Clear_Edit()
		{
			text_id.Clear();
			text_bh.Clear();
			text_name.Clear();
		}
		/// <summary>
		/// 向数据库中插入数据
		/// </summary>
		private void Append_Data()
		{
			// Both fields are trimmed before the check, so a code made only of spaces counts as
			// empty.
			if(this.text_bh.Text.Trim()==""||this.text_name.Text.Trim()=="")
			{
				MessageBox.Show("班级编码或班级名不能为空!");						
				text_bh.Focus();
				return;
			}

			Class_Pub DK_Class=new Class_Pub();
			OleDbConnection myConnection = new OleDbConnection(DK_Class.Return_Conn());
			// Counts rows that share the code or the name across the whole table, not only the
			// selected major, so the same name under two different majors is refused.
			string myCommandString="SELECT count(*) FROM TB_bj WHERE bh = ? or name= ?" ;
			myConnection.Open();
			OleDbCommand myCommand=new OleDbCommand(myCommandString,myConnection);
			myCommand.Parameters.AddWithValue("@bh",this.text_bh.Text.Trim());
			myCommand.Parameters.AddWithValue("@name",this.text_name.Text.Trim());
			int rev=int.Parse(myCommand.ExecuteScalar().ToString());
			myConnection.Close();
			if(rev>0)
			{
				MessageBox.Show("这个编码或班级名已经使用！");						
				return;
			}

			// zyid comes from the zyid box, which a tree selection fills. The connection closed
			// after the count is reopened for the insert, and the values must follow the column
			// order because the ? marks are positional.
			string StrCommand="insert into TB_bj(bh,name,graduate, bjcount,zyid,sdate,yearNum)  values(?,?,?,?,?,?,?) ";

			OleDbCommand MyCmd=new OleDbCommand(StrCommand,myConnection);
			MyCmd.Parameters.AddWithValue("@bh",this.text_bh.Text.Trim());
			MyCmd.Parameters.AddWithValue("@name",this.text_name.Text.Trim());
			MyCmd.Parameters.AddWithValue("@graduate",this.by.Text.Trim());
			MyCmd.Parameters.AddWithValue("@bjcount",this.bjcount.Text.Trim());
			MyCmd.Parameters.AddWithValue("@zyid",this.zyid.Text.Trim());
			// The date is sent as the DateTime's string form in the current culture.
			MyCmd.Parameters.AddWithValue("@sdate",this.sdate.Value.ToString().Trim());
			MyCmd.Parameters.AddWithValue("@yearNum",this.yearNum.Text.Trim());
			try
			{
				myConnection.Open();
				MyCmd.ExecuteNonQuery();
				MessageBox.Show("添加成功!");
				
				// After the insert the form returns to edit mode and refills from Adp's stored
				// query, so the new row appears only if it matches the current zyid and keyword
				// filter.
				text_bh.ReadOnly =true;	
				cz_type.Text="edit";
				StuGrid.DataSource=null;
				DS.Clear();			
				Adp.Fill(DS,"TB_bj");			
				StuGrid.SetDataBinding(DS,"TB_bj");
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
			finally
			{
				myConnection.Close();
			}
		}
		/// <summary>
		/// 修改数据库中的记录
		/// </summary>
		private void Modify_Data()
		{
			// Unlike Append_Data, the fields are not trimmed here, so spaces alone pass this
			// check.
			if(text_bh.Text==""||text_name.Text=="")
			{
				MessageBox.Show("提交的信息不完全");			
				return ;
			}

			Class_Pub DK_Class=new Class_Pub();
			OleDbConnection myConnection = new OleDbConnection(DK_Class.Return_Conn());
			// Counts every row with this name, the edited row included, so keeping a name
			// unchanged also leads to the confirmation question.
			string myCommandString="SELECT count(*) FROM TB_bj WHERE  name= ?";
			myConnection.Open();
			OleDbCommand myCommand=new OleDbCommand(myCommandString,myConnection);
			myCommand.Parameters.AddWithValue("@name",this.text_name.Text.Trim());
			int rev=int.Parse(myCommand.ExecuteScalar().ToString());
			myConnection.Close();
			if(rev>0)
			{
				string myStr="这个班级名已经存在，是否确定修改！";
				if(System.Windows.Forms.MessageBox.Show(myStr,"提示：",MessageBoxButtons.YesNo, MessageBoxIcon.Warning)==DialogResult.No)
					return;													
			}

			try
			{				
				StuGrid.EndInit();
				// EndCurrentEdit pushes pending box values into the current DataRow before
				// Adp.Update sends the changed rows through the commands generated by ccCMD.
				mybind.EndCurrentEdit();
				Adp.Update(DS,"TB_bj");
				// graduate is then written separately from the combo's text, for every row that
				// has this code.
				OleDbCommand UpdCmd=new OleDbCommand("update TB_bj set graduate=? where bh=?",myConnection);
				UpdCmd.Parameters.AddWithValue("@graduate",this.by.Text.ToString());
				UpdCmd.Parameters.AddWithValue("@bh",text_bh.Text);
				myConnection.Open();
				UpdCmd.ExecuteNonQuery();
				myConnection.Close();
				// The row index is saved before the refill and set back afterwards, so the same
				// position is selected again.
				int n=mybind.Position;
				StuGrid.DataSource=null;
				DS.Clear();
				Adp.Fill(DS,"TB_bj");
				StuGrid.SetDataBinding(DS,"TB_bj");
				mybind.Position=n;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}
		/// <summary>
		/// 保存数据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button4_Click(object sender, System.EventArgs e)
		{
			if(by.SelectedIndex<0)
			{
				MessageBox.Show("请选择班级是否是毕业班！");
				by.Focus();
				return;
			}			
			// Any mode other than "new", the empty start value included, saves as an edit.
			if(cz_type.Text.Trim()=="new")	
				Append_Data();				
			else			
				Modify_Data();						
		}

		/// <summary>
		/// Refresh reloads with Adp's stored filter; a changed KeyWord takes effect only through
		/// the Query button, which rebuilds the adapter.
		/// </summary>
		private void button7_Click(object sender, System.EventArgs e)
		{
			
				StuGrid.DataSource=null;
				DS.Clear();
				Adp.Fill(DS,"TB_bj");
				StuGrid.SetDataBinding(DS,"TB_bj");
			
		}
		/// <summary>
		/// 删除记录按钮
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button5_Click(object sender, System.EventArgs e)
		{
			// text_id is bound to the id column, so it is empty when no row is shown or after New
			// has cleared it.
			if(text_id.Text.Trim()=="")
			{
				MessageBox.Show("请选择要删除的记录!");
				text_bh.Focus();
				return;
			}
			string warningstr="";
			string myWarnStr="";
			// Students point to a class by its code in stu_class. If, for example, 3 students
			// carry the code, the message names 3 and nothing is deleted.
			myWarnStr="select count(*) from TB_students where stu_class=?";
			Class_Pub WarnClass=new Class_Pub();
			OleDbConnection WarnConn = new OleDbConnection(WarnClass.Return_Conn());
			OleDbCommand WarnCmd=new OleDbCommand(myWarnStr,WarnConn);
			WarnCmd.Parameters.AddWithValue("@stu_class",text_bh.Text);
			WarnConn.Open();
			string rev=WarnCmd.ExecuteScalar().ToString();
			WarnConn.Close();
			if(int.Parse(rev)>0)
			{
				warningstr="下面还有"+rev+"个学生数据，请先删除学生！";
				MessageBox.Show(warningstr);
				return;
			}


			warningstr="确定要删除吗？";
			if(MessageBox.Show(warningstr ,"提示：",MessageBoxButtons.YesNo,MessageBoxIcon.Warning)==DialogResult.No)
				return;
			
			Class_Pub DelClass=new Class_Pub();
			OleDbConnection myConn = new OleDbConnection(DelClass.Return_Conn());
			// The row is deleted by its id, not by its code.
			OleDbCommand myComm=new OleDbCommand("delete from TB_bj where id=?",myConn);			
			myComm.Parameters.AddWithValue("@id",text_id.Text.Trim());
			try
			{
				myConn.Open();
				myComm.ExecuteNonQuery();
				MessageBox.Show("删除成功!");
				StuGrid.DataSource=null;
				DS.Clear();
				Adp.Fill(DS,"TB_bj");
				StuGrid.SetDataBinding(DS,"TB_bj");
			}
			catch(Exception Err)
			{
				MessageBox.Show(Err.Message);
			}
			finally
			{
				myConn.Close();
			}
		}

		/// <summary>
		/// Disposing the form closes it and releases its controls.
		/// </summary>
		private void button8_Click(object sender, System.EventArgs e)
		{
			this.Dispose();
		}

		private void text_id_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyValue 13 is Enter; sending Tab moves focus to the next control in tab order, so
			// Enter steps through the fields.
			if(e.KeyValue==13)
			{
				SendKeys.Send("{TAB}");
			}		
		}

		private void text_bh_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				SendKeys.Send("{TAB}");
			}		
		}

		private void text_name_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				SendKeys.Send("{TAB}");
			}		
		}

		private void KeyWord_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// In the query box Enter only moves focus; it does not run the query.
			if(e.KeyValue==13)
			{
				SendKeys.Send("{TAB}");
			}		
		}

		private void groupBox1_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void StuGrid_CurrentCellChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Turns the selected node into a zyid filter by taking the text between the first "(" and
		/// the last character. Example: "Maths(12)" has "(" at 5 and length 9, so Substring(6, 2)
		/// gives "12".
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			string name;
			name = treeView1.SelectedNode.Text.Trim();			
			// With majors in the tree a department's number is no zyid, so it is passed over as the root is.
			if(name=="列表"||(treeView1.SelectedNode.Level==1&&apptype!="SHE"))
				return;

			int pos; //记录小括号（位置
			pos=name.IndexOf("(");
			// A node without brackets yields an empty filter.
			if(pos<0)
				bj_bh="";
			else
				bj_bh=name.Substring(pos+1,name.Length-pos-2);		
			// The zyid box is filled too, so a following New inserts into the selected major.
			this.zyid.Text=bj_bh;
			Load_Data(bj_bh);
		}
	}
}
