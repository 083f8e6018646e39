/*
 * Delegate types matching the native callbacks; the server, client and connector classes bind
 * their private handlers to these and keep the instances in fields so the native side can call
 * back.
 */
using Devices.UcppDotNet;
namespace Devices.UcppDotNet
{
	internal class Helper
	{
	}

	internal delegate void ReceiveSubscribeHandler(string id);

	internal delegate void ReceiveUnsubscribeHandler(string id);

	internal delegate void ReceiveConnStatusHandler(EConnStatus status);

	/// <summary>
	/// The connector wraps each pointer it receives in a new UCPPConnectionDotNet.
	/// </summary>
	internal unsafe delegate void ReceiveConnectionHandler(UCPPConnection* connection);

	internal unsafe delegate void ReceiveTriggerHandler(string id, ParameterValue* e);

	internal unsafe delegate void ReceiveStateHandler(string id, ParameterValue* e);

	internal unsafe delegate void ReceiveCallHandler(string id, ParameterList* e);
}
