using System;
using System.Data;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Alrato.Data.Exceptions
{
	/// <summary>
	/// Thrown when a string value does not match a regular expression.
	/// </summary>
	[Serializable]
	public class RegExpNotMatchedException : InformationalException
	{
		#region Private fields

		/// <summary>
		/// Both fields are carried through serialization under the keys "RegExp" and "Value".
		/// </summary>
		string regExp;

		string val;
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public RegExpNotMatchedException()
		{
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message"></param>
		public RegExpNotMatchedException(string message) : base(message)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message"></param>
		public RegExpNotMatchedException(string message, string regExp, string value) : base(message)
		{
			RegExp = regExp;
			Value = value;
		}

		/// <summary>
		/// Serialization constructor
		/// </summary>
		public RegExpNotMatchedException (SerializationInfo info, StreamingContext context) : base(info, context) 
		{
			// These keys must match the ones GetObjectData writes, or deserialization fails.
			RegExp = info.GetString ("RegExp");
			Value = info.GetString ("Value");
		}

		#region Public properties

		public string RegExp
		{
			get { return regExp; }
			set { regExp = value; }
		}
		
		public string Value
		{
			get { return val;}
			set { val = value; }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Serializes the exception.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue ("RegExp", RegExp);
			info.AddValue ("Value", Value);
			// The base data is added after these two entries; both sides must use the same key
			// names.
			base.GetObjectData(info, context);
		}

		#endregion
	}
}
