/*
 * Units of elapsed time, from day to second. Each unit carries a singular and a plural resource
 * name, for counts of one versus many.
 */
using Renlerix.Enterprise.SocialMedia.Objects.Attributes;

namespace Renlerix.Enterprise.SocialMedia.Objects {
  public enum TimeElapsedType {
    [SingularName("DaySingularText")][PluralName("DayPluralText")]
    Day,
    [SingularName("HourSingularText")][PluralName("HourPluralText")]
    Hour,
    [SingularName("MinuteSingularText")][PluralName("MinutePluralText")]
    Minute,
    [SingularName("SecondSingularText")][PluralName("SecondPluralText")]
    Second
  }
}
