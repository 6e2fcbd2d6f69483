/*
 * Exposes the read-only text fields of an address held by an existing COM object, which is handed
 * to the constructor and passed on to COMInstanceObject. Each getter calls InvokePropertyGet with
 * a name equal to its own, so every read goes back to the wrapped object. Nothing is cached here
 * and no setters are offered.
 */
namespace dravoBex.SDK.WindowsClient.v13 {
  
/// <summary>
/// Represents one address and all of its physical addresses.
/// </summary>
[Cosmolink.Scripting.SDKCore.SDKClass(className: null, alias: null, type: Cosmolink.Scripting.SDKCore.Enums.SDKInitializationType.FromExisting, availability: Cosmolink.Scripting.SDKCore.Enums.SDKAvailability.All, enumerable: true, rental: true, info: null, longRunning: false, isExpandoObject: false)]
public class AddressInfo:
  dravoBex.SDK.WindowsClient.Shared.Internal.COM.COMInstanceObject {

  [Cosmolink.Scripting.SDKCore.SDKIgnore]
  public AddressInfo(object instance): base(instance, true) {
  }


  public string FldAdministrativeDistrict {
    get {
      // Renaming the C# property does not change the name passed here, because only the string
      // literal picks which member of the wrapped object is read.
      return InvokePropertyGet<string>("FldAdministrativeDistrict");
    }
  }
  public string FldCity {
    get {
      return InvokePropertyGet<string>("FldCity");
    }
  }
  public string FldCountry {
    get {
      return InvokePropertyGet<string>("FldCountry");
    }
  }
  public string FldCounty {
    get {
      return InvokePropertyGet<string>("FldCounty");
    }
  }
  public string FldFederalState {
    get {
      return InvokePropertyGet<string>("FldFederalState");
    }
  }
  public string FldHousenumber {
    get {
      return InvokePropertyGet<string>("FldHousenumber");
    }
  }
  public string FldStreet {
    get {
      return InvokePropertyGet<string>("FldStreet");
    }
  }
  public string FldZip {
    get {
      return InvokePropertyGet<string>("FldZip");
    }
  }
  /// <summary>
  /// Internal ID of the address
  /// </summary>
  public string ID {
    get {
      // The ID comes back as a string rather than a number, so callers compare IDs as text.
      return InvokePropertyGet<string>("ID");
    }
  }
  /// <summary>
  /// Name of the address
  /// </summary>
  public string Name {
    get {
      return InvokePropertyGet<string>("Name");
    }
  }

  #region Methodes


  #endregion Methodes
  #region Union Interfaces

  #endregion Union Interfaces
}
}
