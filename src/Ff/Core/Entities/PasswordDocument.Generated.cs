/*
 * Stores a username together with a password and a database backup password. Creation goes only
 * through the three-argument overload; the parameterless one throws, so an instance cannot be
 * created without these values.
 */
namespace Alrato.Ff.Core.Entities {
	using System;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using Alrato.Ff.Core;
	using Alrato.Data;
	using DataObjects.NET;
	using DataObjects.NET.Attributes;
	using Alrato.Ff.Core.Services;
	using Alrato.Ff.Core.Entities;
	using Alrato.Data.Entities;
	
	/// <summary>Doc comment for <see cref="PasswordDocument"/></summary>
	public abstract class PasswordDocument : EntityBase {
		#region Type fields
		#endregion
		#region Fields
		#endregion



		#region Constructors
		// Generator:SpecialMembers
		#endregion
		#region Events
		#endregion



		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnCreate() {
			// Rejects the parameterless creation path, so callers must supply the username and
			// both passwords.
			throw new NotImplementedException("Use overload");
		}

		/// <summary>
		/// Stores the three values as given, without checks, so null or empty strings are kept as
		/// they are.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(string username, string password, string backupPassword) {
			Username = username;
			Password = password;
			DatabaseBackupPassword = backupPassword;
		}
		#endregion


		#region Object properties
		// Auto=Username
		// Generator:IUseFieldGenerator
		public abstract string Username {
			get; set;
		}

		// Auto=Password
		// Generator:IUseFieldGenerator
		public abstract string Password {
			get; set;
		}

		// Auto=DatabaseBackupPassword
		// Generator:IUseFieldGenerator
		public abstract string DatabaseBackupPassword {
			get; set;
		}
		#endregion		
	}

}
