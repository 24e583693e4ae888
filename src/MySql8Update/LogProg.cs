/*
 * Writes each log line into the rich text box in a chosen colour and font. Once createLogFile has
 * named a file, it also appends the line to that file with a timestamp. The three rtbAdd overloads
 * differ only in how they pick colour and font before calling Append. The progress methods pass
 * straight to the bar's Reset and Inc extensions.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Extensions;
using ManagerTextStyle;

namespace LoggingAndProgress
{
	/// <summary>
	/// Writes log lines to the form's box and to a log file, and moves the form's progress bar.
	/// </summary>
	public class LogProg
	{
		public RichTextBox rtb_Progress;
		public ProgressBar Pb;
		public string m_LogFilePath;
		string m_LogFile;

		public void createLogFile(string name)
		{
			Directory.CreateDirectory(m_LogFilePath);
			m_LogFile = Path.Combine(m_LogFilePath, name + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log");
			File.AppendAllText(m_LogFile, string.Empty);
		}

		public void rtbAdd(string text)
		{
			Append(text, rtb_Progress.ForeColor, rtb_Progress.Font);
		}

		public void rtbAdd(string text, bool fError)
		{
			Append(text, fError ? Color.Red : rtb_Progress.ForeColor, rtb_Progress.Font);
		}

		public void rtbAdd(string text, TextStyleManager.TextStyle style)
		{
			Append(text, style.Color, style.Font);
		}

		public void IncProgress()
		{
			Pb.Inc();
		}

		public void ResetProgress(int max)
		{
			Pb.Reset(max);
		}

		void Append(string text, Color color, Font font)
		{
			// Putting the caret at the end with nothing selected makes the colour and font apply
			// only to the text appended next.
			rtb_Progress.SelectionStart = rtb_Progress.TextLength;
			rtb_Progress.SelectionLength = 0;
			rtb_Progress.SelectionColor = color;
			rtb_Progress.SelectionFont = font;
			rtb_Progress.AppendText(text + Environment.NewLine);
			rtb_Progress.ScrollToCaret();
			if (m_LogFile != null)
			{
				File.AppendAllText(m_LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
			}
		}
	}
}
