// Stand-in for the DataObjects.NET ORM: builds the object model from the registered types and
// generates (Reflection.Emit) the concrete classes behind the abstract persistent classes, collections
// and services. Written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using DataObjects.NET.Attributes;
using DataObjects.NET.ObjectModel;

namespace DataObjects.NET
{
    internal static class Model
    {
        // ---- fields ---------------------------------------------------------------------
        public static bool IsPersistentProperty(PropertyInfo p)
        {
            if (p.GetIndexParameters().Length > 0) return false;
            if (p.IsDefined(typeof(NotPersistentAttribute), true)) return false;
            var acc = p.GetGetMethod(true) ?? p.GetSetMethod(true);
            if (acc == null) return false;
            if (p.DeclaringType.IsInterface) return true;
            var fa = A<FieldAttribute>(p);
            if (fa != null && !fa.Value) return false;
            if (acc.GetBaseDefinition().DeclaringType != p.DeclaringType) return false;   // overrides are not new fields
            if (acc.IsAbstract) return true;
            // an implemented virtual property is persistent when it is declared with field attributes (computed
            // ones carry [NotPersistent] or none); its accessors then use GetProperty/SetProperty with its name
            // (e.g. [Translatable] Name in Language, [Nullable] LogoFile in DocumentLayout, [BlockDeletion] VatCode in SalesItem)
            return acc.IsVirtual && p.IsDefined(typeof(Attribute), true);
        }

        public static List<PropertyInfo> DeclaredPersistentProperties(System.Type t)
        {
            return t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                .Where(IsPersistentProperty).OrderBy(p => p.MetadataToken).ToList();
        }

        private static T A<T>(MemberInfo m) where T : Attribute
        {
            var all = Attribute.GetCustomAttributes(m, typeof(T), true);
            return all.Length == 0 ? null : (T)all[0];
        }

        public static Field MakeField(ObjectModel.Type owner, PropertyInfo p)
        {
            var f = new Field { Name = p.Name, Type = owner, PropertyInfo = p, SourceType = p.PropertyType };
            var db = A<DbNameAttribute>(p);
            f.DbName = db != null ? db.Name : p.Name;
            var pt = p.PropertyType;
            var it = A<ItemTypeAttribute>(p);
            if (typeof(DataObjectCollection).IsAssignableFrom(pt))
            {
                f.Kind = FieldKind.Collection;
                f.ItemType = it != null ? it.Type : CollectionItemType(pt);
            }
            else if (typeof(ValueTypeCollection).IsAssignableFrom(pt))
            {
                f.Kind = FieldKind.ValueCollection;
                f.ItemType = it != null ? it.Type : typeof(object);
            }
            else if (typeof(IDataObject).IsAssignableFrom(pt) || typeof(DataObject).IsAssignableFrom(pt) || (pt.IsInterface && !IsSimple(pt)))
                f.Kind = FieldKind.Reference;
            else if (pt.IsValueType && !IsSimple(pt) && Nullable.GetUnderlyingType(pt) == null)
                f.Kind = FieldKind.Struct;
            else
                f.Kind = FieldKind.Value;
            var na = A<NullableAttribute>(p);
            f.Nullable = na != null ? na.Value : (!pt.IsValueType || Nullable.GetUnderlyingType(pt) != null);
            f.IsTranslatable = p.IsDefined(typeof(TranslatableAttribute), true);
            var ca = A<ContainedAttribute>(p);
            f.IsContained = ca != null && ca.Value;
            var la = A<LengthAttribute>(p);
            f.Length = la != null ? la.Length : 0;
            var sa = A<SqlTypeAttribute>(p);
            f.SqlType = sa != null ? sa.Type : SqlType.Default;
            var ia = A<IndexedAttribute>(p);
            f.IsIndexed = ia != null; f.IsUnique = ia != null && ia.Unique;
            var nr = A<NonIndexedReferenceAttribute>(p);
            var asa = A<AssociationAttribute>(p);
            f.OnTargetRemove = nr != null ? nr.OnTargetRemove : asa != null ? asa.OnTargetRemove : OnRemoveAction.Clear;
            var pa = A<PairToAttribute>(p);
            if (pa != null) { f.PairToType = pa.Type; f.PairToName = pa.PropertyName; }
            f.RelatedViewColumns.Add(new DatabaseModel.Column(f.DbName));
            foreach (ValidatorAttribute va in Attribute.GetCustomAttributes(p, typeof(ValidatorAttribute), true))
            {
                var v = Activator.CreateInstance(va.ValidatorType) as Helpers.IPropertyValueValidator;
                if (v != null) f.Validators.Add(new KeyValuePair<Helpers.IPropertyValueValidator, object[]>(v, va.Parameters ?? new object[0]));
            }
            return f;
        }

        private static System.Type CollectionItemType(System.Type t)
        {
            for (var x = t; x != null; x = x.BaseType)
                if (x.IsGenericType && x.GetGenericArguments().Length == 1) return x.GetGenericArguments()[0];
            return typeof(DataObject);
        }

        public static bool IsSimple(System.Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime)
                || t == typeof(Guid) || t == typeof(byte[]) || t == typeof(TimeSpan) || t == typeof(object);
        }

        public static object DefaultValue(System.Type t)
        {
            if (t.IsValueType && Nullable.GetUnderlyingType(t) == null) return Activator.CreateInstance(t);
            return null;
        }

        public static bool ValueEquals(object a, object b)
        {
            if (a is DataObject || b is DataObject) return ReferenceEquals(a, b);
            if (a is byte[] && b is byte[]) return ((byte[])a).SequenceEqual((byte[])b);
            return Equals(a, b);
        }

        /// <summary>Brings a value into the field's type (ints into enums, IDs into references ...).</summary>
        public static object ConvertIn(Session session, Field f, object value)
        {
            if (value == null || value == DBNull.Value) return f.Kind == FieldKind.Value || f.Kind == FieldKind.Struct ? DefaultValue(f.SourceType) : null;
            if (f.Kind == FieldKind.Reference)
            {
                if (value is DataObject) return value;
                if (value is long || value is int) return session[Convert.ToInt64(value)];
                throw new InvalidCastException("Cannot assign " + value.GetType().Name + " to reference " + f.Name + ".");
            }
            var t = Nullable.GetUnderlyingType(f.SourceType) ?? f.SourceType;
            if (t.IsInstanceOfType(value)) return value;
            if (t.IsEnum) return Enum.ToObject(t, value is string ? Enum.Parse(t, (string)value) : Convert.ChangeType(value, Enum.GetUnderlyingType(t)));
            if (t == typeof(object)) return value;
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(t)) return Convert.ChangeType(value, t, System.Globalization.CultureInfo.InvariantCulture);
            return value;
        }

        public static DataObjectCollection CreateCollection(Field f)
        {
            var ct = f.SourceType;
            var impl = ct.IsAbstract || ct.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(System.Type) }, null) == null
                ? ProxyBuilder.Build(ct) : ct;
            if (ct == typeof(DataObjectCollection)) impl = ProxyBuilder.Build(ct);
            return (DataObjectCollection)Activator.CreateInstance(impl, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { f.ItemType }, null);
        }

        // ---- OnCreate dispatch ----------------------------------------------------------
        public static void InvokeOnCreate(DataObject obj, object[] args)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var candidates = new List<MethodInfo>();
            for (var t = obj.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (var m in t.GetMethods(flags | BindingFlags.DeclaredOnly))
                    if (m.Name == "OnCreate" && !m.IsAbstract && m.ReturnType == typeof(void))
                        candidates.Add(m);
            if (args.Length == 1 && args[0] == null && !candidates.Any(m => m.GetParameters().Length == 1))
                args = new object[0];
            MethodInfo best = null; int bestScore = -1;
            foreach (var m in candidates)
            {
                var ps = m.GetParameters();
                if (ps.Length != args.Length) continue;
                int score = 0; bool ok = true;
                for (int i = 0; i < ps.Length && ok; i++)
                {
                    var pt = ps[i].ParameterType;
                    if (args[i] == null) { ok = !pt.IsValueType || Nullable.GetUnderlyingType(pt) != null; score += 1; }
                    else if (pt.IsInstanceOfType(args[i])) score += 1000 - Distance(args[i].GetType(), pt);
                    else ok = false;
                }
                if (!ok) continue;
                // prefer the most specific signature; among equal ones the most derived declaration (virtual dispatch does the rest)
                if (score > bestScore) { best = m; bestScore = score; }
            }
            if (best == null)
                throw new MissingMethodException("No OnCreate(" + string.Join(", ", args.Select(a => a == null ? "null" : a.GetType().Name)) + ") in " + obj.GetType().BaseType.FullName + ".");
            try { best.Invoke(obj, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        /// <summary>How far a parameter type is from the argument type (0 = same; generated classes count as their source).</summary>
        private static int Distance(System.Type arg, System.Type param)
        {
            if (arg.Assembly.IsDynamic && arg.BaseType != null) arg = arg.BaseType;
            int d = 0;
            for (var t = arg; t != null; t = t.BaseType, d++)
                if (t == param) return d;
            return param.IsInterface ? 500 : 900;
        }
    }

    /// <summary>Generates concrete subclasses of abstract persistent classes, collections and services.</summary>
    internal static class ProxyBuilder
    {
        private static ModuleBuilder module;
        private static readonly Dictionary<System.Type, System.Type> cache = new Dictionary<System.Type, System.Type>();
        private static readonly object sync = new object();

        public static System.Type Build(System.Type baseType)
        {
            lock (sync)
            {
                System.Type r;
                if (cache.TryGetValue(baseType, out r)) return r;
                if (module == null)
                {
                    var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("DataObjects.NET.Proxies"), AssemblyBuilderAccess.Run);
                    module = ab.DefineDynamicModule("DataObjects.NET.Proxies");
                }
                string name = "Proxies." + (baseType.FullName ?? baseType.Name).Replace('+', '.').Replace('`', '_').Replace('[', '_').Replace(']', '_').Replace(',', '_').Replace('=', '_').Replace(' ', '_');
                if (baseType.IsGenericType) name += "_" + cache.Count;
                var tb = module.DefineType(name, TypeAttributes.Public | TypeAttributes.Class, baseType);
                foreach (var c in baseType.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (c.IsPrivate || c.IsAssembly) continue;
                    var ps = c.GetParameters().Select(p => p.ParameterType).ToArray();
                    var cb = tb.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, ps);
                    var il = cb.GetILGenerator();
                    il.Emit(OpCodes.Ldarg_0);
                    for (int i = 0; i < ps.Length; i++) il.Emit(OpCodes.Ldarg, i + 1);
                    il.Emit(OpCodes.Call, c);
                    il.Emit(OpCodes.Ret);
                }
                bool isDataObject = typeof(DataObject).IsAssignableFrom(baseType);
                bool isService = typeof(DataService).IsAssignableFrom(baseType);
                var host = isDataObject ? typeof(DataObject) : isService ? typeof(DataService) : null;
                var flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
                MethodInfo getP = null, setP = null, getT = host == null ? null : host.GetMethod("GetTransientValue", flags), setT = host == null ? null : host.GetMethod("SetTransientValue", flags);
                if (isDataObject) { getP = host.GetMethod("GetPersistentValue", flags); setP = host.GetMethod("SetPersistentValue", flags); }

                foreach (var m in AbstractMethods(baseType))
                {
                    if (m.IsAssembly) continue;
                    var ps = m.GetParameters().Select(p => p.ParameterType).ToArray();
                    var attrs = (m.Attributes & ~MethodAttributes.Abstract & ~MethodAttributes.NewSlot) | MethodAttributes.Virtual | MethodAttributes.HideBySig;
                    if ((attrs & MethodAttributes.MemberAccessMask) == MethodAttributes.FamORAssem)
                        attrs = (attrs & ~MethodAttributes.MemberAccessMask) | MethodAttributes.Family;
                    var mb = tb.DefineMethod(m.Name, attrs, m.ReturnType, ps);
                    var il = mb.GetILGenerator();
                    PropertyInfo prop = null;
                    if (m.IsSpecialName && (m.Name.StartsWith("get_") || m.Name.StartsWith("set_")))
                        prop = FindProperty(m);
                    bool persistent = prop != null && isDataObject && Model.IsPersistentProperty(BaseDeclaration(prop));
                    if (prop != null && m.Name.StartsWith("get_") && ps.Length == 0 && host != null)
                    {
                        il.Emit(OpCodes.Ldarg_0);
                        il.Emit(OpCodes.Ldstr, prop.Name);
                        il.Emit(OpCodes.Call, persistent ? getP : getT);
                        if (m.ReturnType.IsValueType)
                        {
                            // transient values may be unset: return default(T)
                            var lbl = il.DefineLabel(); var end = il.DefineLabel();
                            var loc = il.DeclareLocal(m.ReturnType);
                            il.Emit(OpCodes.Dup);
                            il.Emit(OpCodes.Brtrue_S, lbl);
                            il.Emit(OpCodes.Pop);
                            il.Emit(OpCodes.Ldloca_S, loc);
                            il.Emit(OpCodes.Initobj, m.ReturnType);
                            il.Emit(OpCodes.Ldloc, loc);
                            il.Emit(OpCodes.Br_S, end);
                            il.MarkLabel(lbl);
                            il.Emit(OpCodes.Unbox_Any, m.ReturnType);
                            il.MarkLabel(end);
                        }
                        else il.Emit(OpCodes.Castclass, m.ReturnType);
                        il.Emit(OpCodes.Ret);
                    }
                    else if (prop != null && m.Name.StartsWith("set_") && ps.Length == 1 && host != null)
                    {
                        il.Emit(OpCodes.Ldarg_0);
                        il.Emit(OpCodes.Ldstr, prop.Name);
                        il.Emit(OpCodes.Ldarg_1);
                        if (ps[0].IsValueType) il.Emit(OpCodes.Box, ps[0]);
                        il.Emit(OpCodes.Call, persistent ? setP : setT);
                        il.Emit(OpCodes.Ret);
                    }
                    else
                    {
                        il.Emit(OpCodes.Ldstr, baseType.FullName + "." + m.Name + " is abstract and has no implementation.");
                        il.Emit(OpCodes.Newobj, typeof(NotImplementedException).GetConstructor(new[] { typeof(string) }));
                        il.Emit(OpCodes.Throw);
                    }
                    tb.DefineMethodOverride(mb, m);
                }
                if (host != null)
                    foreach (var m in TransactionalMethods(baseType, host))
                        EmitTransactionalOverride(tb, m, host);
                r = tb.CreateType();
                cache[baseType] = r;
                return r;
            }
        }

        /// <summary>Modes under which a [Transactional] member runs inside a transaction of its own (nested if one is open).</summary>
        private static bool NeedsTransaction(TransactionMode mode)
        {
            switch (mode)
            {
                case TransactionMode.None: case TransactionMode.No: case TransactionMode.NotAllowed: case TransactionMode.Disabled:
                case TransactionMode.Never: case TransactionMode.Ignored: case TransactionMode.NoTransaction: case TransactionMode.Inherits:
                case TransactionMode.FailIfExists:
                    return false;
                default:
                    return true;
            }
        }

        private static TransactionalAttribute TransactionalOf(MethodInfo m)
        {
            var a = m.GetCustomAttributes(typeof(TransactionalAttribute), true).Cast<TransactionalAttribute>().FirstOrDefault();
            if (a != null || !m.IsSpecialName) return a;
            var p = FindProperty(m);
            return p == null ? null : p.GetCustomAttributes(typeof(TransactionalAttribute), true).Cast<TransactionalAttribute>().FirstOrDefault();
        }

        /// <summary>Overridable, implemented members marked [Transactional] with a mode that needs a transaction.</summary>
        private static IEnumerable<MethodInfo> TransactionalMethods(System.Type t, System.Type host)
        {
            var seen = new HashSet<MethodInfo>();
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var x = t; x != null && x != host; x = x.BaseType)
                foreach (var m in x.GetMethods(flags))
                {
                    if (!m.IsVirtual || m.IsFinal || m.IsAbstract || m.IsPrivate || m.IsAssembly || m.IsGenericMethodDefinition) continue;
                    var b = m.GetBaseDefinition();
                    if (!seen.Add(b)) continue;   // the most derived override comes first
                    if (b.DeclaringType == typeof(object) || b.DeclaringType == host) continue;
                    var ta = TransactionalOf(m);
                    if (ta != null && NeedsTransaction(ta.Mode)) yield return m;
                }
        }

        private static void EmitTransactionalOverride(TypeBuilder tb, MethodInfo m, System.Type host)
        {
            var flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            var ps = m.GetParameters().Select(p => p.ParameterType).ToArray();
            var attrs = (m.Attributes & ~MethodAttributes.NewSlot & ~MethodAttributes.Abstract) | MethodAttributes.Virtual | MethodAttributes.HideBySig;
            if ((attrs & MethodAttributes.MemberAccessMask) == MethodAttributes.FamORAssem)
                attrs = (attrs & ~MethodAttributes.MemberAccessMask) | MethodAttributes.Family;
            var mb = tb.DefineMethod(m.Name, attrs, m.ReturnType, ps);
            var il = mb.GetILGenerator();
            var tx = il.DeclareLocal(typeof(Transaction));
            LocalBuilder result = m.ReturnType == typeof(void) ? null : il.DeclareLocal(m.ReturnType);
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Call, host.GetMethod("BeginTransactionalCall", flags));
            il.Emit(OpCodes.Stloc, tx);
            il.BeginExceptionBlock();
            il.Emit(OpCodes.Ldarg_0);
            for (int i = 0; i < ps.Length; i++) il.Emit(OpCodes.Ldarg, i + 1);
            il.Emit(OpCodes.Call, m);   // non-virtual call of the original body
            if (result != null) il.Emit(OpCodes.Stloc, result);
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldloc, tx);
            il.Emit(OpCodes.Call, host.GetMethod("CommitTransactionalCall", flags));
            il.BeginCatchBlock(typeof(Exception));
            il.Emit(OpCodes.Pop);
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldloc, tx);
            il.Emit(OpCodes.Call, host.GetMethod("RollbackTransactionalCall", flags));
            il.Emit(OpCodes.Rethrow);
            il.EndExceptionBlock();
            if (result != null) il.Emit(OpCodes.Ldloc, result);
            il.Emit(OpCodes.Ret);
            tb.DefineMethodOverride(mb, m);
        }

        private static PropertyInfo BaseDeclaration(PropertyInfo p)
        {
            var acc = p.GetGetMethod(true) ?? p.GetSetMethod(true);
            var decl = acc.GetBaseDefinition().DeclaringType;
            if (decl == p.DeclaringType) return p;
            return decl.GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) ?? p;
        }

        private static PropertyInfo FindProperty(MethodInfo accessor)
        {
            string name = accessor.Name.Substring(4);
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = accessor.DeclaringType; t != null; t = t.BaseType)
            {
                foreach (var p in t.GetProperties(flags))
                    if (p.Name == name && (p.GetGetMethod(true) == accessor || p.GetSetMethod(true) == accessor)) return p;
            }
            return accessor.DeclaringType.GetProperty(name, flags);
        }

        /// <summary>Abstract methods not implemented anywhere in the hierarchy.</summary>
        private static IEnumerable<MethodInfo> AbstractMethods(System.Type t)
        {
            var implemented = new HashSet<MethodInfo>();
            var result = new List<MethodInfo>();
            for (var x = t; x != null; x = x.BaseType)
            {
                foreach (var m in x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!m.IsVirtual) continue;
                    var b = m.GetBaseDefinition();
                    if (m.IsAbstract) { if (!implemented.Contains(b) && !result.Any(r => r.GetBaseDefinition() == b)) result.Add(m); }
                    else implemented.Add(b);
                }
            }
            return result.Where(m => !implemented.Contains(m.GetBaseDefinition()));
        }
    }
}
