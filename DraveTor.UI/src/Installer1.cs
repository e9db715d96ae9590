/*
 * Installer component found by install tools through RunInstaller(true); most overrides just defer
 * to the base class. Before installing, it tries to kill a running process with a fixed name and
 * ignores any failure, so installation goes ahead either way.
 */
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.Linq;

namespace DraveTor.UI
{
	[RunInstaller(true)]
	public class Installer1 : Installer
	{
		private IContainer components;

		public Installer1()
		{
			InitializeComponent();
		}

		public override void Install(IDictionary stateSaver)
		{
			base.Install(stateSaver);
		}

		protected override void OnAfterInstall(IDictionary savedState)
		{
			base.OnAfterInstall(savedState);
		}

		protected override void OnBeforeInstall(IDictionary savedState)
		{
			try
			{
				// FirstOrDefault picks at most one process; when none is running, the
				// null-conditional call skips Kill.
				Process.GetProcessesByName("SybeNo").FirstOrDefault()?.Kill();
			}
			catch
			{
				// ignored
			}

			base.OnBeforeInstall(savedState);
		}

		protected override void OnAfterUninstall(IDictionary savedState)
		{
			base.OnAfterUninstall(savedState);
		}

		protected override void Dispose(bool disposing)
		{
			// The container created in InitializeComponent is disposed only when managed state is
			// being disposed.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
		}
	}
}
