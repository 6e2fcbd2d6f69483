/*
 * Wraps an existing COM object that holds one key/value entry and reads Key, Value and Type from
 * it by name on every access, keeping no state of its own.
 */
namespace dravoBex.SDK.WindowsClient.v13 {
  
[Cosmolink.Scripting.SDKCore.SDKClass(className: null, alias: null, type: Cosmolink.Scripting.SDKCore.Enums.SDKInitializationType.FromExisting, availability: Cosmolink.Scripting.SDKCore.Enums.SDKAvailability.All, enumerable: true, rental: true, info: null, longRunning: false, isExpandoObject: false)]
public class CompanyInfoUserDefinedItem:
  dravoBex.SDK.WindowsClient.Shared.Internal.COM.COMInstanceObject {

  [Cosmolink.Scripting.SDKCore.SDKIgnore]
  public CompanyInfoUserDefinedItem(object instance): base(instance, true) {
  }


  /// <summary>
  /// key of the property
  /// </summary>
  public string Key {
    get {
      return InvokePropertyGet<string>("Key");
    }
  }
  /// <summary>
  /// value of the property
  /// </summary>
  public string Value {
    get {
      return InvokePropertyGet<string>("Value");
    }
  }
  public long Type {
    get {
      // Unlike Key and Value, Type comes back as a long, and this class does not map its values to
      // any meaning.
      return InvokePropertyGet<long>("Type");
    }
  }

  #region Methodes


  #endregion Methodes
  #region Union Interfaces

  #endregion Union Interfaces
}
}
