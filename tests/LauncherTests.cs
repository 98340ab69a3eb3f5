using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SELVETIX.Tests
{
	// The launcher's job: Form1's load button opens ArhivADDForm, which copies a recorder drive's
	// archives into the store that Form1 points Constants_Enums.ArhivesDIR at.
	public class LauncherTests
	{
		// Acts on the launcher as a user would, from a timer of its message loop: clicks Form1's load
		// button, in the load dialog chooses manual mode, types the folder and clicks Ok, closes the
		// message boxes that follow, then closes the dialog and Form1.
		class User
		{
			readonly Form main;
			readonly string folder;
			readonly DateTime deadline = DateTime.Now.AddSeconds(60);
			int step;
			public readonly List<string> MessageCaptions = new List<string>();

			public User(Form main, string folder) { this.main = main; this.folder = folder; }

			static T Find<T>(Control parent, string name) where T : Control
			{
				return (T)parent.Controls.Find(name, true)[0];
			}

			// The click runs after this tick returns, so the timer keeps ticking in the modal loop it opens.
			static void Click(Button button)
			{
				button.BeginInvoke((MethodInvoker)button.PerformClick);
			}

			public void Tick(object sender, EventArgs e)
			{
				var open = new List<Form>();
				foreach (Form f in Application.OpenForms)
					open.Add(f);
				Form dialog = open.Find(f => f is DVlauncher.ArhivADDForm);
				Form message = open.Find(f => f != main && !(f is DVlauncher.ArhivADDForm) && f.Modal);
				if (DateTime.Now > deadline)
				{
					foreach (Form f in open)
						if (f != main) f.Close();
					main.Close();
					return;
				}
				if (message is DVlauncher.PMT69SelectForm)
					Click(Find<Button>(message, "OkBtn"));
				else if (message != null)
				{
					MessageCaptions.Add(message.Text);
					message.Close();
				}
				else if (step == 0)
				{
					step = 1;
					Click(Find<Button>(main, "LoadBtn"));
				}
				else if (step == 1 && dialog != null && dialog.Visible)
				{
					step = 2;
					Find<RadioButton>(dialog, "ManualRB").Checked = true;
					Find<Control>(dialog, "ArhPathEditor").Text = folder;
					Click(Find<Button>(dialog, "OkBtn"));
				}
				else if (step == 2 && dialog != null)
				{
					step = 3;
					dialog.Close();
				}
				else if (step == 3 && dialog == null)
				{
					step = 4;
					main.Close();
				}
			}
		}

		static void CopyTree(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string f in Directory.GetFiles(from))
				File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
			foreach (string d in Directory.GetDirectories(from))
				CopyTree(d, Path.Combine(to, Path.GetFileName(d)));
		}

		// The folder is typed with no trailing separator; besides ARHrep it holds the upper-case device
		// layouts of the viewer's load tool (TM51xx, KP140, PMT69), which land in the same store tree.
		[Fact]
		public void LoadingAFolderInManualModeCopiesItsArchivesIntoTheStore()
		{
			string work = Path.Combine(Path.GetTempPath(), "selvetix-launcher-" + Guid.NewGuid().ToString("N"));
			string drive = Path.Combine(work, "drive");
			// A recorder's drive keeps its archives under ARHrep\<device>\<configuration>.
			CopyTree(Path.Combine(Samples.Root, "s59t2", "DEV"), Path.Combine(drive, "ARHrep", "DEV"));
			string ar4 = Path.Combine(Samples.Root, "tm51", "DEV", "CFG", "DB", "000000", "ARH0001.AR4");
			string fast = Directory.GetFiles(Path.Combine(Samples.Root, "s69"), "fast_dat.selvetix", SearchOption.AllDirectories)[0];
			Directory.CreateDirectory(Path.Combine(drive, "TM123456.789"));
			Directory.CreateDirectory(Path.Combine(drive, "KP140.Arh", "ABCDEFGH"));
			File.Copy(ar4, Path.Combine(drive, "TM123456.789", "654321.AR4"));
			File.Copy(ar4, Path.Combine(drive, "KP140.Arh", "ABCDEFGH", "12345678.AR4"));
			File.Copy(fast, Path.Combine(drive, "SLOW_DAT.SELVETIX"));
			File.Copy(fast, Path.Combine(drive, "FAST_DAT.SELVETIX"));
			string cwd = Environment.CurrentDirectory;
			// The store path starts with C:\, which the Windows-path stand-in resolves under the current folder.
			Environment.CurrentDirectory = work;
			try
			{
				var form = new DVlauncher.Form1();
				var user = new User(form, drive);
				var timer = new Timer { Interval = 200 };
				timer.Tick += user.Tick;
				timer.Start();
				Application.Run(form);
				timer.Stop();

				string store = Path.Combine(work, "C:", "Zalvorio", "DataViewStudio", "Arhives");
				string source = Path.Combine(drive, "ARHrep");
				var copied = new List<string>();
				foreach (string f in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
				{
					string rel = f.Substring(source.Length + 1);
					Assert.True(File.Exists(Path.Combine(store, rel)), rel + " is not in the store");
					Assert.Equal(File.ReadAllBytes(f), File.ReadAllBytes(Path.Combine(store, rel)));
					copied.Add(rel);
				}
				Assert.NotEmpty(copied);
				Assert.Equal(File.ReadAllBytes(ar4), File.ReadAllBytes(Path.Combine(store, "TM123456", "2789.654321", "DB", "000000", "data.AR4")));
				Assert.True(File.Exists(Path.Combine(store, "КП140-ABCDEFGH", "2012.345678", "DB", "000000", "data.AR4")));
				Assert.Equal(new[] { "fast_dat.selvetix", "slow_dat.selvetix" }, Directory.GetFiles(Path.Combine(store, "_Архивы PMT69_"), "*", SearchOption.AllDirectories).Select(Path.GetFileName).OrderBy(x => x).ToArray());
				Assert.Contains("Ok", user.MessageCaptions);
			}
			finally
			{
				Environment.CurrentDirectory = cwd;
				Directory.Delete(work, true);
			}
		}
	}
}
