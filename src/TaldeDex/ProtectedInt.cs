/*
 * Keeps an int in memory as a byte-swapped value XORed with a random key that changes on every
 * write, so the raw fields never hold the plain number, and Get reverses both steps. Binary and
 * XML serialization store only the plain value and re-key it on load. Operators convert to and
 * from int.
 */
using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace TaldeDex
{
	/// <summary>
	/// Memcache protected integer
	/// </summary>
	[Serializable()]
	public class ProtectedInt : ISerializable, IXmlSerializable
	{
		const int SAFE_MASK = unchecked((int)0x32323232);
		
		public int key;
		public int value;
		
		public ProtectedInt()
		{
			Set (0);
		}
		
		public ProtectedInt (int v)
		{
			Set (v);
		}
		
		public ProtectedInt (SerializationInfo info, StreamingContext context)
		{
			Set ((int)info.GetValue ("v", typeof(int)));
		}

		static System.Random random = new System.Random();
		public void Set (int v)
		{
			// The OR with the mask forces fixed bits on in every key, so the key is never zero.
			key = random.Next() | SAFE_MASK;
			// Swaps byte 0 with byte 2 and keeps bytes 1 and 3, so 0x00010203 becomes 0x00030201
			// before the XOR.
			value = (int)((v           & 0xff) << 16 | (v           & 0xff0000) >> 16 | (v              & unchecked((int)0xff00ff00))) ^ key;
		}

		public int Get ()
		{
			// XORs with the same key first, then applies the same swap, which undoes itself.
			return (int)(((value ^ key) & 0xff) << 16 | ((value ^ key) & 0xff0000) >> 16 | ((value ^ key) & unchecked((int)0xff00ff00)));
		}
		
		public override string ToString ()
		{
			return "[ProtectedInt key=" + key + ", value=" + value + ", real_value=" + Get () + "]";
		}
		
		#region ISerializable implementation
		
		public void GetObjectData (SerializationInfo info, StreamingContext context)
		{
			info.AddValue ("v", Get (), typeof(int));
		}
		
		#endregion
		
		#region IXmlSerializable implementation
		
		public XmlSchema GetSchema ()
		{
			return null;
		}

		public void ReadXml (XmlReader reader)
		{
			Set (reader.ReadElementContentAsInt ());
		}

		public void WriteXml (XmlWriter writer)
		{
			writer.WriteValue (Get ());
		}
		
		#endregion
		
		public static implicit operator ProtectedInt (int v)
		{
			return new ProtectedInt (v);
		}
		
		public static implicit operator int (ProtectedInt v)
		{
			return v.Get ();	
		}

		/// <summary>
		/// Returns a new instance with a fresh key rather than changing v.
		/// </summary>
		public static ProtectedInt operator -- (ProtectedInt v)
		{
			return new ProtectedInt (v.Get () - 1);
		}
		
		public static ProtectedInt operator ++ (ProtectedInt v)
		{
			return new ProtectedInt (v.Get () + 1);
		}
	}
}
