/*
 * Stores a value of varying runtime type in one structured field of a persistent object, with one
 * slot per kind of value plus a kind tag, a null flag, the original type name and a display
 * string. SetValue classifies the value with GetDataType, fills the matching slot and writes the
 * whole struct through SetProperty. GetValue reads the tag and the relevant sub-fields back by
 * dotted path, then ConvertValue restores the original type from ObjectType where it can. ToString
 * produces the text kept in AsString.
 */
using System;
using DataObjects.NET;
using DataObjects.NET.Attributes;

namespace Alrato.Data.Entities
{
    [Serializable]
    public struct TypedData
    {
        /// <summary>
        /// Tag that tells SetValue, GetValue and ToString which slot holds the value.
        /// </summary>
        public TypedDataType CurrentDataType;
		/// <summary>
		/// Holds strings of up to 100 characters, and the file name for files; longer strings go to
		/// Text.
		/// </summary>
		[Nullable(true)]
		[Length(100)]
        public string String;
		public double Number;
		public DateTime DateTime;
		public bool Bool;
		[Nullable(true)]
		[AutoFixup(AutoFixupAction.None)]
		public DataObject DataObject;
		[Nullable(true)]
		[SqlType(SqlType.Image)]
		public object Object;
		/// <summary>
		/// Assembly-qualified name of the stored value's runtime type, used by GetValue to convert
		/// back; left null for null input.
		/// </summary>
		[Length(1000)]
		[Nullable]
		public string ObjectType;
		/// <summary>
		/// Set for null input and when a value cannot be converted to its slot; GetValue then
		/// returns null for Number, DateTime, Bool and Decimal.
		/// </summary>
		public bool IsNull;
		/// <summary>
		/// Read first by GetValue when referredPropertyValue is set; SetValue never fills it.
		/// </summary>
		[Nullable(true)]
		[AutoFixup(AutoFixupAction.None)]
		public DataObject ReferredValue;
		[Nullable(true)]
		[SqlType(SqlType.LongVarChar)]
		public string Text;
        public decimal Decimal;
		/// <summary>
		/// Display text recomputed by ToString on every SetValue.
		/// </summary>
		[Length(1000)]
		[Nullable(true)]
		public string AsString;

		public static void SetValue(DataObject dataObject, string fieldName, object value)
		{
			// A fresh struct starts with every slot at its default, so only the slot for this
			// value is filled.
			TypedData typedData=new TypedData();
			if (value!=null)
			{
				typedData.CurrentDataType=GetDataType(value.GetType());
				switch(typedData.CurrentDataType)
				{
					case TypedDataType.String:

						string stringValue=value.ToString();
						// Example: a 100-character string goes to String, a 101-character one to
						// Text with String left null; GetValue relies on that null to fall back to
						// Text.
						if (stringValue.Length<=100)
						{
							typedData.String=stringValue;
						}
						else
						{
							typedData.Text=stringValue;
						}
						break;

					case TypedDataType.Number:
                        try
                        {
                            typedData.Number = Convert.ToDouble(value);

                        }
                        catch
                        {
                            typedData.IsNull = true;
                        }
						break;

					case TypedDataType.DateTime:
						if ( value is DateTime )
						{
							typedData.DateTime=(DateTime)value;
						}
						else
						{
							typedData.IsNull=true;
						}
						break;

					case TypedDataType.Bool:
						if ( value is bool )
						{
							typedData.Bool=(bool)value;
						}
						else
						{
							typedData.IsNull=true;
						}
						break;

					case TypedDataType.DataObject:
						// An offline object is stored as the online object with its ID.
						typedData.DataObject=value as DataObject ?? dataObject.Session[((DataObjects.NET.Offline.DataObject)value).ID];
						break;

					// Any type GetDataType does not recognise lands here and is stored as-is in
					// the image column.
					case TypedDataType.Object:
						typedData.Object=value;
						break;
			
					case TypedDataType.File:
						// FileStruct content goes to Object and its name to String; any other
						// value leaves both null.
						typedData.Object = value is FileStruct ? ((FileStruct)value).Content : null;
						typedData.String = value is FileStruct ? ((FileStruct)value).FileName : null;
						break;

					case TypedDataType.Decimal:
						try
						{
							typedData.Decimal=Convert.ToDecimal(value);
						}
						catch
						{
							typedData.IsNull=true;
						}
						break;
				}
				// Recorded for every non-null value, even when conversion failed and IsNull was
				// set.
				typedData.ObjectType=value.GetType().AssemblyQualifiedName;
			}
			else
			{
				typedData.IsNull=true;
			}

			// Computed after the slots are filled because ToString reads them.
			typedData.AsString = typedData.ToString();
            dataObject.SetProperty(fieldName,typedData);
		}

		public static object GetValue(DataObject obj, string fieldName, bool referredPropertyValue)
		{
			// When requested, a non-null ReferredValue takes precedence over the typed slots.
			if (referredPropertyValue)
			{
				object vraw = obj.GetProperty(fieldName+".ReferredValue");
				if ( vraw != null )
				{
					return vraw;
				}
			}

            TypedDataType cdt=(TypedDataType)obj.GetProperty(fieldName+".CurrentDataType");
            object returnValue;
            switch(cdt)
            {
                case TypedDataType.String:
					string str=(string)obj.GetProperty(fieldName+".String");
					// A null String means the value was long enough to be stored in Text.
					returnValue=str ?? obj.GetProperty(fieldName+".Text");
                    break;

                case TypedDataType.Number:
                    returnValue=!(bool)obj.GetProperty(fieldName+".IsNull") ? obj.GetProperty(fieldName+".Number"): null;
                    break;
                
                case TypedDataType.DateTime:
                    returnValue=!(bool)obj.GetProperty(fieldName+".IsNull") ? obj.GetProperty(fieldName+".DateTime"): null;
                    break;
                
                case TypedDataType.Bool:
                    returnValue=!(bool)obj.GetProperty(fieldName+".IsNull") ? obj.GetProperty(fieldName+".Bool"): null;
                    break;
                
                case TypedDataType.DataObject:
                    returnValue=obj.GetProperty(fieldName+".DataObject");
                    break;
                
                case TypedDataType.Object:
                    returnValue=obj.GetProperty(fieldName+".Object");
                    break;

                case TypedDataType.File:
                    // Rebuilds a FileStruct from the name in String and the bytes in Object; an
                    // Object that is not a byte array gives null content.
                    returnValue =  new FileStruct((string) obj.GetProperty(fieldName+".String"), 
												  obj.GetProperty(fieldName+".Object") as byte[]);
                    break;

                case TypedDataType.Decimal:
                    returnValue=!(bool)obj.GetProperty(fieldName+".IsNull") ? obj.GetProperty(fieldName+".Decimal"): null;
                    break;

                default:
                    returnValue=null;
                    break;
            }

            // Restores the original type. Example: an int 42 stored as Number comes back as the
            // double 42.0 and is converted to the int 42, and an enum stored as its number is
            // turned back into the enum member.
            string t=(string)obj.GetProperty(fieldName+".ObjectType");
            if (t!=null)
            {
                Type type=Type.GetType(t);
                // An unresolvable type name leaves the value as stored.
                if (type!=null)
                {
                    returnValue=ConvertValue(returnValue,type);
                }
            }

			return returnValue;
		}

		public static TypedDataType GetDataType(DataObjects.NET.ObjectModel.Field f)
        {
            return GetDataType(f.SourceType);
        }

		public static TypedDataType GetDataType(Type type)
		{
            // Types matched by none of the checks below, such as char, uint or ulong, fall through
            // to Object.
            if (type==typeof(string) || type.IsSubclassOf(typeof(string)))
            {
				return TypedDataType.String;
            }
            if ( type == typeof(DateTime) )
			{
				return TypedDataType.DateTime;
			}
			// Online and offline DataObjects both map to DataObject; SetValue resolves offline
			// ones through the session by ID.
			if ( type == typeof(DataObject) || type.IsSubclassOf(typeof(DataObject))
				|| type == typeof(DataObjects.NET.Offline.DataObject) || type.IsSubclassOf(typeof(DataObjects.NET.Offline.DataObject)))
			{
				return TypedDataType.DataObject;
			}
			if ( type == typeof(bool) )
			{
				return TypedDataType.Bool;
			}
			if ( type == typeof(decimal) )
			{
				return TypedDataType.Decimal;
			}
			// Enums are stored as numbers alongside the listed numeric primitives.
			if (type.IsEnum
				||
				type==typeof(double)
				|| type==typeof(float)
				|| type==typeof(int)
				|| type==typeof(long)
				|| type==typeof(byte)
				|| type==typeof(Int16))
			{
				return TypedDataType.Number;
			}

            return TypedDataType.Object;
		}

		public static object ConvertValue(object value, Type type)
		{
			// No conversion happens when the value is null, already of the type or a subclass of
			// it, or when the type is null.
			if (value!=null && value.GetType()!=type && type != null && !value.GetType().IsSubclassOf(type))
			{
				try
				{
					if (type.IsEnum)
					{
						// Strings that do not parse as a number are matched case-insensitively as
						// enum member names; numbers and numeric strings go through the underlying
						// integral type. Example: "red" is parsed by name, while "2" becomes
						// member 2.
						if (value is string && !(Double.TryParse((string)value, out _)))
						{
							return Enum.Parse(type,(string)value,true);
						}
						else
						{
							return Enum.ToObject(type, Convert.ChangeType(value, Enum.GetUnderlyingType(type)));
						}
					}
					else
					{
						// Types implementing IConvertible are converted with Convert.ChangeType;
						// other types fall through and the value is returned unchanged.
						if (type.GetInterface(typeof(IConvertible).FullName) != null)
						{
							return Convert.ChangeType(value, type);
						}
						else
						{
							if ( type == typeof(string) )
							{
								return value.ToString();
							}
						}
					}
				}
				catch
				{
					// Any conversion failure returns the value unchanged instead of throwing.
					return value;
				}
			}
			return value;
		}

		public override string ToString()
		{
			// IsNull takes precedence over the tag, so null input and failed conversions both
			// display as "(null)".
			if ( this.IsNull )
			{
				return "(null)";
			}
			switch(CurrentDataType)
			{
				case TypedDataType.String:
					return String;

				case TypedDataType.Number:
					return Number.ToString();
				
				case TypedDataType.DateTime:
					return DateTime.ToString();
				
				case TypedDataType.Bool:
					return Bool.ToString();

				case TypedDataType.DataObject:
					return DataObject == null ? "(null)" : DataObject.ToString();

				case TypedDataType.Object:
					return Object.ToString();

				case TypedDataType.File:
					// For files the displayed text is the file name.
					return String;

				case TypedDataType.Decimal:
					return Decimal.ToString();

				default:
					return "(null)";
			}
		}
    }
}
