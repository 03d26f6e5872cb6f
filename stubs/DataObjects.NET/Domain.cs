// Stand-in for the DataObjects.NET ORM: Domain (type and service registration, model build,
// database schema, sessions and login). Written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataObjects.NET.ObjectModel;
using DataObjects.NET.Security;

namespace DataObjects.NET
{
    /// <summary>
    /// Registers persistent types and services, builds an in-memory model from them, and hands out
    /// sessions. Build first collects the five built-in security classes and every registered type,
    /// together with their DataObject base classes, into a list. Each collected type gets a model
    /// Type with its declared fields, and inherited fields are merged from the base class down,
    /// with a derived class never re-adding a name it already has. Build then links each [PairTo]
    /// field to its master, opens the store and prepares the schema. It sets Status to Ready and,
    /// in one security-disabled transaction, creates the security root and administrators role if
    /// either is missing and raises InitializeSystemObjects; if any step throws, Status becomes
    /// Failed. Sessions can be opened only once the domain is Ready. Open sessions are held by weak
    /// references, so what one session writes is passed to the others still alive. Object ids come
    /// from a locked counter that SeenId raises to the highest id seen.
    /// </summary>
    public class Domain
    {
        private static readonly List<Domain> domains = new List<Domain>();
        private readonly List<System.Type> registeredTypes = new List<System.Type>();
        private readonly List<System.Type> serviceTypes = new List<System.Type>();
        private long nextId;
        private readonly object idLock = new object();
        internal Storage.StoreInfo Store;

        public Domain(string connectionUrl) : this(connectionUrl, null) { }
        public Domain(string connectionUrl, string productKey)
        {
            ConnectionUrl = connectionUrl;
            ProductKey = productKey;
            Cultures = new CultureCollection();
            Types = new TypeCollection();
            SystemObjectNames = new SystemObjectNames();
            Utils = new Utils();
            NamePrefix = "ff";
            Status = DomainStatus.Created;
            lock (domains) domains.Add(this);
        }

        public static Domain[] AvailableDomains { get { lock (domains) return domains.ToArray(); } }

        public string ConnectionUrl { get; private set; }
        public string ProductKey { get; private set; }
        /// <summary>Prefix of every table name (table = prefix + class name).</summary>
        public string NamePrefix { get; set; }
        public CultureCollection Cultures { get; private set; }
        public TypeCollection Types { get; private set; }
        public SystemObjectNames SystemObjectNames { get; private set; }
        public Utils Utils { get; private set; }
        public DomainStatus Status { get; private set; }
        public DomainUpdateMode UpdateMode { get; private set; }
        internal IEnumerable<System.Type> ServiceTypes { get { return serviceTypes; } }

        /// <summary>Raised after the build in a session of its own, to create or repair the system objects.</summary>
        public event SessionEventHandler InitializeSystemObjects;

        public void RegisterType(System.Type type)
        {
            if (Status == DomainStatus.Ready) throw new InvalidOperationException("The Domain is already built.");
            if (!registeredTypes.Contains(type)) registeredTypes.Add(type);
        }
        public void RegisterTypes(IEnumerable<System.Type> types) { foreach (var t in types) RegisterType(t); }

        public void RegisterService(System.Type type)
        {
            if (!serviceTypes.Contains(type)) serviceTypes.Add(type);
        }

        internal System.Type FindServiceType(System.Type requested)
        {
            if (serviceTypes.Contains(requested)) return requested;
            return serviceTypes.FirstOrDefault(requested.IsAssignableFrom)
                ?? (requested.IsAbstract && typeof(DataService).IsAssignableFrom(requested) && requested.Assembly == typeof(Domain).Assembly ? requested : null);
        }

        /// <summary>Registered type with that (short or full) name, else a base class or interface of a registered type.</summary>
        internal System.Type FindSourceType(string name)
        {
            var t = Types[name];
            if (t != null) return t.SourceType;
            lock (extraTypes)
            {
                System.Type r;
                if (extraTypes.TryGetValue(name, out r)) return r;
                foreach (var mt in Types)
                {
                    var candidates = mt.SourceType.GetInterfaces().AsEnumerable();
                    for (var b = mt.SourceType.BaseType; b != null; b = b.BaseType) candidates = candidates.Concat(new[] { b });
                    r = candidates.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase) || string.Equals(c.FullName, name, StringComparison.OrdinalIgnoreCase));
                    if (r != null) break;
                }
                extraTypes[name] = r;
                return r;
            }
        }
        private readonly Dictionary<string, System.Type> extraTypes = new Dictionary<string, System.Type>(StringComparer.OrdinalIgnoreCase);

        internal System.Type GetProxyType(System.Type t) { return t.IsSealed ? t : ProxyBuilder.Build(t); }

        internal long NextId() { lock (idLock) return ++nextId; }
        internal long NextIdPeek() { lock (idLock) return nextId; }
        internal void SeenId(long id) { lock (idLock) if (id > nextId) nextId = id; }

        // ---- build -----------------------------------------------------------------------
        public void Build() { Build(DomainUpdateMode.UpdateSchema); }

        public void Build(DomainUpdateMode mode)
        {
            if (Status == DomainStatus.Ready) return;
            Status = DomainStatus.Building;
            UpdateMode = mode;
            try
            {
                if (Cultures.Count == 0) Cultures.Add(new Culture("En", "English", System.Globalization.CultureInfo.InvariantCulture));
                BuildModel();
                Store = Storage.StoreInfo.Open(this);
                Store.PrepareSchema(mode);
                Status = DomainStatus.Ready;
                using (var s = OpenSession())
                {
                    s.ExecTransactionally(TransactionMode.Default, delegate {
                        using (s.CreateSecurityDisabler())
                        {
                            var names = SystemObjectNames;
                            if (s.SystemObjects.SecurityRoot == null) s.CreateObject(typeof(SecurityRoot));
                            if (s.SystemObjects.AdministratorsRole == null) s.CreateObject(typeof(Role), names.AdministratorsRoleName);
                            s.SystemObjects.InvalidateCachedSystemObjects();
                            if (InitializeSystemObjects != null) InitializeSystemObjects(this, new SessionEventArgs(s));
                            s.SystemObjects.InvalidateCachedSystemObjects();
                        }
                    });
                }
            }
            catch
            {
                Status = DomainStatus.Failed;
                throw;
            }
        }

        private void BuildModel()
        {
            var all = new List<System.Type>();
            Action<System.Type> add = null;
            add = t => {
                if (t == null || t == typeof(DataObject) || t == typeof(object) || all.Contains(t)) return;
                if (!t.IsInterface && !typeof(DataObject).IsAssignableFrom(t)) return;
                if (!t.IsInterface) add(t.BaseType);
                all.Add(t);
            };
            foreach (var t in new[] { typeof(Principal), typeof(Role), typeof(User), typeof(StdUser), typeof(SecurityRoot) }) add(t);
            foreach (var t in registeredTypes) add(t);
            RegisterService(typeof(Services.ReferenceSearchService));

            // declared fields of each type
            var declared = new Dictionary<System.Type, List<Field>>();
            int typeId = 0;
            foreach (var t in all)
            {
                var mt = new ObjectModel.Type { SourceType = t, Name = t.Name, DbName = t.Name, Domain = this, ID = ++typeId };
                var list = new List<Field>();
                if (t.IsInterface)
                {
                    foreach (var p in new[] { t }.Concat(t.GetInterfaces()).Where(i => i != typeof(IDataObject) && i != typeof(ISessionBoundObject))
                        .SelectMany(i => i.GetProperties()))
                        if (!p.IsDefined(typeof(Attributes.NotPersistentAttribute), true) && !list.Any(f => f.Name == p.Name))
                            list.Add(Model.MakeField(mt, p));
                }
                else
                    foreach (var p in Model.DeclaredPersistentProperties(t)) list.Add(Model.MakeField(mt, p));
                foreach (var f in list) f.DeclaredField = f;
                declared[t] = list;
                mt.DeclaredFields = list;
                Types.Add(mt);
            }
            foreach (var mt in Types)
            {
                mt.Fields = new FieldCollection();
                var chain = new List<System.Type>();
                if (mt.IsInterface) chain.Add(mt.SourceType);
                else for (var x = mt.SourceType; x != null && x != typeof(DataObject); x = x.BaseType) chain.Insert(0, x);
                foreach (var x in chain)
                {
                    List<Field> fs;
                    if (declared.TryGetValue(x, out fs)) foreach (var f in fs) if (mt.Fields[f.Name] == null) mt.Fields.Add(f);
                }
                if (!mt.IsInterface)
                {
                    mt.BaseType = Types[mt.SourceType.BaseType];
                    if (!mt.SourceType.IsDefined(typeof(Attributes.AbstractAttribute), false) && !mt.SourceType.ContainsGenericParameters)
                        mt.ProxyType = mt.SourceType.IsSealed ? mt.SourceType : ProxyBuilder.Build(mt.SourceType);
                }
            }
            // [PairTo]: link slave fields to their master
            foreach (var mt in Types)
                foreach (var f in mt.DeclaredFields.Where(x => x.PairToName != null))
                {
                    var target = Types[f.PairToType];
                    var master = target == null ? null : target.Fields[f.PairToName];
                    if (master == null) throw new InvalidOperationException("[PairTo] of " + mt.Name + "." + f.Name + ": " + f.PairToType.Name + "." + f.PairToName + " is not a persistent property.");
                    f.PairTo = master;
                    // the master may be an interface property: every class field of that name takes part
                    foreach (var other in Types.Where(o => !o.IsInterface && f.PairToType.IsAssignableFrom(o.SourceType)))
                    {
                        var m = other.Fields[f.PairToName];
                        if (m != null && !m.PairedBy.Contains(f)) m.PairedBy.Add(f);
                    }
                    if (!master.PairedBy.Contains(f)) master.PairedBy.Add(f);
                }
        }

        // ---- sessions --------------------------------------------------------------------
        private readonly List<WeakReference> openSessions = new List<WeakReference>();

        /// <summary>Hands what one session wrote to the other open sessions.</summary>
        internal void Publish(Session from, List<ChangeEntry> entries)
        {
            if (entries.Count == 0) return;
            lock (openSessions)
            {
                openSessions.RemoveAll(w => !w.IsAlive);
                foreach (var w in openSessions)
                {
                    var s = w.Target as Session;
                    if (s != null && s != from) s.Receive(entries);
                }
            }
        }

        internal void Forget(Session s)
        {
            lock (openSessions) openSessions.RemoveAll(w => !w.IsAlive || w.Target == s);
        }
        internal Session OpenSession()
        {
            if (Status != DomainStatus.Ready) throw new InvalidOperationException("The Domain is not built.");
            var s = new Session(this);
            s.store = Store.OpenSession(s);
            s.store.LoadAll();
            lock (openSessions) openSessions.Add(new WeakReference(s));
            return s;
        }

        /// <summary>Opens a session without a logged-in user (security off).</summary>
        public Session CreateSession()
        {
            var s = OpenSession();
            s.StartServices();
            return s;
        }

        public Session CreateSession(string userName, string password)
        {
            var s = OpenSession();
            User user = s.AllObjects.OfType<User>().FirstOrDefault(u => u.Name == userName);
            if (user == null || !user.CheckPassword(password))
            {
                s.Dispose();
                throw new Exceptions.SecurityException("Invalid user name or password.");
            }
            s.User = user;
            s.StartServices();
            return s;
        }
    }
}
