namespace dravoBex.SDK.WindowsClient.v13 {
  
/// <summary>
/// Represents a list of call items.
/// </summary>
[Cosmolink.Scripting.SDKCore.SDKClass(className: null, alias: null, type: Cosmolink.Scripting.SDKCore.Enums.SDKInitializationType.FromExisting, availability: Cosmolink.Scripting.SDKCore.Enums.SDKAvailability.All, enumerable: true, rental: true, info: null, longRunning: false, isExpandoObject: false)]
public class CallList:
  dravoBex.SDK.WindowsClient.Shared.Internal.COM.COMInstanceObject
  , System.Collections.Generic.IEnumerable<CallItem> {

  [Cosmolink.Scripting.SDKCore.SDKIgnore]
  public CallList(object instance): base(instance, true) {
  }


  /// <summary>
  /// Number of elements in the collection.
  /// </summary>
  public long Count {
    get {
      return InvokePropertyGet<long>("Count");
    }
  }

  #region Methodes
  /// <summary>
  /// Returns the item at a relative position in the collection.
  /// </summary>
  public CallItem Item(long index) {
    return InvokeFunctionGetInstance<CallItem>(new object[] { index }, "Item");
  }

  #endregion Methodes
  #region Union Interfaces
  public System.Collections.Generic.IEnumerator<CallItem> GetEnumerator() {
    long position = 1;
    long count = Count;

    while (position <= count) {
      yield return Item(position);
      position = position + 1;
    }
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  #endregion Union Interfaces
}
}
