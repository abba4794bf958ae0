/*
 * Shows the students of a class picked from a tree of departments, majors and classes, shows the
 * current student's photo, and prints an admission notice for them through a Crystal report. On
 * load the grid is bound first, then the tree is filled from T_Dept, and an ini setting decides
 * whether classes hang directly under departments or under majors. Picking a class node stores its
 * code in bj_bh and calls Load_Data, which replaces the shared DS, Adp and mybind that the
 * navigation buttons, refresh and photo handlers then read. Printing runs its own query with the
 * same class and keyword filter, adds the notice text as a column, and can narrow it to the
 * current row.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using _SchoolMsg;
using System.IO;
namespace _syroVel
{
	public class Form_notice : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.DataGrid StuGrid;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox KeyWord;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button btnDown;
		private System.Windows.Forms.Button btnUp;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.TextBox cz_type;
		private System.Windows.Forms.Panel panel_print;
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
		private System.Windows.Forms.GroupBox groupBox_print;
		private System.Windows.Forms.Button button3;
		/// <summary>
		/// DS, Adp and mybind are replaced together by each Load_Data call, and button7_Click
		/// refills this DS through this Adp, so they always refer to the same query.
		/// </summary>
		private System.Data.DataSet DS;
		private System.Data.OleDb.OleDbDataAdapter Adp;
		/// <summary>
		/// Position and Current of this manager drive the up and down buttons, the photo lookup and
		/// single-row printing, so it must be taken again whenever DS is replaced.
		/// </summary>
		private System.Windows.Forms.BindingManagerBase mybind;
		private System.Data.OleDb.OleDbCommandBuilder ccCMD;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.PictureBox photo;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.TextBox notice;
		/// <summary>
		/// Rebuilt by Load_Data and button6_Click before each use, so no query reads a value left
		/// by the other.
		/// </summary>
		private string sql_where;				
		/// <summary>
		/// Class code parsed from the selected tree node; it is null until a node is picked and is
		/// then passed as "", so the first load matches only rows whose stu_class is an empty
		/// string.
		/// </summary>
		private string bj_bh;

		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox cbox;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form_notice()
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
				if (components != null) 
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
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cbox = new System.Windows.Forms.CheckBox();
			this.label12 = new System.Windows.Forms.Label();
			this.photo = new System.Windows.Forms.PictureBox();
			this.notice = new System.Windows.Forms.TextBox();
			this.cz_type = new System.Windows.Forms.TextBox();
			this.button6 = new System.Windows.Forms.Button();
			this.button7 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.KeyWord = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.btnDown = new System.Windows.Forms.Button();
			this.btnUp = new System.Windows.Forms.Button();
			this.panel_print = new System.Windows.Forms.Panel();
			this.groupBox_print = new System.Windows.Forms.GroupBox();
			this.button3 = new System.Windows.Forms.Button();
			this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.treeView1 = new System.Windows.Forms.TreeView();
			((System.ComponentModel.ISupportInitialize)(this.StuGrid)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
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
			this.StuGrid.CurrentCellChanged += new System.EventHandler(this.StuGrid_CurrentCellChanged);
			this.StuGrid.Move += new System.EventHandler(this.StuGrid_Move);
			this.StuGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.StuGrid_KeyUp);
			this.StuGrid.Navigate += new System.Windows.Forms.NavigateEventHandler(this.StuGrid_Navigate);
			this.StuGrid.Scroll += new System.EventHandler(this.StuGrid_Scroll);
			this.StuGrid.Click += new System.EventHandler(this.StuGrid_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.groupBox2);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.photo);
			this.groupBox1.Controls.Add(this.notice);
			this.groupBox1.Controls.Add(this.cz_type);
			this.groupBox1.Controls.Add(this.button6);
			this.groupBox1.Controls.Add(this.button7);
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Controls.Add(this.KeyWord);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.btnDown);
			this.groupBox1.Controls.Add(this.btnUp);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 296);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(872, 272);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "内容";
			this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.cbox);
			this.groupBox2.Location = new System.Drawing.Point(672, 48);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(184, 56);
			this.groupBox2.TabIndex = 37;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "打印选项：";
			this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
			// 
			// cbox
			// 
			this.cbox.Checked = true;
			this.cbox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbox.Location = new System.Drawing.Point(14, 21);
			this.cbox.Name = "cbox";
			this.cbox.Size = new System.Drawing.Size(104, 24);
			this.cbox.TabIndex = 0;
			this.cbox.Text = "打印所有";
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
			// notice
			// 
			this.notice.Location = new System.Drawing.Point(24, 32);
			this.notice.Multiline = true;
			this.notice.Name = "notice";
			this.notice.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.notice.Size = new System.Drawing.Size(416, 168);
			this.notice.TabIndex = 8;
			this.notice.Text = "    同学：\r\n　　你已被我校　　  　　录取。请于　　年　　月　日准时来我校报到。\r\n　地址：\r\n　联系老师：\r\n　联系电话：\r\n      " +
				"                                     教务处\r\n                                      ";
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
			this.button6.Location = new System.Drawing.Point(672, 165);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(75, 23);
			this.button6.TabIndex = 15;
			this.button6.Text = "打印";
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// button7
			// 
			this.button7.Location = new System.Drawing.Point(773, 165);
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
			// btnDown
			// 
			this.btnDown.Location = new System.Drawing.Point(771, 133);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(75, 23);
			this.btnDown.TabIndex = 14;
			this.btnDown.Text = "下一条";
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// btnUp
			// 
			this.btnUp.Location = new System.Drawing.Point(672, 133);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(72, 23);
			this.btnUp.TabIndex = 13;
			this.btnUp.Text = "上一条";
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// panel_print
			// 
			this.panel_print.Controls.Add(this.groupBox_print);
			this.panel_print.Location = new System.Drawing.Point(0, 141);
			this.panel_print.Name = "panel_print";
			this.panel_print.Size = new System.Drawing.Size(680, 200);
			this.panel_print.TabIndex = 7;
			this.panel_print.Visible = false;
			// 
			// groupBox_print
			// 
			this.groupBox_print.Controls.Add(this.button3);
			this.groupBox_print.Controls.Add(this.crystalReportViewer1);
			this.groupBox_print.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox_print.Location = new System.Drawing.Point(0, 0);
			this.groupBox_print.Name = "groupBox_print";
			this.groupBox_print.Size = new System.Drawing.Size(680, 200);
			this.groupBox_print.TabIndex = 9;
			this.groupBox_print.TabStop = false;
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(600, 17);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(75, 22);
			this.button3.TabIndex = 10;
			this.button3.Text = "返回";
			this.button3.Click += new System.EventHandler(this.button3_Click_1);
			// 
			// crystalReportViewer1
			// 
			this.crystalReportViewer1.ActiveViewIndex = -1;
			this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.crystalReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.crystalReportViewer1.Location = new System.Drawing.Point(3, 17);
			this.crystalReportViewer1.Name = "crystalReportViewer1";
			this.crystalReportViewer1.SelectionFormula = "";
			this.crystalReportViewer1.Size = new System.Drawing.Size(674, 180);
			this.crystalReportViewer1.TabIndex = 7;
			this.crystalReportViewer1.ViewTimeSelectionFormula = "";
			// 
			// treeView1
			// 
			this.treeView1.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.ShowRootLines = false;
			this.treeView1.Size = new System.Drawing.Size(200, 296);
			this.treeView1.TabIndex = 13;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// Form_notice
			// 
			this.ClientSize = new System.Drawing.Size(872, 573);
			this.Controls.Add(this.panel_print);
			this.Controls.Add(this.StuGrid);
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.splitter1);
			this.Name = "Form_notice";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.Form_notice_Load);
			((System.ComponentModel.ISupportInitialize)(this.StuGrid)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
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
		/// Rebuilds DS and Adp on every call, so the grid and mybind always follow the latest class
		/// and keyword. A failure is shown and leaves the earlier binding in place.
		/// </summary>
		private void Load_Data(string bj)
		{
			try
			{				
				Class_Pub myClass_Pub=new Class_Pub();

				OleDbConnection conn=new OleDbConnection(myClass_Pub.Return_Conn());
        
				string strKey=KeyWord.Text.Trim();
				// OleDb matches ? markers by position, not by name, so the parameters below must
				// be added in this order; with keyword "li" each LIKE gets "%li%", and an empty
				// keyword gives "%%", which matches any non-null value.
				sql_where=" where stu_class=? and  (stu_no like ? or stu_name like ? or stu_addr like ?)";
                		
				// Later code finds columns by these Chinese aliases (学号, 民族, 班级, 状态), so renaming
				// an alias means changing every lookup in this form and the print query too.
				string strCMD="select id 编号,stu_no 学号,stu_name 姓名,stu_sex 性别,stu_class 班级,stu_addr 地址 ,stu_nation 民族,stu_vizage 政治面貌,stu_addtime 入校时间,stu_remark 备注,Stu_state 状态 from TB_students "+sql_where+" order by stu_no asc";
                
				DS=new DataSet();
				Adp=new OleDbDataAdapter(strCMD,conn);
				Adp.SelectCommand.Parameters.AddWithValue("@stu_class",bj==null?"":bj);
				Adp.SelectCommand.Parameters.AddWithValue("@stu_no","%"+strKey+"%");
				Adp.SelectCommand.Parameters.AddWithValue("@stu_name","%"+strKey+"%");
				Adp.SelectCommand.Parameters.AddWithValue("@stu_addr","%"+strKey+"%");
				Adp.Fill(DS,"TB_students");
				
				ccCMD=new OleDbCommandBuilder(Adp);
				mybind=this.BindingContext[DS,"TB_students"];
				// No new row in the read-only grid: Mono's grid edits it on focus and fails when the list is empty.
				((DataView)((CurrencyManager)mybind).List).AllowNew=false;

				// These columns stay in each row so they can still be read, but are marked Hidden
				// for display.
				DS.Tables["TB_students"].Columns["民族"].ColumnMapping=System.Data.MappingType.Hidden;
				DS.Tables["TB_students"].Columns["班级"].ColumnMapping=System.Data.MappingType.Hidden;
				DS.Tables["TB_students"].Columns["状态"].ColumnMapping=System.Data.MappingType.Hidden;
				// Setting DataSource raises DataSourceChanged, which refreshes the photo for the
				// first row.
				StuGrid.DataSource=DS;
				StuGrid.DataMember="TB_students";
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}


		/// <summary>
		/// Builds a style with two 120-pixel columns keyed by the 学号 and 姓名 aliases and adds it to
		/// the grid's TableStyles.
		/// </summary>
		private void gridstyle()
		{
			DataGridTableStyle StuGridStyle=new DataGridTableStyle();
			StuGridStyle.MappingName="table1";
			StuGridStyle.PreferredColumnWidth=125;
			StuGridStyle.PreferredRowHeight=15;
			StuGridStyle.AlternatingBackColor=System.Drawing.SystemColors.Info;

			DataGridTextBoxColumn dr0=new DataGridTextBoxColumn();
			dr0.HeaderText="学号";
			dr0.MappingName="学号";
			dr0.Width=120;

			DataGridTextBoxColumn dr1=new DataGridTextBoxColumn();
			dr1.HeaderText="姓名";
			dr1.MappingName="姓名";
			dr1.Width=120;

			StuGridStyle.GridColumnStyles.AddRange(new DataGridColumnStyle[]{dr0,dr1});
			StuGrid.TableStyles.Add(StuGridStyle);
		}





		private void button1_Click(object sender, System.EventArgs e)
		{
			// Searches with the current keyword inside the class from the last tree selection.
			Load_Data(bj_bh);
		}

		private void StuGrid_DataSourceChanged(object sender, System.EventArgs e)
		{
			// Mono raises no CurrentCellChanged when the grid is bound or refilled.
			if(StuGrid.DataSource!=null)
				StuGrid_CurrentCellChanged(sender,e);
		}

		private void btnUp_Click(object sender, System.EventArgs e)
		{
			// Position is zero-based, so at 0 a message is shown instead of moving.
			if(mybind.Position>0)
				mybind.Position=mybind.Position-1;
			else
				MessageBox.Show("当前记录已经是第一条");
		}

		private void btnDown_Click(object sender, System.EventArgs e)
		{
			// With 3 rows Count-1 is 2, so the last reachable position is 2 and pressing again
			// only shows the message.
			if(mybind.Position<mybind.Count-1)
				mybind.Position=mybind.Position+1;
			else
				MessageBox.Show("当前记录已经是最后一条");
		}

		private void button7_Click(object sender, System.EventArgs e)
		{
			// Refills with Adp's stored parameters, meaning the class and keyword of the last
			// Load_Data call, not the current text box.
			// Mono's read-only DataGrid fails when its bound list is refilled from empty, so the
			// grid is unbound while the list is reloaded and bound again afterwards.
			StuGrid.DataSource=null;
			// Clear removes the rows but keeps the columns and their Hidden mappings, so the
			// refill needs no further setup.
			DS.Clear();
			Adp.Fill(DS,"TB_students");
			StuGrid.SetDataBinding(DS,"TB_students");
		}
		private void Clear_Edit()
		{
		}
		

	
		private void btnLoad_Click(object sender, System.EventArgs e)
		{
			cz_type.Text="new";
			Clear_Edit();
		}
		private void Append_Data()
		{
			
		}
		private void Modify_Data()
		{
		}

		private void button4_Click(object sender, System.EventArgs e)
		{      
			   // The hidden cz_type box works as a mode flag: "new" after btnLoad_Click, anything
			   // else chooses Modify_Data.
			   if(cz_type.Text.Trim()!="new")
			   {
				   Modify_Data();
			   }
			   else
			   {
				   Append_Data();
			   }
			   
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			
		}

	

		private void button5_Click(object sender, System.EventArgs e)
		{
			
		}

		private void groupBox1_Enter(object sender, System.EventArgs e)
		{
		}

		private void Form_Basic_Load(object sender, System.EventArgs e)
		{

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
			// Refreshes the photo on a click even when the current cell did not change.
			StuGrid_CurrentCellChanged(sender,e);
		}

		private void StuGrid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			
		}

		private void StuGrid_CurrentCellChanged(object sender, System.EventArgs e)
		{

			// A table with no rows has no current row, and reading mybind.Current then throws, so
			// the lookup runs only when there is at least one row.
			if(DS!=null && DS.Tables["TB_students"]!=null && DS.Tables["TB_students"].Rows.Count>0)
			{
				string std_no=((DataRowView)mybind.Current)["学号"].ToString().Trim();
				// For student number 2001 this gives StartupPath\photo\2001.bmp.
				string photo_path=System.Windows.Forms.Application.StartupPath+@"\photo\"+std_no+".bmp";

				// Cleared first, so a student without a photo file, or with one that fails to
				// load, shows an empty box and not the previous picture.
				photo.Image=null;
				if(File.Exists(photo_path))
				{
					try
					{
						// The picture is copied out of the file, as an image read from a stream needs
						// that stream open for as long as it is shown; the file is closed either way.
						using(FileStream myFileStream=new FileStream(photo_path,FileMode.Open,FileAccess.Read))
						using(Image myImage=Image.FromStream(myFileStream))
							photo.Image=new Bitmap(myImage);
					}
					catch
					{
					}
				}
				
			}
		

			
		}

		private void button6_Click(object sender, System.EventArgs e)
		{
			// The report panel fills the form while the grid and edit area are hidden;
			// button3_Click_1 reverses all three settings.
			panel_print.Dock=System.Windows.Forms.DockStyle.Fill;
			panel_print.Visible= true;
			groupBox1.Visible=false;
			StuGrid.Visible=false;

			Class_Pub myClass_Pub=new Class_Pub();

			OleDbConnection conn=new OleDbConnection(myClass_Pub.Return_Conn());
        
			string strKey=KeyWord.Text.Trim();
            
			string all_print="";
			string print_no="";
			// Checked prints every student matching the class and keyword; unchecked adds stu_no=?
			// with the current row's number.
			if(cbox.Checked)
			{
				all_print="";
			}
			else
			{
				all_print=" and stu_no=?";
				print_no=((DataRowView)mybind.Current)["学号"].ToString().Trim();

			}
			// The optional stu_no marker comes last, so its parameter is added after the four
			// filter parameters, keeping positional order.
			sql_where=" where stu_class=? and  (stu_no like ? or stu_name like ? or stu_addr like ?) "+all_print;


			// The notice text is put into the SQL as a literal column 内容, so every row carries the
			// same text; single quotes are doubled, so it's becomes it''s and stays one literal.
			string strCMD="select id 编号,stu_no 学号,stu_name 姓名,stu_sex 性别,stu_class 班级,stu_addr 地址 ,stu_nation 民族,stu_vizage 政治面貌,stu_addtime 入校时间,stu_remark 备注,Stu_state 状态,'"+this.notice.Text.Trim().Replace("'","''")+"' 内容 from TB_students "+sql_where+" order by stu_no asc";
                
			DataSet mydataset=new DataSet();
			OleDbDataAdapter myAdp=new OleDbDataAdapter(strCMD,conn);  
			myAdp.SelectCommand.Parameters.AddWithValue("@stu_class",bj_bh==null?"":bj_bh);
			myAdp.SelectCommand.Parameters.AddWithValue("@stu_no","%"+strKey+"%");
			myAdp.SelectCommand.Parameters.AddWithValue("@stu_name","%"+strKey+"%");
			myAdp.SelectCommand.Parameters.AddWithValue("@stu_addr","%"+strKey+"%");
			if(all_print!="")
				myAdp.SelectCommand.Parameters.AddWithValue("@print_no",print_no);
        
			CrystalDecisions.CrystalReports.Engine.ReportDocument myReport=new CrystalDecisions.CrystalReports.Engine.ReportDocument();
			// Changes the current directory for the whole process, and the report path below is
			// built from it.
			Directory.SetCurrentDirectory(System.Windows.Forms.Application.StartupPath);
			myReport.Load(Directory.GetCurrentDirectory()+@"\report\Form_notice_rpt.rpt");

			try
			{
				mydataset.Tables["notice_report"].Clear();
			}
			catch
			{
			}
			myAdp.Fill(mydataset,"notice_report");

			myReport.SetDataSource(mydataset.Tables["notice_report"]);
			// The report shown before is closed as this one takes its place.
			if(crystalReportViewer1.ReportSource!=null)
				((CrystalDecisions.CrystalReports.Engine.ReportDocument)crystalReportViewer1.ReportSource).Close();
			crystalReportViewer1.ReportSource=myReport;
		}

		private void button3_Click_1(object sender, System.EventArgs e)
		{
			panel_print.Visible=false;
			groupBox1.Visible=true;
			StuGrid.Visible=true;

		}

		private void button8_Click(object sender, System.EventArgs e)
		{
			// Closes the form by disposing it.
			this.Dispose();

		}

		private void stuNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter has key value 13; sending TAB moves focus to the next control, and the
			// handlers below do the same for their boxes.
			if(e.KeyValue==13)
			{
				System.Windows.Forms.SendKeys.Send("{TAB}");
			}

		}

		private void stuName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				System.Windows.Forms.SendKeys.Send("{TAB}");
			}
		}

		private void stuSex_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				System.Windows.Forms.SendKeys.Send("{TAB}");
			}
			
		}

		private void stuNation_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				System.Windows.Forms.SendKeys.Send("{TAB}");
			}
			
		}

		private void KeyWord_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				System.Windows.Forms.SendKeys.Send("{TAB}");
			}
			
		}

		private void stuVizage_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				System.Windows.Forms.SendKeys.Send("{TAB}");
			}
			
		}

		private void StuTime_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				System.Windows.Forms.SendKeys.Send("{TAB}");
			}
		}

		private void stuClass_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				System.Windows.Forms.SendKeys.Send("{TAB}");
			}
		}

		private void StuBak_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				System.Windows.Forms.SendKeys.Send("{TAB}");
			}
		}

		private void Move_item_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				System.Windows.Forms.SendKeys.Send("{TAB}");
			}
		}

		private void stuAddr_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==13)
			{
				System.Windows.Forms.SendKeys.Send("{TAB}");
			}
		}

		private void button8_Click_1(object sender, System.EventArgs e)
		{
		
		}




		/// <summary>
		/// Adds one node per major of the department under pNode, then fills each with its classes
		/// through Load_bj.
		/// </summary>
		private void Load_zy(string dep_id,TreeNode pNode)
		{
			Class_Pub myClass_Pub=new Class_Pub();

			DataSet ds_Student=new DataSet();

			try
			{
				OleDbConnection conn=new OleDbConnection(myClass_Pub.Return_Conn());
        
				string strCMD="select * from zy where depid="+dep_id;
				OleDbDataAdapter Adp=new OleDbDataAdapter(strCMD,conn);
				Adp.Fill(ds_Student,"zy");
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
				// On a failed query the department node is left with no children.
				return;
			}

			int i=0;
			while(i<ds_Student.Tables["zy"].Rows.Count)
			{
				TreeNode nchild=pNode.Nodes.Add(ds_Student.Tables["zy"].Rows[i]["zyname"].ToString().Trim());
				string zy_id=ds_Student.Tables["zy"].Rows[i]["zyid"].ToString().Trim();
				Load_bj(zy_id,nchild);
				i++;
			}

		}


		private void Load_bj(string zy_id,TreeNode pNode)
		{
			Class_Pub myClass_Pub=new Class_Pub();

			DataSet ds_bj=new DataSet();

			try
			{
				OleDbConnection conn=new OleDbConnection(myClass_Pub.Return_Conn());
        
				// Only classes whose graduate field is '否' are listed.
				string strCMD="select bh,name from Tb_bj where zyid="+zy_id+" and graduate='否'";
				OleDbDataAdapter Adp=new OleDbDataAdapter(strCMD,conn);
				Adp.Fill(ds_bj,"Tb_bj");
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}

			int i=0;
			while(i<ds_bj.Tables["Tb_bj"].Rows.Count)
			{
				// Node text is name(bh), such as A(0301); treeView1_AfterSelect reads the class
				// code back out of the parentheses.
				pNode.Nodes.Add(ds_bj.Tables["Tb_bj"].Rows[i]["name"].ToString().Trim()+"("+ds_bj.Tables["Tb_bj"].Rows[i]["bh"].ToString().Trim()+")");
				i++;
			}

		}

		private void Form_notice_Load(object sender, System.EventArgs e)
		{
			// Bound to the empty list at once, as Form_bj does: Mono's unbound grid fails when it loses the focus.
			Load_Data(bj_bh);
			Class_Pub myClass_Pub=new Class_Pub();

			DataSet ds_Dept=new DataSet();

			TreeNode tNode=treeView1.Nodes.Add("列表");
			
			try
			{
				OleDbConnection conn=new OleDbConnection(myClass_Pub.Return_Conn());
        
				string strCMD="select * from T_Dept";
				OleDbDataAdapter Adp=new OleDbDataAdapter(strCMD,conn);
				Adp.Fill(ds_Dept,"T_Dept");
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
				// If the departments cannot be read, the tree keeps only the root node.
				return;
			}
			// AppType
			Class_Pub.IniFile myIniSet=new Class_Pub.IniFile(System.Windows.Forms.Application.StartupPath+@"\welrilio.rar");
			// The AppType value read from the MainDB section of this ini file picks the tree
			// shape.
			string school_sys=myIniSet.IniReadValue("MainDB","AppType");

			int i=0;
			while(i<ds_Dept.Tables["T_Dept"].Rows.Count)
			{
				TreeNode chNode=tNode.Nodes.Add(ds_Dept.Tables["T_Dept"].Rows[i]["dept_name"].ToString().Trim());
				string dept_id=ds_Dept.Tables["T_Dept"].Rows[i]["dept_id"].ToString().Trim();
				// For "SHE" the department id goes straight to Load_bj as a zyid, so classes sit
				// under departments; otherwise majors come in between.
				if(school_sys=="SHE")
					Load_bj(dept_id,chNode);
				else
					Load_zy(dept_id,chNode);

				i++;
			}


		}

		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			string a_name=this.treeView1.SelectedNode.Text.Trim();
			// The root node carries no class, so choosing it does not reload.
			if(a_name=="列表")
				return;
			else
			{
                
				// For "A(0301)", '(' is at 1, so Substring(2, 7-1-2) gives "0301" without the
				// closing ')'; a node with no '(' sets bj_bh to "".
				int cout=a_name.IndexOf("(");
				if(cout<0)
					bj_bh="";
				else
						bj_bh=a_name.Substring(cout+1,a_name.Length-cout-2);
			}

			// load 数据
			Load_Data(bj_bh);
		}

		private void groupBox2_Enter(object sender, System.EventArgs e)
		{
		
		}
	}
}
