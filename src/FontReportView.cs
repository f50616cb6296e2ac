using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Zalbemex.Tools.FontReports
{
	/// <summary>
	/// フォント レポートを表示し、ページ単位で印刷するリッチ テキスト ボックスです。
	/// </summary>
	public class FontReportView : System.Windows.Forms.RichTextBox
	{
		// charFrom から charTo の手前までを e.MarginBounds の中に行単位で描き、
		// 描けなかった最初の文字の位置を返す
		public int Print(int charFrom, int charTo, PrintPageEventArgs e)
		{
			// Drawn in points, with fonts sized in page units: Mono's printer graphics place text as
			// if in points whatever the page unit, and draw point-sized fonts a third too large.
			e.Graphics.PageUnit = GraphicsUnit.Point;
			RectangleF bounds = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
			string text = this.Text;
			int selectionStart = this.SelectionStart;
			int selectionLength = this.SelectionLength;
			float y = bounds.Top;
			int index = charFrom;

			using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.MeasureTrailingSpaces))
			using (Brush brush = new SolidBrush(this.ForeColor))
			{
				while (index < charTo)
				{
					// A line runs up to and including its newline, whose font gives an empty line
					// its height.
					int newline = text.IndexOf('\n', index, charTo - index);
					int lineEnd = (newline < 0) ? charTo : newline + 1;

					// The line is cut into runs of one font each.
					List<int> runStarts = new List<int>();
					List<Font> fonts = new List<Font>();
					for (int i = index; i < lineEnd; i++)
					{
						this.Select(i, 1);
						Font font = this.SelectionFont;
						if (fonts.Count == 0 || !font.Equals(fonts[fonts.Count - 1]))
						{
							runStarts.Add(i);
							fonts.Add(font);
						}
					}
					runStarts.Add(lineEnd);

					string[] parts = new string[fonts.Count];
					Font[] pageFonts = new Font[fonts.Count];
					SizeF[] sizes = new SizeF[fonts.Count];
					float height = 0;
					for (int run = 0; run < fonts.Count; run++)
					{
						parts[run] = text.Substring(runStarts[run], runStarts[run + 1] - runStarts[run]).TrimEnd('\n');
						pageFonts[run] = new Font(fonts[run].FontFamily, fonts[run].SizeInPoints, fonts[run].Style, GraphicsUnit.World);
						sizes[run] = e.Graphics.MeasureString((parts[run].Length > 0) ? parts[run] : " ", pageFonts[run], PointF.Empty, format);
						height = Math.Max(height, sizes[run].Height);
					}

					// A line that is taller than the whole page is still printed, so that every page
					// moves on.
					bool fits = y + height <= bounds.Bottom || y == bounds.Top;
					float x = bounds.Left;
					for (int run = 0; run < fonts.Count; run++)
					{
						if (fits)
						{
							// Drawn at a point, not into a rectangle: Mono's printer graphics clip away
							// text laid out in one.
							e.Graphics.DrawString(parts[run], pageFonts[run], brush, x, y, format);
							x += sizes[run].Width;
						}
						pageFonts[run].Dispose();
					}

					if (!fits)
					{
						break;
					}
					y += height;
					index = lineEnd;
				}
			}

			this.Select(selectionStart, selectionLength);
			return index;
		}
	}
}
