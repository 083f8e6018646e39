using CplClient;

namespace Devices.CPLClientDotNet
{
  /// <summary>
  /// Callback the native client invokes for every value reported on a subscription.
  /// </summary>
  public delegate void ReceiveIssueHandler(int SubscriptionID, EventNameEventArgs e);
}
