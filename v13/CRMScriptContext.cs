using System;
using dravoBex.SDK.WindowsClient.Shared.Internal.COM;
using Cosmolink.Scripting.SDKCore;
using Cosmolink.Scripting.SDKCore.Enums;
using Cosmolink.Scripting.SDKCore.Extensions;

// Disable warnings about XML comments which are obsolete or not available in the SDK documentation"
#pragma warning disable SDK0005 // 1591, 1573, 1572
// disable empty XML Comments
#pragma warning disable SDK0011 // 1591
// disable type is CLSCompliant, rule only applies to multi language code
#pragma warning disable CA1014


namespace dravoBex.SDK.WindowsClient.v13
{
	[SDKClass("ScriptContext", SDKInitializationType.UnderlyingInstanceOnly)]
	public class CRMScriptContext : Shared.Internal.COM.COMInstanceObject
	{
		[SDKIgnore]
		public CRMScriptContext(object instance) : base(instance, true)
		{
		}


		/// <param name="defaultValue">
		/// <para>Wird als optionales Argument verwendet. Sie repräsentiert den Standardwert, der zurückgegeben wird, wenn das Skript die entsprechende Eigenschaft nicht verarbeitet.</para>
		/// </param>
		public object GetProperty(string key, object defaultValue = default)
		{
			return InvokeFunction<object>([key, defaultValue.ToCSharpCompatibleObject()], "GetProperty").ToJsCompatibleObject();
		}

		/// <param name="defaultValue">
		/// <para>Wird als optionales Argument verwendet. Sie repräsentiert den Standardwert, der zurückgegeben wird, wenn das Skript die entsprechende Eigenschaft nicht verarbeitet.</para>
		/// </param>
		public object GetProperty(long index, object defaultValue = default)
		{
			return InvokeFunction<object>([index, defaultValue.ToCSharpCompatibleObject()], "GetProperty").ToJsCompatibleObject();
		}

		public void ClearProperties()
		{
			InvokeActionNoParam("ClearProperties");
		}

		public long PropertyCount
		{
			get { return InvokePropertyGet<long>("PropertyCount"); }
		}

		public string GetPropertyKey(long index)
		{
			return InvokeFunction<string>([index], "GetPropertyKey");
		}

		public bool RemoveProperty(string key)
		{
			return InvokeFunction<bool>([key], "RemoveProperty");
		}

		public bool RemoveProperty(long index)
		{
			return InvokeFunction<bool>([index], "RemoveProperty");
		}

		public void SetProperty(string key, object value)
		{
			InvokeAction([key, value.ToCSharpCompatibleObject()], "SetProperty");
		}

		public bool ExecuteScriptByCode(string code)
		{
			return InvokeFunction<bool>([code], "ExecuteScriptByCode");
		}

		public bool ExecuteScriptByFileName(string scriptFilePath)
		{
			return InvokeFunction<bool>([scriptFilePath], "ExecuteScriptByFileName");
		}
	}
}
