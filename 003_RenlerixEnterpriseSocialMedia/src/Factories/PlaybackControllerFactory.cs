/*
 * Picks the playback controller implementation that matches an automation device's concrete type.
 * All three controllers receive the same application controller, tab controller and view.
 */
namespace Renlerix.Enterprise.SocialMedia.Factories {

   using Renlerix.Enterprise.Automation.ChannelBox.Devices;
   using Renlerix.Enterprise.Automation.Devices;
   using Renlerix.Enterprise.Automation.Lyric.Devices;
   using Renlerix.Enterprise.SocialMedia.Playback;
   using Renlerix.Enterprise.SocialMedia.Playback.ChannelBox;
   using Renlerix.Enterprise.SocialMedia.Playback.QuaveZa;
   using Renlerix.Enterprise.SocialMedia.Playback.Lyric;
   using Renlerix.Enterprise.SocialMedia.UserInterface;
   using Renlerix.Enterprise.SocialMedia.Workers;

   public static class PlaybackControllerFactory {
      /// <summary>
      /// Type checks run in order and the first match wins. A device of any other type, or a null
      /// device, yields null, so callers must handle a missing controller.
      /// </summary>
      public static PlaybackController Create(Device device, ApplicationController applicationController, UserTabPageController controller, UserTabPage view) {
         if (device is ChannelBoxDevice)
            return new ChannelBoxPlaybackController(applicationController, controller, view);
         if (device is LyricDevice)
            return new LyricPlaybackController(applicationController, controller, view);
         if (device is QuaveZaDevice)
            return new QuaveZaPlaybackController(applicationController, controller, view);
         return null;
      }
   }
}
