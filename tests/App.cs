using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SELVETIX.Tests
{
	// Runs the viewer as MainForm.Main starts it, in a fresh working folder (the store under
	// C:\Zalvorio\DataViewStudio lands there), calls the test's body once the main window is up,
	// then closes the window. Dialogs shown meanwhile are answered as a user would, by Answer().
	public static class App
	{
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
		static readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> answers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
		static readonly HashSet<Form> answered = new HashSet<Form>(), sighted = new HashSet<Form>(), hooked = new HashSet<Form>();

		// The working folder of the last run; the archive store is Store.
		public static string Dir;
		// The first control the test pressed, chose or typed into where a user can't: the run goes on, and fails with it.
		static Exception refused;
		public static string Store { get { return Path.Combine(Dir, "C:", "Zalvorio", "DataViewStudio", "Arhives"); } }

		public static void Run(Action<MainForm> body)
		{
			Dir = Path.Combine(Path.GetTempPath(), "selvetix-run-" + Guid.NewGuid().ToString("N").Substring(0, 8));
			Directory.CreateDirectory(Dir);
			Directory.SetCurrentDirectory(Dir);
			answers.Clear();
			answered.Clear();
			sighted.Clear();
			hooked.Clear();
			refused = null;
			Exception error = null;
			bool started = false, shown = false, done = false;
			MainForm watched = null;
			DateTime deadline = DateTime.Now.AddSeconds(120);
			// A thread posts the scan below to the message loop every 100 ms: a posted call still runs in
			// the nested modal loops of the dialogs the body opens, where a Windows Forms timer stops.
			var pump = new Control();
			pump.CreateControl();
			MethodInvoker scan = () =>
			{
				if (Environment.GetEnvironmentVariable("APP_DEBUG") != null)
					Console.WriteLine("tick: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(x => x.GetType().Name + (x.Visible ? "+" : "-") + (x.Modal ? "m" : "") + " " + BoxText(x))));
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				{
					// a dialog that is closed or hidden may be shown again, even before the next scan, and is answered again then
					if (hooked.Add(f))
						f.VisibleChanged += (o, e) => { if (!((Form)o).Visible) { answered.Remove((Form)o); sighted.Remove((Form)o); } };
					if (!f.Visible || answered.Contains(f)) continue;
					// a dialog is answered once it has been up for a scan, as a user would first see it
					if (sighted.Add(f)) continue;
					var a = answers.FirstOrDefault(x => x.Key(f));
					if (a.Key == null) continue;
					answers.Remove(a);
					answered.Add(f);
					var form = f;
					pump.BeginInvoke(new MethodInvoker(() =>
					{
						if (Environment.GetEnvironmentVariable("APP_DEBUG") != null) Console.WriteLine("answer " + form.GetType().Name);
						try { Reachable(form); a.Value(form); }
						catch (Exception x) { error = error ?? x; if (Environment.GetEnvironmentVariable("APP_DEBUG") != null) Console.WriteLine(x); }
					}));
				}
				if (DateTime.Now > deadline)
				{
					// past the deadline every scan closes what is open, until Main returns
					error = error ?? new TimeoutException(started ? "the test did not finish" : "the main window did not come up");
					done = true;
					CloseAll();
				}
				var main = MainForm.MForm;
				if (main != null && main != watched)
				{
					watched = main;
					main.Shown += (a, b) => shown = true;
				}
				if (started || !shown) return;
				started = true;
				pump.BeginInvoke(new MethodInvoker(() =>
				{
					try { body(main); }
					catch (Exception x) { error = error ?? x; }
					finally { done = true; CloseAll(); }
				}));
			};
			var timer = new System.Threading.Timer(_ =>
			{
				try { if (!pump.IsDisposed) pump.BeginInvoke(scan); }
				catch (InvalidOperationException) { }
			}, null, 100, 100);
			typeof(MainForm).GetMethod("Main", All).Invoke(null, null);
			timer.Dispose();
			pump.Dispose();
			// The dialogs the main window holds are disposed here, on their thread, not by Mono's finalizers later.
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
			if (MainForm.MForm != null) DisposeDialogs(MainForm.MForm, 0);
			error = refused ?? error;
			if (error != null) throw new Exception(error.Message, error);
		}

		// The forms a form holds in its fields (the dialogs and their own dialogs), disposed on their thread.
		static void DisposeDialogs(Form owner, int depth)
		{
			foreach (var field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
			{
				var dialog = field.GetValue(owner) as Form;
				if (dialog == null || dialog == owner || dialog.IsDisposed) continue;
				if (depth < 2) DisposeDialogs(dialog, depth + 1);
				dialog.Dispose();
			}
		}

		static void CloseAll()
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				if (f != MainForm.MForm && f.Modal) f.DialogResult = DialogResult.Cancel;
			if (MainForm.MForm != null) MainForm.MForm.Close();
		}

		// The next shown form of type T (by its class name, e.g. "MessageBoxForm") gets act.
		public static void Answer<T>(Action<T> act) where T : Form
		{
			answers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T, f => act((T)f)));
		}

		// The next shown form that which picks gets act.
		public static void Answer(Func<Form, bool> which, Action<Form> act)
		{
			answers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(which, act));
		}

		// Answers the next message box with the given result; its text is passed to seen.
		public static void AnswerBox(DialogResult result, Action<string> seen = null)
		{
			answers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f.GetType().Name == "MessageBoxForm", f =>
			{
				if (seen != null) seen(BoxText(f));
				f.DialogResult = result;
			}));
		}

		// The text of a message box (Mono keeps it in a field of its form).
		public static string BoxText(Form f)
		{
			if (f.GetType().Name != "MessageBoxForm") return "";
			return string.Join(" | ", f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
				.Where(x => x.FieldType == typeof(string)).Select(x => (string)x.GetValue(f)).Where(x => !string.IsNullOrEmpty(x)));
		}

		public static IEnumerable<Control> AllControls(Control c)
		{
			foreach (Control x in c.Controls)
			{
				yield return x;
				foreach (Control y in AllControls(x)) yield return y;
			}
		}

		// Lets the message loop run for ms milliseconds (timers, repaints), as time passes for a user.
		public static void Wait(int ms)
		{
			for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; System.Threading.Thread.Sleep(20))
				Application.DoEvents();
		}

		// Clicks the main window's tool as a user would (its first enabled item on a toolbar or menu).
		public static void Tool(MainForm f, string key)
		{
			var tool = f.Get<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>("uToolbars").Tools[key];
			var item = tool.Get<List<KeyValuePair<Infragistics.Win.UltraWinToolbars.ToolBase, ToolStripItem>>>("Items")
				.Select(x => x.Value).FirstOrDefault(x => Reachable(x));
			if (item == null) throw new InvalidOperationException("tool " + key + " can't be clicked");
			item.PerformClick();
		}

		// An item a user can click: shown and enabled, as are the menus above it and its toolbar or menu bar.
		static bool Reachable(ToolStripItem item)
		{
			for (; item.OwnerItem != null; item = item.OwnerItem)
				if (!item.Available || !item.Enabled) return false;
			return item.Available && item.Enabled && item.Owner != null && Blocker(item.Owner) == null;
		}

		// A user reaches only a control that is shown and enabled, with every parent up to its form.
		static void Reachable(Control c)
		{
			var x = Blocker(c);
			if (x != null)
				refused = refused ?? new InvalidOperationException((c.Name == "" ? c.GetType().Name : c.Name) + " can't be reached by a user: " + (x == c ? "it" : x.Name) + " is " + (x.Visible ? "disabled" : "hidden"));
		}

		// The control itself or the first parent that is hidden or disabled, or null.
		static Control Blocker(Control c)
		{
			for (Control x = c; x != null; x = x.Parent)
				if (!x.Visible || !x.Enabled) return x;
			return null;
		}

		// Puts a sample archive into the store as <device>\CFG (none for a null sample: the device's first
		// archive there is opened) and opens it from tool AddArhBtn, answering the dialogs as a user
		// would: device and archive chosen, Open, the confirmation Ok, the load summary closed.
		public static void Open(MainForm f, string sample, string device = null)
		{
			device = device ?? sample;
			if (sample != null) CopyTree(Path.Combine(Samples.Root, sample, "DEV", "CFG"), Path.Combine(Store, device, "CFG"));
			Answer<ArhivSelectForm>(d =>
			{
				Choose(d.Get<ComboBox>("DeviceNameCombo"), device);
				Click(d.Get<Button>("OkBtn"));
			});
			Answer<ArhivOpenForm>(d => Click(d.Get<Button>("OpenBtn")));
			Answer<ArhivAnalizeForm>(d => d.DialogResult = DialogResult.OK);
			answers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(x => x is ArhivLoadForm && x.Get<Button>("CancelBtn").Text == "Ok", x => Click(x.Get<Button>("CancelBtn"))));
			Tool(f, "AddArhBtn");
		}

		// A mouse click on a button (Mono's PerformClick ignores a button on a form that was hidden and shown again).
		public static void Click(Control button)
		{
			Reachable(button);
			button.Call("OnClick", EventArgs.Empty);
		}

		// Presses the tool bar's button shown as text, as a user clicks it.
		public static void Press(ToolBar bar, string text)
		{
			Reachable(bar);
			var button = bar.Buttons.Cast<ToolBarButton>().Single(b => b.Text == text);
			if (!button.Visible || !button.Enabled) refused = refused ?? new InvalidOperationException(text + " can't be reached by a user");
			bar.Call("OnButtonClick", new ToolBarButtonClickEventArgs(button));
		}

		// Chooses the combo's item shown as text, as a user picks it from the list.
		public static void Choose(ComboBox combo, string text)
		{
			Reachable(combo);
			for (int i = 0; i < combo.Items.Count; i++)
				if (combo.Items[i].ToString() == text) { combo.SelectedIndex = i; return; }
			throw new ArgumentException(text + " is not in " + combo.Name);
		}

		public static void CopyTree(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
			foreach (string dir in Directory.GetDirectories(from))
				CopyTree(dir, Path.Combine(to, Path.GetFileName(dir)));
		}

		// Private members of the program's own classes, as a test needs to reach them.
		public static T Get<T>(this object o, string name)
		{
			var t = o as Type ?? o.GetType();
			var target = o is Type ? null : o;
			for (; t != null; t = t.BaseType)
			{
				var f = t.GetField(name, All);
				if (f != null) return (T)f.GetValue(target);
				var p = t.GetProperty(name, All);
				if (p != null) return (T)p.GetValue(target, null);
			}
			throw new MissingMemberException(o.ToString(), name);
		}

		public static object Call(this object o, string name, params object[] args)
		{
			var t = o as Type ?? o.GetType();
			var target = o is Type ? null : o;
			for (; t != null; t = t.BaseType)
				foreach (var m in t.GetMethods(All))
					if (m.Name == name && m.GetParameters().Length == args.Length)
						return m.Invoke(target, args);
			throw new MissingMethodException(o.ToString(), name);
		}
	}
}
