namespace dravoBex.SDK.WindowsClient.v13 {
  
/// <summary>
/// One category of a time manager item.
/// </summary>
[Cosmolink.Scripting.SDKCore.SDKClass(className: null, alias: null, type: Cosmolink.Scripting.SDKCore.Enums.SDKInitializationType.FromExisting, availability: Cosmolink.Scripting.SDKCore.Enums.SDKAvailability.All, enumerable: true, rental: true, info: null, longRunning: false, isExpandoObject: false)]
public class Category:
  dravoBex.SDK.WindowsClient.Shared.Internal.COM.COMInstanceObject {

  [Cosmolink.Scripting.SDKCore.SDKIgnore]
  public Category(object instance): base(instance, true) {
  }


  /// <summary>
  /// name of the category
  /// </summary>
  public string Name {
    get {
      return InvokePropertyGet<string>("Name");
    }
  }
}
}
