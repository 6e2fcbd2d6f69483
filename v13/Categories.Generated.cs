namespace dravoBex.SDK.WindowsClient.v13 {
  
[Cosmolink.Scripting.SDKCore.SDKClass(className: null, alias: null, type: Cosmolink.Scripting.SDKCore.Enums.SDKInitializationType.FromExisting, availability: Cosmolink.Scripting.SDKCore.Enums.SDKAvailability.All, enumerable: true, rental: true, info: null, longRunning: false, isExpandoObject: false)]
public class Categories:
  dravoBex.SDK.WindowsClient.Shared.Internal.COM.COMInstanceObject
  , System.Collections.Generic.IEnumerable<Category> {

  [Cosmolink.Scripting.SDKCore.SDKIgnore]
  public Categories(object instance): base(instance, true) {
  }


  /// <summary>
  /// Gives the number if items in collection
  /// </summary>
  public long Count {
    get {
      return InvokePropertyGet<long>("Count");
    }
  }

  #region Methodes
  /// <summary>
  /// Adds a new category to the collection
  /// </summary>
  public bool Add(string name) {
    return InvokeFunction<bool>(new object[] { name }, "Add");
  }

  /// <summary>
  /// Returns one category specified by its index
  /// </summary>
  public Category Item(long index) {
    return InvokeFunctionGetInstance<Category>(new object[] { index }, "Item");
  }

  /// <summary>
  /// Returns one category specified by its name
  /// </summary>
  public Category ItemByName(string name) {
    return InvokeFunctionGetInstance<Category>(new object[] { name }, "ItemByName");
  }

  /// <summary>
  /// removes a category
  /// </summary>
  public bool Remove(long index) {
    return InvokeFunction<bool>(new object[] { index }, "Remove");
  }

  #endregion Methodes
  #region Union Interfaces
  public System.Collections.Generic.IEnumerator<Category> GetEnumerator() {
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
