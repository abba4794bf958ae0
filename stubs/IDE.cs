// Stand-in for reading the hard disk's serial number, which needs a Windows driver call.
// It gives a non-empty identifier of this machine; it is no licence key.
namespace Ixlenix.ReadOrWriteIniAndReg
{
	public class IDE
	{
		public static string Read(int drive)
		{
			return System.Environment.MachineName;
		}
	}
}
