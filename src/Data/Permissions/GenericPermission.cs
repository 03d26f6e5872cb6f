using System;
using DataObjects.NET.Security;
using Alrato.Data.Entities;
using DataObjects.NET;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DataObjects.NET.Security.Permissions;
using Alrato.Data.Services;

namespace Alrato.Data.Permissions
{
	/// <summary>
	/// Base class to create generic ammount of permissions in
	/// declarative way, to avoid dynamic, user-defined type
	/// permission hassle.
	/// </summary>
	[Serializable]
	public abstract class GenericPermission : Permission
	{
		/// <summary>
		/// Returns instance of a "generic" permission specified by permission type
		/// parameter and object type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public static GenericPermission GetPermission(Type permission, 
			Type objectType)
		{
			// The cache is keyed first by the open generic permission type and then by the object
			// type. Each pair gets exactly one instance, which later calls then reuse. The
			// dictionary is static, and this method is synchronized to guard access to it.
			if (!cache.ContainsKey(permission))
				cache.Add(permission, new Dictionary<Type, GenericPermission>());

			Dictionary<Type, GenericPermission> hash = cache[permission];
			// The instance is built by closing the open generic over objectType. For example,
			// GenericReadPermission<> and Invoice give GenericReadPermission<Invoice>.
			if (!hash.ContainsKey(objectType))
				hash.Add(objectType, 
					(GenericPermission)Activator.CreateInstance(
						permission.MakeGenericType(objectType)));

			return cache[permission][objectType];
		}


		/// <summary>
		/// Return generic permission for super-ordinate permission that represents ITypeBasedSecurity.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IPermission ReplaceWithGenericPermissions(IPermission permission, ITypeBasedSecurity obj)
		{
			// For a permission set, each member is replaced one at a time. The members are copied
			// into a list first, because Subtract and Union change the set during the loop, which
			// would break a live enumeration over it.
			IPermissionSet set = permission as IPermissionSet;
			if (set != null) {
				List<IPermission> items = new List<IPermission>();
				foreach (IPermission item in set)
					items.Add(item);
				foreach (IPermission item in items) {
					IPermission replaced = GenericPermission.ReplaceWithGenericPermissions(item, obj);
					// Only members that actually change are swapped, which leaves unrelated
					// permissions in the set untouched. The same set instance is changed in place
					// and then returned.
					if (!item.Equals(replaced)) {
						set.Subtract(item);
						set.Union(replaced);
					}
				}
				return set;
			}

			// Plain read, change and remove permissions are mapped to the generic versions for the
			// object's SourceType. Any other permission is passed back unchanged.
			if (permission is ReadPermission)
				return GenericPermission.GetPermission(typeof(GenericReadPermission<>),
					obj.Type.SourceType);

			if (permission is ChangePermission)
				return GenericPermission.GetPermission(typeof(GenericChangePermission<>),
					obj.Type.SourceType);

			if (permission is RemovePermission)
				return GenericPermission.GetPermission(typeof(GenericDeletePermission<>), 
					obj.Type.SourceType);
			
			return permission;
		}

		/// <summary>
		/// This cache is shared by all generic permission types and object types for the lifetime
		/// of the process.
		/// </summary>
		protected static Dictionary<Type, Dictionary<Type, GenericPermission>> cache
			= new Dictionary<Type, Dictionary<Type, GenericPermission>>();
	}

	[Serializable]
	public class GenericReadPermission<T> : GenericPermission
	{
		/// <summary>
		/// This typed shortcut goes through the same cache, so it returns the same instance as
		/// GetPermission for T.
		/// </summary>
		public static GenericReadPermission<T> Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return
					(GenericReadPermission<T>)
					GetPermission(typeof (GenericReadPermission<>), typeof (T));
			}
		}
	}

	[Serializable]
	public class GenericChangePermission<T> : GenericPermission
	{

		public static GenericChangePermission<T> Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return
					(GenericChangePermission<T>)
					GetPermission(typeof (GenericChangePermission<>), typeof (T));
			}
		}
	}

	[Serializable]
	public class GenericDeletePermission<T> : GenericPermission
	{
		public static GenericDeletePermission<T> Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return
					(GenericDeletePermission<T>)
					GetPermission(typeof (GenericDeletePermission<>), typeof (T));
			}
		}
	}


	[Serializable]
	public class GenericCreatePermission<T> : GenericPermission
	{
		public static GenericCreatePermission<T> Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return
					(GenericCreatePermission<T>)
					GetPermission(typeof (GenericCreatePermission<>), typeof (T));
			}
		}
	}
}
