/*
 * Writes the rows from ReadData as a text file encoded as Windows-1252. The file holds the header
 * from GetHeader, then one line per row with cells joined by semicolons. A null read sets Error
 * and writes nothing.
 */
using System;
using System.IO;
using System.Text;

using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server.Workflow.Steps.ExportText
{
	internal sealed class TextvorlagenKostenstellenTextExporterWorkItem : TextvorlagenKostenstellenBaseExporterWorkItem
	{
		protected override void DoWork()
		{
		    object[,] data = ReadData();
			if (data == null)
			{
				Error = "Es konnten keine Daten gelesen werden";
				return;
			}

			string content = GetContent(data);

			WriteFile(content);
		}

		private string GetContent(object[,] data)
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendLine(GetHeader());

			for (int i = data.GetLowerBound(0); i <= data.GetUpperBound(0); i++)
			{
				for (int j = data.GetLowerBound(1); j <= data.GetUpperBound(1); j++)
				{
					// Null cells become empty fields, so a row holding a, null and c gives "a;;c".
					object o = data[i, j] ?? "";
					sb.AppendFormat("{0}{1}", j > data.GetLowerBound(1) ? ";" : "", o);
				}

				Count++;

				sb.AppendLine();
			}

			return sb.ToString();
		}

		private void WriteFile(string content)
		{
			try
			{
				File.WriteAllText(Filename, content, Encoding.GetEncoding(1252));
			}
			catch (UnauthorizedAccessException e)
			{
				Tracer.Error("SolvaVel", e);
				Error = e.Message;
			}
			catch (IOException e)
			{
				Tracer.Error("SolvaVel", e);
				Error = e.Message;
			}
		}
	}
}
