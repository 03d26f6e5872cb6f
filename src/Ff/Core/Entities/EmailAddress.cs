/*
 * Stores a named email address belonging to an owner. A regex validator attribute checks Address,
 * and the static IsValid reuses the same pattern. OnCreate rejects null arguments, initializes
 * against the collection's owner, sets the fields and then adds the address to the collection.
 */
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using DataObjects.NET;
using Alrato.Data.Entities;
using DataObjects.NET.Attributes;
using DataObjects.NET.Helpers;
using System;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Core.Entities
{
  public abstract class EmailAddress : OwnedEntity
  {
    [Length(128)]
    public abstract string Name { get; set; }

    [Validator(typeof(MatchesRegex), @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$"), Length(128)]
    public abstract string Address { get; set; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void OnCreate(DataObjectCollection<EmailAddress> collection, string name, string address)
    {
      if (collection == null) {
        throw new ArgumentNullException("collection");
      }

      if (name == null) {
        throw new ArgumentNullException("name");
      }

      if (address == null) {
        throw new ArgumentNullException("address");
      }

      OnCreate(collection.Owner);
      Name = name;
      // Null was rejected above, so this skips only an empty string, leaving Address unset rather
      // than validating it.
      if (!string.IsNullOrEmpty(address)) {
        Address = address;
      }
      collection.Add(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
      return Name + ": " + Address;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsValid(string email)
    {
      return Regex.IsMatch(email, @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$");
    }
  }
}
