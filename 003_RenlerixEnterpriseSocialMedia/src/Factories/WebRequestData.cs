/*
 * Adapts the application's global internet options to IWebRequestData, supplying proxy settings to
 * request-building code. Each property reads through the controller on every access, so changes to
 * the global options show up without rebuilding this object.
 */
namespace Renlerix.Enterprise.SocialMedia.Factories {

   using Renlerix.Enterprise.SocialMedia.Common.Factories;
   using Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions;
   using Renlerix.Enterprise.SocialMedia.Workers;

   public class WebRequestData : IWebRequestData {
      
      private readonly ApplicationController _controller;

      public WebRequestData(ApplicationController controller) {
         _controller = controller;
      }

      /// <summary>
      /// Resolved afresh on each call through MainController.GlobalOptions rather than cached. A
      /// replaced options object is therefore picked up immediately.
      /// </summary>
      private InternetOptions Options {
         get { return _controller.MainController.GlobalOptions.Internet; }
      }

      public bool HasProxyCredentials {
         get { return Options.HasProxyCredentials; }
      }

      public string ProxyUsername {
         get { return Options.ProxyUsername; }
      }

      /// <summary>
      /// Passes on the already-decrypted password from the options. No decryption happens here.
      /// </summary>
      public string DecryptedProxyPassword {
         get { return Options.DecryptedProxyPassword; }
      }

      public string ProxyAddress {
         get { return Options.ProxyAddress; }
      }

      public int ProxyPort {
         get { return Options.ProxyPort; }
      }

      public ProxyType ProxyType {
         get { return Options.ProxyType; }
      }
   }
}
