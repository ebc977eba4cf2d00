/*
 * Wraps a TimeCodeEditor so it can sit in a ToolStrip, forwarding focus, the FramesChanged event
 * and the frame, sign, rate, time code and offset properties to that editor. The editor is created
 * in the base constructor call and fetched back from Control, so all members use that one
 * instance.
 */
using System;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.TimeCode
{
	public class TimeCodeToolStripItem : ToolStripControlHost
	{
		private readonly TimeCodeEditor timeCodeEditor;

		public TimeCodeToolStripItem() : base(new TimeCodeEditor())
		{
            // The hosted control is read back from Control, because the editor is created inline
            // in the base constructor call.
            timeCodeEditor = Control as TimeCodeEditor;
		}

        public override bool Focused
        {
            get { return timeCodeEditor.Focused; }
        }

		public event Action FramesChanged
		{
			add { timeCodeEditor.FramesChanged += value; }
			remove { timeCodeEditor.FramesChanged -= value; }
		}

		public FrameRateType FrameRateType
		{
			get { return timeCodeEditor.FrameRateType; }
			set { timeCodeEditor.FrameRateType = value; }
		}

		public int Frames
		{
			get { return timeCodeEditor.Frames; }
			set { timeCodeEditor.Frames = value; }
		}

		public bool Signed
		{
			get { return timeCodeEditor.Signed; }
			set { timeCodeEditor.Signed = value; }
		}

		public TimeCode TimeCode
		{
			get { return timeCodeEditor.TimeCode; }
            set { timeCodeEditor.TimeCode = value; }
		}

		public int VerticalOffset
		{
			get { return timeCodeEditor.VerticalOffset; }
			set { timeCodeEditor.VerticalOffset = value; }
		}

		/// <summary>
		/// Repaints the editor's canvas immediately through RefreshDisplay.
		/// </summary>
		public void Refresh()
		{
			timeCodeEditor.RefreshDisplay();
		}
	}
}
