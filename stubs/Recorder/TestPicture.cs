// Stand-in for the recorder's video: a generated test picture in packed YUV 4:2:2 (YUY2, the
// bytes Y0 U Y1 V for each pair of pixels), as the recorder's cameras would deliver it. Each
// channel has its own background colour, its number drawn large at the top left, the frame's
// time (hh:mm:ss) along the bottom, and a bar that moves with the time.
using System;

namespace Recorder
{
	public static class TestPicture
	{
		public const int WIDTH = 320;
		public const int HEIGHT = 240;

		// 3x5 digit shapes, one row per 3 bits (top row first); index 10 is ':'.
		static readonly int[][] font =
		{
			new[] { 7, 5, 5, 5, 7 }, new[] { 2, 6, 2, 2, 7 }, new[] { 7, 1, 7, 4, 7 }, new[] { 7, 1, 7, 1, 7 },
			new[] { 5, 5, 7, 1, 1 }, new[] { 7, 4, 7, 1, 7 }, new[] { 7, 4, 7, 5, 7 }, new[] { 7, 1, 1, 1, 1 },
			new[] { 7, 5, 7, 5, 7 }, new[] { 7, 5, 7, 1, 7 }, new[] { 0, 2, 0, 2, 0 }
		};

		/// <summary>
		/// One frame of the channel (0-based) at the given time, WIDTH x HEIGHT, 2 bytes a pixel.
		/// </summary>
		public static byte[] Frame(int _channel, DateTime _time)
		{
			byte[] frame = new byte[WIDTH * HEIGHT * 2];
			// Background: luma 60, chroma turning with the channel.
			double angle = _channel * 0.7;
			byte u = (byte)(128 + 60 * Math.Cos(angle));
			byte v = (byte)(128 + 60 * Math.Sin(angle));
			for (int i = 0; i < frame.Length; i += 4)
			{
				frame[i] = 60; frame[i + 1] = u; frame[i + 2] = 60; frame[i + 3] = v;
			}
			// The moving bar: its position follows the seconds and tenths of the frame time.
			int x0 = (int)((_time.Second * 10 + _time.Millisecond / 100) * (WIDTH - 16) / 600.0);
			Fill(frame, x0, 100, 16, 40, 200);
			DrawText(frame, (_channel + 1).ToString(), 12, 12, 8);
			DrawText(frame, _time.ToString("HH:mm:ss"), 12, HEIGHT - 52, 5);
			return frame;
		}

		static void DrawText(byte[] _frame, string _text, int _x, int _y, int _scale)
		{
			foreach (char c in _text)
			{
				int[] glyph = font[c == ':' ? 10 : c - '0'];
				for (int row = 0; row < 5; row++)
					for (int col = 0; col < 3; col++)
						if ((glyph[row] & (4 >> col)) != 0)
							Fill(_frame, _x + col * _scale, _y + row * _scale, _scale, _scale, 235);
				_x += 4 * _scale;
			}
		}

		static void Fill(byte[] _frame, int _x, int _y, int _w, int _h, byte _luma)
		{
			for (int y = Math.Max(0, _y); y < Math.Min(HEIGHT, _y + _h); y++)
				for (int x = Math.Max(0, _x); x < Math.Min(WIDTH, _x + _w); x++)
					_frame[(y * WIDTH + x) * 2] = _luma;
		}
	}
}
