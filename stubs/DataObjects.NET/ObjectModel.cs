// Stand-in for the DataObjects.NET ORM: the object model (DataObjects.NET.ObjectModel) built by
// reflection over the registered persistent types. Written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataObjects.NET.Attributes;

namespace DataObjects.NET.ObjectModel
{
    public enum FieldKind { Value, Reference, Collection, ValueCollection, Struct }

    public abstract class Node
    {
        public string Name { get; internal set; }
        public string DbName { get; internal set; }
        public override string ToString() { return Name; }
    }

    public class Type : Node
    {
        internal Type() { }
        public int ID { get; internal set; }
        public System.Type SourceType { get; internal set; }
        public string ShortName { get { return SourceType.Name; } }
        public string FullName { get { return SourceType.FullName; } }
        public Domain Domain { get; internal set; }
        public FieldCollection Fields { get; internal set; }
        /// <summary>Fields declared by this very class (not inherited), in declaration order.</summary>
        public IList<Field> DeclaredFields { get; internal set; }
        public Type BaseType { get; internal set; }
        public bool IsInterface { get { return SourceType.IsInterface; } }
        public bool IsAbstract { get { return SourceType.IsAbstract && (SourceType.IsInterface || SourceType.IsDefined(typeof(AbstractAttribute), false) || ProxyType == null); } }
        /// <summary>Database view with every column of this class (own and inherited).</summary>
        public DatabaseModel.View RelatedView { get; internal set; }
        internal System.Type ProxyType;

        public bool IsDescendantOf(Type type)
        {
            return type != null && type != this && type.SourceType.IsAssignableFrom(SourceType);
        }
        public bool IsDescendantOf(System.Type type)
        {
            return type != null && type != SourceType && type.IsAssignableFrom(SourceType);
        }

        /// <summary>Returns the field paired with the given field by [PairTo] (either side).</summary>
        public Field GetPairTo(Field field)
        {
            if (field == null) return null;
            if (field.PairTo != null) return field.PairTo;
            return field.PairedBy.FirstOrDefault();
        }
        public Field GetPairTo(string fieldName) { return GetPairTo(Fields[fieldName]); }
    }

    public class Field : Node
    {
        internal Field() { }
        /// <summary>Type that owns (declares) this field.</summary>
        public Type Type { get; internal set; }
        /// <summary>The same field as declared on the class that first declares it.</summary>
        public Field DeclaredField { get; internal set; }
        public PropertyInfo PropertyInfo { get; internal set; }
        /// <summary>.NET type of the field value.</summary>
        public System.Type SourceType { get; internal set; }
        public FieldKind Kind { get; internal set; }
        public System.Type ItemType { get; internal set; }
        public bool Nullable { get; internal set; }
        public bool IsTranslatable { get; internal set; }
        public bool IsContained { get; internal set; }
        public bool IsCollection { get { return Kind == FieldKind.Collection; } }
        public bool IsReference { get { return Kind == FieldKind.Reference; } }
        public int Length { get; internal set; }
        public SqlType SqlType { get; internal set; }
        public bool IsIndexed { get; internal set; }
        public bool IsUnique { get; internal set; }
        public OnRemoveAction OnTargetRemove { get; internal set; }
        /// <summary>Master field this field is paired to ([PairTo] on this field).</summary>
        public Field PairTo { get; internal set; }
        internal List<Field> PairedBy = new List<Field>();
        internal List<KeyValuePair<Helpers.IPropertyValueValidator, object[]>> Validators = new List<KeyValuePair<Helpers.IPropertyValueValidator, object[]>>();
        internal string PairToName;
        internal System.Type PairToType;
        public IList RelatedViewColumns { get; } = new ArrayList();

        public Attribute GetAttribute(System.Type attributeType)
        {
            if (PropertyInfo == null) return null;
            var all = Attribute.GetCustomAttributes(PropertyInfo, attributeType, true);
            return all.Length == 0 ? null : all[0];
        }
        public Attribute[] GetAttributes(System.Type attributeType)
        {
            if (PropertyInfo == null) return new Attribute[0];
            return Attribute.GetCustomAttributes(PropertyInfo, attributeType, true);
        }
        internal bool IsOwnedBy(System.Type t) { return Type.SourceType.IsAssignableFrom(t); }
    }

    public class FieldCollection : IEnumerable<Field>
    {
        private readonly List<Field> list = new List<Field>();
        private readonly Dictionary<string, Field> byName = new Dictionary<string, Field>(StringComparer.Ordinal);
        internal void Add(Field f) { list.Add(f); byName[f.Name] = f; }
        public Field this[string name] { get { Field f; return name != null && byName.TryGetValue(name, out f) ? f : null; } }
        public Field this[int index] { get { return list[index]; } }
        public int Count { get { return list.Count; } }
        public bool Contains(string name) { return this[name] != null; }
        public bool Contains(Field field) { return list.Contains(field); }
        public IEnumerator<Field> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class TypeCollection : IEnumerable<Type>
    {
        private readonly List<Type> list = new List<Type>();
        private readonly Dictionary<System.Type, Type> bySource = new Dictionary<System.Type, Type>();
        private readonly Dictionary<string, Type> byName = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        internal void Add(Type t)
        {
            list.Add(t); bySource[t.SourceType] = t;
            byName[t.SourceType.FullName] = t;
            if (!byName.ContainsKey(t.Name)) byName[t.Name] = t;
        }
        public Type this[System.Type type]
        {
            get
            {
                Type t;
                if (type == null) return null;
                if (bySource.TryGetValue(type, out t)) return t;
                // a generated (concrete) type maps to its source type
                while (type != null && type.Assembly.IsDynamic) { type = type.BaseType; if (type != null && bySource.TryGetValue(type, out t)) return t; }
                return null;
            }
        }
        public Type this[string name] { get { Type t; return name != null && byName.TryGetValue(name, out t) ? t : null; } }
        public Type this[int index] { get { return list[index]; } }
        public int Count { get { return list.Count; } }
        public Type FindByID(int id) { return list.FirstOrDefault(t => t.ID == id); }
        public IEnumerator<Type> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}

namespace DataObjects.NET.DatabaseModel
{
    public class View
    {
        public View(string name) { Name = name; }
        public string Name { get; private set; }
        public string FullQuotedName { get { return "\"" + Name.Replace("\"", "\"\"") + "\""; } }
        public override string ToString() { return Name; }
    }

    public class Column
    {
        public Column(string name) { Name = name; }
        public string Name { get; private set; }
        public string FullQuotedName { get { return "\"" + Name.Replace("\"", "\"\"") + "\""; } }
    }
}

namespace DataObjects.NET
{
    using System.Globalization;

    public class Culture
    {
        public Culture(string name, string title, CultureInfo info) { Name = name; Title = title; Info = info; }
        public Culture(string name, string title) : this(name, title, new CultureInfo(name)) { }
        public string Name { get; private set; }
        public string Title { get; set; }
        public CultureInfo Info { get; private set; }
        public override string ToString() { return Name; }
    }

    public class CultureCollection : IEnumerable<Culture>
    {
        private readonly List<Culture> list = new List<Culture>();
        public void Add(Culture culture) { if (this[culture.Name] == null) list.Add(culture); if (DefaultCulture == null) DefaultCulture = culture; }
        public Culture this[string name] { get { return list.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)); } }
        public Culture this[int index] { get { return list[index]; } }
        public int Count { get { return list.Count; } }
        public Culture DefaultCulture { get; set; }
        public IEnumerator<Culture> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}
