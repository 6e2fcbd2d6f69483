/*
 * Wraps a COM collection object: Count, CurrentItem and the four Move methods each forward one
 * call to the wrapped instance. The enumerator drives those same calls, so enumeration and manual
 * navigation share one cursor on the underlying collection.
 */
#nullable enable

using System.Collections;
using System.Collections.Generic;
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;

using dravoBex.SDK.WindowsClient.Shared.Internal.COM;

namespace dravoBex.SDK.WindowsClient.v13
{
    /// <summary>Represents SDK object class <see cref="DataCollection"/>.</summary>
    [SDKClass(null, null, SDKInitializationType.Forbidden, SDKAvailability.ScriptObject, true, true)]
    public class DataCollection : COMInstanceObject, IEnumerable<DataItem>
    {
        #region constructors

        [SDKIgnore]
        public DataCollection(object instance) : base(instance, true) { }

        #endregion

        #region Properties

        /// <summary>Description for Count<para></para> </summary>
        public long Count => InvokePropertyGet<long>();

        /// <summary>Description for CurrentItem<para></para> </summary>
        public DataItem CurrentItem => InvokeFunctionNoParamGetInstance<DataItem>();

        #endregion

        #region Methods

        /// <summary>Description for MoveFirst</summary>
        /// <returns>MoveFirst description</returns>
        public bool MoveFirst() => InvokeFunctionNoParam<bool>();

        /// <summary>Description for MoveLast</summary>
        /// <returns>MoveLast description</returns>
        public bool MoveLast() => InvokeFunctionNoParam<bool>();

        /// <summary>Description for MoveNext</summary>
        /// <returns>MoveNext description</returns>
        public bool MoveNext() => InvokeFunctionNoParam<bool>();

        /// <summary>Description for MovePrevious</summary>
        /// <returns>MovePrevious description</returns>
        public bool MovePrevious() => InvokeFunctionNoParam<bool>();

        #endregion

        #region enumeration

        [SDKIgnore]
        public new IEnumerator<DataItem> GetEnumerator()
        {
            // When MoveFirst reports false, the collection is treated as empty and nothing is
            // yielded.
            if (!MoveFirst()) yield break;
            // CurrentItem is read again after every successful move; with three records this
            // yields the first, second and third, then stops when MoveNext returns false.
            do { yield return CurrentItem; } while (MoveNext());
            // Rewinds to the first record, but only after a full pass; breaking out early disposes
            // the iterator before this line, leaving the cursor where it stopped.
            MoveFirst();
        }

        [SDKIgnore]
        System.Collections.IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        #endregion
    }
}
