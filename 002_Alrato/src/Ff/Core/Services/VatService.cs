/*
 * Resolves VAT codes for a given zone, group and moment, and seeds a default VAT setup for three
 * countries. Each reference in a zone ties that zone, a group and a code together, with an
 * optional active window. GetCodeReference picks the single reference active at a date, and
 * FindVatGroup goes the other way, from code to group. EnsureDefaultVatConfiguration builds zones,
 * codes, groups and references through Ensure helpers that first search by a fixed Guid and create
 * only what is missing, so it can run again against an existing store. Creation goes through a
 * CreationService taken from the session.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Core.Services
{
  /// <summary>
  /// The class is abstract and all its public members are virtual, so a subclass can change any of
  /// them; Session is inherited from DataService.
  /// </summary>
  public abstract class VatService : DataService
  {
    /// <summary>
    /// GetProperTaxName uses this case-insensitive pattern; it matches "vat" anywhere in the text,
    /// including inside longer words, and is built once and shared by all instances.
    /// </summary>
    private static readonly Regex taxNameModifier = new Regex("vat", RegexOptions.IgnoreCase | RegexOptions.Compiled);

    /// <summary>
    /// The CreationService is fetched from the session on every access rather than cached, and the
    /// attribute requires a surrounding transaction for the call.
    /// </summary>
    [Transactional(TransactionMode.TransactionRequired)]
    protected CreationService Create {
      get { return Session.GetService<CreationService>(); }
    }

    /// <summary>
    /// This follows the same pattern as Create, for the LookupService.
    /// </summary>
    [Transactional(TransactionMode.TransactionRequired)]
    protected LookupService Lookup {
      get { return Session.GetService<LookupService>(); }
    }

    /// <summary>
    /// Gets the <see cref="VatCode"/> for a given <see cref="VatZone"/>, <see cref="VatGroup"/> and <see cref="DateTime"/>.
    /// </summary>
    /// <param name="vatZone">The <see cref="VatZone"/>.</param>
    /// <param name="vatGroup">The <see cref="VatGroup"/>.</param>
    /// <param name="dateTime">The <see cref="DateTime"/>.</param>
    /// <param name="suppressNoVatCodeDefinedException">Determines whether to suppress an
    /// <see cref="NoVatCodeDefinedException"/> or not.</param>
    /// <returns>
    /// The relevant <see cref="VatCode"/> or <b>null</b>.
    /// </returns>
    public virtual VatCode GetCode(VatZone vatZone, VatGroup vatGroup, DateTime dateTime,
      bool suppressNoVatCodeDefinedException) {
      // All validation and exceptions come from GetCodeReference; null comes back only when no
      // reference is active and the suppress flag is true.
      VatCodeReference reference = GetCodeReference(vatZone, vatGroup, dateTime,
        suppressNoVatCodeDefinedException);
      if (reference != null)
        return reference.Code;
      return null;
    }

    /// <summary>
    /// Gets the <see cref="VatCodeReference"/> for a given <see cref="VatZone"/>, <see cref="VatGroup"/> and <see cref="DateTime"/>.
    /// </summary>
    /// <param name="vatZone">The <see cref="VatZone"/>.</param>
    /// <param name="vatGroup">The <see cref="VatGroup"/>.</param>
    /// <param name="dateTime">The <see cref="DateTime"/>.</param>
    /// <param name="suppressNoVatCodeDefinedException">Determines whether to suppress an
    /// <see cref="NoVatCodeDefinedException"/> or not.</param>
    /// <returns>
    /// The relevant <see cref="VatCodeReference"/> or <b>null</b>.
    /// </returns>
    public virtual VatCodeReference GetCodeReference(VatZone vatZone, VatGroup vatGroup, DateTime dateTime,
      bool suppressNoVatCodeDefinedException) {
      // Both arguments are required, and a null zone or group throws before any search.
      if (vatZone == null)
        throw new ArgumentNullException("vatZone");
      if (vatGroup == null)
        throw new ArgumentNullException("vatGroup");
      VatCodeReference found = null;
      // The loop scans every reference in the zone rather than stopping at the first hit, so a
      // second active reference for the same group is caught. For example, a group with a 6%
      // reference that ends one second before a 9% reference starts yields exactly one of them for
      // any date; if both windows covered the date, ConflictingVatCodesDefinedException would be
      // thrown.
      foreach (VatCodeReference reference in vatZone.Codes)
        if (vatGroup == reference.Group) {
          // References for the group whose window excludes the date are ignored, so a group with
          // only expired references counts as having no code.
          if (reference.IsActiveAt(dateTime)) {
            if (found == null)
              found = reference;
            else
              throw new ConflictingVatCodesDefinedException(vatZone, vatGroup, dateTime);
          }
        }

      // With the flag set, a missing code returns null instead; a conflict is thrown regardless of
      // the flag.
      if (found == null && !suppressNoVatCodeDefinedException)
        throw new NoVatCodeDefinedException(vatZone, vatGroup, dateTime);
      return found;
    }

    /// <summary>
    /// Tries to fetch a <see cref="VatZone"/> from a <see cref="Country"/> by its <see cref="Guid"/>.
    /// </summary>
    /// <param name="country">The <see cref="Country"/>.</param>
    /// <param name="guid">The <see cref="Guid"/>.</param>
    /// <param name="vatZone">The <see cref="VatZone"/>.</param>
    /// <returns>Whether the <see cref="VatZone"/> could be fetched or not.</returns>
    public virtual bool TryGetVatZone(Country country, Guid guid, out VatZone vatZone) {
      // This is a linear search of the country's zones by Guid, and the out value is null whenever
      // false is returned.
      foreach (VatZone tmpVatZone in country.VatZones)
        if (tmpVatZone.Guid == guid) {
          vatZone = tmpVatZone;
          return true;
        }
      vatZone = null;
      return false;
    }

    /// <summary>
    /// Tries to fetch a <see cref="VatCode"/> from a <see cref="Country"/> by its <see cref="Guid"/>.
    /// </summary>
    /// <param name="country">The <see cref="Country"/>.</param>
    /// <param name="guid">The <see cref="Guid"/>.</param>
    /// <param name="vatCode">The <see cref="VatCode"/>.</param>
    /// <returns>Whether the <see cref="VatCode"/> could be fetched or not.</returns>
    public virtual bool TryGetVatCode(Country country, Guid guid, out VatCode vatCode) {
      // It is the same linear Guid search as TryGetVatZone, over the country's codes.
      foreach (VatCode tmpVatCode in country.VatCodes)
        if (tmpVatCode.Guid == guid) {
          vatCode = tmpVatCode;
          return true;
        }
      vatCode = null;
      return false;
    }

    /// <summary>
    /// Tries to fetch a <see cref="VatGroup"/> from a <see cref="Country"/> by its <see cref="Guid"/>.
    /// </summary>
    /// <param name="country">The <see cref="Country"/>.</param>
    /// <param name="guid">The <see cref="Guid"/>.</param>
    /// <param name="vatGroup">The <see cref="VatGroup"/>.</param>
    /// <returns>Whether the <see cref="VatGroup"/> could be fetched or not.</returns>
    public virtual bool TryGetVatGroup(Country country, Guid guid, out VatGroup vatGroup) {
      // It is the same search over the country's groups; the setup code relies on these searches
      // to avoid creating duplicates.
      foreach (VatGroup tmpVatGroup in country.VatGroups)
        if (tmpVatGroup.Guid == guid) {
          vatGroup = tmpVatGroup;
          return true;
        }
      vatGroup = null;
      return false;
    }

    /// <summary>
    /// The countries are set up in turn. Every step looks up existing entities by fixed Guid before
    /// creating them, so repeated calls add only what is missing, but the active-window dates on
    /// the seeded references are assigned again on each run.
    /// </summary>
    public virtual void EnsureDefaultVatConfiguration() {
      SetupNetherlands();
      SetupBelgium();
      SetupLuxemburg();
    }

    /// <summary>
    /// This builds three zones (normal, no VAT, reverse-charged), a zero-rate group and two rated
    /// groups whose codes change over time, then links them through references.
    /// </summary>
    void SetupNetherlands() {
      Country country = Session.GetService<LocalizationService>().Netherlands;

      Guid vatZoneGuid = new Guid("FFF80936-2B4B-4FB5-89AD-9CCED8CB292F");
      VatZone defaultVatZone;
      // The country's default zone is assigned only when that zone is created here; an existing
      // zone leaves the current default untouched.
      if (!TryGetVatZone(country, vatZoneGuid, out defaultVatZone))
        country.DefaultVatZone =
          defaultVatZone = Create.VatZone(country, "Normaal", vatZoneGuid);
      vatZoneGuid = new Guid("0318A5FF-2211-4193-B24E-47024157EDA3");
      VatZone freeVatZone;
      if (!TryGetVatZone(country, vatZoneGuid, out freeVatZone))
        freeVatZone =
          Create.VatZone(country, "Geen BTW", vatZoneGuid);
      // The zero-rate code is created before the rated groups because AddVatGroup links every
      // group in the no-VAT zone to it.
      VatCode freeCode = EnsureVatCodeExists(country, "0% BTW", 0.00m,
        new Guid("11642362-D8DD-4D30-88BA-9B100662815D"), "0% BTW");
      vatZoneGuid = new Guid("076BECC7-C5AD-41AD-832D-1606D60787E0");
      VatZone freeClientVatZone;
      if (!TryGetVatZone(country, vatZoneGuid, out freeClientVatZone))
        freeClientVatZone =
          Create.VatZone(country, "BTW verlegd", vatZoneGuid);
      VatCode freeClientCode = EnsureVatCodeExists(country, "BTW verlegd", 0.00m,
        new Guid("8F35300E-BA34-4D67-8DD9-2C5247931FB7"), "BTW verlegd");

      VatGroup freeGroup = EnsureVatGroupExists(country,
        new Guid("798BD63A-2D72-41F8-9109-486633F09C9F"), "Geen");
      EnsureVatCodeReferenceExists(defaultVatZone, freeGroup, freeCode);
      EnsureVatCodeReferenceExists(freeVatZone, freeGroup, freeCode);

      // AddVatGroup ensures the group and its first code and links them in both zones; the
      // following EnsureVatCodeExists uses the same Guid, so it returns that same code rather than
      // creating another.
      VatGroup lowGroup = AddVatGroup(country, defaultVatZone, freeCode, freeVatZone, "4AD32D54-2108-4EAE-8DE6-0A264C530B43", "Laag", "6% BTW", 6.00m, "027215A9-EE56-49BA-9C4A-BB4668488F7A", "6% BTW");
      VatCode lowCode = EnsureVatCodeExists(country, "6% BTW", 6.00m,
        new Guid("027215A9-EE56-49BA-9C4A-BB4668488F7A"), "6% BTW");
      // The old rate's reference ends one second before the new rate's reference begins, which
      // keeps exactly one reference of this group active at any date in the default zone, as
      // GetCodeReference requires.
      EnsureVatCodeReferenceExists(defaultVatZone, lowGroup, lowCode).ActiveUntil = new DateTime(2018, 12, 31, 23, 59, 59);
      VatCode highLowCode = EnsureVatCodeExists(country, "9% BTW", 9.00m,
        new Guid("92F0E08D-6EA1-4477-8801-49A8753F1082"), "9% BTW");
      EnsureVatCodeReferenceExists(defaultVatZone, lowGroup, highLowCode).ActiveFrom = new DateTime(2019, 01, 01);

      VatGroup highGroup = AddVatGroup(country, defaultVatZone, freeCode, freeVatZone, "FD27E007-96D9-4AD7-8341-F4F9E852A219", "Normaal", "19% BTW", 19.00m, "8CC1AAC9-D28D-4ABD-9368-D9D3A5E75B73", "19% BTW");
      VatCode notHighLowCode = EnsureVatCodeExists(country, "19% BTW", 19.00m,
        new Guid("8CC1AAC9-D28D-4ABD-9368-D9D3A5E75B73"), "19% BTW");
      // The normal group gets the same split: the lower-rate reference ends the second before the
      // higher-rate reference starts.
      EnsureVatCodeReferenceExists(defaultVatZone, highGroup, notHighLowCode).ActiveUntil = new DateTime(2012, 9, 30, 23, 59, 59);
      VatCode highCode = EnsureVatCodeExists(country, "21% BTW", 21.00m,
        new Guid("4E122EC0-9BE0-485e-9118-C7D3EF2250E8"), "21% BTW");
      EnsureVatCodeReferenceExists(defaultVatZone, highGroup, highCode).ActiveFrom = new DateTime(2012, 10, 1);

      // In the reverse-charge zone, every group maps to the single zero-rate reverse-charge code,
      // whatever the date.
      EnsureVatCodeReferenceExists(freeClientVatZone, freeGroup, freeClientCode);
      EnsureVatCodeReferenceExists(freeClientVatZone, lowGroup, freeClientCode);
      EnsureVatCodeReferenceExists(freeClientVatZone, highGroup, freeClientCode);

      // Only an empty default group is filled, so a choice already stored on the country survives
      // reruns.
      if (country.DefaultVatGroup == null)
        country.DefaultVatGroup = highGroup;
    }

    /// <summary>
    /// This uses the same layout as the Netherlands, but each rated group has one code with no
    /// active window.
    /// </summary>
    void SetupBelgium() {
      Country country = Session.GetService<LocalizationService>().Belgium;

      Guid vatZoneGuid = new Guid("35B27B46-2FD1-471B-B22E-EF8E957981AF");
      VatZone defaultVatZone;
      if (!TryGetVatZone(country, vatZoneGuid, out defaultVatZone))
        country.DefaultVatZone =
          defaultVatZone = Create.VatZone(country, "Normaal", vatZoneGuid);
      vatZoneGuid = new Guid("AC2BB4A0-BDD8-42D5-8533-C2CD307C0563");
      VatZone freeVatZone;
      if (!TryGetVatZone(country, vatZoneGuid, out freeVatZone))
        freeVatZone =
          Create.VatZone(country, "Geen BTW", vatZoneGuid);
      VatCode freeCode = EnsureVatCodeExists(country, "0% BTW", 0.00m,
        new Guid("E29003E7-7337-48C2-874F-1E665FF98888"), "0% BTW");
      vatZoneGuid = new Guid("099AAA40-C4E4-4C1F-9688-6F4B8B630C0E");
      VatZone freeClientVatZone;
      if (!TryGetVatZone(country, vatZoneGuid, out freeClientVatZone))
        freeClientVatZone =
          Create.VatZone(country, "BTW verlegd", vatZoneGuid);
      VatCode freeClientCode = EnsureVatCodeExists(country, "BTW verlegd", 0.00m,
        new Guid("A9FBAA7B-F7E5-42D7-8812-7B26876B77A4"), "BTW verlegd");

      VatGroup freeGroup = EnsureVatGroupExists(country,
        new Guid("841FD1E4-87AC-4E77-95B9-434678A9DB30"), "Geen");
      EnsureVatCodeReferenceExists(defaultVatZone, freeGroup, freeCode);
      EnsureVatCodeReferenceExists(freeVatZone, freeGroup, freeCode);

      // The return values are discarded here; AddVatGroup still links these groups in the default
      // and no-VAT zones.
      AddVatGroup(country, defaultVatZone, freeCode, freeVatZone, "D36E6027-4FAB-4971-93DB-4D2ECBBB575F", "Laag 1", "6% BTW", 6.00m, "A9575563-4394-41F4-93F4-B307F50C8FAF", "6% BTW");
      AddVatGroup(country, defaultVatZone, freeCode, freeVatZone, "FD001149-1586-4024-ACBD-7E4EE4D3AF08", "Laag 2", "12% BTW", 12.00m, "A89B62D7-D3FD-4312-AD13-6E5C66AAB2C1", "12% BTW");
      VatGroup highGroup = AddVatGroup(country, defaultVatZone, freeCode, freeVatZone, "64F70D5F-B3A3-4F33-B9EA-1F9663639D4E", "Normaal", "21% BTW", 21.00m, "AAFDA8BC-D561-4C1D-A0D1-842AD3FF7754", "21% BTW");

      // Only the zero-rate and normal groups get a reference in the reverse-charge zone, so
      // looking up a low group there finds nothing from this setup and throws unless suppressed.
      EnsureVatCodeReferenceExists(freeClientVatZone, freeGroup, freeClientCode);
      EnsureVatCodeReferenceExists(freeClientVatZone, highGroup, freeClientCode);

      if (country.DefaultVatGroup == null)
        country.DefaultVatGroup = highGroup;
    }

    /// <summary>
    /// This follows the same pattern again, with three rated groups whose codes switch at one
    /// shared boundary, and it closes a previously seeded code in the default zone.
    /// </summary>
    void SetupLuxemburg() {
      Country country = Session.GetService<LocalizationService>().Luxemburg;

      //Setup VatZones
      Guid vatZoneGuid = new Guid("B30828EC-EDF7-45B7-A4FC-3100AA57F41A");
      VatZone defaultVatZone;
      if (!TryGetVatZone(country, vatZoneGuid, out defaultVatZone))
        country.DefaultVatZone =
          defaultVatZone = Create.VatZone(country, "Normaal", vatZoneGuid);
      vatZoneGuid = new Guid("76C0570B-DFD1-4E0E-8E7A-6F4B2C7D9365");
      VatZone freeVatZone;
      if (!TryGetVatZone(country, vatZoneGuid, out freeVatZone))
        freeVatZone =
          Create.VatZone(country, "Geen BTW", vatZoneGuid);
      VatCode freeCode = EnsureVatCodeExists(country, "0% BTW", 0.00m,
        new Guid("8702FBEA-DF6F-49A7-A635-4A64063A3B35"), "0% BTW");
      vatZoneGuid = new Guid("4A0C4A65-6792-422D-BF7F-096DDD7B25EF");
      VatZone freeClientVatZone;
      if (!TryGetVatZone(country, vatZoneGuid, out freeClientVatZone))
        freeClientVatZone =
          Create.VatZone(country, "BTW verlegd", vatZoneGuid);
      VatCode freeClientCode = EnsureVatCodeExists(country, "BTW verlegd", 0.00m,
        new Guid("3CA26EB5-0A93-40AC-9BF1-7BCD45A7A22B"), "BTW verlegd");

      //Setup VatGroups
      VatGroup freeGroup = EnsureVatGroupExists(country,
        new Guid("559287A3-D398-483D-B785-01CB40E3E7F1"), "Geen");
      EnsureVatCodeReferenceExists(defaultVatZone, freeGroup, freeCode);
      EnsureVatCodeReferenceExists(freeVatZone, freeGroup, freeCode);

      AddVatGroup(country, defaultVatZone, freeCode, freeVatZone, "55B0C5CB-008E-4BEC-A599-B02448FB2320", "Laag 1", "3% BTW", 3.00m, "CA5ABA1D-E163-48E2-8E9F-90759CADE81D", "3% BTW");
      
      VatGroup mediumLowGroup = AddVatGroup(country, defaultVatZone, freeCode, freeVatZone, "29EABEEE-8760-41D1-BE84-6818A7D5D925", "Laag 2", "6% BTW", 6.00m, "7F020DB3-4383-43BC-9CB4-7C23A9B3A410", "6% BTW");
      VatCode mediumLowCode = EnsureVatCodeExists(country, "6% BTW", 6.00m,
        new Guid("7F020DB3-4383-43BC-9CB4-7C23A9B3A410"), "6% BTW");
      EnsureVatCodeReferenceExists(defaultVatZone, mediumLowGroup, mediumLowCode)
        .ActiveUntil = new DateTime(2014, 12, 31, 23, 59, 59);
      // The variable is reused for the successor code; the old reference keeps its end date and
      // the new one begins right after it.
      mediumLowCode = EnsureVatCodeExists(country, "8% BTW", 8.00m,
        new Guid("4D2FD848-399A-4B94-8473-A3494286B58A"), "8% BTW");
      EnsureVatCodeReferenceExists(defaultVatZone, mediumLowGroup, mediumLowCode)
        .ActiveFrom = new DateTime(2015, 1, 1);

      //Deactivate the 10% code in the default zone
      VatGroup tenGroup;
      VatCode tenCode;
      // Both the group and the code must already exist, and nothing is created here. Each matching
      // reference in the default zone that is still open-ended is closed at the current local
      // time; since only open-ended references are touched, later runs keep the first closing
      // time.
      if (TryGetVatGroup(country,
            new Guid("C5850B19-49B7-4169-B3FD-A4FD9ECB3ACC"),
            out tenGroup)
          && TryGetVatCode(country,
            new Guid("DDF4EB93-A96A-479B-A0E4-EC35E304CB6F"),
            out tenCode))
        foreach (VatCodeReference reference in tenCode.References)
          if (reference.Group == tenGroup && reference.Zone == defaultVatZone && reference.ActiveUntil == null)
            reference.ActiveUntil = DateTime.Now;

      VatGroup mediumGroup = AddVatGroup(country, defaultVatZone, freeCode, freeVatZone, "D71FF361-C5EC-4F87-897F-BE95867C4C71", "Laag 4", "12% BTW", 12.00m, "E49DBAEA-96E8-4EB6-A9FA-85D41AC017F8", "12% BTW");
      VatCode mediumCode = EnsureVatCodeExists(country, "12% BTW", 12.00m,
        new Guid("E49DBAEA-96E8-4EB6-A9FA-85D41AC017F8"), "12% BTW");
      EnsureVatCodeReferenceExists(defaultVatZone, mediumGroup, mediumCode)
        .ActiveUntil = new DateTime(2014, 12, 31, 23, 59, 59);
      mediumCode = EnsureVatCodeExists(country, "14% BTW", 14.00m,
        new Guid("46BD4B55-615F-437A-A29D-CB77DD007E4D"), "14% BTW");
      EnsureVatCodeReferenceExists(defaultVatZone, mediumGroup, mediumCode)
        .ActiveFrom = new DateTime(2015, 1, 1);

      VatGroup highGroup = AddVatGroup(country, defaultVatZone, freeCode, freeVatZone, "982371E5-1466-42FC-8612-6747D24830ED", "Normaal", "15% BTW", 15.00m, "5444C35F-7AC9-4235-A947-F2B310F8E496", "15% BTW");
      VatCode highCode = EnsureVatCodeExists(country, "15% BTW", 15.00m,
        new Guid("5444C35F-7AC9-4235-A947-F2B310F8E496"), "15% BTW");
      EnsureVatCodeReferenceExists(defaultVatZone, highGroup, highCode)
        .ActiveUntil = new DateTime(2014, 12, 31, 23, 59, 59);
      highCode = EnsureVatCodeExists(country, "17% BTW", 17.00m,
        new Guid("BDEB3635-4212-4EE0-A08A-28C2796736FB"), "17% BTW");
      EnsureVatCodeReferenceExists(defaultVatZone, highGroup, highCode)
        .ActiveFrom = new DateTime(2015, 1, 1);

      // As with Belgium, only the zero-rate and normal groups are linked in the reverse-charge
      // zone.
      EnsureVatCodeReferenceExists(freeClientVatZone, freeGroup, freeClientCode);
      EnsureVatCodeReferenceExists(freeClientVatZone, highGroup, freeClientCode);

      if (country.DefaultVatGroup == null)
        country.DefaultVatGroup = highGroup;
    }

    /// <summary>
    /// This ensures a group and its code from Guid strings, links the group to that code in the
    /// default zone and to the shared zero-rate code in the no-VAT zone, and returns the group. A
    /// malformed Guid string throws FormatException from the Guid constructor.
    /// </summary>
    VatGroup AddVatGroup(Country country, VatZone defaultVatZone, VatCode freeVatCode, VatZone freeVatZone,
      String groupGuid, String groupName, String codeName, decimal rate, String codeGuid, String label) {
      var group =
        EnsureVatGroupExists(country, new Guid(groupGuid), groupName);
      var code =
        EnsureVatCodeExists(country, codeName, rate, new Guid(codeGuid), label);
      EnsureVatCodeReferenceExists(defaultVatZone, group, code);
      EnsureVatCodeReferenceExists(freeVatZone, group, freeVatCode);
      return group;
    }

    /// <summary>
    /// Name, rate and label are used only when creating; an existing code found by Guid is returned
    /// as stored, even if its rate differs from the one passed.
    /// </summary>
    VatCode EnsureVatCodeExists(Country country, string name, decimal rate, Guid guid, string label) {
      VatCode code;
      if (!TryGetVatCode(country, guid, out code))
        code = Create.VatCode(country, name, guid, rate, label);
      return code;
    }

    /// <summary>
    /// The code's references are searched for a matching group and zone, whatever the active
    /// window, and the first match is returned so callers can set its window. Despite the parameter
    /// name, any zone may be passed.
    /// </summary>
    VatCodeReference EnsureVatCodeReferenceExists(VatZone defaultVatZone, VatGroup vatGroup, VatCode vatCode) {
      foreach (VatCodeReference reference in vatCode.References)
        if (reference.Group == vatGroup && reference.Zone == defaultVatZone)
          return reference;
      return Create.VatCodeReference(defaultVatZone, vatGroup, vatCode, false);
    }

    /// <summary>
    /// Like EnsureVatCodeExists, the name is used only when the group is new.
    /// </summary>
    VatGroup EnsureVatGroupExists(Country country, Guid guid, string name) {
      VatGroup group;
      if (!TryGetVatGroup(country, guid, out group))
        group = Create.VatGroup(country, name, guid);
      return group;
    }

    /// <summary>
    /// This is a reverse lookup from code to group: it returns the group of the first reference in
    /// the zone that uses the code and is active at the date. In a no-VAT zone many groups share
    /// the zero-rate code, so the result depends on enumeration order. With no match it throws
    /// VatConfigurationException rather than returning null.
    /// </summary>
    public virtual VatGroup FindVatGroup(VatZone vatZone, VatCode vatCode, DateTime dateTime) {
      foreach (VatCodeReference reference in vatZone.Codes)
        if (reference.Code == vatCode && reference.IsActiveAt(dateTime))
          return reference.Group;
      throw new VatConfigurationException();
    }

    /// <summary>
    /// This returns the first reference in the zone for the group whose active window overlaps the
    /// given one, or null; a missing bound on either side counts as open-ended through MinValue or
    /// MaxValue.
    /// </summary>
    public virtual VatCodeReference DoesCodeReferenceExist(VatZone vatZone, VatGroup vatGroup, VatCode vatCode,
      DateTime? activeFrom, DateTime? activeUntil) {
      if (vatZone == null)
        throw new ArgumentNullException("vatZone");
      if (vatGroup == null)
        throw new ArgumentNullException("vatGroup");
      if (vatCode == null)
        throw new ArgumentNullException("vatCode");
      // The comparisons are strict, so windows that only touch do not overlap. For example, a
      // query starting at midnight against a reference that ended at 23:59:59 the previous day
      // fails the first test and is skipped. Only the group and the window are compared.
      foreach (VatCodeReference reference in vatZone.Codes)
        if (vatGroup == reference.Group
          && (activeFrom ?? DateTime.MinValue) < (reference.ActiveUntil ?? DateTime.MaxValue)
          && (activeUntil ?? DateTime.MaxValue) > (reference.ActiveFrom ?? DateTime.MinValue))
          return reference;

      return null;
    }

    /// <summary>
    /// The text comes back unchanged when there is no country or the country has no tax name for
    /// the culture. Otherwise every case-insensitive "vat" becomes the tax name, so "VAT amount"
    /// with tax name "TAX" gives "TAX amount".
    /// </summary>
    public static string GetProperTaxName(Country country, string text, Culture culture) {
      if (country == null || String.IsNullOrEmpty(country.GetTaxName(culture)))
        return text;
      return taxNameModifier.Replace(text, country.GetTaxName(culture));
    }

    /// <summary>
    /// This matches the overload above but always uses the country's default culture, which is read
    /// once for the check and once for the replacement.
    /// </summary>
    public static string GetProperTaxName(Country country, string text) {
      if (country == null || String.IsNullOrEmpty(country.GetTaxName(country.GetDefaultCulture())))
        return text;
      return taxNameModifier.Replace(text, country.GetTaxName(country.GetDefaultCulture()));
    }
  }
}
