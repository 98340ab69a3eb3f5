/*
 * Builds the sample archives by running make_archives.py once, caches their folder in root and
 * deletes that folder when the process exits. Expected and InitPath read a sample's expected.tsv
 * from it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace SELVETIX.Tests
{
	// The sample archives of ../shared/archives/make_archives.py, made once per test run in a temp folder.
	public static class Samples
	{
		static string root;

		public static string Root
		{
			get
			{
				if (root != null) return root;
				// The process id in the name keeps test processes that run at once from sharing a
				// folder.
				string dir = Path.Combine(Path.GetTempPath(), "selvetix-samples-" + Process.GetCurrentProcess().Id);
				// The MAKE_ARCHIVES variable, when set, replaces the script's default path.
				string script = Environment.GetEnvironmentVariable("MAKE_ARCHIVES")
					?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "shared", "archives", "make_archives.py");
				var p = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" \"" + dir + "\"") { UseShellExecute = false });
				p.WaitForExit();
				// On failure root stays null, so the next read of Root runs the script again.
				if (p.ExitCode != 0) throw new Exception("make_archives.py failed");
				AppDomain.CurrentDomain.ProcessExit += (s, e) => Directory.Delete(dir, true);
				return root = dir;
			}
		}

		// The rows of <sample>/expected.tsv: kind, then its fields.
		public static List<string[]> Expected(string sample)
		{
			var rows = new List<string[]>();
			foreach (string line in File.ReadAllLines(Path.Combine(Root, sample, "expected.tsv")))
				if (line.Length > 0) rows.Add(line.Split('\t'));
			return rows;
		}

		public static string InitPath(string sample)
		{
			// With no "path" row, Find returns null and the indexing throws.
			return Expected(sample).Find(r => r[0] == "path")[1];
		}
	}
}
