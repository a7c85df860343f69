/*
 * Turns JSON message strings into typed objects. The PlatformMessage constructor keeps the raw
 * JSON and fills the runtime subclass's public fields by reflection, matching JSON keys to field
 * names exactly. The subclasses only declare fields and pass the string to the base constructor.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MiniJSON;
using UnityEngine;

namespace TaldeDex.Internal {
	public class MessageProductActivation : PlatformMessage
	{
		public string sku;
		/// <summary>
		/// Field initializers run before the base constructor, so a parsed value overwrites this
		/// default. It stays false only when the key is absent.
		/// </summary>
		public bool active = false;
		public bool restoring = false;
		
		// http://developer.apple.com/library/ios/DOCUMENTATION/RevenueDistribution/Conceptual/FreeStoreRevenueService/ServerOverview.html#//apple_ref/doc/uid/TP40010792-CH6-SW1
		public string orderId;
		public string storeName;
		public string cartType;
		public string receipt;
		public string signature;

		public MessageProductActivation(string jsonString): base(jsonString) {}		
	}

	public class MessageGameStateLoad : PlatformMessage
	{
		public long playtime;
		public string data;

		public MessageGameStateLoad(string jsonString): base(jsonString) {}		
	}

	public class PlatformMessage
	{
		private string originalJson;

		public PlatformMessage(string jsonString) {
			originalJson = jsonString;
			parseData(jsonString);
		}
		
		public void parseData(string jsonString)
		{
			Dictionary<string,object> dict = Json.Deserialize(jsonString) as Dictionary<string,object>;
			// GetType gives the runtime subclass, so its public fields are found along with
			// inherited public ones. The private originalJson is not among them.
			FieldInfo[] members = this.GetType().GetFields();
			
			object value;
			
			foreach (FieldInfo member in members)
			{
				// JSON keys with no matching field are ignored. Fields with no matching key keep
				// their current values.
				if (dict.TryGetValue(member.Name, out value))
				{
					if (member.FieldType == typeof(int)) {
						// Convert.ChangeType converts the deserialized value to the field's type.
						// For example, a JSON 3 becomes the int 3 for an int field.
						member.SetValue(this, Convert.ChangeType(value, typeof(int)));
					}
					else if (member.FieldType == typeof(long)) {
						member.SetValue(this, Convert.ChangeType(value, typeof(long)));
					}
					else if (member.FieldType == typeof(float)) {
						member.SetValue(this, Convert.ChangeType(value, typeof(float)));
					}
					else if (member.FieldType == typeof(double)) {
						member.SetValue(this, Convert.ChangeType(value, typeof(double)));
					}
					else if (member.FieldType == typeof(string)) {
						member.SetValue(this, Convert.ChangeType(value, typeof(string)));
					}
					else if (member.FieldType == typeof(bool)) {
						member.SetValue(this, Convert.ChangeType(value, typeof(bool)));
					}
					else {
						// Fields of any other type are logged by name and left unchanged.
						Log.e("Unsupported type for PlatformMessage! {0}", member.Name);
					}
				}
			}			
		}

		public override string ToString()
		{
			// Shows the concrete message type followed by the unparsed JSON it was built from.
			return this.GetType().FullName + " " + originalJson;
		}
	}
}
