using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using CustomerManager;

namespace CustomerManager.Tests
{
	/// <summary>
	/// Runs a test on its own UI thread, starts the program as Program does on a fresh data
	/// folder, and answers the dialogs the program opens, in the order they are expected.
	/// </summary>
	public static class Ui
	{
		[ThreadStatic] static Queue<Expectation> expected;

		class Expectation
		{
			public Func<Form, bool> Match;
			public Func<Form, bool> Ready;
			public Action<Form> Act;
		}
		[ThreadStatic] static HashSet<Form> seen;
		[ThreadStatic] public static List<string> Messages;
		[ThreadStatic] static List<string> unexpected;

		// Mono's WinForms marshals background work back through one control of its own, made on
		// the first thread that needs it, so every test runs on this one UI thread.
		static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
		static bool hung;

		static Ui()
		{
			Thread thread = new Thread(() =>
			{
				SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
				foreach (Action action in work.GetConsumingEnumerable())
					action();
			});
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		public static void Run(Action body)
		{
			if (hung)
				throw new InvalidOperationException("an earlier test left the UI thread hanging");
			Exception error = null;
			using (ManualResetEventSlim done = new ManualResetEventSlim())
			{
				work.Add(() =>
				{
					expected = new Queue<Expectation>();
					seen = new HashSet<Form>();
					Messages = new List<string>();
					unexpected = new List<string>();
					using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
					{
						timer.Tick += (s, e) => Answer();
						timer.Start();
						try
						{
							body();
							if (unexpected.Count > 0)
								throw new InvalidOperationException("unexpected dialog: " + string.Join(" / ", unexpected));
							if (expected.Count > 0)
								throw new InvalidOperationException(expected.Count + " expected dialog(s) never opened");
						}
						catch (Exception e)
						{
							error = unexpected.Count == 0 ? e : new InvalidOperationException("unexpected dialog: " + string.Join(" / ", unexpected), e);
						}
						foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
							f.Dispose();
					}
					done.Set();
				});
				if (!done.Wait(TimeSpan.FromMinutes(3)))
				{
					hung = true;
					throw new TimeoutException("the UI thread did not end");
				}
			}
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		public static string NewHome()
		{
			string home = Path.Combine(Path.GetTempPath(), "cm-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(home);
			return home;
		}

		/// <summary>
		/// Starts the program's main window on the given (or a fresh) configuration folder.
		/// </summary>
		public static mainForm Start(string home = null)
		{
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home ?? NewHome());
			mainForm form = new mainForm();
			form.Show();
			Application.DoEvents();
			return form;
		}

		public static string DataFolder
		{
			get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/Kokyaku1kanribook/SaveData"; }
		}

		/// <summary>
		/// The next dialog is a T; act on it (and close it) when it is shown, and ready if asked.
		/// </summary>
		public static void On<T>(Action<T> act, Func<T, bool> ready = null) where T : Form
		{
			Expect(f => f is T, f => act((T)f), f => ready == null || ready((T)f));
		}

		/// <summary>
		/// The next dialog is a message box; its text is kept in Messages and the button is pressed.
		/// </summary>
		public static void OnMessage(string button = "OK")
		{
			Expect(f => f.GetType().Name == "MessageBoxForm", f =>
			{
				Messages.Add(MessageText(f));
				Click(f, button);
			});
		}

		/// <summary>
		/// The next dialog is a file dialog; the path is chosen in it.
		/// </summary>
		public static void OnFile(string path)
		{
			Expect(f => f.GetType().Name == "DialogForm" && FindAll<ComboBox>(f).Count > 0, f =>
			{
				ComboBox name = FindAll<ComboBox>(f).First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
				name.Text = path;
				Button ok = FindAll<Button>(f).First(b => b.Text == "Open" || b.Text == "Save" || b.Text == "開く" || b.Text == "保存");
				ok.PerformClick();
				// A name the program refused leaves the dialog open for the next answer.
				if (f.DialogResult == DialogResult.None)
					seen.Remove(f);
			});
		}

		/// <summary>
		/// The next dialog is a folder browser; it returns OK with the path.
		/// </summary>
		public static void OnFolder(string path)
		{
			Expect(f => f.GetType().Name == "DialogForm" && FindAll<TreeView>(f).Count > 0, f =>
			{
				FolderBrowserDialog dialog = OpenFolderDialogs().First();
				dialog.SelectedPath = path;
				f.DialogResult = DialogResult.OK;
			});
		}

		static void Expect(Func<Form, bool> match, Action<Form> act, Func<Form, bool> ready = null)
		{
			expected.Enqueue(new Expectation { Match = match, Act = act, Ready = ready ?? (f => true) });
		}

		static IEnumerable<FolderBrowserDialog> OpenFolderDialogs()
		{
			return Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "DialogForm")
				.Select(f => f.GetType().GetField("owner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f))
				.OfType<FolderBrowserDialog>();
		}

		static void Answer()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
			{
				if (!form.Visible || !form.Modal || seen.Contains(form))
					continue;
				if (expected.Count > 0 && expected.Peek().Match(form) && !expected.Peek().Ready(form))
					continue;
				seen.Add(form);
				Form f = form;
				f.BeginInvoke((MethodInvoker)(() =>
				{
					if (expected.Count > 0 && expected.Peek().Match(f))
					{
						Action<Form> act = expected.Dequeue().Act;
						try
						{
							act(f);
						}
						catch (Exception e)
						{
							unexpected.Add("failed on " + f.GetType().Name + ": " + e);
							f.DialogResult = DialogResult.Cancel;
						}
						return;
					}
					// The progress dialog closes itself when its work ends.
					if (f is ProgressForm)
						return;
					unexpected.Add(f.GetType().Name + ": " + (f.GetType().Name == "MessageBoxForm" ? MessageText(f) : f.Text));
					f.DialogResult = DialogResult.Cancel;
				}));
			}
		}

		static string MessageText(Form f)
		{
			object text = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f);
			return text == null ? f.Text : text.ToString();
		}

		public static List<T> FindAll<T>(Control root) where T : Control
		{
			List<T> found = new List<T>();
			foreach (Control c in root.Controls)
			{
				if (c is T) found.Add((T)c);
				found.AddRange(FindAll<T>(c));
			}
			return found;
		}

		public static T Find<T>(Control root, string name) where T : Control
		{
			return (T)root.Controls.Find(name, true).Single();
		}

		/// <summary>
		/// Clicks a cell of a grid, as the mouse does.
		/// </summary>
		public static void ClickCell(DataGridView grid, string column, int row)
		{
			typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns[column].Index, row) });
		}

		/// <summary>
		/// Presses the button with the given text, or with the given name.
		/// </summary>
		public static void Click(Control root, string textOrName)
		{
			FindAll<Button>(root).First(b => b.Text == textOrName || b.Name == textOrName).PerformClick();
		}

		/// <summary>
		/// Clicks a menu item of the main window's toolbar or grid menu, found by its name.
		/// </summary>
		public static void Menu(mainForm form, string name)
		{
			foreach (ToolStrip strip in FindAll<ToolStrip>(form).Concat(new ToolStrip[] { form.MainFormDataGridView.ContextMenuStrip }))
			{
				ToolStripItem item = Items(strip.Items).FirstOrDefault(i => i.Name == name);
				if (item != null)
				{
					item.PerformClick();
					return;
				}
			}
			throw new ArgumentException("no menu item " + name);
		}

		static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items)
			{
				yield return item;
				ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
				if (dropDown != null)
					foreach (ToolStripItem child in Items(dropDown.DropDownItems))
						yield return child;
			}
		}
	}
}
