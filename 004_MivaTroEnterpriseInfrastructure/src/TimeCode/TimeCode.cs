using System;
using System.Xml.Serialization;
using MivaTro.Enterprise.Infrastructure.Extensions;

namespace MivaTro.Enterprise.Infrastructure.TimeCode
{
    /// <summary>
    /// A value representing a time code.
    /// </summary>
    public struct TimeCode
    {
        /// <summary>
        /// totalFields is the master count for comparison and arithmetic; totalFrames is kept in
        /// step, equal to it when progressive and half of it when interlaced.
        /// </summary>
        private FrameRate frameRate;
        /// <summary>
        /// The rounded frame rate, the frames per second used when splitting into hours, minutes,
        /// seconds and frames. For example, 29.97 gives 30.
        /// </summary>
        private int rate;
        private int totalFields;
        private int totalFrames;
        private bool signed;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeCode"/> struct.
        /// </summary>
        /// <param name="frameRate">The frame rate.</param>
        /// <param name="text">The text.</param>
        public TimeCode(FrameRate frameRate, string text)
        {
            this.frameRate = frameRate;
            this.rate = (int)Math.Round(frameRate.Rate);
            totalFrames = 0;
            totalFields = 0;
            signed = false;
            // Parsing adds into totalFrames, so the counters must be zeroed before Text is
            // assigned.
            Text = text;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeCode"/> struct.
        /// </summary>
        /// <param name="totalFrames">The total number of frames.</param>
        /// <param name="frameRate">The frame rate.</param>
        public TimeCode(int totalFrames, FrameRate frameRate)
        {
            this.frameRate = frameRate;
            this.rate = (int)Math.Round(frameRate.Rate);
            this.totalFrames = totalFrames;
            this.totalFields = totalFrames;
            if(frameRate.Interlaced)
            {
                // Each interlaced frame holds two fields.
                totalFields *= 2;
            }
            signed = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeCode"/> struct.
        /// </summary>
        /// <param name="totalSeconds">The total number of seconds.</param>
        /// <param name="frameRate">The frame rate.</param>
        public TimeCode(double totalSeconds, FrameRate frameRate)
        {
            this.frameRate = frameRate;
            this.rate = (int)Math.Round(frameRate.Rate);
            // The seconds are multiplied by the rounded rate, so a timecode counts nominal frames,
            // not real elapsed time. For example, 2.5 seconds at 29.97 gives 75 frames.
            this.totalFrames = (int)Math.Round(rate * totalSeconds);
            this.totalFields = totalFrames;
            if(frameRate.Interlaced)
            {
                totalFields *= 2;
            }
            signed = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeCode"/> struct.
        /// </summary>
        /// <param name="totalFrames">The total number of frames.</param>
        /// <param name="frameRate">The frame rate.</param>
        /// <param name="signed">Value specifying whether the time code is signed or not.</param>
        public TimeCode(int totalFrames, FrameRate frameRate, bool signed)
        {
            this.frameRate = frameRate;
            this.rate = (int)Math.Round(frameRate.Rate);
            this.totalFrames = totalFrames;
            this.signed = signed;
            totalFields = totalFrames;
            if (frameRate.Interlaced)
            {
                totalFields *= 2;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeCode"/> struct.
        /// </summary>
        /// <param name="frameRate">The frame rate.</param>
        /// <param name="totalFields">The total number of fields.</param>
        public TimeCode(FrameRate frameRate, int totalFields)
        {
            this.frameRate = frameRate;
            this.rate = (int)Math.Round(frameRate.Rate);
            this.totalFields = totalFields;
            this.totalFrames = totalFields;
            if(frameRate.Interlaced)
            {
                // Integer division drops an odd trailing field, so 121 interlaced fields give 60
                // frames.
                totalFrames /= 2;
            }
            signed = false;
        }

        /// <summary>
        /// Checks if these time codes are the same.
        /// </summary>
        /// <param name="left">The time code on the left.</param>
        /// <param name="right">The time code on the right.</param>
        /// <returns>A value specifying if they are equal or not</returns>
        public static bool operator ==(TimeCode left, TimeCode right)
        {
            // Timecodes at different frame rates are never equal, even when they cover the same
            // time.
            return left.totalFields == right.totalFields && left.frameRate == right.frameRate;
        }

        /// <summary>
        /// Checks if these time codes are not the same.
        /// </summary>
        /// <param name="left">The time code on the left.</param>
        /// <param name="right">The time code on the right.</param>
        /// <returns>A value specifying if they are equal or not</returns>
        public static bool operator !=(TimeCode left, TimeCode right)
        {
            return left.totalFields != right.totalFields || left.frameRate != right.frameRate;
        }

        /// <summary>
        /// Checks if this time code is less than the other time code.
        /// </summary>
        /// <param name="left">The time code on the left.</param>
        /// <param name="right">The time code on the right.</param>
        /// <returns>A value specifying if this time code is less than the other time code.</returns>
        public static bool operator <(TimeCode left, TimeCode right)
        {
            // Ordering compares raw field counts and ignores frame rate, so it only has meaning
            // for timecodes at the same rate.
            return left.totalFields < right.totalFields;
        }

        /// <summary>
        /// Checks if this time code is greater than the other time code.
        /// </summary>
        /// <param name="left">The time code on the left.</param>
        /// <param name="right">The time code on the right.</param>
        /// <returns>A value specifying if this time code is greater than the other time code.</returns>
        public static bool operator >(TimeCode left, TimeCode right)
        {
            return left.totalFields > right.totalFields;
        }

        /// <summary>
        /// Checks if this time code is less than the other time code or the same.
        /// </summary>
        /// <param name="left">The time code on the left.</param>
        /// <param name="right">The time code on the right.</param>
        /// <returns>A value specifying if this time code is less than the other time code or the same.</returns>
        public static bool operator <=(TimeCode left, TimeCode right)
        {
            return left.totalFields <= right.totalFields;
        }

        /// <summary>
        /// Checks if this time code is greater than the other time code or the same.
        /// </summary>
        /// <param name="left">The time code on the left.</param>
        /// <param name="right">The time code on the right.</param>
        /// <returns>A value specifying if this time code is greater than the other time code or the same.</returns>
        public static bool operator >=(TimeCode left, TimeCode right)
        {
            return left.totalFields >= right.totalFields;
        }

        /// <summary>
        /// Gets the result of adding two time codes together. Note: precision could be lost if you add two time codes with different frame rates together.
        /// </summary>
        /// <param name="left">The time code on the left.</param>
        /// <param name="right">The time code on the right.</param>
        /// <returns>The result of adding two time codes together.</returns>
        public static TimeCode operator +(TimeCode left, TimeCode right)
        {
            // Same rate: the field counts add exactly. Otherwise both are turned into seconds and
            // rounded to the left operand's rate.
            if (left.frameRate == right.frameRate)
            {
                // The result is unsigned whatever the operands were.
                return new TimeCode(left.frameRate, left.totalFields + right.totalFields);
            }
            return new TimeCode(left.TimeSpan.TotalSeconds + right.TimeSpan.TotalSeconds, left.frameRate);
        }

        /// <summary>
        /// Gets the result of adding an integer to a time code. The integer is expected to be in frames.
        /// </summary>
        /// <param name="left">The time code on the left.</param>
        /// <param name="right">The integer on the right.</param>
        /// <returns>The result of adding an integer to a time code. The integer is expected to be in frames.</returns>
        public static TimeCode operator +(TimeCode left, int right)
        {
            // The integer counts frames, not fields.
            return new TimeCode(left.totalFrames + right, left.frameRate);
        }

        /// <summary>
        /// Gets the result of subtracting two time codes together. Note: precision could be lost if you subtract two time codes with different frame rates together.
        /// </summary>
        /// <param name="left">The time code on the left.</param>
        /// <param name="right">The time code on the right.</param>
        /// <returns>The result of subtracting two time codes together.</returns>
        public static TimeCode operator -(TimeCode left, TimeCode right)
        {
            if (left.frameRate == right.frameRate)
            {
                // A negative difference keeps negative counts, but the result is unsigned, so Text
                // shows no minus sign.
                return new TimeCode(left.frameRate, left.totalFields - right.totalFields);
            }
            return new TimeCode(left.TimeSpan.TotalSeconds - right.TimeSpan.TotalSeconds, left.frameRate);
        }

        /// <summary>
        /// Gets the result of subtracting an integer from a time code. The integer is expected to be in frames.
        /// </summary>
        /// <param name="left">The time code on the left.</param>
        /// <param name="right">The integer on the right.</param>
        /// <returns>The result of subtracting an integer from a time code. The integer is expected to be in frames.</returns>
        public static TimeCode operator -(TimeCode left, int right)
        {
            return new TimeCode(left.totalFrames - right, left.frameRate);
        }

        /// <summary>
        /// Gets the zero time code.
        /// </summary>
        public static TimeCode Zero { get { return new TimeCode(0, FrameRate.Default); } }

        /// <summary>
        /// Gets the frame rate.
        /// </summary>
        [XmlAttribute]
        public FrameRate FrameRate { get { return frameRate; } }

        /// <summary>
        /// Gets the total frames of this time code.
        /// </summary>
        [XmlIgnore]
        public int TotalFrames { get { return totalFrames; } }

        /// <summary>
        /// Gets the total fields of this time code.
        /// </summary>
        [XmlIgnore]
        public int TotalFields { get { return totalFields; } }

        /// <summary>
        /// Gets the units given a time code type.
        /// </summary>
        /// <param name="type">The type of time code units to get.</param>
        /// <returns>The value of the unit given a time code type.</returns>
        public int this[TimeCodeUnitType type]
        {
            get
            {
                switch (type)
                {
                    case TimeCodeUnitType.Hours:
                        return GetTotalUnits(TimeCodeUnitType.Hours);
                    case TimeCodeUnitType.Minutes:
                        return GetTotalUnits(TimeCodeUnitType.Minutes) % 60;
                    case TimeCodeUnitType.Seconds:
                        return GetTotalUnits(TimeCodeUnitType.Seconds) % 60;
                    case TimeCodeUnitType.Frames:
                    default:
                        // With a negative total, C# % gives a negative remainder, which the text
                        // formatting passes through Math.Abs.
                        return totalFrames % rate;
                }
            }
        }

        public int Fields
        {
            // Interlaced fields wrap per second at twice the rounded frame rate. For example, at
            // 59.94i the rate is 30, so fields wrap at 60.
            get { return frameRate.Interlaced ? totalFields % (rate*2) : totalFields%rate; }
        }

        /// <summary>
        /// Gets the total frames in the specified time code.
        /// </summary>
        public int Frames { get { return totalFrames % rate; } }

        /// <summary>
        /// Gets the total seconds in the specified time code.
        /// </summary>
        public int Seconds { get { return GetTotalUnits(TimeCodeUnitType.Seconds) % 60; } }

        /// <summary>
        /// Gets the total minutes in the specified time code.
        /// </summary>
        public int Minutes { get { return GetTotalUnits(TimeCodeUnitType.Minutes) % 60; } }

        /// <summary>
        /// Gets the total hours in the specified time code.
        /// </summary>
        public int Hours { get { return GetTotalUnits(TimeCodeUnitType.Hours); } }

        /// <summary>
        /// Gets the frame rate of the time code.
        /// </summary>
        public double Rate { get { return frameRate.Rate; } }

        /// <summary>
        /// Gets a value determining whether the time code is signed or not.
        /// </summary>
        public bool Signed { get { return signed; } }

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

                // The pattern "0#" pads each unit to at least two digits. For example, 1 hour, 2
                // minutes, 3 seconds and 4 frames gives "01:02:03.04".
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
            private set
            {
                string valueWrite = value;
                // Empty text throws here. A leading sign marks the timecode as signed and is
                // removed before splitting.
                string signedCharacter = valueWrite.Substring(0, 1);
                if (signedCharacter == "+" ||
                    signedCharacter == "-")
                {
                    signed = true;
                    valueWrite = valueWrite.Substring(1, valueWrite.Length - 1);
                }

                // Fewer than four parts are read from the right, so "10.05" means seconds and
                // frames. Unit values are taken from the enum positions that the index arithmetic
                // lands on.
                string[] split = valueWrite.Split(':', '.');
                for (int i = 0; i < split.Length; ++i)
                {
                    // i+5-length maps the last part to enum position 4, which this code treats as
                    // Frames when there are four parts. Parts that map outside the handled cases
                    // are ignored.
                    TimeCodeUnitType type = (TimeCodeUnitType)(i+5-split.Length);
                    
                    // Throws FormatException on non-numeric parts. A space after the sign is
                    // accepted, because int.Parse allows surrounding whitespace.
                    int unitValue = int.Parse(split[i]);

                    switch (type)
                    {
                        case TimeCodeUnitType.Hours:
                            // Hours are converted with the rounded rate, so one hour at 29.97 is
                            // 108000 frames.
                            totalFrames += unitValue * 60 * 60 * rate;
                            break;
                        case TimeCodeUnitType.Minutes:
                            totalFrames += unitValue * 60 * rate;
                            break;
                        case TimeCodeUnitType.Seconds:
                            totalFrames += unitValue * rate;
                            break;
                        case TimeCodeUnitType.Frames:
                            totalFrames += unitValue;
                            break;
                    }
                }
                if (signedCharacter == "-")
                {
                    totalFrames = -totalFrames;
                }
                totalFields = totalFrames;
                if(frameRate.Interlaced)
                {
                    totalFields *= 2;
                }
            }
        }

        public double TotalSeconds
        {
            get
            {
                // Seconds come from the rounded field rate, so a timecode's seconds are nominal.
                // For example, 1800 fields at 59.94i (60 fields per second) give 30 seconds.
                return (double)totalFields / (double)frameRate.RoundedFieldRate;
            }
        }

        /// <summary>
        /// TimeSpan ticks are 100 nanoseconds, 10^7 per second.
        /// </summary>
        private static readonly double ticksPerSecond = Math.Pow(10, 7);

        public TimeSpan TimeSpan
        {
            get
            {
                return new TimeSpan((long) Math.Round(this.TotalSeconds*ticksPerSecond));
            }
        }

        public int GetTotalUnits(TimeCodeUnitType type)
        {
            switch (type)
            {
                case TimeCodeUnitType.Hours:
                    // Integer division truncates toward zero, so negative totals round toward zero
                    // in each unit.
                    return totalFrames / (rate * 60 * 60);
                case TimeCodeUnitType.Minutes:
                    return totalFrames / (rate * 60);
                case TimeCodeUnitType.Seconds:
                    return totalFrames / rate;
                case TimeCodeUnitType.Frames:
                default:
                    return totalFrames;
            }
        }

        /// <summary>
        /// Converts this time code to the specified frame rate.
        /// </summary>
        /// <param name="frameRate">The frame rate to convert to.</param>
        /// <returns>The time code, converted to the specified frame rate.</returns>
        public TimeCode Convert(FrameRate frameRate)
        {
            // The field count is divided by this timecode's own field rate, so the duration is
            // kept. For example, 60 fields at 59.94i are 1 second, which becomes 25 frames at 25p.
            double totalSeconds = totalFields / (double)this.frameRate.RoundedFieldRate;
            return new TimeCode(totalSeconds, frameRate);
        }

        /// <summary>
        /// Checks if this object and the other object are the same.
        /// </summary>
        /// <param name="obj">The object to check against.</param>
        /// <returns>A value indicating whether this object and the other object are the same.</returns>
        public override bool Equals(object obj)
        {
            if (obj is TimeCode)
            {
                TimeCode other = (TimeCode)obj;
                // Signed is ignored for equality, and by GetHashCode.
                return this.totalFields == other.totalFields && this.frameRate.Equals(other.frameRate);
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Converts this object to a readable string.
        /// </summary>
        /// <returns>The string representing this object.</returns>
        public override string ToString()
        {
            int hours = Math.Abs(this.Hours);
            int minutes = Math.Abs(this.Minutes);
            int seconds = Math.Abs(this.Seconds);
            int frames = Math.Abs(this.Frames);

            if (hours >= 100)
            {
                // Only the last two hour digits are shown here, so 123 hours prints as 23; the
                // Text property does not wrap.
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

        /// <summary>
        /// Gets the hash code of this object.
        /// </summary>
        /// <returns>The hash code of this object.</returns>
        public override int GetHashCode()
        {
            // Leaves the signed flag out, as Equals does, so equal timecodes share a hash code.
            return totalFields ^ frameRate.GetHashCode();
        }
    }
}
