using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data.Exceptions;
using Alrato.Data.Query;
using Alrato.Data.Services;


namespace Alrato.Data.Exceptions
{

  /// <summary>
  /// Thrown when a value is not one of the values allowed for a property.
  /// </summary>
  [System.Serializable]
  public class NotInListException : InformationalException
  {

    #region Public and protected members

    /// <summary>
    /// Initializes a new instance of the <see cref="NotInListException"/> class.
    /// </summary>
    public NotInListException()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="NotInListException"/> class.
    /// </summary>
    /// <param name="message">The message.</param>
    public NotInListException(string message) : base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="NotInListException"/> class.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="propertyName">Name of the property.</param>
    /// <param name="value">The value that is not in the list.</param>
    public NotInListException(string message, string propertyName, string value) : base(message)
    {
      PropertyName = propertyName;
      Value = value;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="NotInListException"/> class from serialized data.
    /// </summary>
    /// <param name="info">The serialization info.</param>
    /// <param name="context">The streaming context.</param>
    public NotInListException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      // The restore keys must match those written in GetObjectData.
      PropertyName = info.GetString("PropertyName");
      Value = info.GetString("Value");
    }

    /// <summary>
    /// Gets or sets the name of the property.
    /// </summary>
    public string PropertyName
    {
      get {return propertyName;}
      set {propertyName = value;}
    }

    /// <summary>
    /// Gets or sets the value that is not in the list.
    /// </summary>
    public string Value
    {
      get {return value;}
      set {this.value = value;}
    }

    /// <summary>
    /// Stores the property name and value in the serialization info.
    /// </summary>
    /// <param name="info">The serialization info.</param>
    /// <param name="context">The streaming context.</param>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("PropertyName", PropertyName);
      info.AddValue("Value", Value);
      // Adds the two properties under their names and then lets the base store its own data.
      base.GetObjectData(info, context);
    }

    #endregion

    #region Private members

    private string propertyName;
    private string value;

    #endregion
  }
}

  #region Generated: Database data types

#pragma warning disable 1570,1571,1591
namespace Alrato.Data.Entities
{

  /// <summary>
  /// Indicates the property is allowed to be used in queries.
  /// </summary>
  public class QueryableAttribute : System.Attribute
  {
  }
  
}
#pragma warning restore 1570,1571,1591

  #endregion

  
  #region Generated: Database struct types

#pragma warning disable 1570,1571,1591
namespace Alrato.Data
{

  /// <summary>
  /// Describes the file to be saved: name and content.
  /// Used when uploading and downloading files.
  /// </summary>
  [System.Serializable]
  public struct FileStruct
  {

    #region Public and protected members
    
    /// <summary>
    /// Initializes a new instance of the <see cref="FileStruct"/> struct.
    /// </summary>
    /// <param name="fileName">Name of the file.</param>
    /// <param name="content">The content.</param>
    public FileStruct(string fileName, System.Byte[] content)
    {
      this.fileName  = fileName;
      this.content  = content;
    }
    

    /// <summary>
    /// Gets or sets the file content.
    /// </summary>
    public System.Byte[] Content
    {
      get {return content;}
      set {content = value;}
    }
    
    /// <summary>
    /// Gets or sets the name of the file.
    /// </summary>
    public System.String FileName
    {
      get {return fileName;}
      set {fileName = value;}
    }
    
    #endregion

    #region Private members

    private System.String fileName;
    private
      System.Byte[] content;

    #endregion
  }
}
#pragma warning restore 1570,1571,1591

  #endregion


  
  #region Generated: Queries
  
#pragma warning disable 1570,1571,1591
namespace Alrato.Data.Entities
{

  /// <summary>
  /// The base abstract class for all queries.
  /// </summary>
  [NotVersionized]
  public abstract class Query : DataObject, IQueryConditionOwner, Alrato.Data.Query.IQuery, Alrato.Data.Query.IQueryConditionOwner
  {

    #region Generated: Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Query"/> class.
    /// </summary>
    protected Query()
    {
    }
    
    #endregion
    
    #region Generated: Query service and query cancelation
    
    private Alrato.Data.Services.QueryService QueryService
    {
      // The service is looked up from the session on each access, not cached.
      get {return (Alrato.Data.Services.QueryService)Session.GetService(typeof(Alrato.Data.Services.QueryService));}
    }

    private bool cancelExecute;
    private string cancelMessage;
    private readonly object cancelExecuteLock = new object();
    
    /// <summary>
    /// Cancels the current search query execation.
    /// Allows to break long lasting queries.
    /// See <see cref="DoCancelCheck"/> overrides.
    /// </summary>
    /// <param name="message">The message to be inserted into exception.</param>
    [TransactionalAttribute(TransactionMode.Disabled)]
    public void CancelExecute(string message)
    {
      // The flag and the message are set under one lock so DoCancelCheck never sees the flag set
      // with the message of an earlier request. This method is not transactional, so it can be
      // called from another thread while a search is running on this query.
      lock(cancelExecuteLock) {
        cancelExecute = true;
        cancelMessage = message;
      }
    }

    /// <summary>
    /// Does the check on query cancelation.
    /// Should be called in the appropriate places time to time in the queries exectution.
    /// If cancel is requested, throws <see cref="SearchCancelledException"/>.
    /// </summary>
    public virtual void DoCancelCheck()
    {
      // The check and the throw happen under the same lock as CancelExecute. The flag stays set
      // after the throw; only OnBeforeExecute or OnAfterExecute clears it.
      lock(cancelExecuteLock) {
        if(cancelExecute)
          throw new SearchCancelledException(cancelMessage);
      }
    }

    /// <summary>
    /// Cancels the current search query execation.
    /// Allows to break long lasting queries.
    /// See <see cref="DoCancelCheck"/> overrides.
    /// </summary>
    [TransactionalAttribute(TransactionMode.Disabled)]
    public void CancelExecute()
    {
      CancelExecute("The search was cancelled");
    }

    #endregion

    #region Generated: Properties
    
    /// <summary>
    /// See <see cref="Alrato.Data.Query.IQuery.Created"/>.
    /// </summary>
    public abstract DateTime Created { get; }

    Alrato.Data.Query.IQueryConditionList Alrato.Data.Query.IQueryConditionOwner.Conditions
    {
      get
      {
        Alrato.Data.Query.IQueryConditionList conditions = new Alrato.Data.Query.IQueryConditionList(this);
        // A new list is built on every get. It is filled without registering, so reading
        // Conditions through the interface does not re-register conditions with this query.
        // Changes to the returned list do not reach the persisted collection.
        foreach (QueryCondition condition in Conditions)
          conditions.AddWithNoRegistering(condition);
        return conditions;
      }
    }
    
    /// <summary>
    /// See <see cref="IQuery.OrderBy" />.
    /// </summary>
    [SqlTypeAttribute(SqlType.VarCharMax,DriverTypes="MSAccess")]
    [NullableAttribute(true)]
    [LengthAttribute(1000,DriverTypes="!MSAccess")]
    [ValidatorAttribute(typeof(DataObjects.NET.Helpers.DisallowLongerThan), 1000)]
    public abstract string OrderBy { get; set; }

    /// <summary>
    /// See <see cref="IQuery.Name"/>.
    /// </summary>
    [NullableAttribute(true)]
    [IndexedAttribute]
    [LengthAttribute(50)]
    [ValidatorAttribute(typeof(DataObjects.NET.Helpers.DisallowLongerThan), 50)]
    public abstract string Name { get; set; }

    /// <summary>
    /// Gets or sets the owner object of the query. The type of the owner should
    /// be defined in derived classes using fixup attributes.
    /// </summary>
    [AutoFixupAttribute(AutoFixupAction.Clear)]
    public abstract DataObjects.NET.DataObject Owner { get; set; }

    /// <summary>
    /// List of <see cref="QueryCondition"/>s.
    /// </summary>
    [PairToAttribute(typeof(QueryCondition), "Owner")]
    [ContainedAttribute(true)]
    [ItemTypeAttribute(typeof(QueryCondition))]
    [ChangesTrackingAttribute(ChangesTrackingMode.Independent)]
    public abstract DataObjectCollection<QueryCondition> Conditions { get; }

    /// <summary>
    /// Gets the type ID of the search target type.
    /// This property is fully mapped and can be used in search queries.
    /// </summary>
    [DbNameAttribute("ObjectType")]
    protected abstract int ObjectTypeID { get; set; }

    /// <summary>
    /// Gets or sets the cache timeout span used to call cached queries of this type.
    /// </summary>
    public abstract TimeSpan CacheTimeout { get; set; }

    /// <summary>
    /// Gets the reference count and serves the same function similar to IUnknown interface
    /// of COM. When it drops to zero the object is deleted.
    /// </summary>
    public abstract int RefCount { get; }

    /// <summary>
    /// Gets or sets the type of the target object of the query, if not set when created queries any object type.
    /// <para>
    /// Based on value of <see cref="ObjectTypeID"/>.
    /// </para>
    /// </summary>
    /// <value>The type of the object.</value>
    [NotPersistentAttribute]
    public virtual DataObjects.NET.ObjectModel.Type ObjectType
    {
      get
      {
        // Zero or less means no target type, and the query then searches any type. The setter
        // stores 0 for null so the getter reads it back as null.
        if (ObjectTypeID > 0)
          return Session.Types.FindByID(ObjectTypeID);
        else
          return null;
      }
      set
      {
        if (value != null)
          ObjectTypeID = value.ID;
        else
          ObjectTypeID = 0;
      }
    }

    #endregion
    
    #region Generated: Plugin methods

    /// <summary>
    /// Called when the condition is added or otherwise changed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="args">The <see cref="EventArgs"/> instance containing the event data.</param>
    public virtual void OnQueryChanged(object sender, Alrato.Data.Query.QueryChangedArgs args)
    {
      Session.GetService<Alrato.Data.Services.EventService>().RaiseEvent(GetEventName("QueryChanged"), this, args);
    }

    /// <summary>
    /// Occurs when the condition is added or otherwise changed.
    /// </summary>
    public event EventHandler<Alrato.Data.Query.QueryChangedArgs> QueryChanged
    {
      add {Alrato.Data.Services.EventService.RegisterEventListener(GetEventName("QueryChanged"), value, false);}
      remove{Alrato.Data.Services.EventService.UnregisterEventListener(GetEventName("QueryChanged"), value, false);}
    }

    #endregion
    #region Generated: Validation methods

    /// <summary>
    /// See <see cref="IQuery.Validates"/>.
    /// </summary>
    public virtual bool Validates(DataObjects.NET.DataObject o)
    {
      // The result of the query service is handed to ValidateObject listeners through the args.
      // Those listeners may change IsValid before it is returned, so the event can veto or accept
      // an object.
      ValidateObjectArgs validateObjectArgs = new ValidateObjectArgs(o, Alrato.Data.Services.QueryService.Validate(this, o));
      Session.GetService<Alrato.Data.Services.EventService>().RaiseEvent(GetEventName("ValidateObject"), this, validateObjectArgs);

      return validateObjectArgs.IsValid;
    }

    /// <summary>
    /// Raises the <see cref="ValidateObjectOnExecuteSearch"/> event.
    /// </summary>
    /// <param name="args">The <see cref="Alrato.Data.Query.ValidateObjectArgs"/> instance containing the event data.</param>
    public virtual void OnValidateObjectOnExecuteSearch(Alrato.Data.Query.ValidateObjectArgs args)
    {
      Session.GetService<Alrato.Data.Services.EventService>().RaiseEvent(GetEventName("ValidateObjectOnExecuteSearch"), this, args);
    }

    ///  <summary>
    /// Occurs after an object is validated by <see cref="Validates"/>.
    ///  </summary>
    public event EventHandler<Alrato.Data.Query.ValidateObjectArgs> ValidateObject
    {
      add {Alrato.Data.Services.EventService.RegisterEventListener(GetEventName("ValidateObject"), value, false);}
      remove{Alrato.Data.Services.EventService.UnregisterEventListener(GetEventName("ValidateObject"), value, false);}
    }

    /// <summary>
    /// Occurs on every do validation raised on the execute search
    /// </summary>
    public event EventHandler<Alrato.Data.Query.ValidateObjectArgs> ValidateObjectOnExecuteSearch
    {
      add{Alrato.Data.Services.EventService.RegisterEventListener(GetEventName("ValidateObjectOnExecuteSearch"), value, false);}
      remove{Alrato.Data.Services.EventService.UnregisterEventListener(GetEventName("ValidateObjectOnExecuteSearch"), value, false);}
    }
  
    private string GetEventName(string name)
    {
      // The event key is made from the type name, the object ID and the event name, for example
      // "SomeQuery_42_QueryChanged". Listeners are therefore bound to one persisted query
      // instance. Two queries with the same ID but different types do not share listeners.
      return ((DataObjects.NET.ObjectModel.Node)Type).Name + "_" + ID + "_" + name;
    }
    #endregion
    #region Generated: Events

    /// <summary>
    /// Occurs when the query is changed; the listener is registered as an after-commit listener.
    /// </summary>
    public event EventHandler<Alrato.Data.Query.QueryChangedArgs> QueryChangedAfterCommit
    {
      // Uses the same "QueryChanged" key as QueryChanged, with true passed in place of false. The
      // handler is registered for the same raises but as an after-commit listener, as the summary
      // states.
      add {Alrato.Data.Services.EventService.RegisterEventListener(GetEventName("QueryChanged"), value, true);}
      remove{Alrato.Data.Services.EventService.UnregisterEventListener(GetEventName("QueryChanged"), value, true);}
    }

    #endregion
    


    #region IQuery Members

    /// <summary>
    /// Searches for a condition by it's unique key, if any.
    /// </summary>
    /// <param name="key">If <see cref="string.Empty"/>, must return null.</param>
    /// <returns>Matching condition or null.</returns>
    public virtual Alrato.Data.Query.IQueryCondition GetConditionByKey(string key)
    {
      foreach (QueryCondition condition in Conditions)
      {
        // Compares keys with ordinal equality, and the first match wins. A null key matches a
        // condition whose Key is null. Whether an empty key returns null depends on no condition
        // having an empty key.
        if (condition.Key == key)
          return condition;
      }
      return null;
    }
    
    #endregion

    #region IQueryConditionOwner Members

    /// <summary>
    /// Copies the conditions from another query.
    /// </summary>
    /// <param name="template">The template query.</param>
    public virtual void CopyConditionsFrom(Alrato.Data.Query.IQueryConditionOwner template)
    {
      foreach (Alrato.Data.Query.IQueryCondition condition in template.Conditions)
      {
        // Each template condition is recreated by the query service with this query as its owner,
        // so the template's conditions are not moved. Existing conditions are kept, and copying
        // twice adds duplicates.
        Conditions.Add(QueryService.CreateQueryCondition(this, condition));
      }
    }
    
    #endregion

    #region Execute search
    /// <summary>
    /// See <see cref="IQuery.Execute()"/>.
    /// </summary>
    public virtual DataObjects.NET.QueryResult Execute()
    {
      return QueryService.ExecuteSearch(this);
    }

    /// <summary>
    /// See <see cref="IQuery.Execute(int, int, bool, out int)"/>.
    /// </summary>
    public virtual DataObjects.NET.QueryResult Execute(int startIndex, 
      int count, bool approxResultCount, out int resultCount)
    {
      return QueryService.ExecuteSearch(this, 
        startIndex, count, approxResultCount, out resultCount);
    }
    #endregion
    #region Execute search with filter
    /// <summary>
    /// See <see cref="IQuery.Execute(string)"/>.
    /// </summary>
    public virtual DataObjects.NET.QueryResult Execute(string filter)
    {
      return QueryService.ExecuteSearch(this, filter);
    }

    /// <summary>
    /// See <see cref="IQuery.Execute(Alrato.Data.Query.IQueryCondition)"/>.
    /// </summary>
    public virtual DataObjects.NET.QueryResult Execute(QueryCondition singleCondition)
    {
      return QueryService.ExecuteSearch(this, singleCondition);
    }

    /// <summary>
    /// See <see cref="IQuery.Execute(string, Alrato.Data.Query.IQueryCondition)"/>.
    /// </summary>
    public virtual DataObjects.NET.QueryResult Execute(string filter, 
      QueryCondition singleCondition)
    {
      return QueryService.ExecuteSearch(this, filter, singleCondition);
    }
    #endregion


    #region OQL build methods
    
    /// <summary>
    /// See <see cref="IQuery.GetOQLString(string)"/>.
    /// </summary>
    public virtual string GetOQLString(string filter)
    {
      return Alrato.Data.Services.QueryService.GetOQLString(this, filter);
    }

    /// <summary>
    /// See <see cref="IQuery.GetOQLString(string, Alrato.Data.Query.IQueryCondition)"/>.
    /// </summary>
    public virtual string GetOQLString(string filter, 
      Alrato.Data.Query.IQueryCondition singleCondition)
    {
      return Alrato.Data.Services.QueryService.GetOQLString(this, filter, singleCondition);
    }

    /// <summary>
    /// See <see cref="IQuery.GetOQLParameters(IQueryCondition)"/>.
    /// </summary>
    public virtual System.Collections.Generic.List<QueryParameter>
      GetOQLParameters(Alrato.Data.Query.IQueryCondition singleCondition)
    {
      return Alrato.Data.Services.QueryService.GetOQLParameters(this, singleCondition);
    }
    
    /// <summary>
    /// See <see cref="IQuery.GetOQLParameters()"/>.
    /// </summary>
    public virtual System.Collections.Generic.List<QueryParameter> GetOQLParameters()
    {
      return Alrato.Data.Services.QueryService.GetOQLParameters(this);
    }

    #endregion

    #region Other IQuery members
    
    /// <summary>
    /// See <see cref="IQuery.VisibleConditions"/>.
    /// </summary>
    [NotPersistentAttribute]
    public virtual System.Collections.Generic.List<
      Alrato.Data.Query.IQueryCondition> VisibleConditions
    {
      get
      {
        System.Collections.Generic.List<Alrato.Data.Query.IQueryCondition> conditions =
          new System.Collections.Generic.List<Alrato.Data.Query.IQueryCondition>();
        foreach (QueryCondition condition in Conditions)
        {
          // Conditions being removed are skipped because they can still be listed in the
          // collection during removal.
          if(!condition.Hidden && !condition.IsRemoving)
            conditions.Add(condition);
        }
        return conditions;
      }
    }
    #endregion

    #region Generated: Overriden Methods

    /// <summary>
    /// Raises the <see cref="DataObjects.NET.IDataObject.Created"/> event.
    /// </summary>
    protected override void OnCreate()
    {
      // When the session has a user, that user is given owner permission on the new query. Without
      // a user, for example in a system session, no permission is granted here.
      if (Session.User != null)
        Permissions.Allow(Session.User, DataObjects.NET.Security.Permissions.OwnerPermission.Value, false);

      // Created has only a getter, so it is set once through SetProperty at creation. DateTime.Now
      // gives local time, not UTC.
      SetProperty("Created", DateTime.Now);

      base.OnCreate();
    }
    
    /// <summary>
    /// Called when an object is created.
    /// </summary>
    /// <param name="objectType">Type of the object.</param>
    protected virtual void OnCreate(System.Type objectType)
    {
      // Runs the base creation first so permissions and Created are set before the target type is
      // assigned.
      OnCreate();
      // Stores the type through ObjectType, which writes its type ID.
      ObjectType = Session.Types[objectType];
    }

    /// <summary>
    /// Called when an object is created.
    /// </summary>
    /// <param name="objectType">Type of the object.</param>
    /// <param name="owner">The owner.</param>
    protected virtual void OnCreate(System.Type objectType, DataObjects.NET.DataObject owner)
    {
      // The owner is set last, after the type is assigned.
      OnCreate(objectType);
      Owner = owner;
    }

    /// <summary>
    /// Called when a query is created as a copy of another.
    /// </summary>
    /// <param name="template">The template.</param>
    protected virtual void OnCreate(Alrato.Data.Query.IQuery template)
    {
      // The conditions are copied last, after ObjectType is set. Field conditions look up their
      // field through Query.ObjectType, so they need the type to be present.
      OnCreate();
      ObjectType = template.ObjectType;
      OrderBy = template.OrderBy;
      CopyConditionsFrom(template);
    }

    #endregion

    #region Generated: AddCondition methods
    
    /// <summary>
    /// Adds a condition to this query.
    /// </summary>
    /// <typeparam name="T">The casted condition type</typeparam>
    /// <param name="conditionParameters">The parameters to be passed to the constructor.</param>
    [TransactionalAttribute(TransactionMode.Disabled)]
    public T AddCondition<T>(params object[] conditionParameters) where T : class, Alrato.Data.Query.IQueryCondition
    {

      // The method itself is not transactional. It opens its own transaction so the condition
      // creation and the change event commit or roll back together.
      DataObjects.NET.TransactionController transaction = 
          Session.CreateTransactionController(TransactionMode.TransactionRequired);
      try
      {
        T condition = Session.GetService<Alrato.Data.Services.QueryService>().
          CreateQueryCondition<T>(this, conditionParameters);
        OnQueryChanged(this, 
          new Alrato.Data.Query.QueryChangedArgs(condition));
        transaction.Commit();
        return condition;
      }
      catch(Exception e)
      {
        // Rolls back before wrapping the error. The original exception stays available as
        // InnerException.
        transaction.Rollback(e);
        throw new Exception("Failed to add condition of type " + typeof(T).FullName, e);
      }
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Raises the <see cref="IDataObject.PropertyContentChanged"/> event.
    /// </summary>
    /// <param name="name">The property name.</param>
    /// <param name="culture">The property culture.</param>
    /// <param name="value">The property value.</param>
    protected override void OnPropertyContentChanged(string name, DataObjects.NET.Culture culture,
      object value)
    {
      // Every persistent property change on a query is reported as a change of "Conditions",
      // whatever the name of the property is.
      OnQueryChanged(this, new QueryChangedArgs("Conditions"));
      base.OnPropertyContentChanged(name, culture, value);
    }

    #endregion
    
    #region Generated: Overriden Methods

    /// <summary>
    /// Raises the <see cref="DataObjects.NET.IDataObject.Referenced"/> event.
    /// </summary>
    /// <param name="referer">The referring object.</param>
    /// <param name="propertyName">Name of property.</param>
    /// <param name="culture">Culture info related to the property.</param>
    protected override void OnReference(DataObjects.NET.DataObject referer, string propertyName, DataObjects.NET.Culture culture)
    {
      // RefCount has only a getter, so it is written through SetProperty. The security disabler
      // lets the count change even when the current user lacks write access to this query.
      using(CreateSecurityDisabler())
        SetProperty("RefCount", RefCount + 1);

      base.OnReference(referer, propertyName, culture);
    }

    /// <summary>
    /// Raises the <see cref="DataObjects.NET.IDataObject.Dereferenced"/> event.
    /// </summary>
    /// <param name="referer">The referring object.</param>
    /// <param name="propertyName">Name of property.</param>
    /// <param name="culture">Culture info related to the property.</param>
    protected override void OnDereference(DataObjects.NET.DataObject referer, string propertyName, DataObjects.NET.Culture culture)
    {
      // Mirrors OnReference. Nothing here stops the count from going below zero, and no deletion
      // happens in this method when it reaches zero.
      using(CreateSecurityDisabler())
        SetProperty("RefCount", RefCount - 1);

      base.OnDereference(referer, propertyName, culture);
    }


    #endregion

    #region Search control

    /// <summary>
    /// See <see cref="IQuery.OnBeforeExecute()"/>.
    /// </summary>
    public virtual void OnBeforeExecute()
    {
      // Clears the cancel flag before a run so a cancel left over from an earlier execution does
      // not stop this one at its first DoCancelCheck. This write is made without
      // cancelExecuteLock, unlike CancelExecute and DoCancelCheck. The cancel message is left as
      // it was; it is overwritten on the next CancelExecute.
      cancelExecute = false;
    }
    /// <summary>
    /// See <see cref="Alrato.Data.Query.IQuery.OnAfterExecute(Exception)"/>.
    /// </summary>
    /// <param name="exception"></param>
    public virtual void OnAfterExecute(Exception exception)
    {
      // Clears the flag after a run whether it ended normally or with an exception, so the next
      // execution starts uncancelled. A CancelExecute that arrives after the last DoCancelCheck of
      // a run is lost here.
      cancelExecute = false;
    }
    #endregion

    #region Security
    
    /// <summary>
    /// See <see cref="DataObject.SecurityParent"/>.
    /// </summary>
    public override DataObject SecurityParent
    {
      get
      {
        // The security disabler lets the query container be read without the current user having
        // rights on it.
        using(CreateSecurityDisabler())
          return ServiceShortcuts.GetSecurityService(Session).QueryContainer;
      }
    }

    /// <summary>
    /// See <see cref="DataObject.SecurityChildren"/>.
    /// </summary>
    public override DataObjects.NET.QueryResult SecurityChildren
    {
      get
      {
        // The security disabler lets the child conditions be listed even when they are hidden from
        // the current user.
        using(CreateSecurityDisabler())
          return Session.CreateQueryResult(Conditions.GetIDs());
      }
    }

    /// <summary>
    /// See <see cref="DataObject.ToString"/>.
    /// Returns string representation of the target type and name.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      // Without a target type the base representation is used, so the name is shown only for typed
      // queries. For example, a type with short name "Invoice" and a query named "Open" gives
      // "Invoice query (Open)".
      if (ObjectType == null)
        return base.ToString();
      string objectToSearchFor = string.Empty;
      if (ObjectType != null)
      {
        objectToSearchFor = ObjectType.ShortName + " query";
      }
      return objectToSearchFor + (string.IsNullOrEmpty(Name) ? 
        string.Empty : " (" + Name + ")");
    }

    #endregion
  }

  /// <summary>
  /// Queryconditions which encapsulate a single field condition.
  /// </summary>
  public abstract class QueryFieldCondition : QueryCondition, Alrato.Data.Query.IQueryFieldCondition, Alrato.Data.Query.IQueryCondition
  {
    #region Generated: Properties
    
    /// <summary>
    /// Gets the field object of the target object type. Refreshing the session cache may
    /// be required to see the right value.
    /// </summary>
    /// <remarks>
    /// If you need class type of the query target type, use: <c>(Class)FieldObject.ParentType</c>.
    /// </remarks>
    [NotPersistentAttribute]
    public virtual DataObjects.NET.ObjectModel.Field FieldObject
    {
      get
      {
        // Returns null until the field, its query and the query's target type are all known, for
        // example during creation before the owner is set.
        if (!string.IsNullOrEmpty(Field) && Query != null && Query.ObjectType != null)
          return Query.ObjectType.Fields[Field];
        else
          return null;
      }
    }

    /// <summary>
    /// Gets the localized name of the <see cref="Field"/>.
    /// </summary>
    public override string FieldName
    {
      get
      {
        if (Query == null || Query.ObjectType == null)
          return Field;

        return Settings.GetPropertyAlias(Query.ObjectType.SourceType, Field);
      }
    }
    
    /// <summary>
    /// Gets the name of a field or a method of the "target type".
    /// </summary>
    [LengthAttribute(100)]
    public abstract string Field { get; set; }
    
    /// <summary>
    /// Gets or sets the target value of the query condition.
    /// </summary>
    /// <remarks>
    /// If the field object is known, the value is converted to the field's source type before it is stored.
    /// </remarks>
    [NotPersistentAttribute]
    public override object Value
    {
      get
      {
        return TypedData.GetValue(this, "value", true);
      }
      set
      {
        // The value is converted to the field's type when the field is known. Otherwise it is
        // stored as given, which happens when Value is set before Field during creation.
        if (FieldObject != null)
          TypedData.SetValue(this, "value", TypedData.ConvertValue(value, FieldObject.SourceType));
        else
          TypedData.SetValue(this, "value", value);
        OnQueryChanged(this, new Alrato.Data.Query.QueryChangedArgs(this, "Value"));
      }
    }
    
    /// <summary>
    /// Gets or sets the underlying value. Should be never called, use <see cref="Value"/> property instead.
    /// Required by <see cref="Alrato.Data.Query.IQueryCondition"/> declaration.
    /// </summary>
    protected abstract TypedData value { get; }
    
    /// <summary>
    /// See <see cref="QueryCondition.SupportedOperators">QueryCondition.SupportedOperators</see>
    /// for additional info.
    /// </summary>
    public override System.Collections.Generic.List<Alrato.Data.Query.Operator> SupportedOperators
    {
      get
      {
        return Alrato.Data.Query.QueryFieldCondition.GetValidOperators(FieldObject);
      }
    }

    #endregion
    
    #region Generated: Component Logic Methods

    /// <summary>
    /// Not supported: a field condition needs a field and an operator.
    /// </summary>
    /// <param name="owner"></param>
    protected override void OnCreate(IQueryConditionOwner owner)
    {
      // Field conditions must be created through an overload that supplies a field and an
      // operator. This overload always throws.
      throw new InvalidOperationException("Please provide field and operator");
    }
    
    /// <summary>
    /// Called when a field condition is created with a field and an operator.
    /// </summary>
    protected virtual void OnCreate(IQueryConditionOwner owner, string f, Alrato.Data.Query.Operator op)
    {
      // Rejects both null and empty, though the exception names only the null case.
      if (string.IsNullOrEmpty(f))
        throw new ArgumentNullException("f");
      Field = f;
      Operator = op;
      base.OnCreate(owner);
    }

    /// <summary>
    /// Called when a field condition is created with a field, an operator and a value.
    /// </summary>
    protected virtual void OnCreate(IQueryConditionOwner owner, string f, Alrato.Data.Query.Operator op, object value)
    {
      // The value is set before Field and the owner exist, so FieldObject is null here and the
      // value is stored unconverted.
      Value = value;
      OnCreate(owner, f, op);
    }

    /// <summary>
    /// Called when a field condition is created as a copy of another.
    /// </summary>
    protected virtual void OnCreate(IQueryConditionOwner owner, Alrato.Data.Query.IQueryFieldCondition template)
    {
      // The base copy runs first and Field is taken after it, while the object is still creating.
      // The template's value is not copied here.
      base.OnCreate(owner, template);
      Field = template.Field;
    }
  

    /// <summary>
    /// See <see cref="DataObjects.NET.IDataObject.SettingProperty"/>.
    /// </summary>
    /// <param name="name">Name of the property.</param>
    /// <param name="culture">Culture to be set for the property.</param>
    /// <param name="value">Property value.</param>
    protected override void OnSetProperty(string name, DataObjects.NET.Culture culture, object value)
    {
      // Field may be set only during creation or removal. Changing it later would leave the stored
      // value typed for a different field.
      if (!IsCreating && !IsRemoving && name == "Field")
        throw new InvalidOperationException(name + " cannot be changed after creation");
      base.OnSetProperty(name, culture, value);
    }

    #endregion

    #region Generated: Implicit query condition

    /// <summary>
    /// See <see cref="Alrato.Data.Query.QueryFieldCondition.GetSupportsOQL"/>
    /// for additional info.
    /// </summary>
    public override bool SupportsOQL
    {
      get { return Alrato.Data.Query.QueryFieldCondition.GetSupportsOQL(this); }
    }
    
    /// <summary>
    /// See <see cref="QueryCondition.OQLString"/>
    /// for additional info.
    /// </summary>
    public override string OQLString
    {
      get { return Alrato.Data.Query.QueryFieldCondition.GetOQLString(this); }
    }
    
    /// <summary>
    /// See <see cref="QueryCondition.OQLParameters"/>
    /// for additional info.
    /// </summary>
    public override System.Collections.Generic.List<QueryParameter> OQLParameters
    {
      get { return Alrato.Data.Query.QueryFieldCondition.GetOQLParameters(this); }
    }
    #endregion
    #region Generated: Validation methods

    /// <summary>
    /// See <see cref="Alrato.Data.Query.IQueryFieldCondition.Validates"/>.
    /// </summary>
    public override bool Validates(DataObjects.NET.DataObject o)
    {
      return Alrato.Data.Query.QueryFieldCondition.Validates(this, o);
    }
    #endregion
    #region Generated: Overriden Methods

    /// <summary>
    /// See <see cref="Alrato.Data.Query.IQueryFieldCondition.ToString"/>.
    /// </summary>
    public override string ToString()
    {
      return Alrato.Data.Query.QueryFieldCondition.ToString(this);
    }
    #endregion
  }

}
#pragma warning restore 1570,1571,1591

  #endregion
