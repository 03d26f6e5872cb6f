// Stand-in for the DataObjects.NET ORM: the model attributes (namespace DataObjects.NET.Attributes)
// that the project's entities carry. Written from the project's callers; the model builder reads them.
using System;

namespace DataObjects.NET.Attributes
{
    public enum AccessLevel { PublicRead, NoDirectWrite, Public }
    public enum AutoFixupAction { None, Clear }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public abstract class DataObjectAttributeBase : Attribute { }

    public sealed class NotPersistentAttribute : DataObjectAttributeBase { }
    public sealed class NullableAttribute : DataObjectAttributeBase {
        public NullableAttribute() : this(true) { }
        public NullableAttribute(bool value) { Value = value; }
        public bool Value { get; private set; }
    }
    public sealed class TransactionalAttribute : DataObjectAttributeBase {
        public TransactionalAttribute() { }
        public TransactionalAttribute(TransactionMode mode) { Mode = mode; }
        public TransactionMode Mode { get; set; }
    }
    public sealed class LengthAttribute : DataObjectAttributeBase {
        public LengthAttribute(int length) { Length = length; }
        public int Length { get; private set; }
        public string DriverTypes { get; set; }
    }
    public sealed class ItemTypeAttribute : DataObjectAttributeBase {
        public ItemTypeAttribute(Type type) { Type = type; }
        public Type Type { get; private set; }
    }
    public sealed class CoverMethodAttribute : DataObjectAttributeBase { public bool Inline { get; set; } }
    public sealed class PairToAttribute : DataObjectAttributeBase {
        public PairToAttribute(Type type, string propertyName) { Type = type; PropertyName = propertyName; }
        public Type Type { get; private set; }
        public string PropertyName { get; private set; }
    }
    public sealed class IndexedAttribute : DataObjectAttributeBase { public bool Unique { get; set; } }
    public sealed class SqlTypeAttribute : DataObjectAttributeBase {
        public SqlTypeAttribute(SqlType type) { Type = type; }
        public SqlType Type { get; private set; }
        public string DriverTypes { get; set; }
    }
    public sealed class FieldAccessorAttribute : DataObjectAttributeBase { public FieldAccessorAttribute(object key) { Key = key; } public object Key { get; private set; } }
    public sealed class CollectionAccessorAttribute : DataObjectAttributeBase { public CollectionAccessorAttribute(object key) { Key = key; } public object Key { get; private set; } }
    public sealed class FetchAttribute : DataObjectAttributeBase { public FetchAttribute(object key) { Key = key; } public object Key { get; private set; } }
    public sealed class PropertyAccessorAttribute : DataObjectAttributeBase {
        public PropertyAccessorAttribute(object key) { Key = key; }
        public PropertyAccessorAttribute(object key, AccessLevel level) { Key = key; Level = level; }
        public object Key { get; private set; }
        public AccessLevel Level { get; private set; }
    }
    public sealed class ContainedAttribute : DataObjectAttributeBase {
        public ContainedAttribute() : this(true) { }
        public ContainedAttribute(bool value) { Value = value; }
        public bool Value { get; private set; }
    }
    public sealed class FieldAttribute : DataObjectAttributeBase {
        public FieldAttribute() : this(true) { }
        public FieldAttribute(bool value) { Value = value; }
        public bool Value { get; private set; }
    }
    public sealed class TranslatableAttribute : DataObjectAttributeBase { }
    public sealed class AbstractAttribute : DataObjectAttributeBase { }
    public sealed class SelfReferenceAllowedAttribute : DataObjectAttributeBase { }
    public sealed class ValidatorAttribute : DataObjectAttributeBase {
        public ValidatorAttribute(Type validatorType, params object[] parameters) { ValidatorType = validatorType; Parameters = parameters; }
        public Type ValidatorType { get; private set; }
        public object[] Parameters { get; private set; }
    }
    public sealed class DisplayNameAttribute : DataObjectAttributeBase { public DisplayNameAttribute(params object[] args) { Args = args; } public object[] Args { get; private set; } }
    public sealed class DisplayNamePluralAttribute : DataObjectAttributeBase { public DisplayNamePluralAttribute(params object[] args) { Args = args; } public object[] Args { get; private set; } }
    public sealed class NamespaceAttribute : DataObjectAttributeBase { public NamespaceAttribute(params object[] args) { Args = args; } public object[] Args { get; private set; } }
    public sealed class DocumentationAttribute : DataObjectAttributeBase { public DocumentationAttribute(params object[] args) { Args = args; } public object[] Args { get; private set; } }
    public sealed class HierarchyRootAttribute : DataObjectAttributeBase {
        public HierarchyRootAttribute() { }
        public HierarchyRootAttribute(Type keyType) { KeyType = keyType; }
        public Type KeyType { get; private set; }
        public InheritanceSchema InheritanceSchema { get; set; }
    }
    public sealed class ChangesTrackingAttribute : DataObjectAttributeBase {
        public ChangesTrackingAttribute(DataObject.ChangesTrackingMode mode) { Mode = mode; }
        public DataObject.ChangesTrackingMode Mode { get; private set; }
    }
    public sealed class IndexAttribute : DataObjectAttributeBase {
        public IndexAttribute() { }
        public IndexAttribute(string fields) { Fields = fields; }
        public string Fields { get; private set; }
        public string[] ExcludeProperties { get; set; }
        public bool Unique { get; set; }
    }
    public sealed class NonIndexedReferenceAttribute : DataObjectAttributeBase { public OnRemoveAction OnTargetRemove { get; set; } }
    public sealed class AssociationAttribute : DataObjectAttributeBase {
        public int LowerBound { get; set; } public int UpperBound { get; set; }
        public int ClientLowerBound { get; set; } public int ClientUpperBound { get; set; }
        public OnRemoveAction OnTargetRemove { get; set; }
    }
    public sealed class NotVersionizedAttribute : DataObjectAttributeBase { }
    public sealed class DbNameAttribute : DataObjectAttributeBase { public DbNameAttribute(string name) { Name = name; } public string Name { get; private set; } }
    public sealed class DataObjectClassAttribute : DataObjectAttributeBase { public DataObjectClassAttribute(params object[] args) { } }
    public sealed class AutoFixupAttribute : DataObjectAttributeBase { public AutoFixupAttribute(AutoFixupAction action) { Action = action; } public AutoFixupAction Action { get; private set; } }
    public sealed class ShareAncestorTableAttribute : DataObjectAttributeBase { }
    public sealed class ViewAttribute : DataObjectAttributeBase {
        public ViewAttribute(string sql) { Sql = sql; }
        public string Sql { get; private set; }
        public string[] Dependencies { get; set; }
    }
    public sealed class LoadOnDemandAttribute : DataObjectAttributeBase {
        public LoadOnDemandAttribute() : this(true) { }
        public LoadOnDemandAttribute(bool value) { Value = value; }
        public bool Value { get; private set; }
    }
    public sealed class InversePropertyAttribute : DataObjectAttributeBase { public InversePropertyAttribute(string name) { Name = name; } public string Name { get; private set; } }
    public sealed class ParentPropertyAttribute : DataObjectAttributeBase { public ParentPropertyAttribute(string name) { Name = name; } public string Name { get; private set; } }
}
