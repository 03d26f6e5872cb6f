/*
 * Keeps a named email template with a subject and a long-text body, created inside an owner's
 * collection. OnCreate rejects a null collection, initializes against its owner, assigns name,
 * subject and body as given (null included) and then adds the template.
 */
using System.Runtime.CompilerServices;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using System;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Core.Entities
{
  public abstract class EmailTemplate : OwnedEntity
  {
    [Length(50)]
    public abstract string Name { get; set; }

    [Length(255)]
    public abstract string Subject { get; set; }

    [SqlType(SqlType.LongText)]
    public abstract string Body { get; set; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void OnCreate(DataObjectCollection collection, string name, string subject, string body)
    {
      if (collection == null) {
        throw new ArgumentNullException("collection");
      }

      OnCreate(collection.Owner);
      Name = name;
      Subject = subject;
      Body = body;
      collection.Add(this);
    }
  }
}
