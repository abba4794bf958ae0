// Stand-in for the photo camera that Form_photo takes pictures with, a device that can't be had
// here: every frame it gives is blank.
using System.Drawing;

namespace VideoCapture
{
	public class Camera
	{
		public Bitmap GrabFrame(int width,int height)
		{
			Bitmap frame=new Bitmap(width,height);
			Graphics g=Graphics.FromImage(frame);
			g.Clear(Color.White);
			g.Dispose();
			return frame;
		}
	}
}
