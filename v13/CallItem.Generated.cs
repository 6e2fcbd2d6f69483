namespace dravoBex.SDK.WindowsClient.v13 {
  
/// <summary>
/// Represents one call (or text message) in the phone manager's call list.
/// </summary>
[Cosmolink.Scripting.SDKCore.SDKClass(className: null, alias: null, type: Cosmolink.Scripting.SDKCore.Enums.SDKInitializationType.FromExisting, availability: Cosmolink.Scripting.SDKCore.Enums.SDKAvailability.All, enumerable: true, rental: true, info: null, longRunning: false, isExpandoObject: false)]
public class CallItem:
  dravoBex.SDK.WindowsClient.Shared.Internal.COM.COMInstanceObject {

  [Cosmolink.Scripting.SDKCore.SDKIgnore]
  public CallItem(object instance): base(instance, true) {
  }


  /// <summary>
  /// the phone number called
  /// </summary>
  public string Number {
    get {
      return InvokePropertyGet<string>("Number");
    }
  }
  /// <summary>
  /// the text sent, empty for a call
  /// </summary>
  public string Text {
    get {
      return InvokePropertyGet<string>("Text");
    }
  }
  /// <summary>
  /// 0 = call, 1 = text message
  /// </summary>
  public long Type {
    get {
      return InvokePropertyGet<long>("Type");
    }
  }
}
}
