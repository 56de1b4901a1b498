using System;
using System.Text;

namespace CSEnvironment
{
	/// <summary>
	/// Copies between .NET strings and the fixed-size sbyte arrays that stand for the engine's
	/// C char buffers.
	/// </summary>
	public static class StringUtils
	{
		/// <summary>
		/// Writes _src into _dst in the system's ANSI encoding. At most _dst.Length bytes are
		/// written, so a longer string is cut at the array length (a full array carries no
		/// terminating zero, as the native copy reads at most the array length); the bytes after
		/// the string are zeroed.
		/// </summary>
		public static void CopyStringToSbyteArray(string _src, sbyte[] _dst)
		{
			byte[] bytes = Encoding.Default.GetBytes(_src);
			int i = 0;
			for (; i < _dst.Length && i < bytes.Length; i++)
				_dst[i] = (sbyte)bytes[i];
			for (; i < _dst.Length; i++)
				_dst[i] = 0;
		}

		/// <summary>
		/// Reads _src up to its first zero, or to its end when it has none.
		/// </summary>
		public static string CopySbyteArrayToString(sbyte[] _src)
		{
			int length = 0;
			while (length < _src.Length && _src[length] != 0)
				length++;

			byte[] bytes = new byte[length];
			for (int i = 0; i < length; i++)
				bytes[i] = (byte)_src[i];
			return Encoding.Default.GetString(bytes);
		}
	}
}
