/*
 * Photographs a student. On load it grabs one camera frame sized to the picture box. The button
 * writes that frame as a BMP named after stu_no into the photo folder under the startup path, then
 * closes the window.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace _SchoolMsg
{
	/// <summary>
	/// Form_photo 拍照：显示摄像头的图像，拍照后保存为 photo\学号.bmp
	/// </summary>
	public class Form_photo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox picture;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// The opener must set this before the button is clicked. A null value yields the file name
		/// ".bmp".
		/// </summary>
		public string stu_no;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form_photo()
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
			this.picture = new System.Windows.Forms.PictureBox();
			this.button1 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.picture)).BeginInit();
			this.SuspendLayout();
			// 
			// picture
			// 
			this.picture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picture.Location = new System.Drawing.Point(16, 16);
			this.picture.Name = "picture";
			this.picture.Size = new System.Drawing.Size(224, 288);
			this.picture.TabIndex = 0;
			this.picture.TabStop = false;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(88, 320);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "拍照";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// Form_photo
			// 
			this.ClientSize = new System.Drawing.Size(256, 358);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.picture);
			this.Name = "Form_photo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "拍照";
			this.Load += new System.EventHandler(this.Form_photo_Load);
			((System.ComponentModel.ISupportInitialize)(this.picture)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void Form_photo_Load(object sender, System.EventArgs e)
		{
			//显示摄像头的图像
			VideoCapture.Camera camera=new VideoCapture.Camera();
			// The frame is grabbed once, at load, and is not refreshed afterwards, so the button
			// saves this same frame.
			picture.Image=camera.GrabFrame(picture.Width,picture.Height);
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			//照片以学号命名，保存在程序目录的photo文件夹中，Form_Basic按同一个名字读取和删除
			string photo_dir=Application.StartupPath+"\\photo";
			// Does nothing when the folder already exists.
			Directory.CreateDirectory(photo_dir);
			// FileMode.Create overwrites an earlier photo of the same student.
			FileStream fs=new FileStream(photo_dir+"\\"+stu_no+".bmp",FileMode.Create);
			picture.Image.Save(fs,ImageFormat.Bmp);
			fs.Close();
			this.Close();
		}
	}
}
