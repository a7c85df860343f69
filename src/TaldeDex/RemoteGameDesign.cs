using System;
using System.Reflection;
using UnityEngine;

namespace TaldeDex
{
	public class RemoteGameDesign
	{
		/// <summary>
		/// Processes fields with [GameDesignParam(...)] attribute.
		/// The target class should be declared as partial class in a generated file.
		/// Expected to be used by the preprocessor only.
		/// </summary>
		public static void ProcessStaticParams (Type target)
		{
			// Static fields, public and non-public, are scanned; every GameDesignParam attribute
			// on a field registers it, so duplicates register more than once.
			foreach (FieldInfo fi in target.GetFields ( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)) {
				foreach (var attr in fi.GetCustomAttributes (true)) {
					GameDesignParamAttribute gamedesignAttr = attr as GameDesignParamAttribute;
					if (gamedesignAttr != null) {
						Internal.RemoteGameDesignParamsHolder.RegisterStaticParam(target, fi, gamedesignAttr);
					}
				}
			}
		}

		/// <summary>
		/// Processes fields with [GameDesignParam(...)] attributes.
		/// The target class should be declared as partial class in a generated file.
		/// Expected to be used by the preprocessor only.
		/// </summary>
		public static void ProcessInstanceParams (MonoBehaviour target)
		{
			// Once a type has been scanned, a quick update skips the reflection walk below.
			if (Internal.RemoteGameDesignParamsHolder.TryQuickUpdate(target)) 
				return;

			// Only instance fields of the runtime type are scanned; GetFields returns private
			// fields of base classes only when declared there.
			FieldInfo[] fields = target.GetType().GetFields ( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance );
			for (int iFd = 0; iFd < fields.Length; iFd++) {
				object[] attrs = fields [iFd].GetCustomAttributes (true);
				for (int iAttr = 0; iAttr < attrs.Length; iAttr++) {
					GameDesignParamAttribute gamedesignAttr = attrs [iAttr] as GameDesignParamAttribute;
					if (gamedesignAttr != null) {
						Internal.RemoteGameDesignParamsHolder.RegisterInstanceParam (target, fields [iFd], gamedesignAttr);
					}
				}
			}
		}
	}
}
