using System;
using System.Resources;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Gives an entity class or property its caption: the string stored under ResourceKey in the
	/// strongly typed resource class ResourceType (for example Entities.Strings).
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public sealed class FaktusAttribute : Attribute
	{
		public FaktusAttribute(Type resourceType, string resourceKey)
		{
			if (resourceType == null)
				throw new ArgumentNullException("resourceType");
			if (resourceKey == null)
				throw new ArgumentNullException("resourceKey");
			ResourceType = resourceType;
			ResourceKey = resourceKey;
		}

		public Type ResourceType { get; private set; }

		public string ResourceKey { get; private set; }

		/// <summary>
		/// The caption in the current UI culture, read through the resource class's
		/// ResourceManager; the key itself when the resource has no such entry.
		/// </summary>
		public string Caption
		{
			get
			{
				var property = ResourceType.GetProperty("ResourceManager",
					System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
				var manager = property != null ? property.GetValue(null, null) as ResourceManager : null;
				string caption = manager != null ? manager.GetString(ResourceKey) : null;
				return caption ?? ResourceKey;
			}
		}
	}
}
