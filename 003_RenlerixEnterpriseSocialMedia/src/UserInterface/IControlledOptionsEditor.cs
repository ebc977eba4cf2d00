/*
 * An options editor that must be handed the ApplicationController through InjectController.
 */
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface {
  public interface IControlledOptionsEditor : IOptionsEditor {
    void InjectController(ApplicationController controller);
  }
}
