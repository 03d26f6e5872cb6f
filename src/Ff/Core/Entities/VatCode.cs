/*
 * A VAT code for a country, with a translatable name, a label, a GUID, a custom flag and a rate
 * stored as a fraction such as 0.25. Country, Guid and IsCustom have no public setters and are
 * written only at creation. Its methods convert between net, gross and VAT amounts and pass each
 * result through Calc.RoundMoney. The small-net-amount case in GrossToNet is the exception and is
 * returned unrounded.
 */
namespace Alrato.Ff.Core.Entities
{
  using System;
  using Alrato.Common;
  using DataObjects.NET;
  using DataObjects.NET.ObjectModel;
  using DataObjects.NET.Services;
  using Alrato.Common.Exceptions;
  using Alrato.Data.Entities;
  using Alrato.Ff.Core.Services;
  using Alrato.Data.Services;
  using DataObjects.NET.Attributes;

  public abstract class VatCode : EntityBase
  {
    [Translatable]
    [Length(50)]
    [Nullable]
    public virtual string Name
    {
      get
      {
        return GetTranslatableProperty(Entities.PropertyNames.Name);
      }
      set
      {
        SetProperty(Entities.PropertyNames.Name, value);
      }
    }

    public abstract Country Country
    {
      get;
    }

    [SqlType(SqlType.Guid, DriverTypes = "Firebird")]
    public abstract Guid Guid
    {
      get;
    }


    public abstract bool IsCustom
    {
      get;
    }

    public abstract decimal Rate
    {
      get;
      set;
    }

    [Nullable]
    [Length(200)]
    public abstract string Label
    {
      get;
      set;
    }

    [NotPersistent]
    public virtual decimal RatePercent
    {
      get
      {
        return Rate * 100;
      }
      set
      {
        Rate = value / 100;
      }
    }

    [PairTo(typeof(VatCodeReference), PropertyNames.Code)]
    [ItemType(typeof(VatCodeReference))]
    public abstract DataObjectCollection<VatCodeReference> References
    {
      get;
    }

    public abstract DataObjectCollection Usages
    {
      get;
    }

    /// <summary>
    /// Creating without country, name, GUID, rate, label and custom flag is rejected.
    /// </summary>
    protected override void OnCreate()
    {
      throw new UseOfInvalidConstructorException(Type.SourceType);
    }

    protected virtual void OnCreate(Country country, string name, Guid guid, decimal rate, string label, bool isCustom)
    {
      if (country == null)
        throw new ArgumentNullException("country");
      if (name == null)
        throw new ArgumentNullException("name");
      // These properties have no public setter, so they are written through the protected setter
      // and stay fixed after creation.
      SetProtectedProperty(PropertyNames.Country, country);
      SetProtectedProperty(PropertyNames.Guid, guid);
      SetProtectedProperty(PropertyNames.IsCustom, isCustom);
      Name = name;
      Rate = rate;
      Label = label;
    }

    public override DataObject SecurityParent
    {
      get
      {
        // Every VAT code uses the country container from SecurityService as its security parent.
        return Session.GetService<Alrato.Ff.Core.Services.SecurityService>().CountryContainer;
      }
    }

    public virtual decimal NetToGross(decimal netPrice)
    {
      // For example, with Rate 0.25 a net price of 100 becomes 125.
      return Calc.RoundMoney(netPrice * (1 + Rate));
    }

    public virtual decimal GrossToNet(decimal grossPrice)
    {
      // For example, with Rate 0.25 a gross price of 125 gives a net price of 100.
      decimal netPrice = grossPrice / (1 + Rate);
      // Results closer to zero than 0.01 are returned unrounded, because rounding them would turn
      // them into zero.
      if (Math.Abs(netPrice) < 0.01M)
      {
        //precision loss due to rounding to evaluate net price less than 0.01
        return netPrice;
      }
      return Calc.RoundMoney(netPrice);
    }

    public virtual decimal NetToVat(decimal netPrice)
    {
      return Calc.RoundMoney(netPrice * Rate);
    }

    public virtual decimal GrossToVat(decimal grossPrice)
    {
      // For example, with Rate 0.25 a gross price of 125 gives 125 / 1.25 * 0.25 = 25.
      return Calc.RoundMoney(grossPrice / (1 + Rate) * Rate);
    }

    public virtual decimal VatToNet(decimal vat)
    {
      decimal netPrice;
      // A VAT of zero gives zero without dividing by Rate. With Rate 0.25, a VAT of 25 gives 100.
      if (vat != 0)
        netPrice = vat / Rate;
      else
        netPrice = 0;
      return Calc.RoundMoney(netPrice);
    }

    public virtual decimal VatToGross(decimal vat)
    {
      decimal gross;
      // With Rate 0.25, a VAT of 25 gives 25 / 0.25 + 25 = 125.
      if (vat != 0)
        gross = vat / Rate + vat;
      else
        gross = 0;
      return Calc.RoundMoney(gross);
    }
    
    public override string ToString()
    {
      // The "p" format multiplies the fraction by 100 and adds the current culture's percent sign,
      // so a Rate of 0.25 shows as 25 percent.
      return string.Format("{0}: {1:p}", Name, Rate);
    }
  }
}
