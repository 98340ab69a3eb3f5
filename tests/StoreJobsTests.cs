using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SELVETIX.Tests
{
	// Jobs on the archive store: load new archives, copy them out, delete an archive, pick part of one.
	public class StoreJobsTests
	{
		internal static string NewFolder(string name)
		{
			string d = Path.Combine(Path.GetTempPath(), "selvetix-" + name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
			Directory.CreateDirectory(d);
			return d;
		}

		static string Cfg(string sample)
		{
			return Path.Combine(Samples.Root, sample, "DEV", "CFG");
		}

		// In ArhivADDForm (shown by tool LoadArhBtnTool) chooses manual mode, types the folder, clicks
		// Ok and closes the final message, whose text goes to seen.
		static void LoadFolder(ArhivADDForm d, string folder, List<string> seen)
		{
			d.Get<RadioButton>("ManualRB").Checked = true;
			d.Get<Control>("ArhPathEditor").Text = folder;
			App.AnswerBox(DialogResult.OK, seen.Add);
			App.Click(d.Get<Button>("OkBtn"));
		}

		// A drive folder with an ARHrep tree of two archives, a TM51xx TM??????.??? folder, a
		// KP140.Arh folder and a SLOW_DAT/FAST_DAT pair (its path typed with no trailing separator),
		// named in upper case as a device writes them, is copied into the store, and the imported
		// TM51xx and PMT69 archives open with their pens;
		// a folder with none of the layouts gives the "no data" message.
		[Fact]
		public void LoadCopiesArhrepAndTmFoldersIntoTheStore()
		{
			string drive = NewFolder("drive"), none = NewFolder("none");
			App.CopyTree(Cfg("s59"), Path.Combine(drive, "ARHrep", "dev", "A"));
			App.CopyTree(Cfg("s59t2"), Path.Combine(drive, "ARHrep", "dev", "B"));
			Directory.CreateDirectory(Path.Combine(drive, "TM123456.789"));
			File.Copy(Path.Combine(Cfg("tm51"), "DB", "000000", "ARH0001.AR4"), Path.Combine(drive, "TM123456.789", "654321.AR4"));
			Directory.CreateDirectory(Path.Combine(drive, "KP140.Arh", "ABCDEFGH"));
			File.Copy(Path.Combine(drive, "TM123456.789", "654321.AR4"), Path.Combine(drive, "KP140.Arh", "ABCDEFGH", "12345678.AR4"));
			string fast = Directory.GetFiles(Cfg("s69"), "fast_dat.selvetix", SearchOption.AllDirectories)[0];
			File.Copy(fast, Path.Combine(drive, "SLOW_DAT.SELVETIX"));
			File.Copy(fast, Path.Combine(drive, "FAST_DAT.SELVETIX"));
			File.WriteAllText(Path.Combine(none, "readme.txt"), "-");
			var seen = new List<string>();
			App.Run(f =>
			{
				App.Answer<ArhivADDForm>(d =>
				{
					// the SELVETIX69 pair asks for the device name; the proposed one is taken
					App.Answer<PMT69SelectForm>(p => App.Click(p.Get<Button>("OkBtn")));
					LoadFolder(d, drive, seen);
					LoadFolder(d, none, seen);
					App.Click(d.Get<Button>("CancelBtn"));
				});
				App.Tool(f, "LoadArhBtnTool");
				Assert.Equal(2, seen.Count);
				Assert.Contains(Variables.Constants_Enums.ArhAOkDataLabel, seen[0]);
				Assert.Contains(Variables.Constants_Enums.ArhASelNoDataLabel, seen[1]);
				foreach (string arh in new[] { "A", "B" })
					Assert.Equal(Directory.GetFiles(Path.Combine(drive, "ARHrep", "dev", arh), "*", SearchOption.AllDirectories).Length,
						Directory.GetFiles(Path.Combine(App.Store, "dev", arh), "*", SearchOption.AllDirectories).Length);
				Assert.Equal(File.ReadAllBytes(Path.Combine(drive, "TM123456.789", "654321.AR4")),
					File.ReadAllBytes(Path.Combine(App.Store, "TM123456", "2789.654321", "DB", "000000", "data.AR4")));
				Assert.True(File.Exists(Path.Combine(App.Store, "КП140-ABCDEFGH", "2012.345678", "DB", "000000", "data.AR4")));
				string pmt = Directory.GetDirectories(Path.Combine(App.Store, "_Архивы PMT69_", "РМТ69_1", "DB"))[0];
				Assert.Equal(new[] { "fast_dat.selvetix", "slow_dat.selvetix" }, Directory.GetFiles(pmt).Select(Path.GetFileName).OrderBy(x => x).ToArray());
				Func<string> pens = () => string.Join("|", f.Device.Pen.Cast<Variables.PenClass>().Select(p => p.Name));
				App.Open(f, null, "TM123456");
				Assert.Equal("Канал 1|Канал 2|Канал 3|Канал 4", pens());
				App.Open(f, null, "_Архивы PMT69_");
				Assert.Equal("Канал 1|Канал 2|Канал 3|Канал 4|Канал 5|Канал 6|Тренд 1|Тренд 2|Тренд 3|Тренд 4|Тренд 5|Тренд 6", pens());
			});
		}

		// The tool CopyArhTool copies one archive into <folder>\ARHrep\<device>\<archive>, and the whole
		// store into another folder's ARHrep (with an instrument without archives chosen); the single
		// copy loads back through the load tool.
		[Fact]
		public void CopyWritesArhrepThatLoadsBack()
		{
			string one = NewFolder("one"), all = NewFolder("all");
			var seen = new List<string>();
			App.Run(f =>
			{
				App.CopyTree(Cfg("s59"), Path.Combine(App.Store, "dev", "A"));
				App.CopyTree(Cfg("s59t2"), Path.Combine(App.Store, "dev", "B"));
				Directory.CreateDirectory(Path.Combine(App.Store, "empty"));
				App.Answer<ArhivCopyForm>(d =>
				{
					d.Get<CheckBox>("DirCheckBox").Checked = true;
					d.Get<Control>("ArhPathEditor").Text = one;
					App.Choose(d.Get<ComboBox>("DeviceNameCombo"), "dev");
					d.Get<ListBox>("ArhList").SelectedItem = "B";
					App.AnswerBox(DialogResult.OK, seen.Add);
					App.Click(d.Get<Button>("OkBtn"));
					d.Get<Control>("ArhPathEditor").Text = all;
					App.Choose(d.Get<ComboBox>("DeviceNameCombo"), "empty");
					d.Get<CheckBox>("CopyAllCB").Checked = true;
					App.AnswerBox(DialogResult.OK, seen.Add);
					App.Click(d.Get<Button>("OkBtn"));
					App.Click(d.Get<Button>("CancelBtn"));
				});
				App.Tool(f, "CopyArhTool");
				Assert.Equal(2, seen.Count);
				Assert.All(seen, s => Assert.Contains(Variables.Constants_Enums.ArhСOkDataLabel, s));
				Assert.Equal(new[] { "B" }, Array.ConvertAll(Directory.GetDirectories(Path.Combine(one, "ARHrep", "dev")), Path.GetFileName));
				int files = Directory.GetFiles(Path.Combine(App.Store, "dev"), "*", SearchOption.AllDirectories).Length;
				Assert.Equal(files, Directory.GetFiles(Path.Combine(all, "ARHrep", "dev"), "*", SearchOption.AllDirectories).Length);

				Directory.Delete(Path.Combine(App.Store, "dev", "B"), true);
				seen.Clear();
				App.Answer<ArhivADDForm>(d =>
				{
					LoadFolder(d, one, seen);
					App.Click(d.Get<Button>("CancelBtn"));
				});
				App.Tool(f, "LoadArhBtnTool");
				Assert.Contains(Variables.Constants_Enums.ArhAOkDataLabel, seen[0]);
				Assert.Equal(files, Directory.GetFiles(Path.Combine(App.Store, "dev"), "*", SearchOption.AllDirectories).Length);
			});
		}

		// "Удалить" in the open-archive picker keeps the archive on No and deletes it on Yes.
		[Fact]
		public void DeleteRemovesTheArchiveOnlyAfterYes()
		{
			App.Run(f =>
			{
				App.CopyTree(Cfg("s59"), Path.Combine(App.Store, "dev", "A"));
				App.CopyTree(Cfg("s59t2"), Path.Combine(App.Store, "dev", "B"));
				App.Answer<ArhivSelectForm>(d =>
				{
					App.Choose(d.Get<ComboBox>("DeviceNameCombo"), "dev");
					var list = d.Get<ListBox>("ArhList");
					list.SelectedItem = "A";
					App.AnswerBox(DialogResult.No);
					App.Click(d.Get<Button>("DelBtn"));
					Assert.True(Directory.Exists(Path.Combine(App.Store, "dev", "A")));
					list.SelectedItem = "A";
					App.AnswerBox(DialogResult.Yes);
					App.Click(d.Get<Button>("DelBtn"));
					Assert.False(Directory.Exists(Path.Combine(App.Store, "dev", "A")));
					Assert.Equal(new object[] { "B" }, list.Items.Cast<object>().ToArray());
					App.Click(d.Get<Button>("CancelBtn"));
				});
				App.Tool(f, "AddArhBtn");
				Assert.True(Directory.Exists(Path.Combine(App.Store, "dev", "B")));
			});
		}

		// ArhivDelForm lists the devices and their archives, keeps the chosen archive's path and closes on Ok.
		[Fact]
		public void PartDeleteFormKeepsTheChosenPath()
		{
			App.Run(f =>
			{
				App.CopyTree(Cfg("s59"), Path.Combine(App.Store, "dev", "A"));
				App.CopyTree(Cfg("s59t2"), Path.Combine(App.Store, "dev", "B"));
				App.Answer<ArhivDelForm>(d =>
				{
					App.Choose(d.Get<ComboBox>("DeviceNameCombo"), "dev");
					d.Get<ListBox>("ArhList").SelectedItem = "B";
					App.Click(d.Get<Button>("OkBtn"));
				});
				Assert.True(f.ArhivDelDialog.ShowBrowser());
				Assert.Equal(Path.Combine(App.Store, "dev", "B"), f.ArhivDelDialog.SelectedPath.Replace('\\', '/'));
				Assert.True(Directory.Exists(Path.Combine(App.Store, "dev", "B")));
			});
		}
	}
}
