// Stand-in for the disc writer (the CD/DVD burner) that a backup to CD/DVD is written with: the
// disc in the drive is a folder, named in the [disc] section of Recorders.ini ("folder", beside
// that file unless the path is absolute; "size", the disc's size in MB). The folder is created
// when a backup first writes to it; what a backup writes to the disc goes into the folder, and the
// disc's free space is its size less what the folder holds. With no [disc] section there is no
// disc in the drive.
using System;
using System.IO;
using System.Linq;

namespace Recorder
{
	/// <summary>
	/// The disc in the disc writer.
	/// </summary>
	public static class Disc
	{
		/// <summary>The folder that stands for the disc; null when there is none (read with the settings file).</summary>
		public static string Folder { get; internal set; }

		/// <summary>Size of the disc in KB.</summary>
		public static long SizeKB { get; internal set; }

		/// <summary>What the disc holds, in KB (each file rounded up to a whole KB).</summary>
		public static long UsedKB
		{
			get { return Directory.Exists(Folder) ? Directory.GetFiles(Folder, "*", SearchOption.AllDirectories).Sum(f => (new FileInfo(f).Length + 1023) / 1024) : 0; }
		}
	}
}
