// Stand-in for the disc writer (the CD/DVD burner) that a backup to CD/DVD is written with: the
// disc in the drive is a folder, named in the [disc] section of Recorders.ini ("folder", beside
// that file unless the path is absolute, none when empty; "size", the disc's size in MB). The
// folder is created when a backup first writes to it; what a backup writes to the disc goes into
// the folder, and the disc's free space is its size less what the folder holds. With no [disc]
// section, or an empty folder, there is no disc in the drive. A backup is gathered in an image
// folder first, and written to the disc when there is one with room for it.
using System;
using System.IO;
using System.Linq;

namespace Recorder
{
	/// <summary>
	/// What writing a backup to the disc came to.
	/// </summary>
	public enum DISC_WRITE
	{
		WRITTEN,
		NO_DISC,
		TOO_SMALL
	}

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
			get { return SizeOfKB(Folder); }
		}

		/// <summary>What a folder holds, in KB (each file rounded up to a whole KB); 0 for none.</summary>
		public static long SizeOfKB(string _folder)
		{
			return Directory.Exists(_folder) ? Directory.GetFiles(_folder, "*", SearchOption.AllDirectories).Sum(f => (new FileInfo(f).Length + 1023) / 1024) : 0;
		}

		/// <summary>A new image folder (in the temporary folder), that a backup is gathered in before it is written.</summary>
		public static string NewImage()
		{
			return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "disc-image-" + Guid.NewGuid().ToString("N"))).FullName;
		}

		/// <summary>
		/// Writes an image folder's files to the disc, into _folderName there, and removes the image:
		/// not with no disc, nor on a disc whose free space is less than the image.
		/// </summary>
		public static DISC_WRITE Write(string _image, string _folderName)
		{
			if (Folder == null)
				return DISC_WRITE.NO_DISC;
			if (SizeKB - UsedKB < SizeOfKB(_image))
				return DISC_WRITE.TOO_SMALL;
			string folder = Directory.CreateDirectory(Path.Combine(Folder, _folderName)).FullName;
			foreach (string file in Directory.GetFiles(_image))
				File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
			Directory.Delete(_image, true);
			return DISC_WRITE.WRITTEN;
		}
	}
}
