using System;
using System.Runtime.CompilerServices;

using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Entities
{
  /// <summary>
  /// Represents a phone number.
  /// </summary>
  /// <remarks><para>
  /// Complete.</para>
  /// </remarks>
  public abstract class PhoneNumber : OwnedEntity
  {
    /// <summary>
    /// Name, e.g. "Cell phone", "Fax".
    /// </summary>
    [Length(50)]
    public abstract string Name { get; set; }
    /// <summary>
    /// Number.
    /// </summary>
    [Length(50)]
    public abstract string Number { get; set; }

    #region PhoneNumber.OnCreate

    /// <param name="collection">The master collection.</param>
    /// <param name="name">Name of the phone number.</param>
    /// <param name="number">The phone number value.</param>
    /// <exception cref="ArgumentNullException">Some of the parameters are a null reference.</exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void OnCreate(DataObjectCollection<PhoneNumber> collection, string name, string number)
    {
      // All three arguments must be non-null before anything is set. An empty name or number is
      // still accepted.
      if (collection == null)
      {
        throw new ArgumentNullException("collection");
      }
      if (name == null)
      {
        throw new ArgumentNullException("name");
      }
      if (number == null)
      {
        throw new ArgumentNullException("number");
      }
      // The owner is taken from the collection, so the phone number always belongs to the same
      // owner as the list it is added to.
      OnCreate(collection.Owner);
      Name = name;
      Number = number;
      // The phone number is added to the collection last, only after its fields are set.
      collection.Add(this);
    }
    #endregion

    /// <inheritdoc/>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
      return Name + ": " + Number;
    }

    #region PhoneNumber Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="PhoneNumber"/> class. 
    /// </summary>
    /// <remarks>
    /// The constructor is present only for derived classes that also have protected constructors,
    /// hence nobody can actually call it.
    /// </remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected PhoneNumber()
    {
    }
    #endregion
  }
}
