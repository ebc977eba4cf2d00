/*
 * Disposable dialog contract that prompts for data source stream details, given the accounts to
 * choose from.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication {
  public interface IAuthDialog: IDisposable {
    DataSourceStreamInfo PromptForInfo(IEnumerable<Account> accounts);
  }
}
