/*
 * Track bar that handles four listed window messages while only the left mouse button is held. It
 * moves Value to a nearby Snaps entry and raises Scrolling after each of those messages. A snap
 * reaches within 7 units, or 15 while Value is at or below SmoothScrollEnd. Value hides the base
 * property and clamps instead of throwing.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    using Extensions;

    public class SnapTrackBar : NoFocusTrackBar
    {
        public SnapTrackBar()
        {
            Snaps = new List<int>();
        }

        protected override void WndProc(ref Message message)
        {
            switch (message.Msg)
            {
                case 0x114:
                case 0x115:
                case 0x2114:
                case 0x2115:
                    if (MouseButtons != MouseButtons.Left)
                    {
                        base.WndProc(ref message);
                        break;
                    }

                    int range = 7;

                    //Increase the snap range if the value is less than or equal to the smooth scroll end value
                    if (Value <= SmoothScrollEnd)
                    {
                        range = 15;
                    }

                    // The query is lazy and runs over Snaps in list order, so the first entry
                    // closer than range wins, not the closest. With Value 50 and Snaps {44, 52},
                    // 44 is 6 away, which is under 7, so it wins.
                    var snaps = from x in Snaps
                                where Math.Abs(Value - x) < range
                                select x;

                    // Runs at most once. When no snap matches, base.WndProc is not called for this
                    // message, but Scrolling is still raised.
                    foreach (var snap in snaps)
                    {
                        Value = snap;
                        base.WndProc(ref message);
                        break;
                    }

                    break;
                default:
                    base.WndProc(ref message);
                    return;
            }

            // Only the four listed messages reach this line; the default branch returns earlier.
            Scrolling.DynamicRaise(this, EventArgs.Empty);
        }

        public event EventHandler Scrolling;

        /// <summary>
        /// Defaults to 0, so the wider range of 15 applies only at Value 0 or below until this is
        /// set.
        /// </summary>
        public int SmoothScrollEnd
        {
            get;
            set;
        }

        /// <summary>
        /// Declared without new, so it hides the base property; code holding a TrackBar reference
        /// bypasses the clamping. With Maximum 10, setting 12 stores 10.
        /// </summary>
        public int Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                if (value > Maximum)
                {
                    base.Value = Maximum;
                }
                else if (value < Minimum)
                {
                    base.Value = Minimum;
                }
                else
                {
                    base.Value = value;
                }
            }
        }

        /// <summary>
        /// Can be replaced as a whole, but it must not be null, since the snap query enumerates it.
        /// </summary>
        public List<int> Snaps
        {
            get;
            set;
        }
    }

}
