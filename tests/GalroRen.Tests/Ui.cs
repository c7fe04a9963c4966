using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace GalroRen.Tests
{
	/// <summary>
	/// Drives the program's forms as a user does: types into their boxes, clicks their buttons and
	/// menu items, and answers the dialogs they open.
	/// </summary>
	public static class Ui
	{
		public static T Get<T>(object form, string field)
		{
			return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		public static void Type(object form, string textBox, string text)
		{
			Get<TextBox>(form, textBox).Text = text;
		}

		public static void Click(object form, string buttonOrMenuItem)
		{
			object control = Get<object>(form, buttonOrMenuItem);
			if (control is Button)
				((Button)control).PerformClick();
			else
				((MenuItem)control).PerformClick();
		}

		/// <summary>
		/// Raises a control's event as the framework does, e.g. "OnLostFocus".
		/// </summary>
		public static void Raise(Control control, string onEvent)
		{
			typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		/// <summary>
		/// The next dialog of type T that opens is handed to act, then closed.
		/// </summary>
		public static void OnDialog<T>(Action<T> act) where T : Form
		{
			EventHandler handler = null;
			handler = (sender, e) =>
			{
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (dialog == null)
					return;
				Application.Idle -= handler;
				act(dialog);
				if (!dialog.IsDisposed)
					dialog.Close();
			};
			Application.Idle += handler;
		}

		public static T Open<T>() where T : Form
		{
			return Application.OpenForms.OfType<T>().Single();
		}

		public static void CloseAll()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				form.Dispose();
		}
	}

	/// <summary>
	/// The feeding-system server stand-in, run in this process on the settings' port, on a fresh copy
	/// of its data for each test.
	/// </summary>
	public static class Server
	{
		private static readonly string Here = AppDomain.CurrentDomain.BaseDirectory;
		public static readonly string Data = Path.Combine(Here, "serverdata");
		private static bool started;

		public static string Read(string dataFile)
		{
			return File.ReadAllText(Path.Combine(Data, dataFile));
		}

		public static void Start()
		{
			foreach (string file in Directory.GetFiles(Path.Combine(Here, "data"), "*", SearchOption.AllDirectories))
			{
				string copy = Path.Combine(Data, file.Substring(Path.Combine(Here, "data").Length + 1));
				Directory.CreateDirectory(Path.GetDirectoryName(copy));
				File.Copy(file, copy, true);
			}
			File.Delete(Path.Combine(Data, "penlogs.txt"));
			if (started)
				return;
			started = true;
			new Thread(() => FeedingServer.Program.Main(new[] { XmlHolder.Instance.ServerPort.ToString(), Data })) { IsBackground = true }.Start();
			Thread.Sleep(300);
		}
	}
}
