using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using SELVETIX.Variables;
using Xunit;

namespace SELVETIX.Tests
{
	public class ProjectTests
	{
		// Answers the next file dialog of the main window as a user would: the path typed into its name box, then Save/Open.
		static void AnswerFile(MainForm f, string field, string path)
		{
			App.Answer(d => d.GetType().Name == "DialogForm", d =>
			{
				var fd = f.Get<FileDialog>(field);
				fd.Get<ComboBox>("fileNameComboBox").Text = path;
				App.Click(fd.Get<Button>("openSaveButton"));
			});
		}

		static C1.Win.C1Chart.ValueLabelsCollection Lines(MainForm f)
		{
			return f.Get<C1.Win.C1Chart.C1Chart>("SuperChart").ChartArea.AxisX.ValueLabels;
		}

		// A saved project, opened after a restart, brings back the device, its window, the pen look and the ruler lines.
		[Fact]
		public void SaveThenOpenAfterRestart()
		{
			string prj = null, name = null, line = null;
			int pens = 0;
			byte color = 0;
			DateTime min = default(DateTime), max = default(DateTime);
			App.Run(f =>
			{
				App.Open(f, "s59");
				var dev = (DeviceVariables)f.Get<ArrayList>("DevicesList")[0];
				name = dev.Name;
				min = dev.SelectedScreen().CurMinTime;
				max = dev.SelectedScreen().CurMaxTime;
				pens = dev.SelectedScreen().Pen.Count;
				// the pen's look as the user changed it
				var pen = (PenClass)dev.SelectedScreen().Pen[0];
				pen.Set_width("4");
				pen.Set_color((byte)(pen.color == 5 ? 6 : 5));
				color = pen.color;
				App.Tool(f, "AddLineTool");
				line = Lines(f)[0].Text;
				prj = Path.Combine(App.Dir, "p1.prj");
				AnswerFile(f, "SaveFileDialog", prj);
				App.Tool(f, "SaveAsItem");
				Assert.Equal("Zalvorio DataViewStudio project file", File.ReadAllLines(prj)[0]);
				Assert.True(File.Exists(Path.Combine(App.Dir, "p1", "0", "Device.selvetix")));
				Assert.Equal(prj, Constants_Enums.PrjFile);
			});
			App.Run(f =>
			{
				App.CopyTree(Path.Combine(Samples.Root, "s59", "DEV", "CFG"), Path.Combine(App.Store, "s59", "CFG"));
				AnswerFile(f, "OpenFileDialog", prj);
				App.Tool(f, "OpenBtn");
				var devices = f.Get<ArrayList>("DevicesList");
				Assert.Single(devices);
				var dev = (DeviceVariables)devices[0];
				Assert.Equal(name, dev.Name);
				Assert.Equal(min, dev.SelectedScreen().CurMinTime);
				Assert.Equal(max, dev.SelectedScreen().CurMaxTime);
				Assert.Equal(pens, dev.SelectedScreen().Pen.Count);
				Assert.Equal(line, Lines(f)[0].Text);
				var back = (PenClass)dev.SelectedScreen().Pen[0];
				Assert.Equal(4, back.width);
				Assert.Equal(color, back.color);
			});
		}

		// A .prj whose first line is not the project header is refused with WarningOpenPrjText.
		[Fact]
		public void OpenRefusesForeignFile()
		{
			App.Run(f =>
			{
				string prj = Path.Combine(App.Dir, "bad.prj");
				File.WriteAllText(prj, "not a project\n");
				Directory.CreateDirectory(Path.Combine(App.Dir, "bad"));
				string said = null;
				AnswerFile(f, "OpenFileDialog", prj);
				App.AnswerBox(DialogResult.OK, t => said = t);
				App.Tool(f, "OpenBtn");
				Assert.Contains(Constants_Enums.WarningOpenPrjText, said);
			});
		}

		// With an archive open, New asks Yes/No, clears the view and goes on to open an archive.
		[Fact]
		public void NewClearsAndOffersArchive()
		{
			App.Run(f =>
			{
				App.Open(f, "s59");
				string asked = null;
				bool offered = false;
				App.AnswerBox(DialogResult.Yes, t => asked = t);
				// the picker is the same form App.Open answered, so it is closed here once it is up again
				var timer = new System.Threading.Timer(_ => f.BeginInvoke(new MethodInvoker(() =>
				{
					foreach (Form d in Application.OpenForms)
						if (d is ArhivSelectForm && d.Visible && !offered) { offered = true; d.DialogResult = DialogResult.Cancel; }
				})), null, 500, 200);
				App.Tool(f, "NewPrjBtn");
				timer.Dispose();
				Assert.Contains(Constants_Enums.AreUSureNewPrjCaption, asked);
				Assert.True(offered);
				Assert.Empty(f.Get<ArrayList>("DevicesList"));
				Assert.Equal("", Constants_Enums.PrjFile);
			});
		}

		// The settings edited in SettingsForm are written to Settings.ini beside the exe and read back at the next start.
		[Fact]
		public void SettingsSurviveRestart()
		{
			string ini = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.ini");
			string kept = File.Exists(ini) ? File.ReadAllText(ini) : null;
			string dir = null;
			bool msec = !Constants_Enums.ShowMilliseconds;
			try
			{
				App.Run(f =>
				{
					dir = Path.Combine(App.Dir, "other");
					Directory.CreateDirectory(dir);
					App.Answer<SettingsForm>(d =>
					{
						d.Get<TextBox>("DirBox").Text = dir;
						d.Get<CheckBox>("MsecChk").Checked = msec;
						App.Click(d.Get<Button>("OkBtn"));
					});
					App.Tool(f, "SettingsBtnTool");
					Assert.True(File.Exists(ini));
				});
				Constants_Enums.ShowMilliseconds = !msec;
				App.Run(f =>
				{
					Assert.Equal(dir, Constants_Enums.ArhivesDIR);
					Assert.Equal(msec, Constants_Enums.ShowMilliseconds);
				});
			}
			finally
			{
				if (kept != null) File.WriteAllText(ini, kept); else File.Delete(ini);
				Constants_Enums.ShowMilliseconds = !msec;
			}
		}

		// About shows the window with the text it is given.
		[Fact]
		public void AboutShowsText()
		{
			App.Run(f =>
			{
				App.Tool(f, "AboutMenuTool");
				var about = f.Get<AboutForm>("AboutWindow");
				Assert.True(about.Visible);
				Assert.Contains("version 2.16", about.Get<Label>("TextLbl").Text);
			});
		}
	}
}
