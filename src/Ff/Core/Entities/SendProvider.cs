/*
 * A company profile's stored copy of a send provider's description. It keeps the key, action name,
 * texts, document state, document types, send mode, option flags and icon. The key is set once, at
 * creation. Creation and UpdateSendProvider both run the same copy step, so a later update
 * refreshes every other field from a new SendProviderInfo. ContainsOption tests the stored option
 * flags.
 */
namespace Alrato.Ff.Core.Entities
{
  using System;
  using System.Drawing;
  using System.IO;
  using Alrato.Common.CommonService;
  using Alrato.Data.Entities;
  using DataObjects.NET.Attributes;

  public abstract class SendProvider : EntityBase
  {
    public abstract CompanyProfile CompanyProfile
    {
      get;
      set;
    }

    public abstract string Key
    {
      get;
      set;
    }

    public abstract string ActionName
    {
      get;
      set;
    }

    public abstract string Description
    {
      get;
      set;
    }

    public abstract string MustAcceptCheckboxText
    {
      get;
      set;
    }

    public abstract ApplicationMessage ProviderInformation
    {
      get;
      set;
    }

    public abstract DocumentState DocumentState
    {
      get;
      set;
    }

    public abstract string[] DocumentTypes
    {
      get;
      set;
    }

    public abstract SendProviderOptions[] Options
    {
      get;
      set;
    }

    public abstract Image Icon
    {
      get;
      set;
    }

    public abstract SendMode SendMode
    {
      get;
      set;
    }

    /// <summary>
    /// The key is written only here; UpdateSendProvider leaves it as it is.
    /// </summary>
    protected virtual void OnCreate(CompanyProfile companyProfile, SendProviderInfo sendProviderInfo)
    {
      if (companyProfile == null)
        throw new ArgumentNullException("companyProfile");
      CompanyProfile = companyProfile;
      Key = sendProviderInfo.Key;

      CopySendProviderDetails(sendProviderInfo);
    }

    public virtual void UpdateSendProvider(SendProviderInfo sendProviderInfo)
    {
      CopySendProviderDetails(sendProviderInfo);
    }

    private void CopySendProviderDetails(SendProviderInfo sendProviderInfo)
    {

      ActionName = sendProviderInfo.ActionName;
      Description = sendProviderInfo.Description;
      // A missing checkbox text is stored as an empty string rather than null.
      MustAcceptCheckboxText = sendProviderInfo.MustAcceptCheckboxText ?? string.Empty;
      ProviderInformation = sendProviderInfo.ProviderInformation;
      DocumentState = sendProviderInfo.DocumentState;
      DocumentTypes = sendProviderInfo.DocumentTypeNames;
      SendMode = sendProviderInfo.SendMode;

      // A missing option list becomes an empty array, so ContainsOption can loop over it without a
      // null check.
      if (sendProviderInfo.Options == null)
      {
        Options = new SendProviderOptions[0];
      }
      else
      {
        // Cloning the array means later changes to the info object's array do not change this
        // entity's options.
        Options = sendProviderInfo.Options.Clone() as SendProviderOptions[];
      }

      if (sendProviderInfo.Icon != null && sendProviderInfo.Icon.Data != null)
      {
        try
        {
          // The bitmap is copied into a new Bitmap, so the stored image no longer depends on the
          // stream, which is then disposed. Data that does not decode leaves the previous Icon in
          // place.
          using (MemoryStream ms = new MemoryStream(sendProviderInfo.Icon.Data))
          {
            using (Bitmap loaded = new Bitmap(ms))
            {
              Icon = new Bitmap(loaded);
            }
          }
        }
        catch
        {
          // Just invalid data.
        }
      }
    }

    /// <summary>
    /// True when some single stored entry has all the bits of option. With entries {A|B}, asking
    /// for A gives true, but asking for A|C gives false. An empty Options array always returns
    /// false.
    /// </summary>
    public virtual bool ContainsOption(SendProviderOptions option)
    {
      foreach (SendProviderOptions currentOption in Options)
      {
        if ((currentOption & option) == option)
          return true;
      }
      return false;
    }
  }
}
