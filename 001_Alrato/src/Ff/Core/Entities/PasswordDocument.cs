/*
 * Entity holding a username, a password and a database backup password.
 */
using System;

namespace Alrato.Ff.Core.Entities
{
    public abstract class PasswordDocument : EntityBase
    {
        public abstract string Username { get; set; }

        public abstract string Password { get; set; }

        public abstract string DatabaseBackupPassword { get; set; }

        /// <summary>
        /// Creation without arguments always throws, so objects must be created through the
        /// three-string overload, which stores each value as given.
        /// </summary>
        protected override void OnCreate()
        {
            throw new NotImplementedException("Use overload");
        }

        protected virtual void OnCreate(string username, string password, string backupPassword)
        {
            Username = username;
            Password = password;
            DatabaseBackupPassword = backupPassword;
        }

        protected PasswordDocument()
        {
        }
    }
}
