// Stand-in for the DataObjects.NET ORM: persistence of the domain's objects in a Firebird database
// (FirebirdSql.Data.FirebirdClient). One table per class ("ff" + class name) with the ID column
// first and then the class's own persistent fields in declared order; a root table lists every
// object with its type; link tables hold the (unpaired) collections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using DataObjects.NET.ObjectModel;
using FirebirdSql.Data.FirebirdClient;

namespace DataObjects.NET.Storage
{
    /// <summary>
    /// Lays out one Firebird table per persistent class, creates that schema or adds what it lacks,
    /// and gives each session a connection that reads every stored object into memory at once and
    /// writes changed objects back in one transaction. DataObjects.NET itself fetches objects from
    /// the database as they are asked for, rather than loading the whole database when a session
    /// starts.
    /// </summary>
    public static class FirebirdStore
    {
        /// <summary>Client library used for embedded databases: FIREBIRD_CLIENT_LIBRARY, else the Firebird 3 client of the system.</summary>
        public static string EmbeddedClientLibrary
        {
            get
            {
                var env = Environment.GetEnvironmentVariable("FIREBIRD_CLIENT_LIBRARY");
                if (!string.IsNullOrEmpty(env)) return env;
                if (Path.DirectorySeparatorChar == '\\') return "fbclient.dll";
                foreach (var dir in new[] { "/usr/lib/aarch64-linux-gnu", "/usr/lib/x86_64-linux-gnu", "/usr/lib64", "/usr/lib", "/opt/firebird/lib" })
                    if (File.Exists(Path.Combine(dir, "libfbclient.so.2"))) return Path.Combine(dir, "libfbclient.so.2");
                return "libfbclient.so.2";
            }
        }

        public static void EnsureDriverLoaded() { GC.KeepAlive(typeof(FbConnection)); }

        /// <summary>Connection string for "fb2://user:password@[server[:port]]/path".</summary>
        public static string ConnectionStringFromUrl(string url)
        {
            var uri = url;
            int scheme = uri.IndexOf("://", StringComparison.Ordinal);
            if (scheme < 0) throw new ArgumentException("Not a database URL: " + url);
            uri = uri.Substring(scheme + 3);
            string user = "SYSDBA", password = "masterkey";
            int at = uri.IndexOf('@');
            if (at >= 0)
            {
                var cred = uri.Substring(0, at);
                uri = uri.Substring(at + 1);
                int colon = cred.IndexOf(':');
                user = colon < 0 ? cred : cred.Substring(0, colon);
                password = colon < 0 ? "" : cred.Substring(colon + 1);
            }
            var b = new FbConnectionStringBuilder { UserID = user, Password = password, Dialect = 3, Pooling = false, Charset = "UTF8" };
            int slash = uri.IndexOf('/');
            string server = slash < 0 ? "" : uri.Substring(0, slash);
            string path = slash < 0 ? uri : uri.Substring(slash + 1);
            if (server.Length == 0)
            {
                b.ServerType = FbServerType.Embedded;
                b.ClientLibrary = EmbeddedClientLibrary;
            }
            else
            {
                int colon = server.LastIndexOf(':');
                if (colon > 0)
                {
                    int port;
                    if (int.TryParse(server.Substring(colon + 1), out port) && port > 0) b.Port = port;
                    server = server.Substring(0, colon);
                }
                b.DataSource = server;
            }
            b.Database = path;
            return b.ConnectionString;
        }
    }

    /// <summary>Domain-wide storage: connection string and table layout.</summary>
    internal class StoreInfo
    {
        public string ConnectionString;
        public Domain Domain;
        public readonly List<TableInfo> Tables = new List<TableInfo>();
        public readonly Dictionary<ObjectModel.Type, TableInfo> TableOf = new Dictionary<ObjectModel.Type, TableInfo>();
        public readonly List<LinkInfo> Links = new List<LinkInfo>();
        public string RootTable;
        public string TypesTable;
        public string IdGenerator;
        public string AclTable;

        public static StoreInfo Open(Domain domain)
        {
            var si = new StoreInfo { Domain = domain, ConnectionString = FirebirdStore.ConnectionStringFromUrl(domain.ConnectionUrl) };
            si.RootTable = Name(domain.NamePrefix + "DataObject");
            si.TypesTable = Name(domain.NamePrefix + "$Types");
            si.IdGenerator = Name(domain.NamePrefix + "$IdGenerator");
            si.AclTable = Name(domain.NamePrefix + "$Acl");
            foreach (var t in domain.Types.Where(t => !t.IsInterface))
            {
                var ti = new TableInfo { Type = t, Name = Name(domain.NamePrefix + t.DbName) };
                foreach (var f in t.DeclaredFields)
                {
                    switch (f.Kind)
                    {
                        case FieldKind.Value:
                        case FieldKind.Reference:
                        case FieldKind.Struct:
                            if (f.IsTranslatable)
                                foreach (Culture c in domain.Cultures) ti.Columns.Add(new ColumnInfo { Field = f, Culture = c, Name = Name(f.DbName + "-" + c.Name) });
                            else
                                ti.Columns.Add(new ColumnInfo { Field = f, Name = Name(f.DbName) });
                            break;
                        case FieldKind.Collection:
                            if (f.PairTo == null) si.Links.Add(new LinkInfo { Field = f, Name = Name(domain.NamePrefix + t.DbName + "-" + f.DbName) });
                            break;
                        case FieldKind.ValueCollection:
                            si.Links.Add(new LinkInfo { Field = f, Name = Name(domain.NamePrefix + t.DbName + "-" + f.DbName), IsValues = true });
                            break;
                    }
                }
                si.Tables.Add(ti);
                si.TableOf[t] = ti;
                t.RelatedView = new DatabaseModel.View(Name(domain.NamePrefix + "v" + t.DbName));
                foreach (var f in t.DeclaredFields)
                {
                    var cols = ti.Columns.Where(c => c.Field == f).ToList();
                    if (cols.Count == 0) continue;
                    f.RelatedViewColumns.Clear();
                    foreach (var c in cols) f.RelatedViewColumns.Add(new DatabaseModel.Column(c.Name));
                }
            }
            return si;
        }

        /// <summary>Firebird 3 names are at most 31 bytes: longer ones are shortened with a hash.</summary>
        public static string Name(string name)
        {
            if (Encoding.UTF8.GetByteCount(name) <= 31) return name;
            uint h = 2166136261;
            foreach (char ch in name) { h ^= ch; h *= 16777619; }
            return name.Substring(0, 22) + "_" + h.ToString("X8");
        }

        public static string Q(string name) { return "\"" + name.Replace("\"", "\"\"") + "\""; }

        /// <summary>
        /// The mode argument is ignored here: whatever mode is passed, missing tables, columns and
        /// the ID sequence are added, per-class views are created or replaced, and nothing is
        /// dropped or checked. In DataObjects.NET the update mode decides whether the schema is
        /// rebuilt, upgraded or left alone.
        /// </summary>
        public void PrepareSchema(DomainUpdateMode mode)
        {
            var b = new FbConnectionStringBuilder(ConnectionString);
            if (b.ServerType == FbServerType.Embedded && !File.Exists(b.Database))
            {
                var dir = Path.GetDirectoryName(Path.GetFullPath(b.Database));
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                FbConnection.CreateDatabase(ConnectionString, 8192, true, false);
            }
            using (var con = new FbConnection(ConnectionString))
            {
                con.Open();
                var existing = ExistingColumns(con);
                var ddl = new List<string>();
                Action<string, List<KeyValuePair<string, string>>> table = (name, cols) => {
                    Dictionary<string, bool> have;
                    if (!existing.TryGetValue(name, out have))
                        ddl.Add("CREATE TABLE " + Q(name) + " (" + string.Join(", ", cols.Select(c => Q(c.Key) + " " + c.Value)) + ")");
                    else
                        foreach (var c in cols.Where(c => !have.ContainsKey(c.Key)))
                            ddl.Add("ALTER TABLE " + Q(name) + " ADD " + Q(c.Key) + " " + c.Value);
                };
                table(AclTable, new List<KeyValuePair<string, string>> { Col("ID-1", "BIGINT NOT NULL"), Col("Principal", "BIGINT NOT NULL"), Col("Permission", "VARCHAR(250) CHARACTER SET UTF8"), Col("Allowed", "SMALLINT") });
                table(TypesTable, new List<KeyValuePair<string, string>> { Col("ID", "INTEGER NOT NULL PRIMARY KEY"), Col("Name", "VARCHAR(250) CHARACTER SET UTF8") });
                table(RootTable, new List<KeyValuePair<string, string>> {
                    Col("ID", "BIGINT NOT NULL PRIMARY KEY"), Col("TypeName", "VARCHAR(250) CHARACTER SET UTF8"), Col("VersionID", "INTEGER") });
                foreach (var t in Tables)
                {
                    var cols = new List<KeyValuePair<string, string>> { Col("ID", "BIGINT NOT NULL PRIMARY KEY") };
                    cols.AddRange(t.Columns.Select(c => Col(c.Name, SqlTypeOf(c.Field))));
                    table(t.Name, cols);
                }
                foreach (var l in Links)
                {
                    if (l.IsValues)
                        table(l.Name, new List<KeyValuePair<string, string>> { Col("ID-1", "BIGINT NOT NULL"), Col("Position", "INTEGER"), Col("Value", "BLOB SUB_TYPE TEXT CHARACTER SET UTF8") });
                    else
                        table(l.Name, new List<KeyValuePair<string, string>> { Col("ID-1", "BIGINT NOT NULL"), Col("ID-2", "BIGINT NOT NULL"), Col("Position", "INTEGER") });
                }
                // one view per class over its own and its ancestors' tables
                var views = new HashSet<string>();
                using (var cmd = new FbCommand("SELECT TRIM(RDB$RELATION_NAME) FROM RDB$RELATIONS WHERE RDB$VIEW_BLR IS NOT NULL AND RDB$SYSTEM_FLAG = 0", con))
                using (var rd = cmd.ExecuteReader())
                    while (rd.Read()) views.Add(rd.GetString(0));
                bool tablesChanged = ddl.Count > 0;
                RunDdl(con, ddl);
                ddl.Clear();
                foreach (var t in Tables)
                {
                    if (!tablesChanged && views.Contains(t.Type.RelatedView.Name)) continue;
                    var chain = new List<TableInfo>();
                    for (var x = t.Type; x != null; x = x.BaseType) { TableInfo ti; if (TableOf.TryGetValue(x, out ti)) chain.Add(ti); }
                    var cols = new List<string> { "t0.ID" };
                    var names = new List<string> { Q("ID") };
                    for (int i = 0; i < chain.Count; i++)
                        foreach (var c in chain[i].Columns) { cols.Add("t" + i + "." + Q(c.Name)); names.Add(Q(c.Name)); }
                    var from = new StringBuilder(Q(chain[0].Name) + " t0");
                    for (int i = 1; i < chain.Count; i++) from.Append(" JOIN " + Q(chain[i].Name) + " t" + i + " ON t" + i + ".ID = t0.ID");
                    ddl.Add("CREATE OR ALTER VIEW " + Q(t.Type.RelatedView.Name) + " (" + string.Join(", ", names) + ") AS SELECT " + string.Join(", ", cols) + " FROM " + from);
                }
                RunDdl(con, ddl);
                // type IDs stay the same from run to run: they are kept in a table of their own
                var typeIds = new Dictionary<string, int>();
                using (var cmd = new FbCommand("SELECT ID, " + Q("Name") + " FROM " + Q(TypesTable), con))
                using (var rd = cmd.ExecuteReader())
                    while (rd.Read()) typeIds[rd.GetString(1)] = rd.GetInt32(0);
                int nextTypeId = typeIds.Count == 0 ? 0 : typeIds.Values.Max();
                foreach (var mt in Domain.Types)
                {
                    int tid;
                    if (!typeIds.TryGetValue(mt.SourceType.FullName, out tid))
                    {
                        tid = ++nextTypeId;
                        using (var tx = con.BeginTransaction())
                        using (var cmd = new FbCommand("INSERT INTO " + Q(TypesTable) + " (ID, " + Q("Name") + ") VALUES (@id, @n)", con, tx))
                        {
                            cmd.Parameters.AddWithValue("@id", tid);
                            cmd.Parameters.AddWithValue("@n", mt.SourceType.FullName);
                            cmd.ExecuteNonQuery();
                            tx.Commit();
                        }
                    }
                    mt.ID = tid;
                }
                using (var cmd = new FbCommand("SELECT MAX(ID) FROM " + Q(RootTable), con))
                {
                    var v = cmd.ExecuteScalar();
                    if (v != null && v != DBNull.Value) Domain.SeenId(Convert.ToInt64(v));
                }
                // object IDs come from a database sequence, so several clients of one server never clash
                bool hasGen;
                using (var cmd = new FbCommand("SELECT COUNT(*) FROM RDB$GENERATORS WHERE RDB$GENERATOR_NAME = @n", con))
                {
                    cmd.Parameters.AddWithValue("@n", IdGenerator);
                    hasGen = Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                }
                if (!hasGen)
                    using (var tx = con.BeginTransaction())
                    using (var cmd = new FbCommand("CREATE SEQUENCE " + Q(IdGenerator), con, tx)) { cmd.ExecuteNonQuery(); tx.Commit(); }
                using (var cmd = new FbCommand("SELECT GEN_ID(" + Q(IdGenerator) + ", 0) FROM RDB$DATABASE", con))
                {
                    long current = Convert.ToInt64(cmd.ExecuteScalar());
                    long max = Domain.NextIdPeek();
                    if (current < max)
                        using (var tx = con.BeginTransaction())
                        using (var set = new FbCommand("SELECT GEN_ID(" + Q(IdGenerator) + ", " + (max - current).ToString(CultureInfo.InvariantCulture) + ") FROM RDB$DATABASE", con, tx))
                        { set.ExecuteScalar(); tx.Commit(); }
                }
            }
        }

        /// <summary>Runs DDL statements in one transaction (Firebird applies them at commit).</summary>
        private static void RunDdl(FbConnection con, List<string> ddl)
        {
            if (ddl.Count == 0) return;
            using (var tx = con.BeginTransaction())
            {
                foreach (var sql in ddl)
                    using (var cmd = new FbCommand(sql, con, tx)) cmd.ExecuteNonQuery();
                tx.Commit();
            }
        }

        private static KeyValuePair<string, string> Col(string n, string t) { return new KeyValuePair<string, string>(n, t); }

        private static Dictionary<string, Dictionary<string, bool>> ExistingColumns(FbConnection con)
        {
            var r = new Dictionary<string, Dictionary<string, bool>>();
            using (var cmd = new FbCommand("SELECT TRIM(RDB$RELATION_NAME), TRIM(RDB$FIELD_NAME) FROM RDB$RELATION_FIELDS WHERE RDB$SYSTEM_FLAG = 0", con))
            using (var rd = cmd.ExecuteReader())
                while (rd.Read())
                {
                    Dictionary<string, bool> cols;
                    var t = rd.GetString(0);
                    if (!r.TryGetValue(t, out cols)) r[t] = cols = new Dictionary<string, bool>();
                    cols[rd.GetString(1)] = true;
                }
            return r;
        }

        public static string SqlTypeOf(Field f)
        {
            if (f.Kind == FieldKind.Reference) return "BIGINT";
            if (f.Kind == FieldKind.Struct) return "BLOB SUB_TYPE TEXT CHARACTER SET UTF8";
            var t = Nullable.GetUnderlyingType(f.SourceType) ?? f.SourceType;
            if (t == typeof(string))
            {
                bool large = f.SqlType == SqlType.Text || f.SqlType == SqlType.NText || f.SqlType == SqlType.Html || f.SqlType == SqlType.LongText
                    || f.SqlType == SqlType.VarCharMax || f.SqlType == SqlType.LongVarChar || f.Length <= 0 || f.Length > 8000;
                return large ? "BLOB SUB_TYPE TEXT CHARACTER SET UTF8" : "VARCHAR(" + f.Length + ") CHARACTER SET UTF8";
            }
            if (t.IsEnum) t = Enum.GetUnderlyingType(t);
            if (t == typeof(int) || t == typeof(short) || t == typeof(byte) || t == typeof(sbyte) || t == typeof(ushort)) return "INTEGER";
            if (t == typeof(long) || t == typeof(uint) || t == typeof(ulong) || t == typeof(TimeSpan)) return "BIGINT";
            if (t == typeof(bool)) return "SMALLINT";
            if (t == typeof(decimal)) return "DECIMAL(18,6)";
            if (t == typeof(double) || t == typeof(float)) return "DOUBLE PRECISION";
            if (t == typeof(DateTime)) return "TIMESTAMP";
            if (t == typeof(Guid)) return "CHAR(36)";
            if (t == typeof(byte[])) return "BLOB SUB_TYPE 0";
            return "BLOB SUB_TYPE TEXT CHARACTER SET UTF8";
        }

        public SessionStore OpenSession(Session s) { return new SessionStore(this, s); }
    }

    internal class TableInfo { public ObjectModel.Type Type; public string Name; public readonly List<ColumnInfo> Columns = new List<ColumnInfo>(); }
    internal class ColumnInfo { public Field Field; public Culture Culture; public string Name; }
    internal class LinkInfo { public Field Field; public string Name; public bool IsValues; }

    /// <summary>Per-session connection: loads every object and writes changed ones back.</summary>
    internal class SessionStore : IDisposable
    {
        private readonly StoreInfo info;
        private readonly Session session;
        private FbConnection connection;

        public SessionStore(StoreInfo info, Session session) { this.info = info; this.session = session; }

        public IDbConnection Connection
        {
            get
            {
                if (connection == null) connection = new FbConnection(info.ConnectionString);
                if (connection.State != ConnectionState.Open) lock (Gate) { HoldEngine(); connection.Open(); }
                return connection;
            }
        }

        public IDbCommand CreateCommand() { return new RealCommand(this); }

        private FbConnection Con { get { return (FbConnection)Connection; } }

        /// <summary>Next object ID from the database sequence.</summary>
        public long NextId()
        {
            using (var cmd = new FbCommand("SELECT GEN_ID(" + StoreInfo.Q(info.IdGenerator) + ", 1) FROM RDB$DATABASE", Con))
            try { return Convert.ToInt64(cmd.ExecuteScalar()); }
            finally { Release(); }
        }

        /// <summary>Closes the connection between uses, so an open session does not hold the
        /// database file (gbak, run as its own process for the backup on exit, needs it free).</summary>
        private void Release() { if (connection != null) lock (Gate) connection.Close(); }

        /// <summary>The embedded Firebird 3 engine unloads itself a minute after the last detach, and an attach at
        /// that moment fails with "connection shutdown", as does every later one in the process (the program's
        /// background work attaches about once a minute). An attachment to a small database of the process's own
        /// keeps the engine loaded while the company's database stays free between uses. Its file is deleted only
        /// after that attachment is closed, when the process exits or the AppDomain (a test runner's) unloads: the
        /// engine's own shutdown at exit can spin for good on an attachment whose file is gone.</summary>
        private void HoldEngine()
        {
            if (engineHold != null) return;
            var b = new FbConnectionStringBuilder(info.ConnectionString);
            if (b.ServerType != FbServerType.Embedded) return;
            string file = b.Database = Path.Combine(Path.GetTempPath(), "alrato-engine-" + System.Diagnostics.Process.GetCurrentProcess().Id + ".fdb");
            FbConnection.CreateDatabase(b.ConnectionString, overwrite: true);
            engineHold = new FbConnection(b.ConnectionString);
            engineHold.Open();
            EventHandler release = delegate { lock (Gate) engineHold.Close(); File.Delete(file); };
            AppDomain.CurrentDomain.ProcessExit += release;
            AppDomain.CurrentDomain.DomainUnload += release;
        }

        private static FbConnection engineHold;

        /// <summary>The embedded Firebird 3 engine can hang when two threads attach to or detach from the
        /// database at once (the last detach shuts the database down): connections open and close one at a time.</summary>
        private static readonly object Gate = new object();

        /// <summary>A raw SQL command (Session.CreateRealCommand) on the session's connection, which is
        /// closed again once the command has run; a reader gets its rows read at once.</summary>
        private sealed class RealCommand : IDbCommand
        {
            private readonly SessionStore store;
            private readonly FbCommand cmd;
            public RealCommand(SessionStore store) { this.store = store; cmd = new FbCommand(null, store.Con); }
            public IDbConnection Connection { get { return cmd.Connection; } set { cmd.Connection = (FbConnection)value; } }
            public IDbTransaction Transaction { get { return cmd.Transaction; } set { cmd.Transaction = (FbTransaction)value; } }
            public string CommandText { get { return cmd.CommandText; } set { cmd.CommandText = value; } }
            public int CommandTimeout { get { return cmd.CommandTimeout; } set { cmd.CommandTimeout = value; } }
            public CommandType CommandType { get { return cmd.CommandType; } set { cmd.CommandType = value; } }
            public IDataParameterCollection Parameters { get { return cmd.Parameters; } }
            public UpdateRowSource UpdatedRowSource { get { return cmd.UpdatedRowSource; } set { cmd.UpdatedRowSource = value; } }
            public IDbDataParameter CreateParameter() { return cmd.CreateParameter(); }
            public void Prepare() { cmd.Prepare(); }
            public void Cancel() { cmd.Cancel(); }
            public int ExecuteNonQuery() { return Run(cmd.ExecuteNonQuery); }
            public object ExecuteScalar() { return Run(cmd.ExecuteScalar); }
            public IDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }
            public IDataReader ExecuteReader(CommandBehavior behavior)
            {
                return Run(() => { var rows = new DataTable(); using (var r = cmd.ExecuteReader(behavior)) rows.Load(r); return rows.CreateDataReader(); });
            }
            private T Run<T>(Func<T> execute) { cmd.Connection = store.Con; try { return execute(); } finally { store.Release(); } }
            public void Dispose() { cmd.Dispose(); }
        }

        public void LoadAll()
        {
            var pendingRefs = new List<Tuple<DataObject, string, long>>();
            session.loading = true;
            try
            {
                using (var tx = Con.BeginTransaction())
                {
                    using (var cmd = new FbCommand("SELECT ID, " + StoreInfo.Q("TypeName") + ", " + StoreInfo.Q("VersionID") + " FROM " + StoreInfo.Q(info.RootTable) + " ORDER BY ID", Con, tx))
                    using (var rd = cmd.ExecuteReader())
                        while (rd.Read())
                        {
                            long id = rd.GetInt64(0);
                            var t = info.Domain.Types[rd.GetString(1)];
                            if (t == null || t.ProxyType == null) continue;
                            var o = session.Instantiate(t, id);
                            o.versionId = rd.IsDBNull(2) ? 0 : rd.GetInt32(2);
                            o.state = DataObjectState.Persistent;
                            o.inDatabase = true;
                            session.Register(o);
                            info.Domain.SeenId(id);
                        }
                    foreach (var ti in info.Tables)
                    {
                        if (ti.Columns.Count == 0) continue;
                        string sql = "SELECT ID, " + string.Join(", ", ti.Columns.Select(c => StoreInfo.Q(c.Name))) + " FROM " + StoreInfo.Q(ti.Name);
                        using (var cmd = new FbCommand(sql, Con, tx))
                        using (var rd = cmd.ExecuteReader())
                            while (rd.Read())
                            {
                                var o = session[rd.GetInt64(0)];
                                if (o == null) continue;
                                for (int i = 0; i < ti.Columns.Count; i++)
                                {
                                    var c = ti.Columns[i];
                                    var raw = rd.IsDBNull(i + 1) ? null : rd.GetValue(i + 1);
                                    string key = c.Culture == null ? c.Field.Name : c.Field.Name + "|" + c.Culture.Name;
                                    if (c.Field.Kind == FieldKind.Reference)
                                    {
                                        if (raw != null) pendingRefs.Add(Tuple.Create(o, key, Convert.ToInt64(raw)));
                                    }
                                    else if (raw != null)
                                        o.values[key] = ValueCodec.FromDb(c.Field, raw, session);
                                }
                            }
                    }
                    foreach (var r in pendingRefs)
                    {
                        var target = session[r.Item3];
                        if (target != null) r.Item1.values[r.Item2] = target;
                    }
                    foreach (var l in info.Links)
                    {
                        string sql = l.IsValues
                            ? "SELECT " + StoreInfo.Q("ID-1") + ", " + StoreInfo.Q("Value") + " FROM " + StoreInfo.Q(l.Name) + " ORDER BY " + StoreInfo.Q("ID-1") + ", " + StoreInfo.Q("Position")
                            : "SELECT " + StoreInfo.Q("ID-1") + ", " + StoreInfo.Q("ID-2") + " FROM " + StoreInfo.Q(l.Name) + " ORDER BY " + StoreInfo.Q("ID-1") + ", " + StoreInfo.Q("Position");
                        using (var cmd = new FbCommand(sql, Con, tx))
                        using (var rd = cmd.ExecuteReader())
                            while (rd.Read())
                            {
                                var owner = session[rd.GetInt64(0)];
                                if (owner == null || owner.type.Fields[l.Field.Name] == null) continue;
                                if (l.IsValues)
                                {
                                    var vc = (ValueTypeCollection)owner.values[l.Field.Name];
                                    vc.values.Add(ValueCodec.Decode(vc.ItemType, rd.IsDBNull(1) ? null : rd.GetString(1), session));
                                }
                                else
                                {
                                    var item = session[rd.GetInt64(1)];
                                    if (item != null) ((DataObjectCollection)owner.values[l.Field.Name]).RawAdd(item, true);
                                }
                            }
                    }
                    // rebuild the paired collections from the references that own them
                    foreach (var o in session.AllObjects.ToList())
                        foreach (var f in o.type.Fields.Where(f => f.Kind == FieldKind.Reference && (f.PairTo != null || f.PairedBy.Count > 0)))
                        {
                            var target = o.values.ContainsKey(f.Name) ? o.values[f.Name] as DataObject : null;
                            if (target != null) Pairs.Link(o, f, target);
                        }
                    using (var cmd = new FbCommand("SELECT " + StoreInfo.Q("ID-1") + ", " + StoreInfo.Q("Principal") + ", " + StoreInfo.Q("Permission") + ", " + StoreInfo.Q("Allowed") + " FROM " + StoreInfo.Q(info.AclTable), Con, tx))
                    using (var rd = cmd.ExecuteReader())
                        while (rd.Read())
                        {
                            var owner = session[rd.GetInt64(0)];
                            var principal = session[rd.GetInt64(1)] as Security.Principal;
                            var permission = PermissionOf(rd.GetString(2));
                            if (owner != null && principal != null && permission != null)
                                session.SecurityManager.GetAcl(owner).Load(principal, permission, rd.GetInt16(3) != 0);
                        }
                    tx.Commit();
                }
            }
            finally { session.loading = false; Release(); }
        }

        private static Security.IPermission PermissionOf(string typeName)
        {
            var t = System.Type.GetType(typeName);
            if (t == null) return null;
            var value = t.GetField("Value", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            if (value != null) return value.GetValue(null) as Security.IPermission;
            var prop = t.GetProperty("Value", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            if (prop != null) return prop.GetValue(null, null) as Security.IPermission;
            try { return Activator.CreateInstance(t) as Security.IPermission; } catch (MissingMethodException) { return null; }
        }

        private void WriteAcl(DataObject o, FbTransaction tx)
        {
            Exec("DELETE FROM " + StoreInfo.Q(info.AclTable) + " WHERE " + StoreInfo.Q("ID-1") + " = @id", tx, o.id);
            Security.AccessControlList acl;
            if (!session.SecurityManager.TryGetAcl(o, out acl)) return;
            foreach (var e in acl.Entries)
                using (var cmd = Cmd("INSERT INTO " + StoreInfo.Q(info.AclTable) + " (" + StoreInfo.Q("ID-1") + ", " + StoreInfo.Q("Principal") + ", " + StoreInfo.Q("Permission") + ", " + StoreInfo.Q("Allowed") + ") VALUES (@o, @p, @n, @a)", tx))
                {
                    cmd.Parameters.AddWithValue("@o", o.id);
                    cmd.Parameters.AddWithValue("@p", e.Item1.ID);
                    cmd.Parameters.AddWithValue("@n", e.Item2.GetType().AssemblyQualifiedName);
                    cmd.Parameters.AddWithValue("@a", (short)(e.Item3 ? 1 : 0));
                    cmd.ExecuteNonQuery();
                }
        }

        public void Write(List<DataObject> objects)
        {
            try { WriteObjects(objects); }
            finally { Release(); }
            foreach (var o in objects) session.Watchers.ForEach(w => w.OnDataObjectPersisted(o));
        }

        private void WriteObjects(List<DataObject> objects)
        {
            using (var tx = Con.BeginTransaction())
            {
                var done = new List<Action>();
                foreach (var o in objects)
                {
                    if (o.state == DataObjectState.Removed)
                    {
                        if (!o.inDatabase) continue;
                        Delete(o, tx);
                        var o2 = o; done.Add(() => { o2.inDatabase = false; o2.changed.Clear(); });
                        continue;
                    }
                    bool inserting = !o.inDatabase;
                    if (inserting)
                    {
                        Insert(o, tx);
                        var o2 = o; done.Add(() => { o2.inDatabase = true; o2.state = DataObjectState.Persistent; });
                    }
                    else Update(o, tx);
                    WriteLinks(o, tx, inserting);
                    if (o.changed.Contains(Security.AccessControlList.AclKey)) WriteAcl(o, tx);
                    var o3 = o; done.Add(() => o3.changed.Clear());
                }
                tx.Commit();
                done.ForEach(a => a());
            }
        }

        private IEnumerable<TableInfo> Chain(DataObject o)
        {
            for (var t = o.type; t != null; t = t.BaseType)
            {
                TableInfo ti;
                if (info.TableOf.TryGetValue(t, out ti)) yield return ti;
            }
        }

        private FbCommand Cmd(string sql, FbTransaction tx) { return new FbCommand(sql, Con, tx); }

        private object ColumnValue(DataObject o, ColumnInfo c)
        {
            string key = c.Culture == null ? c.Field.Name : c.Field.Name + "|" + c.Culture.Name;
            object v;
            if (!o.values.TryGetValue(key, out v)) v = c.Culture == null ? Model.DefaultValue(c.Field.SourceType) : null;
            return ValueCodec.ToDb(c.Field, v);
        }

        private void Insert(DataObject o, FbTransaction tx)
        {
            using (var cmd = Cmd("INSERT INTO " + StoreInfo.Q(info.RootTable) + " (ID, " + StoreInfo.Q("TypeName") + ", " + StoreInfo.Q("VersionID") + ") VALUES (@id, @t, @v)", tx))
            {
                cmd.Parameters.AddWithValue("@id", o.id);
                cmd.Parameters.AddWithValue("@t", o.type.SourceType.FullName);
                cmd.Parameters.AddWithValue("@v", o.versionId);
                cmd.ExecuteNonQuery();
            }
            foreach (var ti in Chain(o))
            {
                var sb = new StringBuilder("INSERT INTO " + StoreInfo.Q(ti.Name) + " (ID");
                foreach (var c in ti.Columns) sb.Append(", " + StoreInfo.Q(c.Name));
                sb.Append(") VALUES (@p0");
                for (int i = 0; i < ti.Columns.Count; i++) sb.Append(", @p" + (i + 1));
                sb.Append(")");
                using (var cmd = Cmd(sb.ToString(), tx))
                {
                    cmd.Parameters.AddWithValue("@p0", o.id);
                    for (int i = 0; i < ti.Columns.Count; i++) cmd.Parameters.AddWithValue("@p" + (i + 1), ColumnValue(o, ti.Columns[i]) ?? DBNull.Value);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        private void Update(DataObject o, FbTransaction tx)
        {
            using (var cmd = Cmd("UPDATE " + StoreInfo.Q(info.RootTable) + " SET " + StoreInfo.Q("VersionID") + " = @v WHERE ID = @id", tx))
            {
                cmd.Parameters.AddWithValue("@v", o.versionId);
                cmd.Parameters.AddWithValue("@id", o.id);
                cmd.ExecuteNonQuery();
            }
            // only the columns changed since the last write: other sessions' changes to other fields stay
            foreach (var ti in Chain(o))
            {
                var cols = ti.Columns.Where(c => o.changed.Contains(c.Culture == null ? c.Field.Name : c.Field.Name + "|" + c.Culture.Name)).ToList();
                if (cols.Count == 0) continue;
                var sql = "UPDATE " + StoreInfo.Q(ti.Name) + " SET " + string.Join(", ", cols.Select((c, i) => StoreInfo.Q(c.Name) + " = @p" + (i + 1))) + " WHERE ID = @p0";
                using (var cmd = Cmd(sql, tx))
                {
                    cmd.Parameters.AddWithValue("@p0", o.id);
                    for (int i = 0; i < cols.Count; i++) cmd.Parameters.AddWithValue("@p" + (i + 1), ColumnValue(o, cols[i]) ?? DBNull.Value);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        private void Delete(DataObject o, FbTransaction tx)
        {
            foreach (var ti in Chain(o)) Exec("DELETE FROM " + StoreInfo.Q(ti.Name) + " WHERE ID = @id", tx, o.id);
            foreach (var l in info.Links.Where(l => l.Field.Type.SourceType.IsInstanceOfType(o)))
                Exec("DELETE FROM " + StoreInfo.Q(l.Name) + " WHERE " + StoreInfo.Q("ID-1") + " = @id", tx, o.id);
            Exec("DELETE FROM " + StoreInfo.Q(info.AclTable) + " WHERE " + StoreInfo.Q("ID-1") + " = @id", tx, o.id);
            Exec("DELETE FROM " + StoreInfo.Q(info.RootTable) + " WHERE ID = @id", tx, o.id);
        }

        private void Exec(string sql, FbTransaction tx, long id)
        {
            using (var cmd = Cmd(sql, tx)) { cmd.Parameters.AddWithValue("@id", id); cmd.ExecuteNonQuery(); }
        }

        private void WriteLinks(DataObject o, FbTransaction tx, bool all)
        {
            foreach (var l in info.Links.Where(l => l.Field.Type.SourceType.IsInstanceOfType(o)))
            {
                if (!all && !o.changed.Contains(l.Field.Name)) continue;
                Exec("DELETE FROM " + StoreInfo.Q(l.Name) + " WHERE " + StoreInfo.Q("ID-1") + " = @id", tx, o.id);
                if (l.IsValues)
                {
                    var vc = (ValueTypeCollection)o.values[l.Field.Name];
                    for (int i = 0; i < vc.values.Count; i++)
                        using (var cmd = Cmd("INSERT INTO " + StoreInfo.Q(l.Name) + " (" + StoreInfo.Q("ID-1") + ", " + StoreInfo.Q("Position") + ", " + StoreInfo.Q("Value") + ") VALUES (@o, @p, @v)", tx))
                        {
                            cmd.Parameters.AddWithValue("@o", o.id);
                            cmd.Parameters.AddWithValue("@p", i);
                            cmd.Parameters.AddWithValue("@v", (object)ValueCodec.Encode(vc.values[i]) ?? DBNull.Value);
                            cmd.ExecuteNonQuery();
                        }
                }
                else
                {
                    var c = (DataObjectCollection)o.values[l.Field.Name];
                    for (int i = 0; i < c.items.Count; i++)
                        using (var cmd = Cmd("INSERT INTO " + StoreInfo.Q(l.Name) + " (" + StoreInfo.Q("ID-1") + ", " + StoreInfo.Q("ID-2") + ", " + StoreInfo.Q("Position") + ") VALUES (@o, @i, @p)", tx))
                        {
                            cmd.Parameters.AddWithValue("@o", o.id);
                            cmd.Parameters.AddWithValue("@i", c.items[i].id);
                            cmd.Parameters.AddWithValue("@p", i);
                            cmd.ExecuteNonQuery();
                        }
                }
            }
        }

        public void Dispose()
        {
            if (connection != null) { lock (Gate) connection.Dispose(); connection = null; }
        }
    }

    /// <summary>Conversion of field values to and from database columns.</summary>
    internal static class ValueCodec
    {
        public static object ToDb(Field f, object v)
        {
            if (v == null) return null;
            if (f.Kind == FieldKind.Reference) return ((DataObject)v).ID;
            if (f.Kind == FieldKind.Struct) return Encode(v);
            if (v is bool) return (short)((bool)v ? 1 : 0);
            if (v is Enum) return Convert.ChangeType(v, Enum.GetUnderlyingType(v.GetType()));
            if (v is Guid) return v.ToString();
            if (v is TimeSpan) return ((TimeSpan)v).Ticks;
            if (v is uint || v is ulong || v is ushort || v is sbyte) return Convert.ToInt64(v);
            if (v is float) return (double)(float)v;
            var t = Nullable.GetUnderlyingType(f.SourceType) ?? f.SourceType;
            if (!Model.IsSimple(t) || t == typeof(object)) return Encode(v);
            return v;
        }

        public static object FromDb(Field f, object raw, Session session)
        {
            if (raw == null) return null;
            if (f.Kind == FieldKind.Struct) return Decode(f.SourceType, raw as string, session);
            var t = Nullable.GetUnderlyingType(f.SourceType) ?? f.SourceType;
            if (!Model.IsSimple(t) || t == typeof(object)) return Decode(t, raw as string, session);
            if (t.IsEnum) return Enum.ToObject(t, raw);
            if (t == typeof(bool)) return Convert.ToInt32(raw) != 0;
            if (t == typeof(Guid)) return new Guid(raw.ToString());
            if (t == typeof(TimeSpan)) return new TimeSpan(Convert.ToInt64(raw));
            if (t == typeof(byte[]) || t == typeof(string)) return raw;
            return Convert.ChangeType(raw, t, CultureInfo.InvariantCulture);
        }

        // Text form of struct / object values: "T:<type>" line, then one "name=value" line per field.
        public static string Encode(object v)
        {
            if (v == null) return null;
            var sb = new StringBuilder();
            sb.Append("T:").Append(v.GetType().AssemblyQualifiedName).Append('\n');
            var t = v.GetType();
            if (Model.IsSimple(t) || v is DataObject || (!t.IsValueType && t.IsSerializable)) { sb.Append("=").Append(Scalar(v)); return sb.ToString(); }
            foreach (var fi in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
            {
                var fv = fi.GetValue(v);
                if (fv == null) continue;
                sb.Append(fi.Name).Append('=').Append(Scalar(fv)).Append('\n');
            }
            return sb.ToString();
        }

        private static string Scalar(object v)
        {
            if (v is DataObject) return "#" + ((DataObject)v).ID;
            if (v is IDataObject) return "#" + ((IDataObject)v).ID;
            if (v is byte[]) return "b" + Convert.ToBase64String((byte[])v);
            if (v is DateTime) return "d" + ((DateTime)v).Ticks.ToString(CultureInfo.InvariantCulture) + ":" + (int)((DateTime)v).Kind;
            if (v is Enum) return "e" + v.GetType().AssemblyQualifiedName + "|" + Convert.ToInt64(v);
            if (v is IConvertible) return "s" + v.GetType().FullName + "|" + Escape(Convert.ToString(v, CultureInfo.InvariantCulture));
            if (v is Guid) return "g" + v;
            if (v is TimeSpan) return "t" + ((TimeSpan)v).Ticks;
            if (!v.GetType().IsValueType && v.GetType().IsSerializable) return "z" + Convert.ToBase64String(Serialized(v));
            return "x" + Escape(v.ToString());
        }

        /// <summary>Arrays, images and other serializable classes: their binary serialized form.</summary>
        private static byte[] Serialized(object v)
        {
            using (var ms = new MemoryStream()) { new BinaryFormatter().Serialize(ms, v); return ms.ToArray(); }
        }

        private static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r"); }
        private static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length) { i++; sb.Append(s[i] == 'n' ? '\n' : s[i] == 'r' ? '\r' : s[i]); }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        private static object ParseScalar(string s, Session session)
        {
            if (s.Length == 0) return null;
            char k = s[0]; string r = s.Substring(1);
            switch (k)
            {
                case '#': return session[long.Parse(r, CultureInfo.InvariantCulture)];
                case 'b': return Convert.FromBase64String(r);
                case 'd': { var p = r.Split(':'); return new DateTime(long.Parse(p[0], CultureInfo.InvariantCulture), (DateTimeKind)int.Parse(p[1])); }
                case 'e': { int bar = r.LastIndexOf('|'); var et = System.Type.GetType(r.Substring(0, bar)); return et == null ? null : Enum.ToObject(et, long.Parse(r.Substring(bar + 1), CultureInfo.InvariantCulture)); }
                case 's':
                    {
                        int bar = r.IndexOf('|');
                        var st = System.Type.GetType(r.Substring(0, bar));
                        var val = Unescape(r.Substring(bar + 1));
                        return st == null || st == typeof(string) ? val : Convert.ChangeType(val, st, CultureInfo.InvariantCulture);
                    }
                case 'g': return new Guid(r);
                case 't': return new TimeSpan(long.Parse(r, CultureInfo.InvariantCulture));
                case 'z': using (var ms = new MemoryStream(Convert.FromBase64String(r))) return new BinaryFormatter().Deserialize(ms);
                default: return Unescape(r);
            }
        }

        public static object Decode(System.Type declared, string text, Session session)
        {
            if (text == null) return Model.DefaultValue(declared);
            var lines = text.Split('\n');
            System.Type t = declared;
            if (lines[0].StartsWith("T:")) t = System.Type.GetType(lines[0].Substring(2)) ?? declared;
            if (lines.Length > 1 && lines[1].StartsWith("=")) return ParseScalar(lines[1].Substring(1), session);
            if (t == typeof(object) || t.IsInterface || t.IsAbstract) return null;
            object v = Activator.CreateInstance(t);
            for (int i = 1; i < lines.Length; i++)
            {
                int eq = lines[i].IndexOf('=');
                if (eq <= 0) continue;
                var fi = t.GetField(lines[i].Substring(0, eq), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                if (fi == null) continue;
                try { fi.SetValue(v, ParseScalar(lines[i].Substring(eq + 1), session)); } catch { }
            }
            return v;
        }
    }
}
