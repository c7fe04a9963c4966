// Stand-in for the handheld's on-screen keyboard (Microsoft.WindowsCE.Forms.InputPanel, a device
// of the Compact Framework). There is no soft keyboard on this machine: the panel only keeps its
// Enabled state and raises EnabledChanged when that state changes, as the forms use it.
using System;

namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel
	{
		private bool enabled = false;

		public event EventHandler EnabledChanged;

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				if (enabled == value)
					return;
				enabled = value;
				if (EnabledChanged != null)
					EnabledChanged(this, EventArgs.Empty);
			}
		}
	}
}
