/*
 * Holds one tab's playback settings, with defaults set in the constructor and every value exposed
 * as a public property so the object can be serialized. The button-enable dictionary is skipped by
 * XML serialization and stored instead through an index-ordered list of flags. GetSecondsPerPage
 * turns a post's character count into a display time using the TimeOnAir thresholds, falling back
 * to SecondsPerPage when none are set. The IOptions members supply the editor control type, icon
 * and title.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.Automation.Lyric.Devices;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Playback;
using Renlerix.Enterprise.SocialMedia.UserInterface.Playback;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions
{
    public class PlaybackOptions : IOptions
    {
        public PlaybackOptions()
        {
            FrameBuffer = FrameBufferType.Fb2;
            DeleteAfterAir = true;
            BlacklistAfterAir = false;
            FollowPlaybackOnly = true;
            AdvanceType = AdvanceType.Automatically;
            PostsPerPage = 1;
            SecondsPerPage = 5;
            AutoMovePlayedCount = 5;
            // The five thresholds all map to 5 seconds, so until they are edited every post gets 5
            // seconds whatever its length.
            TimeOnAir = new List<TimeOnAir>
                            {
                                new TimeOnAir {NumberOfCharacters = 50, TimeInSeconds = 5},
                                new TimeOnAir {NumberOfCharacters = 100, TimeInSeconds = 5},
                                new TimeOnAir {NumberOfCharacters = 150, TimeInSeconds = 5},
                                new TimeOnAir {NumberOfCharacters = 200, TimeInSeconds = 5},
                                new TimeOnAir {NumberOfCharacters = 250, TimeInSeconds = 5}
                            };
            // Every button type listed here starts enabled, and the entry order is the order
            // EnabledPlaybackButtons exposes.
            EnabledButtons =
                new Dictionary<PlaybackButtonType, bool>
                    {
                        {PlaybackButtonType.Reload, true},
                        {PlaybackButtonType.Load, true},
                        {PlaybackButtonType.Play, true},
                        {PlaybackButtonType.Cue, true},
                        {PlaybackButtonType.Stop, true},
                        {PlaybackButtonType.ClearCanvas, true},
                        {PlaybackButtonType.PauseRelease, true}
                    };
        }

        public IList<TimeOnAir> TimeOnAir { get; set; }
        public AdvanceType AdvanceType { get; set; }
        public string CrawlTextBox { get; set; }
        public bool BlacklistAfterAir { get; set; }
        public bool DeleteAfterAir { get; set; }
        public DeviceInformation DeviceInformation { get; set; }
        public Device Device { get; set; }
        public bool ExecuteMacro { get; set; }
        public bool FollowPlaybackOnly { get; set; }
        public bool FollowItems { get; set; }
        public bool LoopPlayback { get; set; }
        public string MessageDirectory { get; set; }
        public string PlayAction { get; set; }
        public bool PlaybackEnabled { get; set; }
        public string PostSpacer { get; set; }
        public int PostsPerPage { get; set; }
        public bool PreviewBeforeTake { get; set; }
        public string SceneId { get; set; }
        public int SecondsPerPage { get; set; }
        public string StopAction { get; set; }
        public bool StartPlaybackForOtherTab { get; set; }
        public FrameBufferType FrameBuffer { get; set; }
        public string NextTabName { get; set; }
        public bool ForceStop { get; set; }
        public bool AutoMovePlayed { get; set; }
        public int AutoMovePlayedCount { get; set; }

        /// <summary>
        /// XmlSerializer cannot handle IDictionary, so this map is persisted through
        /// EnabledPlaybackButtons.
        /// </summary>
        [XmlIgnore]
        public IDictionary<PlaybackButtonType, bool> EnabledButtons { get; set; }
        /// <summary>
        /// Restoring relies on list position i matching the numeric value of a PlaybackButtonType.
        /// The getter's order must therefore line up with the enum values.
        /// </summary>
        public IList<bool> EnabledPlaybackButtons
        {
            get { return EnabledButtons.Values.ToList(); }
            set
            {
                // Entries beyond the list's length are left untouched.
                for(var i = 0; i < value.Count; i++)
                {
                    EnabledButtons[(PlaybackButtonType) i] = value[i];
                }
            }
        }
        /// <summary>
        /// This returns a new list sorted by ascending character count, so TimeOnAir itself may
        /// stay in any order.
        /// </summary>
        public IEnumerable<TimeOnAir> TimeOnAirSorted { get { return TimeOnAir.OrderBy(a => a.NumberOfCharacters).ToList(); } }
        /// <summary>
        /// The result is the time of the smallest threshold that is at least characterCount. With
        /// the defaults, 120 characters picks the 150 entry, and 300 exceeds every threshold, so it
        /// falls through to the largest entry.
        /// </summary>
        public int GetSecondsPerPage(int characterCount)
        {
            if (TimeOnAir.Count == 0)
            {
                return SecondsPerPage;
            }

            // The sorted list is taken once so the loop and the final Last call see the same
            // ordering.
            var timeOnAirSorted = TimeOnAirSorted;

            foreach (var timeOnAir in timeOnAirSorted)
            {
                if (characterCount <= timeOnAir.NumberOfCharacters)
                {
                    return timeOnAir.TimeInSeconds;
                }
            }

            return timeOnAirSorted.Last().TimeInSeconds;
        }

        public Type EditorType {get { return typeof (PlaybackOptionsControl); }}
        public Image Image { get { return Properties.Resources.playback_24; } }
        public string Name { get { return Properties.Resources.PlaybackTitle; } }
    }
}
