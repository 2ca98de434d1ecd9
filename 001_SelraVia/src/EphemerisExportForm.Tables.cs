using System.Collections.Generic;
using System.Globalization;
using System.Text;

public sealed partial class EphemerisExportForm
{
	/// <summary>
	/// One row of the table: its cells, in column order.
	/// </summary>
	private sealed partial class LineBuffer
	{
		public void Add(string value)
		{
			values.Add(value);
		}

		public string Format(ExportTable table)
		{
			return table.FormatLine(values);
		}
	}

	/// <summary>
	/// The columns of the table: a caption and a width each. A negative width left-aligns the
	/// column, a positive one right-aligns it; columns are parted by spacing blanks.
	/// </summary>
	private sealed partial class ExportTable
	{
		public void AddColumn(string caption, int width)
		{
			captions.Add(caption);
			widths.Add(width);
		}

		public string GetHeaderLine()
		{
			return FormatLine(captions);
		}

		public string FormatLine(List<string> cells)
		{
			var line = new StringBuilder();
			for (var i = 0; i < cells.Count; i++)
			{
				if (i > 0)
				{
					line.Append(' ', spacing);
				}
				line.Append(string.Format(CultureInfo.InvariantCulture, "{0," + widths[i] + "}", cells[i]));
			}

			return line.ToString().TrimEnd();
		}
	}

	/// <summary>
	/// The whole export: a caption line, a blank line, the column captions and one line per row.
	/// </summary>
	private sealed partial class ExportDocument
	{
		public void SetCaption(string text)
		{
			caption = text;
		}

		public void SetHeader(ExportTable table)
		{
			header = table;
		}

		public void AddRow(LineBuffer row)
		{
			rows.Add(row);
		}

		public string GetText()
		{
			const string nl = "\r\n";
			var text = new StringBuilder();
			text.Append(caption).Append(nl).Append(nl);
			text.Append(header.GetHeaderLine()).Append(nl);
			foreach (var row in rows)
			{
				text.Append(row.Format(header)).Append(nl);
			}

			return text.ToString();
		}
	}

	private sealed partial class CheckItem
	{
		public ExportField GetField()
		{
			return value;
		}
	}
}
