/*
 * Creates threads that carry a shared name, background flag and UI culture, from either a plain or
 * a parameterized delegate.
 */
namespace Renlerix.Enterprise.SocialMedia.Factories {
   
   using System.Globalization;
   using System.Threading;

   public static class ThreadFactory {

      /// <summary>
      /// Read once, when the type is first initialised. Threads made later get this captured
      /// culture even if CurrentUICulture has changed since.
      /// </summary>
      private static readonly CultureInfo CurrentCulture = CultureInfo.CurrentUICulture;

      /// <summary>
      /// Background is the default, so these threads do not keep the process alive once foreground
      /// threads end.
      /// </summary>
      public static Thread Create(ThreadStart work, string name, bool isBackground = true) {
         return new Thread(work) {
            IsBackground = isBackground,
            Name = name,
            CurrentUICulture = CurrentCulture
         };
      }

      public static Thread Create(ParameterizedThreadStart work, string name, bool isBackground = true) {
         return new Thread(work) {
            IsBackground = isBackground,
            Name = name,
            CurrentUICulture = CurrentCulture
         };
      }
   }
}
