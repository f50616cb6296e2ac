using System;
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
			Rectangle bounds = e.MarginBounds;
			string text = this.Text;
			int selectionStart = this.SelectionStart;
			int selectionLength = this.SelectionLength;
			float y = bounds.Top;
			int index = charFrom;

			while (index < charTo)
			{
				// The line runs up to and including its newline, whose font sets the height of
				// an empty line.
				int newline = text.IndexOf('\n', index, charTo - index);
				int lineEnd = (newline < 0) ? charTo : newline + 1;

				Font[] fonts = new Font[lineEnd - index];
				float height = 0;
				for (int i = index; i < lineEnd; i++)
				{
					this.Select(i, 1);
					fonts[i - index] = (this.SelectionFont != null) ? this.SelectionFont : this.Font;
					height = Math.Max(height, fonts[i - index].GetHeight(e.Graphics));
				}

				// A line that is taller than the whole page is still printed, clipped, so that
				// every page moves on.
				if (bounds.Bottom < y + height && bounds.Top < y)
				{
					break;
				}

				float x = bounds.Left;
				int run = index;
				while (run < lineEnd && text[run] != '\n')
				{
					Font font = fonts[run - index];
					int runEnd = run + 1;
					while (runEnd < lineEnd && text[runEnd] != '\n' && fonts[runEnd - index].Equals(font))
					{
						runEnd++;
					}

					string part = text.Substring(run, runEnd - run);
					RectangleF layout = new RectangleF(x, y, Math.Max(0, bounds.Right - x), Math.Min(height, bounds.Bottom - y));
					using (StringFormat format = new StringFormat(StringFormat.GenericTypographic))
					using (Brush brush = new SolidBrush(this.ForeColor))
					{
						format.FormatFlags |= StringFormatFlags.NoWrap | StringFormatFlags.MeasureTrailingSpaces;
						// Runs share the line's top, each one drawn in its own font.
						e.Graphics.DrawString(part, font, brush, layout, format);
						x += e.Graphics.MeasureString(part, font, PointF.Empty, format).Width;
					}
					run = runEnd;
				}

				y += height;
				index = lineEnd;
			}

			this.Select(selectionStart, selectionLength);
			return index;
		}
	}
}
