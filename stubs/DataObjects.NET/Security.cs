// Stand-in for the DataObjects.NET ORM: users, roles, permissions and access control lists
// (DataObjects.NET.Security*). Written from the project's callers. Objects are allowed unless an
// explicit deny applies; administrators (AdministrationPermission on the SecurityRoot or member of
// the administrators role) are always allowed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DataObjects.NET.Attributes;

namespace DataObjects.NET.Security
{
    public interface ISecureObject { }

    public interface IPermission { }

    public interface IPermissionSet : IPermission, IEnumerable
    {
        void Subtract(IPermission permission);
        void Union(IPermission permission);
    }

    [Serializable]
    public abstract class Permission : IPermission
    {
        public override string ToString() { return GetType().Name; }
    }

    [Serializable]
    public class PermissionSet : IPermissionSet
    {
        private readonly List<IPermission> items = new List<IPermission>();
        public PermissionSet(params IPermission[] permissions) { foreach (var p in permissions) Union(p); }
        public void Subtract(IPermission permission) { items.Remove(permission); }
        public void Union(IPermission permission)
        {
            var set = permission as IPermissionSet;
            if (set != null) { foreach (IPermission p in set) Union(p); return; }
            if (!items.Contains(permission)) items.Add(permission);
        }
        public bool Contains(IPermission permission) { return items.Contains(permission); }
        public IEnumerator GetEnumerator() { return items.ToList().GetEnumerator(); }
    }

    public enum HashingMethod { Plain, MD5, SHA1 }

    public abstract class Principal : DataObject
    {
        [Length(128), Indexed]
        public abstract string Name { get; set; }
        [Length(250), Nullable]
        public abstract string Description { get; set; }

        protected override void OnCreate() { }
        protected virtual void OnCreate(string name) { Name = name; }
        public override string ToString() { return Name; }
    }

    public abstract class Role : Principal
    {
        [ItemType(typeof(Principal))]
        public abstract RoleMemberCollection Members { get; }
    }

    public abstract class User : Principal
    {
        [ItemType(typeof(Role))]
        [PairTo(typeof(Role), "Members")]
        public abstract RoleCollection Roles { get; }

        public bool IsInRole(Role role) { return role != null && Roles.Contains(role); }
        public virtual bool CheckPassword(string password) { return false; }
    }

    public abstract class StdUser : User
    {
        [Length(128), Nullable]
        public abstract string PasswordHash { get; set; }
        public abstract HashingMethod PasswordHashingMethod { get; set; }

        public void SetPassword(string password) { SetPassword(password, HashingMethod.SHA1); }
        public void SetPassword(string password, HashingMethod method)
        {
            using (CreateSecurityDisabler())
            {
                PasswordHashingMethod = method;
                PasswordHash = Hash(password ?? "", method);
            }
        }
        public override bool CheckPassword(string password) { return PasswordHash == Hash(password ?? "", PasswordHashingMethod); }

        internal static string Hash(string password, HashingMethod method)
        {
            if (method == HashingMethod.Plain) return password;
            using (HashAlgorithm h = method == HashingMethod.MD5 ? (HashAlgorithm)MD5.Create() : SHA1.Create())
                return Convert.ToBase64String(h.ComputeHash(Encoding.UTF8.GetBytes(password)));
        }
    }

    public class RoleCollection : DataObjectCollection
    {
        protected RoleCollection(System.Type itemType) : base(itemType) { }
        public int Add(Role role) { return base.Add(role); }
        public bool Contains(Role role) { return base.Contains(role); }
        public void Remove(Role role) { base.Remove(role); }
        public new Role this[int index] { get { return (Role)base[index]; } }
    }

    public class RoleMemberCollection : DataObjectCollection
    {
        protected RoleMemberCollection(System.Type itemType) : base(itemType) { }
    }

    /// <summary>The root of the security hierarchy; its access control list applies to every object.</summary>
    public abstract class SecurityRoot : DataObject
    {
        [Length(64), Nullable]
        public abstract string Name { get; set; }
    }

    public class AccessControlList
    {
        internal readonly List<KeyValuePair<Principal, IPermission>> allowed = new List<KeyValuePair<Principal, IPermission>>();
        internal readonly List<KeyValuePair<Principal, IPermission>> denied = new List<KeyValuePair<Principal, IPermission>>();
        internal AccessControlList(DataObject owner) { Owner = owner; }
        public DataObject Owner { get; private set; }

        public void Allow(Principal principal, IPermission permission) { Allow(principal, permission, false); }
        public void Allow(Principal principal, IPermission permission, bool propagate)
        {
            Change(() => {
                denied.RemoveAll(kv => kv.Key == principal && Equals(kv.Value, permission));
                if (!Has(allowed, principal, permission)) allowed.Add(new KeyValuePair<Principal, IPermission>(principal, permission));
            });
        }
        public void Deny(Principal principal, IPermission permission)
        {
            Change(() => {
                allowed.RemoveAll(kv => kv.Key == principal && Equals(kv.Value, permission));
                if (!Has(denied, principal, permission)) denied.Add(new KeyValuePair<Principal, IPermission>(principal, permission));
            });
        }
        public void RemoveAllowed(Principal principal, IPermission permission) { Change(() => allowed.RemoveAll(kv => kv.Key == principal && Equals(kv.Value, permission))); }
        public void RemoveDenied(Principal principal, IPermission permission) { Change(() => denied.RemoveAll(kv => kv.Key == principal && Equals(kv.Value, permission))); }
        public void Reset(Principal principal) { Change(() => { allowed.RemoveAll(kv => kv.Key == principal); denied.RemoveAll(kv => kv.Key == principal); }); }

        /// <summary>Changes the entries in a transaction; they are stored with the owner.</summary>
        private void Change(Action change)
        {
            var session = Owner.Session;
            session.RunInTransaction(() => {
                var a = allowed.ToList(); var d = denied.ToList();
                change();
                session.LogUndo(() => { allowed.Clear(); allowed.AddRange(a); denied.Clear(); denied.AddRange(d); });
                session.MarkDirty(Owner, AclKey);
            });
        }
        internal const string AclKey = "$acl";
        internal bool IsEmpty { get { return allowed.Count == 0 && denied.Count == 0; } }
        internal IEnumerable<Tuple<Principal, IPermission, bool>> Entries
        {
            get { return allowed.Select(kv => Tuple.Create(kv.Key, kv.Value, true)).Concat(denied.Select(kv => Tuple.Create(kv.Key, kv.Value, false))).ToList(); }
        }
        internal void Load(Principal principal, IPermission permission, bool allow)
        {
            (allow ? allowed : denied).Add(new KeyValuePair<Principal, IPermission>(principal, permission));
        }
        public bool IsAllowed(Principal principal, IPermission permission) { return Has(allowed, principal, permission); }
        public bool IsDenied(Principal principal, IPermission permission) { return Has(denied, principal, permission); }
        private static bool Has(List<KeyValuePair<Principal, IPermission>> l, Principal p, IPermission perm) { return l.Any(kv => kv.Key == p && Equals(kv.Value, perm)); }
    }

    internal class SecurityManager
    {
        private readonly Session session;
        private readonly Dictionary<DataObject, AccessControlList> acls = new Dictionary<DataObject, AccessControlList>();
        public SecurityManager(Session session) { this.session = session; }

        internal bool TryGetAcl(DataObject obj, out AccessControlList acl) { return acls.TryGetValue(obj, out acl); }

        public AccessControlList GetAcl(DataObject obj)
        {
            AccessControlList acl;
            if (!acls.TryGetValue(obj, out acl)) acls[obj] = acl = new AccessControlList(obj);
            return acl;
        }

        private IEnumerable<Principal> Principals(User user)
        {
            yield return user;
            foreach (Role r in user.Roles) yield return r;
        }

        public bool IsAdministrator(User user)
        {
            if (user == null) return true;
            var so = session.SystemObjects;
            if (so.AdministratorsRole != null && user.Roles.Contains(so.AdministratorsRole)) return true;
            var root = so.SecurityRoot;
            if (root == null) return false;
            var acl = GetAcl(root);
            return Principals(user).Any(p => acl.IsAllowed(p, Permissions.AdministrationPermission.Value));
        }

        public bool IsAllowed(DataObject obj, IPermission permission)
        {
            if (!session.IsSecurityEnabled) return true;
            var user = session.User;
            if (IsAdministrator(user)) return true;
            var seen = new HashSet<DataObject>();
            for (DataObject o = obj; o != null && seen.Add(o); o = SafeParent(o))
            {
                AccessControlList acl;
                if (!acls.TryGetValue(o, out acl)) continue;
                foreach (var p in Principals(user))
                {
                    if (acl.IsDenied(p, permission)) return false;
                    if (acl.IsAllowed(p, permission)) return true;
                }
            }
            var root = session.SystemObjects.SecurityRoot;
            if (root != null && acls.ContainsKey(root))
                foreach (var p in Principals(user))
                    if (acls[root].IsDenied(p, permission)) return false;
            return true;
        }

        private DataObject SafeParent(DataObject o)
        {
            using (session.CreateSecurityDisabler())
            {
                try { return o.SecurityParent; } catch { return null; }
            }
        }
    }
}

namespace DataObjects.NET.Security.Permissions
{
    [Serializable] public sealed class AdministrationPermission : Permission { public static readonly AdministrationPermission Value = new AdministrationPermission(); }
    [Serializable] public sealed class ReadPermission : Permission { public static readonly ReadPermission Value = new ReadPermission(); }
    [Serializable] public sealed class ChangePermission : Permission { public static readonly ChangePermission Value = new ChangePermission(); }
    [Serializable] public sealed class RemovePermission : Permission { public static readonly RemovePermission Value = new RemovePermission(); }
    [Serializable] public sealed class OwnerPermission : Permission { public static readonly OwnerPermission Value = new OwnerPermission(); }
}

namespace DataObjects.NET
{
    using DataObjects.NET.Security;

    public class SystemObjectNames
    {
        public string AdministratorUserName { get; set; } = "Administrator";
        public string AnonymousUserName { get; set; } = "Anonymous";
        public string AdministratorsRoleName { get; set; } = "Administrators";
        public string UsersRoleName { get; set; } = "Users";
        public string SecurityRootName { get; set; } = "SecurityRoot";
    }

    /// <summary>The built-in security objects of a session, looked up by their names.</summary>
    public class SystemObjects
    {
        private readonly Session session;
        private SecurityRoot root; private User admin; private User anonymous; private Role admins; private Role users;
        private bool loaded;
        internal SystemObjects(Session session) { this.session = session; }

        private void Load()
        {
            if (loaded) return;
            var names = session.Domain.SystemObjectNames;
            var all = session.AllObjects.ToList();
            root = all.OfType<SecurityRoot>().FirstOrDefault();
            admin = all.OfType<User>().FirstOrDefault(u => u.Name == names.AdministratorUserName);
            anonymous = all.OfType<User>().FirstOrDefault(u => u.Name == names.AnonymousUserName);
            admins = all.OfType<Role>().FirstOrDefault(r => r.Name == names.AdministratorsRoleName);
            users = all.OfType<Role>().FirstOrDefault(r => r.Name == names.UsersRoleName);
            loaded = true;
        }
        public SecurityRoot SecurityRoot { get { Load(); return Alive(root); } }
        public User AdministratorUser { get { Load(); return Alive(admin); } }
        public User AnonymousUser { get { Load(); return Alive(anonymous); } }
        public Role AdministratorsRole { get { Load(); return Alive(admins); } }
        public Role UsersRole { get { Load(); return Alive(users); } }
        public void InvalidateCachedSystemObjects() { loaded = false; }
        private static T Alive<T>(T o) where T : DataObject { return o == null || o.State == DataObjectState.Removed ? null : o; }
    }
}
