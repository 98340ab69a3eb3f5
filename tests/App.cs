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
		static readonly HashSet<Form> answered = new HashSet<Form>();

		// The working folder of the last run; the archive store is Store.
		public static string Dir;
		public static string Store { get { return Path.Combine(Dir, "C:", "Zalvorio", "DataViewStudio", "Arhives"); } }

		public static void Run(Action<MainForm> body)
		{
			Dir = Path.Combine(Path.GetTempPath(), "selvetix-run-" + Guid.NewGuid().ToString("N").Substring(0, 8));
			Directory.CreateDirectory(Dir);
			Directory.SetCurrentDirectory(Dir);
			answers.Clear();
			answered.Clear();
			Exception error = null;
			bool started = false, shown = false;
			MainForm watched = null;
			DateTime deadline = DateTime.Now.AddSeconds(60);
			var timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				{
					if (!f.Visible || answered.Contains(f)) continue;
					var a = answers.FirstOrDefault(x => x.Key(f));
					if (a.Key == null) continue;
					answers.Remove(a);
					answered.Add(f);
					try { a.Value(f); }
					catch (Exception x) { error = error ?? x; }
				}
				var main = MainForm.MForm;
				if (!started && DateTime.Now > deadline)
				{
					error = new TimeoutException("the main window did not come up");
					started = true;
					timer.Stop();
					foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
						if (f.Modal) f.DialogResult = DialogResult.Cancel;
				}
				if (main != null && main != watched)
				{
					watched = main;
					main.Shown += (a, b) => shown = true;
				}
				if (started || !shown) return;
				started = true;
				try { body(main); }
				catch (Exception x) { error = error ?? x; }
				finally { timer.Stop(); CloseAll(); }
			};
			timer.Start();
			typeof(MainForm).GetMethod("Main", All).Invoke(null, null);
			timer.Dispose();
			if (error != null) throw new Exception(error.Message, error);
			if (!started) throw new Exception("the main window did not come up");
		}

		static void CloseAll()
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				if (f != MainForm.MForm && f.Modal) f.DialogResult = DialogResult.Cancel;
			MainForm.MForm.Close();
		}

		// The next shown form of type T (by its class name, e.g. "MessageBoxForm") gets act.
		public static void Answer<T>(Action<T> act) where T : Form
		{
			answers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T, f => act((T)f)));
		}

		// Answers the next message box with the given result; its text is passed to seen.
		public static void AnswerBox(DialogResult result, Action<string> seen = null)
		{
			answers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f.GetType().Name == "MessageBoxForm", f =>
			{
				if (seen != null) seen(string.Join("\n", AllControls(f).Select(c => c.Text).Where(t => !string.IsNullOrEmpty(t)).Concat(new[] { f.Text })));
				f.DialogResult = result;
			}));
		}

		public static IEnumerable<Control> AllControls(Control c)
		{
			foreach (Control x in c.Controls)
			{
				yield return x;
				foreach (Control y in AllControls(x)) yield return y;
			}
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
