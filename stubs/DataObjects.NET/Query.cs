// Stand-in for the DataObjects.NET ORM: OQL queries (Query, parameters, results). The OQL text is
// parsed here and evaluated over the session's objects (every object of the domain is loaded in the
// session). Written from the project's callers and the query texts they build.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DataObjects.NET.ObjectModel;

namespace DataObjects.NET
{
    public class QueryParameter
    {
        public QueryParameter(string name, object value) { Name = name; Value = value; }
        public QueryParameter(string name, DbType type) { Name = name; DbType = type; }
        public string Name { get; set; }
        public object Value { get; set; }
        public DbType DbType { get; set; }
        public override string ToString() { return Name + "=" + Value; }
    }

    public class QueryParameterCollection : IEnumerable
    {
        private readonly List<QueryParameter> list = new List<QueryParameter>();
        public QueryParameter Add(QueryParameter p) { Remove(p.Name); list.Add(p); return p; }
        public QueryParameter Add(string name, object value) { return Add(new QueryParameter(name, value)); }
        public QueryParameter Add(string name, DbType type) { return Add(new QueryParameter(name, type)); }
        public void AddRange(IEnumerable<QueryParameter> parameters) { foreach (var p in parameters) Add(p); }
        public void Remove(string name) { list.RemoveAll(p => Same(p.Name, name)); }
        public void Clear() { list.Clear(); }
        public int Count { get { return list.Count; } }
        public QueryParameter this[int index] { get { return list[index]; } }
        public QueryParameter this[string name] { get { return list.FirstOrDefault(p => Same(p.Name, name)); } }
        public bool Contains(string name) { return this[name] != null; }
        internal static bool Same(string a, string b) { return string.Equals((a ?? "").TrimStart('@'), (b ?? "").TrimStart('@'), StringComparison.OrdinalIgnoreCase); }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class Query
    {
        public Query(Session session) : this(session, null) { }
        public Query(Session session, string text)
        {
            Session = session;
            Text = text;
            Parameters = new QueryParameterCollection();
        }

        public Session Session { get; private set; }
        public string Text { get; set; }
        public QueryParameterCollection Parameters { get; private set; }
        public QueryOptions Options { get; set; }
        public int MaxCount { get; set; }
        internal DataObjectCollection Scope { get; set; }

        public QueryResult Execute() { return Execute(MaxCount); }
        /// <summary>
        /// In this stub the options argument is ignored and the query runs exactly as Execute()
        /// does, whereas DataObjects.NET applies the given QueryOptions to how the query runs.
        /// </summary>
        public QueryResult Execute(QueryOptions options) { return Execute(MaxCount); }
        /// <summary>Runs the query; related objects are loaded already, since a session holds every object.</summary>
        public QueryResult Execute(MatchingPrefetchPathsBehavior prefetch) { return Execute(MaxCount); }
        public QueryResult Execute(long maxCount) { return Execute((int)Math.Min(maxCount, int.MaxValue)); }
        /// <summary>Runs the query; the objects are appended to target when one is given.</summary>
        public QueryResult Execute(IList target, QueryOptions options)
        {
            // The options argument is ignored here too, unlike in DataObjects.NET, which applies
            // it; the row limit comes only from MaxCount.
            var r = Execute(MaxCount);
            if (target != null) foreach (DataObject o in r) target.Add(o);
            return r;
        }
        public QueryResult Execute(int maxCount)
        {
            var q = Oql.Parse(Text);
            var rows = q.Run(Session, Parameters, Scope);
            if (maxCount > 0) rows = rows.Take(maxCount);
            return new QueryResult(Session, rows.ToList());
        }
        public long ExecuteCount()
        {
            var q = Oql.Parse(Text);
            return q.Run(Session, Parameters, Scope).LongCount();
        }
        public long[] ExecuteIDs() { return Execute().GetIDs(); }
        public override string ToString() { return Text; }
    }

    public class CacheableQuery : Query
    {
        public CacheableQuery(Session session, string text) : base(session, text) { }
        public CacheableQuery(Query query, TimeSpan cacheTimeout) : base(query.Session, query.Text)
        {
            foreach (QueryParameter p in query.Parameters) Parameters.Add(p);
            Scope = query.Scope;
            CacheTimeout = cacheTimeout;
        }
        /// <summary>
        /// In this stub CacheTimeout is only stored and never read, so nothing is cached and every
        /// Execute runs the query again, whereas DataObjects.NET's CacheableQuery keeps its result
        /// for this timeout.
        /// </summary>
        public TimeSpan CacheTimeout { get; set; }
    }

    // ---- OQL ---------------------------------------------------------------------------------
    internal enum Tk { Ident, Path, Number, String, Param, Punct, End }

    internal struct Token
    {
        public Tk Kind; public string Text;
        public override string ToString() { return Kind + ":" + Text; }
        public bool Is(string word) { return (Kind == Tk.Ident || Kind == Tk.Punct) && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase); }
    }

    internal abstract class Expr
    {
        public abstract object Eval(Ctx c);
    }

    internal class Ctx
    {
        public Session Session; public QueryParameterCollection Parameters; public DataObject Current;
    }

    internal class OqlQuery
    {
        public string TypeName; public int Top; public Expr Where;
        public List<Tuple<Expr, bool>> Order = new List<Tuple<Expr, bool>>();

        public IEnumerable<DataObject> Run(Session s, QueryParameterCollection ps, DataObjectCollection scope)
        {
            s.Synchronize();
            System.Type target = s.Domain.FindSourceType(TypeName);
            if (target == null)
                throw new ArgumentException("Unknown type in query: " + TypeName);
            IEnumerable<DataObject> source = scope != null ? scope.items.ToList()
                : (IEnumerable<DataObject>)s.AllObjects.Where(o => target.IsInstanceOfType(o)).OrderBy(o => o.id).ToList();
            var ctx = new Ctx { Session = s, Parameters = ps };
            var rows = source.Where(o => o.state != DataObjectState.Removed && target.IsInstanceOfType(o))
                .Where(o => { ctx.Current = o; return Where == null || Oql.Truth(Where.Eval(ctx)); }).ToList();
            if (Order.Count > 0)
            {
                var keys = rows.ToDictionary(o => o, o => { ctx.Current = o; return Order.Select(x => x.Item1.Eval(ctx)).ToArray(); });
                rows.Sort((a, b) => {
                    for (int i = 0; i < Order.Count; i++)
                    {
                        int r = Oql.CompareForSort(keys[a][i], keys[b][i]);
                        if (r != 0) return Order[i].Item2 ? -r : r;
                    }
                    return a.id.CompareTo(b.id);
                });
            }
            if (Top > 0) return rows.Take(Top);
            return rows;
        }
    }

    internal static class Oql
    {
        private static readonly Dictionary<string, OqlQuery> cache = new Dictionary<string, OqlQuery>();

        public static OqlQuery Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) throw new ArgumentException("Query text is empty.");
            lock (cache)
            {
                OqlQuery q;
                if (cache.TryGetValue(text, out q)) return q;
                q = new Parser(Tokenize(text), text).ParseQuery();
                cache[text] = q;
                return q;
            }
        }

        public static List<Token> Tokenize(string s)
        {
            var r = new List<Token>();
            int i = 0;
            while (i < s.Length)
            {
                char ch = s[i];
                if (char.IsWhiteSpace(ch)) { i++; continue; }
                if (ch == '{')
                {
                    int close = s.IndexOf('}', i + 1);
                    string inner = close > i ? s.Substring(i + 1, close - i - 1).Trim() : null;
                    if (inner != null && inner.Length > 0 && inner.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == '$'))
                    { r.Add(new Token { Kind = Tk.Path, Text = inner }); i = close + 1; continue; }
                    r.Add(new Token { Kind = Tk.Punct, Text = "{" }); i++; continue;
                }
                if (ch == '\'')
                {
                    var sb = new StringBuilder(); i++;
                    while (i < s.Length)
                    {
                        if (s[i] == '\'') { if (i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    r.Add(new Token { Kind = Tk.String, Text = sb.ToString() }); continue;
                }
                if (ch == '@')
                {
                    int st = i++; while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || (s[i] == '-' && i + 1 < s.Length && char.IsDigit(s[i + 1]) && char.IsLetter(s[i - 1])))) i++;
                    r.Add(new Token { Kind = Tk.Param, Text = s.Substring(st, i - st) }); continue;
                }
                if (char.IsDigit(ch) || (ch == '-' && i + 1 < s.Length && char.IsDigit(s[i + 1]) && (r.Count == 0 || r[r.Count - 1].Kind == Tk.Punct || r[r.Count - 1].Kind == Tk.Ident)))
                {
                    int st = i++; while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    r.Add(new Token { Kind = Tk.Number, Text = s.Substring(st, i - st) }); continue;
                }
                if (char.IsLetter(ch) || ch == '_' || ch == '$')
                {
                    int st = i++; while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '.' || s[i] == '$')) i++;
                    r.Add(new Token { Kind = Tk.Ident, Text = s.Substring(st, i - st) }); continue;
                }
                string two = i + 1 < s.Length ? s.Substring(i, 2) : null;
                if (two == "<>" || two == "!=" || two == "<=" || two == ">=") { r.Add(new Token { Kind = Tk.Punct, Text = two }); i += 2; continue; }
                r.Add(new Token { Kind = Tk.Punct, Text = ch.ToString() }); i++;
            }
            r.Add(new Token { Kind = Tk.End, Text = "" });
            return r;
        }

        private class Parser
        {
            private readonly List<Token> t; private int p; private readonly string text; private string alias;
            public Parser(List<Token> t, string text) { this.t = t; this.text = text; }
            Token Peek { get { return t[p]; } }
            Token Next() { return t[p++]; }
            bool Accept(string w) { if (Peek.Is(w)) { p++; return true; } return false; }
            void Expect(string w) { if (!Accept(w)) throw Error("'" + w + "' expected"); }
            Exception Error(string m) { return new FormatException("OQL: " + m + " at '" + Peek.Text + "' in: " + text); }

            public OqlQuery ParseQuery()
            {
                var q = new OqlQuery();
                Expect("select");
                for (; ; )
                {
                    if (Accept("distinct")) continue;
                    if (Accept("top")) { q.Top = int.Parse(Next().Text, CultureInfo.InvariantCulture); continue; }
                    break;
                }
                var name = Next();
                if (name.Kind != Tk.Ident) throw Error("type name expected");
                q.TypeName = name.Text;
                if (Accept("as")) alias = Next().Text;
                if (Accept("where")) q.Where = ParseOr();
                if (Accept("order"))
                {
                    Expect("by");
                    do
                    {
                        var e = ParseOperand();
                        bool desc = false;
                        if (Accept("desc")) desc = true; else Accept("asc");
                        q.Order.Add(Tuple.Create(e, desc));
                    } while (Accept(","));
                }
                if (Peek.Kind != Tk.End) throw Error("unexpected text");
                return q;
            }

            Expr ParseOr()
            {
                var l = ParseAnd();
                while (Accept("or")) { var r = ParseAnd(); var a = l; l = new Fn(c => Truth(a.Eval(c)) || Truth(r.Eval(c))); }
                return l;
            }
            Expr ParseAnd()
            {
                var l = ParseNot();
                while (Accept("and")) { var r = ParseNot(); var a = l; l = new Fn(c => Truth(a.Eval(c)) && Truth(r.Eval(c))); }
                return l;
            }
            Expr ParseNot()
            {
                if (Accept("not")) { var e = ParseNot(); return new Fn(c => !Truth(e.Eval(c))); }
                return ParsePredicate();
            }
            Expr ParsePredicate()
            {
                if (Peek.Is("exists"))
                {
                    p++;
                    Expect("{");
                    var coll = Next();
                    if (coll.Kind != Tk.Ident && coll.Kind != Tk.Path) throw Error("collection expected");
                    var path = StripAlias(coll.Text);
                    Expr cond = null;
                    if (Accept("[")) { cond = ParseOr(); Expect("]"); }
                    Expect("}");
                    return new Fn(c => {
                        var v = PathValue(c.Current, path, c.Session) as IEnumerable;
                        if (v == null) return false;
                        var saved = c.Current;
                        try
                        {
                            foreach (var item in v)
                            {
                                var d = item as DataObject;
                                if (d == null) continue;
                                c.Current = d;
                                if (cond == null || Truth(cond.Eval(c))) return true;
                            }
                            return false;
                        }
                        finally { c.Current = saved; }
                    });
                }
                if (Peek.Is("("))
                {
                    // either a parenthesised condition or an operand in parentheses
                    int save = p;
                    p++;
                    var inner = ParseOr();
                    if (Accept(")") && !IsComparison(Peek)) return inner;
                    p = save;
                }
                var left = ParseOperand();
                bool not = false;
                if (Accept("is"))
                {
                    bool isNot = Accept("not");
                    Expect("null");
                    return new Fn(c => { bool n = IsNull(left.Eval(c)); return isNot ? !n : n; });
                }
                if (Accept("not")) not = true;
                if (Accept("like"))
                {
                    var right = ParseOperand();
                    return new Fn(c => { bool m = Like(left.Eval(c), right.Eval(c)); return not ? !m : m; });
                }
                if (Accept("containing"))
                {
                    var right = ParseOperand();
                    return new Fn(c => {
                        var a = left.Eval(c); var b = right.Eval(c);
                        if (a == null || b == null) return false;
                        bool m = Str(a).IndexOf(Str(b), StringComparison.OrdinalIgnoreCase) >= 0;
                        return not ? !m : m;
                    });
                }
                if (Accept("in"))
                {
                    Expect("(");
                    var items = new List<Expr>();
                    if (!Peek.Is(")")) do { items.Add(ParseOperand()); } while (Accept(","));
                    Expect(")");
                    return new Fn(c => { var a = left.Eval(c); bool m = items.Any(x => Compare(a, x.Eval(c)) == 0); return not ? !m : m; });
                }
                if (Accept("between"))
                {
                    var lo = ParseOperand(); Expect("and"); var hi = ParseOperand();
                    return new Fn(c => { var a = left.Eval(c); bool m = Compare(a, lo.Eval(c)) >= 0 && Compare(a, hi.Eval(c)) <= 0; return not ? !m : m; });
                }
                if (IsComparison(Peek))
                {
                    string op = Next().Text;
                    var right = ParseOperand();
                    return new Fn(c => {
                        int? r = Compare(left.Eval(c), right.Eval(c));
                        if (r == null) return false;
                        switch (op)
                        {
                            case "=": return r == 0;
                            case "<>": case "!=": return r != 0;
                            case "<": return r < 0;
                            case ">": return r > 0;
                            case "<=": return r <= 0;
                            default: return r >= 0;
                        }
                    });
                }
                return left;
            }

            static bool IsComparison(Token k) { return k.Kind == Tk.Punct && (k.Text == "=" || k.Text == "<>" || k.Text == "!=" || k.Text == "<" || k.Text == ">" || k.Text == "<=" || k.Text == ">="); }

            string StripAlias(string path)
            {
                if (alias != null && path.StartsWith(alias + ".", StringComparison.OrdinalIgnoreCase)) return path.Substring(alias.Length + 1);
                if (path.StartsWith("$") && path.IndexOf('.') > 0) return path.Substring(path.IndexOf('.') + 1);
                return path;
            }

            Expr ParseOperand()
            {
                var k = Next();
                switch (k.Kind)
                {
                    case Tk.Path: { var path = StripAlias(k.Text); return new Fn(c => PathValue(c.Current, path, c.Session)); }
                    case Tk.Number:
                        {
                            object v = k.Text.Contains(".") ? (object)decimal.Parse(k.Text, CultureInfo.InvariantCulture) : long.Parse(k.Text, CultureInfo.InvariantCulture);
                            return new Fn(c => v);
                        }
                    case Tk.String: { var v = k.Text; return new Fn(c => v); }
                    case Tk.Param:
                        {
                            var name = k.Text;
                            return new Fn(c => {
                                var qp = c.Parameters[name];
                                if (qp == null) throw new ArgumentException("Query parameter " + name + " has no value.");
                                return qp.Value;
                            });
                        }
                    case Tk.Ident:
                        {
                            if (k.Is("null")) return new Fn(c => null);
                            if (k.Is("true")) return new Fn(c => true);
                            if (k.Is("false")) return new Fn(c => false);
                            if (Peek.Is("("))
                            {
                                p++;
                                var arg = ParseOperand();
                                Expect(")");
                                string fn = k.Text.ToLowerInvariant();
                                if (fn == "lower") return new Fn(c => { var v = arg.Eval(c); return v == null ? null : Str(v).ToLowerInvariant(); });
                                if (fn == "upper") return new Fn(c => { var v = arg.Eval(c); return v == null ? null : Str(v).ToUpperInvariant(); });
                                throw Error("unknown function " + k.Text);
                            }
                            var path = StripAlias(k.Text);
                            return new Fn(c => PathValue(c.Current, path, c.Session));
                        }
                    case Tk.Punct:
                        if (k.Text == "(") { var e = ParseOperand(); Expect(")"); return e; }
                        break;
                }
                p--;
                throw Error("operand expected");
            }
        }

        private sealed class Fn : Expr
        {
            private readonly Func<Ctx, object> f;
            public Fn(Func<Ctx, object> f) { this.f = f; }
            public override object Eval(Ctx c) { return f(c); }
        }

        /// <summary>Value of a reference field that points nowhere: null, and equal to ID 0.</summary>
        internal sealed class NullReference { public static readonly NullReference Value = new NullReference(); }

        public static object PathValue(object current, string path, Session session)
        {
            foreach (var seg in path.Split('.'))
            {
                if (current == null || current is NullReference) return null;
                var d = current as DataObject;
                if (d != null)
                {
                    if (string.Equals(seg, "ID", StringComparison.OrdinalIgnoreCase)) { current = d.id; continue; }
                    if (string.Equals(seg, "VersionID", StringComparison.OrdinalIgnoreCase)) { current = d.versionId; continue; }
                    if (string.Equals(seg, "TypeID", StringComparison.OrdinalIgnoreCase)) { current = d.type.ID; continue; }
                    var f = d.type.Fields[seg] ?? d.type.Fields.FirstOrDefault(x => string.Equals(x.Name, seg, StringComparison.OrdinalIgnoreCase) || string.Equals(x.DbName, seg, StringComparison.OrdinalIgnoreCase));
                    if (f != null)
                    {
                        current = d.RawGet(f, d.KeyOf(f, null));
                        if (current == null && f.Kind == FieldKind.Reference) current = NullReference.Value;
                        continue;
                    }
                }
                var pi = current.GetType().GetProperty(seg);
                if (pi == null) throw new ArgumentException("Unknown field " + seg + " in query path " + path + ".");
                current = pi.GetValue(current, null);
            }
            return current;
        }

        public static bool Truth(object v)
        {
            if (v is bool) return (bool)v;
            if (v == null || v is NullReference) return false;
            return Convert.ToDecimal(v) != 0;
        }

        static bool IsNull(object v) { return v == null || v == DBNull.Value || v is NullReference; }
        static string Str(object v) { return Convert.ToString(v, CultureInfo.InvariantCulture); }

        static bool Like(object value, object pattern)
        {
            if (value == null || pattern == null) return false;
            var rx = "^" + Regex.Escape(Str(pattern)).Replace("%", ".*").Replace("_", ".") + "$";
            return Regex.IsMatch(Str(value), rx, RegexOptions.Singleline);
        }

        static bool IsNumber(object v)
        {
            return v is int || v is long || v is short || v is byte || v is decimal || v is double || v is float || v is uint || v is ulong || v is ushort || v is sbyte;
        }

        /// <summary>SQL-like comparison; null when either side is null (references compare by ID, 0 meaning none).</summary>
        public static int? Compare(object a, object b)
        {
            if (a == DBNull.Value) a = null; if (b == DBNull.Value) b = null;
            if (a is NullReference || b is NullReference || a is IDataObject || b is IDataObject)
            {
                long? ia = IdOf(a), ib = IdOf(b);
                if (ia == null || ib == null) return null;
                return ia.Value.CompareTo(ib.Value);
            }
            if (a == null || b == null) return null;
            if (a is Enum) a = Convert.ToInt64(a);
            if (b is Enum) b = Convert.ToInt64(b);
            if (a is bool) a = (bool)a ? 1L : 0L;
            if (b is bool) b = (bool)b ? 1L : 0L;
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            if (a is DateTime && b is DateTime) return ((DateTime)a).CompareTo((DateTime)b);
            if (a is string && b is string) return string.CompareOrdinal((string)a, (string)b);
            if (IsNumber(a) && b is string) { decimal d; if (decimal.TryParse((string)b, NumberStyles.Any, CultureInfo.InvariantCulture, out d)) return Convert.ToDecimal(a).CompareTo(d); }
            if (a is string && IsNumber(b)) { decimal d; if (decimal.TryParse((string)a, NumberStyles.Any, CultureInfo.InvariantCulture, out d)) return d.CompareTo(Convert.ToDecimal(b)); }
            if (a is Guid || b is Guid) return string.Compare(a.ToString(), b.ToString(), StringComparison.OrdinalIgnoreCase);
            if (a is DateTime && b is string) { DateTime d; if (DateTime.TryParse((string)b, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return ((DateTime)a).CompareTo(d); }
            var ca = a as IComparable;
            if (ca != null && a.GetType() == b.GetType()) return ca.CompareTo(b);
            return Equals(a, b) ? 0 : string.CompareOrdinal(Str(a), Str(b));
        }

        static long? IdOf(object v)
        {
            if (v == null || v is NullReference) return 0;
            var d = v as IDataObject;
            if (d != null) return d.ID;
            if (IsNumber(v)) return Convert.ToInt64(v);
            return null;
        }

        public static int CompareForSort(object a, object b)
        {
            bool na = a == null || a is NullReference, nb = b == null || b is NullReference;
            if (na && nb) return 0;
            if (na) return -1;
            if (nb) return 1;
            return Compare(a, b) ?? 0;
        }
    }
}
