using System;
using System.Collections.Generic;

namespace MivaTro.Enterprise.Infrastructure.TimeCode
{
    /// <summary>
    /// A value video frame rate.
    /// </summary>
    public struct FrameRate
    {
        static FrameRate()
        {
            _23p = new FrameRate(FrameRateType._23);
            _24p = new FrameRate(FrameRateType._24);
            _25p = new FrameRate(FrameRateType._25);
            _29_97p = new FrameRate(FrameRateType._29_97);
            _30p = new FrameRate(FrameRateType._30);
            _48p = new FrameRate(FrameRateType._48);
            _50i = new FrameRate(FrameRateType._50, true);
            _50p = new FrameRate(FrameRateType._50);
            _59_94i = new FrameRate(FrameRateType._59_94, true);
            _59_94p = new FrameRate(FrameRateType._59_94);
            _60i = new FrameRate(FrameRateType._60, true);
            _60p = new FrameRate(FrameRateType._60);
            _100p = new FrameRate(FrameRateType._100);

            // The list holds each rate once; its order is the order Values yields and the order
            // FirstOrDefault lookups search.
            values = new List<FrameRate>(new[]{
                _23p,
                _24p,
                _25p,
                _29_97p,
                _30p,
                _48p,
                _50i,
                _50p,
                _59_94i,
                _59_94p,
                _60i,
                _60p,
                _100p
            });
        }

        /// <summary>
        /// Gets the default frame rate.
        /// </summary>
        public static FrameRate Default { get { return _59_94i; } }

        /// <summary>
        /// The obsolete aliases below return the named replacements; _29_97 maps to the interlaced
        /// 59.94 rate, not to _29_97p.
        /// </summary>
        public static FrameRate _23p { get; private set; }
        [Obsolete("Use _24p instead")]
        public static FrameRate _24 { get { return _24p; } }

        public static FrameRate _24p { get; private set; }

        [Obsolete("Use _25p instead")]
        public static FrameRate _25 { get { return _25p; } }

        public static FrameRate _25p { get; private set;}
        [Obsolete("Use _59_94i instead")]
        public static FrameRate _29_97 { get { return _59_94i; } }

        public static FrameRate _29_97p { get; private set;}

        [Obsolete("Use _30p instead")]
        public static FrameRate _30 { get { return _30p; } }

        public static FrameRate _30p { get; private set;}

        public static FrameRate _48p { get; private set; }

        [Obsolete("Use _50p instead")]
        public static FrameRate _50 { get { return _50p; } }

        public static FrameRate _50i { get; private set; }

        public static FrameRate _50p { get; private set; }

        [Obsolete("Use _59_94p instead")]
        public static FrameRate _59_94 { get { return _59_94p; } }

        public static FrameRate _59_94i { get; private set; }

        public static FrameRate _59_94p { get; private set; }

        [Obsolete("Use _60p instead")]
        public static FrameRate _60 { get { return _60p; } }

        public static FrameRate _60i { get; private set; }

        public static FrameRate _60p { get; private set; }

        [Obsolete("Use _100p instead")]
        public static FrameRate _100 { get { return _100p; } }

        public static FrameRate _100p { get; private set;}

        public static IEnumerable<FrameRate> Values { get { return values; } }
        private static List<FrameRate> values;

        /// <summary>
        /// Checks if these values are the same.
        /// </summary>
        /// <param name="left">The value on the left.</param>
        /// <param name="right">The value on the right.</param>
        /// <returns>A value specifying if they are equal or not</returns>
        public static bool operator ==(FrameRate left, FrameRate right)
        {
            // Equality is by type and interlacing only; the derived rate fields follow from these
            // two.
            return left.Type == right.Type && left.interlaced == right.interlaced;
        }

        /// <summary>
        /// Checks if these values are not the same.
        /// </summary>
        /// <param name="left">The value on the left.</param>
        /// <param name="right">The value on the right.</param>
        /// <returns>A value specifying if they are equal or not</returns>
        public static bool operator !=(FrameRate left, FrameRate right)
        {
            return left.Type != right.Type || left.interlaced!= right.interlaced;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FrameRate" /> struct.
        /// </summary>
        /// <param name="type">The type.</param>
        private FrameRate(FrameRateType type)
            :this(type, false)
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="FrameRate" /> struct.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="interlaced">Specifies whether the frame rate is interlaced.</param>
        private FrameRate(FrameRateType type, bool interlaced)
        {
            this.type = type;
            rate = type.ToFrameRateValue();
            this.interlaced = interlaced;
            fieldRate = rate;

            // For interlaced rates the attribute value is the field rate, so the frame rate is
            // half of it. For example, 59.94 interlaced gives a frame rate of 29.97 and a field
            // rate of 59.94.
            if (interlaced)
            {
                fieldRate = rate;
                rate /= 2;
            }

            // Rounded values are what timecode arithmetic counts with. For example, 29.97 rounds
            // to 30 frames per second and 59.94 rounds to 60 fields.
            roundedRate = (int)Math.Round(rate);
            roundedFieldRate = (int)Math.Round(fieldRate);
        }

        /// <summary>
        /// The frame rate.
        /// </summary>
        public double Rate { get { return rate; } }
        private FrameRateType type;
        private double rate;
        private bool interlaced;
        private double fieldRate;
        private int roundedRate;
        private int roundedFieldRate;

        public FrameRateType Type { get { return type; } }

        public bool Interlaced { get { return interlaced; } }

        public double FieldRate { get { return fieldRate; } }

        public int RoundedRate { get { return roundedRate; } }

        public int RoundedFieldRate { get { return roundedFieldRate; } }

        /// <summary>
        /// Checks if this object and the other object are the same.
        /// </summary>
        /// <param name="obj">The object to check against.</param>
        /// <returns>A value indicating whether this object and the other object are the same.</returns>
        public override bool Equals(object obj)
        {
            // Matches operator ==, comparing type and interlacing.
            if (obj is FrameRate)
            {
                FrameRate other = (FrameRate)obj;
                return this.type == other.type && interlaced == other.interlaced;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Gets the hash code of this object.
        /// </summary>
        /// <returns>The hash code of this object.</returns>
        public override int GetHashCode()
        {
            // Built from the rate scaled to hundredths, so 29.97 gives 2997, with the interlaced
            // flag folded into the low bit.
            return ((int)(this.rate*100)) ^ Convert.ToInt32(interlaced);
        }

        /// <summary>
        /// Converts this object to a readable string.
        /// </summary>
        /// <returns>The string representing this object.</returns>
        public override string ToString()
        {
            // The text shows the field rate, so 59.94 interlaced prints as "59.94i", not as its
            // 29.97 frame rate.
            if(interlaced)
                return fieldRate + "i";
            return fieldRate + "p";
        }
    }
}
