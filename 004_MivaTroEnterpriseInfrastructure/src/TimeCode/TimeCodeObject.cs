using System;
using System.Xml.Serialization;

namespace MivaTro.Enterprise.Infrastructure.TimeCode
{
    /// <summary>
    /// A mutable time code object.
    /// </summary>
    public class TimeCodeObject
    {

        /// <summary>
        /// The number of TimeSpan ticks per second.
        /// </summary>
        private readonly double ticksPerSecond = Math.Pow(10, 7);
        private FrameRate frameRate;
        /// <summary>
        /// The rounded frame rate used to split totalFrames into units; it must be refreshed
        /// whenever frameRate changes.
        /// </summary>
        private int frameRateValue;
        private int totalFrames;

        public event Action Changed;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeCodeObject"/> class.
        /// </summary>
        public TimeCodeObject()
        {
            FrameRate = FrameRate.Default;
            totalFrames = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeCodeObject"/> class.
        /// </summary>
        /// <param name="timeCode">The time code to copy.</param>
        public TimeCodeObject(TimeCodeObject timeCode)
        {
            frameRate = timeCode.frameRate;
            // The copy takes Signed but leaves the Changed subscribers behind, so a copy starts
            // with no listeners.
            frameRateValue = timeCode.frameRateValue;
            totalFrames = timeCode.totalFrames;
            Signed = timeCode.Signed;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeCodeObject"/> class.
        /// </summary>
        /// <param name="totalFrames">The total frames.</param>
        /// <param name="frameRate">The frame rate.</param>
        public TimeCodeObject(int totalFrames, FrameRate frameRate)
        {
            FrameRate = frameRate;
            // Assigned straight to the field, so a negative value is not clamped and Changed does
            // not fire.
            this.totalFrames = totalFrames;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeCodeObject" /> class.
        /// </summary>
        /// <param name="totalFrames">The total frames.</param>
        /// <param name="frameRateType">The frame rate type.</param>
        public TimeCodeObject(int totalFrames, FrameRateType frameRateType)
        {
            FrameRate = frameRateType.ToFrameRate();
            this.totalFrames = totalFrames;
        }

        /// <summary>
        /// Gets or sets the frame rate.
        /// </summary>
        [XmlAttribute]
        public FrameRate FrameRate
        {
            get { return frameRate; }
            set
            {
                this.frameRate = value;
                this.frameRateValue = (int)Math.Round(frameRate.Rate);
                if (Changed != null)
                    Changed();
            }
        }

        [XmlIgnore]
        public FrameRateType FrameRateType
        {
            get { return frameRate.Type; }
            set { FrameRate = value.ToFrameRate(); }
        }

        /// <summary>
        /// Gets or sets the total frames of this time code.
        /// </summary>
        [XmlIgnore]
        public int TotalFrames
        {
            get { return totalFrames; }
            set {
                totalFrames = value;
                // Unsigned timecodes are clamped at zero rather than allowed to go negative.
                if (totalFrames < 0 && !Signed)
                {
                    totalFrames = 0;
                }
                if(Changed != null)
                    Changed();
            }
        }

        /// <summary>
        /// Gets or sets the units given a time code type.
        /// </summary>
        /// <param name="type">The type of time code units to set.</param>
        /// <returns>The value of the unit given a time code type.</returns>
        public int this[TimeCodeUnitType type]
        {
            get
            {
                switch (type)
                {
                    case TimeCodeUnitType.Hours:
                        return totalFrames /(frameRateValue * 60 * 60);
                    case TimeCodeUnitType.Minutes:
                        return (int)GetTotalUnits(type) % 60;
                    case TimeCodeUnitType.Seconds:
                        return (int)GetTotalUnits(type) % 60;
                    case TimeCodeUnitType.Frames:
                    default:
                        return totalFrames % frameRateValue;
                }
            }
            // Sets one unit by adding the difference from its current value, leaving the other
            // units as they are, unless an out-of-range value carries over. For example, setting
            // Frames to 35 at 30 fps carries into the next second.
            set
            {
                int currentValue = this[type];

                int diff = value - currentValue;

                switch (type)
                {
                    case TimeCodeUnitType.Hours:
                        totalFrames += diff * frameRateValue * 60 * 60;
                        break;
                    case TimeCodeUnitType.Minutes:
                        totalFrames += diff * frameRateValue * 60;
                        break;
                    case TimeCodeUnitType.Seconds:
                        totalFrames += diff * frameRateValue;
                        break;
                    case TimeCodeUnitType.Frames:
                        totalFrames += diff;
                        break;
                }
                // Clamping happens after the change, so lowering a unit on an unsigned timecode
                // can zero the whole value.
                if (totalFrames < 0 && !Signed)
                {
                    totalFrames = 0;
                }
                if (Changed != null)
                    Changed();
            }
        }

        /// <summary>
        /// Gets or sets the number of frames.
        /// </summary>
        [XmlIgnore]
        public int Frames
        {
            get { return this[TimeCodeUnitType.Frames]; }
            set { this[TimeCodeUnitType.Frames] = value; }
        }

        /// <summary>
        /// Gets or sets the number of seconds.
        /// </summary>
        [XmlIgnore]
        public int Seconds
        {
            get { return this[TimeCodeUnitType.Seconds]; }
            set { this[TimeCodeUnitType.Seconds] = value; }
        }

        /// <summary>
        /// Gets or sets the number of minutes.
        /// </summary>
        [XmlIgnore]
        public int Minutes
        {
            get { return this[TimeCodeUnitType.Minutes]; }
            set { this[TimeCodeUnitType.Minutes] = value; }
        }

        /// <summary>
        /// Gets or sets the number of hours.
        /// </summary>
        [XmlIgnore]
        public int Hours
        {
            get { return this[TimeCodeUnitType.Hours]; }
            set { this[TimeCodeUnitType.Hours] = value; }
        }

        /// <summary>
        /// Gets the frame rate.
        /// </summary>
        public double Rate
        {
            get { return frameRate.Rate; }
        }

        /// <summary>
        /// Gets or sets a value determining whether the time code is signed or not.
        /// </summary>
        [XmlIgnore]
        public bool Signed { get; set; }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        [XmlText]
        public string Text
        {
            get
            {
                int hours = Math.Abs(this.Hours);
                int minutes = Math.Abs(this.Minutes);
                int seconds = Math.Abs(this.Seconds);
                int frames = Math.Abs(this.Frames);

                string text = string.Format("{0:0#}:{1:0#}:{2:0#}.{3:0#}", hours, minutes, seconds, frames);

                // The signed property is used to determine if the text version of the time code contains a
                // negative or positive symbol.
                if (Signed)
                {
                    // If the total frames are positive, then set '+' infront of the text.
                    if (totalFrames >= 0)
                    {
                        text = "+ " + text;
                    }
                    // If the total frames are negative, then set '-' infront of the text.
                    else if (totalFrames < 0)
                    {
                        text = "- " + text;
                    }
                }

                return text;
            }
            set
            {
                string valueWrite = value;
                string signedCharacter = valueWrite.Substring(0, 1);
                if(signedCharacter == "+" ||
                    signedCharacter == "-")
                {
                    Signed = true;
                    valueWrite = valueWrite.Substring(1, valueWrite.Length - 1);
                }

                string[] split = valueWrite.Split(':', '.');

                // Only text with exactly four parts is applied. Anything else leaves the frame
                // count unchanged, although the sign still applies.
                if (split.Length == 4)
                {
                    // Each unit setter raises Changed, and clamps at zero when unsigned; the units
                    // are applied in order from hours to frames.
                    totalFrames = 0;
                    this.Hours = int.Parse(split[0]);
                    this.Minutes = int.Parse(split[1]);
                    this.Seconds = int.Parse(split[2]);
                    this.Frames = int.Parse(split[3]);
                }

                // Negation is applied straight to the field after parsing, without clamping and
                // without raising Changed.
                if (signedCharacter == "-")
                {
                    totalFrames = -totalFrames;
                }
            }
        }

        public TimeCode TimeCode
        {
            get
            {
                return new TimeCode(this.totalFrames, this.frameRate, Signed);
            }
            set
            {
                // Sets the fields directly, skipping the negative clamp, and raises Changed only
                // once.
                totalFrames = value.TotalFrames;
                this.frameRate = value.FrameRate;
                frameRateValue = (int)Math.Round(frameRate.Rate);
                Signed = value.Signed;

                if (Changed != null)
                    Changed();
            }
        }

        public TimeSpan TimeSpan
        {
            get
            {
                // Unlike TimeCode.TimeSpan, this divides by the exact rate, so 30 frames at 29.97
                // gives slightly more than one second.
                return new TimeSpan((long)Math.Round(totalFrames / this.FrameRate.Rate * ticksPerSecond));
            }
        }

        public long GetTotalUnits(TimeCodeUnitType type)
        {
            switch (type)
            {
                case TimeCodeUnitType.Hours:
                    return totalFrames / (frameRateValue * 60 * 60);
                case TimeCodeUnitType.Minutes:
                    return totalFrames / (frameRateValue * 60);
                case TimeCodeUnitType.Seconds:
                    return totalFrames / frameRateValue;
                case TimeCodeUnitType.Frames:
                default:
                    return totalFrames;
            }
        }

        public TimeCodeObject Clone()
        {
            return new TimeCodeObject(this);
        }

        /// <summary>
        /// Checks if this object and the other object are the same.
        /// </summary>
        /// <param name="obj">The object to check against.</param>
        /// <returns>A value indicating whether this object and the other object are the same.</returns>
        public override bool Equals(object obj)
        {
            if (obj is TimeCodeObject)
            {
                TimeCodeObject other = obj as TimeCodeObject;
                // Signed is ignored, and GetHashCode is not overridden here, so equal objects can
                // still hash differently.
                return this.totalFrames == other.totalFrames && this.frameRate.Equals(other.frameRate);
            }
            return base.Equals(obj);
        }

        public override string ToString()
        {
            int hours = Math.Abs(this.Hours);
            int minutes = Math.Abs(this.Minutes);
            int seconds = Math.Abs(this.Seconds);
            int frames = Math.Abs(this.Frames);

            if (hours >= 100)
            {
                // Hours are shown modulo 100 here; the Text property does not wrap.
                hours = hours % 100;
            }
            string text = string.Format("{0:0#}:{1:0#}:{2:0#}.{3:0#}", hours, minutes, seconds, frames);

            // The signed property is used to determine if the text version of the time code contains a
            // negative or positive symbol.
            if (Signed)
            {
                // If the total frames are positive, then set '+' infront of the text.
                if (totalFrames >= 0)
                {
                    text = "+ " + text;
                }
                // If the total frames are negative, then set '-' infront of the text.
                else if (totalFrames < 0)
                {
                    text = "- " + text;
                }
            }

            return text;
        }
    }
}
