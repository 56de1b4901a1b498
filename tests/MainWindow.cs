using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
	/// <summary>
	/// Test helper: the main program started as its entry point (Program.Main) starts it, on its
	/// own interface thread, so a test can act on the window as a user would. Modal dialogs the
	/// window opens (configuration check, message boxes) are recorded and closed. Windows Forms
	/// under Mono runs one such program per process, so the window tests share one window.
	/// </summary>
	public sealed class MainWindow
	{
		static MainWindow shared;

		/// <summary>
		/// The one window of the test run, opened at first use; its callbacks are registered again
		/// each time (an engine test in between may have stopped the engine). Either way it is
		/// handed out once the engine's start has reached the window (CONSOLE_INITIALIZED) and what
		/// the window asked for then (live mode) has been answered.
		/// </summary>
		public static MainWindow Shared
		{
			get
			{
				if (shared == null)
					shared = new MainWindow();
				else
				{
					shared.Do(f => clientInterface.GetType("ClientInterface.Interop").GetMethod("SetCallbackFunctions", BindingFlags.NonPublic | BindingFlags.Static)
						.Invoke(null, new object[] { Delegate(f, "displayFuncPrototype"), Delegate(f, "parameterFuncPrototype") }));
					Settle();
				}
				return shared;
			}
		}

		/// <summary>
		/// Waits until the engine has handled every request sent so far and the window the replies
		/// to them (the engine hands a reply to the window and waits for it), twice, so that the
		/// requests the window made while taking those replies are answered too.
		/// </summary>
		internal static void Settle()
		{
			for (int i = 0; i < 2; i++)
				CPPWrapper.I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.CS_NONE, null, 0, true);
		}

		static object Delegate(ClientInterface.MainForm _form, string _name)
		{
			return clientInterface.GetType("ClientInterface.Interop").GetField(_name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).GetValue(null);
		}

		static readonly Assembly clientInterface = typeof(ClientInterface.MainForm).Assembly;

		readonly Thread ui;
		readonly ManualResetEvent shown = new ManualResetEvent(false);
		readonly List<string> dialogs = new List<string>();
		Exception error;

		public ClientInterface.MainForm Form { get; private set; }

		MainWindow()
		{
			// The configuration check shows only until it has been done once (IsCheckedConfig in
			// the Config.xml beside the program); each test run starts as a first start, so the
			// check is shown, and recorded, every time.
			CSEnvironment.ConfigFile.SetConfigValue("IsCheckedConfig", false.ToString());
			ui = new Thread(Run);
			ui.SetApartmentState(ApartmentState.STA);
			ui.IsBackground = true;
			ui.Start();
			if (!shown.WaitOne(TimeSpan.FromMinutes(2)) || Form == null)
				throw new InvalidOperationException("the main window did not open", error);
			// The window hands its callbacks to the engine from its message loop, after its Load.
			if (!Until(f => CPPWrapper.I3Wrapper.ParameterFunc != null))
				throw new InvalidOperationException("the main window did not start the engine");
			Settle();
			var setup = Field<GraphicControls.Controls.TabControls.TabControl>("tabControlSetup");
			setupPages = Get(f => setup.TabPages.Cast<GraphicControls.Controls.TabControls.TabPage>().ToArray());
		}

		/// <summary>The setup pages the window shows at its start.</summary>
		readonly GraphicControls.Controls.TabControls.TabPage[] setupPages;

		void Run()
		{
			System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
			closer.Tick += (s, e) => CloseDialogs();
			EventHandler idle = null;
			idle = (s, e) =>
			{
				Form = Application.OpenForms.OfType<ClientInterface.MainForm>().FirstOrDefault();
				if (Form == null)
					return;
				Application.Idle -= idle;
				closer.Start();
				shown.Set();
			};
			Application.Idle += idle;
			try
			{
				clientInterface.EntryPoint.Invoke(null, null);
			}
			catch (Exception ex)
			{
				error = ex;
			}
			shown.Set();
		}

		/// <summary>How the modal dialogs are answered when closed: Cancel unless a test sets another.</summary>
		public DialogResult Answer = DialogResult.Cancel;

		/// <summary>Modal dialogs a test keeps open, to close them itself as a user would: none unless a test sets it.</summary>
		public Func<Form, bool> Keep = f => false;

		void CloseDialogs()
		{
			foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is ClientInterface.MainForm) && !Keep(f)).ToArray())
			{
				lock (dialogs)
					dialogs.Add(dialog.Text + ": " + string.Join(" ", Texts(dialog)));
				dialog.DialogResult = Answer;
				dialog.Close();
			}
		}

		static IEnumerable<string> Texts(Control _control)
		{
			foreach (Control child in _control.Controls)
			{
				if (!string.IsNullOrEmpty(child.Text))
					yield return child.Text;
				foreach (string text in Texts(child))
					yield return text;
			}
		}

		/// <summary>The modal dialogs closed so far: title, then the texts they showed.</summary>
		public string[] Dialogs
		{
			get { lock (dialogs) return dialogs.ToArray(); }
		}

		/// <summary>
		/// Runs an action on the window's interface thread and waits for it (two minutes at most:
		/// a window that no longer answers fails the test instead of stopping the run).
		/// </summary>
		public void Do(Action<ClientInterface.MainForm> _action)
		{
			MethodInvoker run = () => _action(Form);
			if (!Form.InvokeRequired)
			{
				Form.Invoke(run);
				return;
			}
			IAsyncResult done = Form.BeginInvoke(run);
			if (!done.AsyncWaitHandle.WaitOne(TimeSpan.FromMinutes(2)))
				throw new TimeoutException("the main window does not answer; dialogs: " + string.Join(" | ", Dialogs));
			Form.EndInvoke(done);
		}

		public T Get<T>(Func<ClientInterface.MainForm, T> _read)
		{
			T value = default(T);
			Do(f => value = _read(f));
			return value;
		}

		/// <summary>A field of the window (a control or a value), by its name in the code.</summary>
		public T Field<T>(string _name)
		{
			for (Type type = typeof(ClientInterface.MainForm); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(_name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (field != null)
					return Get(f => (T)field.GetValue(f));
			}
			throw new MissingFieldException(typeof(ClientInterface.MainForm).Name, _name);
		}

		/// <summary>Calls a method of the window (a handler, as its control would) on the interface thread.</summary>
		public object Call(string _name, params object[] _args)
		{
			for (Type type = typeof(ClientInterface.MainForm); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == _name && m.GetParameters().Length == _args.Length);
				if (method != null)
					return Get(f => method.Invoke(f, _args));
			}
			throw new MissingMethodException(typeof(ClientInterface.MainForm).Name, _name);
		}

		/// <summary>
		/// Waits until the window has taken up the moves of its clock that the engine's replies so
		/// far made (a second later it places playback at the clock's whole second): the engine
		/// answers every request first, then the clock's timer turns off as it elapses, a moment
		/// before its handler is queued to the window. False when the timer stays on.
		/// </summary>
		public bool ClockTakenUp()
		{
			Settle();
			var clockChanged = Field<System.Timers.Timer>("timerCurrentTimeChanged");
			bool taken = Until(f => !clockChanged.Enabled);
			Thread.Sleep(300);
			return taken;
		}

		/// <summary>Waits until a condition read on the interface thread holds.</summary>
		public bool Until(Func<ClientInterface.MainForm, bool> _condition, int _seconds = 10)
		{
			DateTime end = DateTime.Now.AddSeconds(_seconds);
			while (DateTime.Now < end)
			{
				if (Get(_condition))
					return true;
				Thread.Sleep(100);
			}
			return false;
		}

		GraphicControls.Controls.PELBETRO_Specific.Connection_Management.ConnectionManagement Tree
		{
			get { return Field<GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar.OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement; }
		}

		/// <summary>
		/// The Lobby's camera _channel (its tree index) selected in the site tree and dropped on
		/// screen _screen of a display through the window's drop handler, as the mouse's drop
		/// calls it.
		/// </summary>
		public void DropCamera(GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display _display, int _channel, int _screen)
		{
			Do(f =>
			{
				TreeNode node = Tree.GetChannelTreeNode("127.0.0.3", _channel);
				var view = (GraphicControls.Controls.Misc.TreeView)Tree.GetType().GetField("treeViewServers", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Tree);
				view.SelectedNodes.Clear();
				view.SelectedNodes.Add(node);
				System.Drawing.Rectangle r = _display.Screens[_screen].BackgroundRect;
				System.Drawing.Point p = _display.PointToScreen(new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2));
				Call("DragDropTreeControl", _display, new DragEventArgs(new DataObject(node), 0, p.X, p.Y, DragDropEffects.All, DragDropEffects.Copy));
			});
		}

		/// <summary>
		/// The Lobby recorder (admin) added to the site tree and connected from it, as the user's
		/// Connect does; returns once it is the active server and its connecting dialog is done.
		/// </summary>
		public bool ConnectLobby()
		{
			Do(f => MainWindowConnectTests.Invoke(Tree, "AddOrUpdateSite", "ABC1234", "Lobby", "127.0.0.3", 17221, "admin", "1234"));
			Do(f => Tree.ConnectToServer("127.0.0.3", false, false, true));
			return Until(f => Field<string>("activeServer") == "127.0.0.3" && !Field<GraphicControls.Controls.Misc.ConnectingProgressForm>("connectingProgressForm").IsShow, 30);
		}

		/// <summary>
		/// Disconnects every recorder and takes the Lobby out of the site tree. The setup pages that
		/// the recorder's type and user rights hid when it became active are shown again.
		/// </summary>
		public void DisconnectLobby()
		{
			Do(f => Tree.DisconnectAllServer());
			Until(f => Tree.ConnectedServerCount == 0 && Field<string>("activeServer") != "127.0.0.3");
			Do(f => MainWindowConnectTests.Invoke(Tree, "RemoveSite", MainWindowConnectTests.Invoke(Tree, "FindServer", "127.0.0.3")));
			ShowSetupPages();
		}

		/// <summary>
		/// Shows again the setup pages the window showed at its start, once the engine's replies
		/// to what went before are handled (a recorder's type and user rights hide some when it
		/// becomes active, the window's own placeholder server too).
		/// </summary>
		public void ShowSetupPages()
		{
			Settle();
			var setup = Field<GraphicControls.Controls.TabControls.TabControl>("tabControlSetup");
			Do(f => { foreach (GraphicControls.Controls.TabControls.TabPage page in setupPages) setup.ShowTabPage(page); });
		}

		/// <summary>Closes the shared window, if one was opened, and stops the engine.</summary>
		/// <summary>
		/// Runs xdotool with the arguments (the X server's pointer, moved as the user moves it),
		/// then gives the window time to take the events.
		/// </summary>
		public static void Mouse(string _format, params object[] _args)
		{
			using (System.Diagnostics.Process xdotool = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdotool", string.Format(_format, _args)) { UseShellExecute = false }))
				xdotool.WaitForExit();
			Thread.Sleep(300);
		}

		internal static void CloseShared()
		{
			if (shared == null)
				return;
			shared.Form.BeginInvoke(new MethodInvoker(() => shared.Form.Dispose()));
			shared.ui.Join(TimeSpan.FromSeconds(20));
			CPPWrapper.I3Wrapper.KillCallbackFunctions();
			shared = null;
		}
	}

	/// <summary>Closes the shared main window after the last test of the collection.</summary>
	public sealed class MainWindowClosing : IDisposable
	{
		public void Dispose()
		{
			MainWindow.CloseShared();
		}
	}
}
