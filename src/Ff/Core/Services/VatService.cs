/*
 * Resolves VAT codes from a zone, a group and a date, and seeds a fixed VAT setup for the
 * Netherlands, Belgium and Luxembourg. A VatCodeReference ties a zone, a group and a code together
 * and may carry ActiveFrom and ActiveUntil bounds; the lookups scan the collections on Country,
 * VatZone and VatCode. Seeding looks up each zone, code and group by a fixed Guid, and each
 * reference by its zone and group. Only missing items are created through the session's
 * CreationService, so repeated runs reuse existing rows. Static helpers put a country's own tax
 * name in place of the word "vat" in text.
 */
using System;
using System.Text.RegularExpressions;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using JetBrains.Annotations;
using Alrato.Common;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Services
{
    public abstract class VatService : DataService
    {
        /// <summary>
        /// Matches "vat" in any letter case and without word boundaries, so it also matches inside
        /// longer words; it is compiled once and shared by both GetProperTaxName overloads.
        /// </summary>
        private static readonly Regex taxNameModifier = new Regex("vat", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Resolved from the session on each access; the seeding methods use it to create missing
        /// zones, codes, groups and references.
        /// </summary>
        [NotNull, Transactional(TransactionMode.Default)]
        protected CreationService Create
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Session.GetService<CreationService>(); }
        }

        /// <summary>
        /// Resolved from the session on each access, like Create.
        /// </summary>
        [NotNull, Transactional(TransactionMode.Default)]
        protected LookupService Lookup
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Session.GetService<LookupService>(); }
        }

        /// <summary>
        /// Returns only the Code of the reference found by GetCodeReference; null comes back only
        /// when no reference matched and the missing-code exception was suppressed.
        /// </summary>
        [CanBeNull]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual VatCode GetCode([NotNull] VatZone vatZone, [NotNull] VatGroup vatGroup, DateTime dateTime,
                                       bool suppressNoVatCodeDefinedException)
        {
            var reference = GetCodeReference(vatZone, vatGroup, dateTime, suppressNoVatCodeDefinedException);
            return reference == null ? null : reference.Code;
        }

        /// <summary>
        /// Requires exactly one reference in the zone with the same group that is active at
        /// dateTime. A second match throws ConflictingVatCodesDefinedException. No match throws
        /// NoVatCodeDefinedException unless suppressed, in which case null is returned. In the
        /// Dutch seed, the low group in the normal zone has a 6% reference ending 2018-12-31
        /// 23:59:59 and a 9% reference starting 2019-01-01, so the two ranges do not overlap.
        /// </summary>
        [CanBeNull]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual VatCodeReference GetCodeReference([NotNull] VatZone vatZone, [NotNull] VatGroup vatGroup,
                                                         DateTime dateTime, bool suppressNoVatCodeDefinedException)
        {
            // The NotNull annotations are not enforced at runtime, so these explicit checks turn
            // null input into ArgumentNullException.
            if (vatZone == null)
                throw new ArgumentNullException("vatZone");
            if (vatGroup == null)
                throw new ArgumentNullException("vatGroup");

            VatCodeReference reference = null;
            foreach (VatCodeReference r in vatZone.Codes)
                if (vatGroup == r.Group && r.IsActiveAt(dateTime))
                    if (reference == null)
                        reference = r;
                    else
                        throw new ConflictingVatCodesDefinedException(vatZone, vatGroup, dateTime);
            if (reference == null && !suppressNoVatCodeDefinedException)
                throw new NoVatCodeDefinedException(vatZone, vatGroup, dateTime);
            return reference;
        }

        /// <summary>
        /// Searches the country's zones by Guid, and the first match wins; a miss sets vatZone to
        /// null and returns false. The seeding code uses this check to decide whether to create a
        /// zone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool TryGetVatZone(Country country, Guid guid, out VatZone vatZone)
        {
            foreach (VatZone vz in country.VatZones)
                if (vz.Guid == guid)
                {
                    vatZone = vz;
                    return true;
                }
            vatZone = null;
            return false;
        }

        /// <summary>
        /// Same search as TryGetVatZone, over the country's codes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool TryGetVatCode(Country country, Guid guid, out VatCode vatCode)
        {
            foreach (VatCode vc in country.VatCodes)
                if (vc.Guid == guid)
                {
                    vatCode = vc;
                    return true;
                }
            vatCode = null;
            return false;
        }

        /// <summary>
        /// Same search as TryGetVatZone, over the country's groups.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool TryGetVatGroup(Country country, Guid guid, out VatGroup vatGroup)
        {
            foreach (VatGroup vg in country.VatGroups)
                if (vg.Guid == guid)
                {
                    vatGroup = vg;
                    return true;
                }
            vatGroup = null;
            return false;
        }

        /// <summary>
        /// Seeds the three countries in turn. Each setup only adds what is missing, so a rerun
        /// keeps existing entities and writes the same fixed date bounds again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void EnsureDefaultVatConfiguration()
        {
            SetupNetherlands();
            SetupBelgium();
            SetupLuxemburg();
        }

        /// <summary>
        /// Creates or finds three zones (normal, no VAT, reverse charge), a plain 0% code, a
        /// separate 0% reverse-charge code and the groups none, low and normal. The low and normal
        /// groups change rate on set dates.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetupNetherlands()
        {
            Country nl = Session.GetService<LocalizationService>().Netherlands;

            // Nederland
            VatZone nlNormal;
            // The normal zone becomes the country's default zone only when it is created here; if
            // it already exists, the current default is left alone.
            if (!TryGetVatZone(nl, new Guid("FFF80936-2B4B-4FB5-89AD-9CCED8CB292F"), out nlNormal))
                nl.DefaultVatZone = nlNormal = Create.VatZone(nl, "Normaal", new Guid("FFF80936-2B4B-4FB5-89AD-9CCED8CB292F"));

            VatZone nlFree;
            if (!TryGetVatZone(nl, new Guid("0318A5FF-2211-4193-B24E-47024157EDA3"), out nlFree))
                nlFree = Create.VatZone(nl, "Geen BTW", new Guid("0318A5FF-2211-4193-B24E-47024157EDA3"));

            // Codes voor geen btw (country specifiek)
            VatCode nlFreeCodeZero = EnsureVatCodeExists(nl, "0% BTW", 0.00m, new Guid("11642362-D8DD-4D30-88BA-9B100662815D"), "0% BTW");

            VatZone euReverse;
            if (!TryGetVatZone(nl, new Guid("076BECC7-C5AD-41AD-832D-1606D60787E0"), out euReverse))
                euReverse = Create.VatZone(nl, "BTW verlegd", new Guid("076BECC7-C5AD-41AD-832D-1606D60787E0"));

            // This reverse-charge code is also 0%, but it is a separate code with its own Guid,
            // apart from the plain 0% code above.
            VatCode nlFreeCode = EnsureVatCodeExists(nl, "BTW verlegd", 0.00m, new Guid("8F35300E-BA34-4D67-8DD9-2C5247931FB7"), "BTW verlegd");

            // Geen
            VatGroup nlNone = EnsureVatGroupExists(nl, new Guid("798BD63A-2D72-41F8-9109-486633F09C9F"), "Geen");
            // The none group maps to the plain 0% code in both the normal zone and the no-VAT
            // zone.
            EnsureVatCodeReferenceExists(nlNormal, nlNone, nlFreeCodeZero);
            EnsureVatCodeReferenceExists(nlFree, nlNone, nlFreeCodeZero);

            // NL Laag
            VatGroup nlLowVatGroup = AddVatGroup(nl, nlNormal, nlFreeCodeZero, nlFree, "4AD32D54-2108-4EAE-8DE6-0A264C530B43", "Laag", "6% BTW", 0.06m, "027215A9-EE56-49BA-9C4A-BB4668488F7A", "6% BTW");
            VatCode nlLowVatCode = EnsureVatCodeExists(nl, "6% BTW", 0.06m, new Guid("027215A9-EE56-49BA-9C4A-BB4668488F7A"), "6% BTW");
            // EnsureVatCodeReferenceExists returns the existing or new reference, so the bound is
            // set on it directly. Ending at 23:59:59 keeps 31 December inside the 6% range, and 1
            // January 2019 falls only in the 9% range.
            EnsureVatCodeReferenceExists(nlNormal, nlLowVatGroup, nlLowVatCode).ActiveUntil = new DateTime(2018, 12, 31, 23, 59, 59);
            VatCode nlLowVatCodeLater = EnsureVatCodeExists(nl, "9% BTW", 0.09m, new Guid("92F0E08D-6EA1-4477-8801-49A8753F1082"), "9% BTW");
            EnsureVatCodeReferenceExists(nlNormal, nlLowVatGroup, nlLowVatCodeLater).ActiveFrom = new DateTime(2019, 1, 1);

            // NL Normaal
            VatGroup nlNormalGroup = AddVatGroup(nl, nlNormal, nlFreeCodeZero, nlFree, "FD27E007-96D9-4AD7-8341-F4F9E852A219", "Normaal", "19% BTW", 0.19m, "8CC1AAC9-D28D-4ABD-9368-D9D3A5E75B73", "19% BTW");
            VatCode nlNormalVatCode = EnsureVatCodeExists(nl, "19% BTW", 0.19m, new Guid("8CC1AAC9-D28D-4ABD-9368-D9D3A5E75B73"), "19% BTW");
            EnsureVatCodeReferenceExists(nlNormal, nlNormalGroup, nlNormalVatCode).ActiveUntil = new DateTime(2012, 9, 30, 23, 59, 59);
            VatCode nlNormalVatCodeLater = EnsureVatCodeExists(nl, "21% BTW", 0.21m, new Guid("4E122EC0-9BE0-485e-9118-C7D3EF2250E8"), "21% BTW");
            EnsureVatCodeReferenceExists(nlNormal, nlNormalGroup, nlNormalVatCodeLater).ActiveFrom = new DateTime(2012, 10, 1);

            // Verlegd
            EnsureVatCodeReferenceExists(euReverse, nlNone, nlFreeCode);
            // In the reverse-charge zone, the none, low and normal groups all map to the
            // reverse-charge code, and no date bounds are set on these references here.
            EnsureVatCodeReferenceExists(euReverse, nlLowVatGroup, nlFreeCode);
            EnsureVatCodeReferenceExists(euReverse, nlNormalGroup, nlFreeCode);

            // default after setting up vatgroup(s)
            if (nl.DefaultVatGroup == null)
                nl.DefaultVatGroup = nlNormalGroup;
        }

        /// <summary>
        /// Same structure as the Dutch setup with Belgian Guids. The groups are low 1 at 6%, low 2
        /// at 12% and normal at 21%, and none of them has a date-split rate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetupBelgium()
        {
            Country be = Session.GetService<LocalizationService>().Belgium;

            VatZone beNormal;
            // As in the Netherlands, the default zone is assigned only when the normal zone is
            // newly created.
            if (!TryGetVatZone(be, new Guid("35B27B46-2FD1-471B-B22E-EF8E957981AF"), out beNormal))
                be.DefaultVatZone = beNormal = Create.VatZone(be, "Normaal", new Guid("35B27B46-2FD1-471B-B22E-EF8E957981AF"));
            VatZone beFree;
            if (!TryGetVatZone(be, new Guid("AC2BB4A0-BDD8-42D5-8533-C2CD307C0563"), out beFree))
                beFree = Create.VatZone(be, "Geen BTW", new Guid("AC2BB4A0-BDD8-42D5-8533-C2CD307C0563"));

            // Codes voor geen btw (country specifiek)
            VatCode beFreeCodeZero = EnsureVatCodeExists(be, "0% BTW", 0.00m, new Guid("E29003E7-7337-48C2-874F-1E665FF98888"), "0% BTW");

            VatZone beReverse;
            if (!TryGetVatZone(be, new Guid("099AAA40-C4E4-4C1F-9688-6F4B8B630C0E"), out beReverse))
                beReverse = Create.VatZone(be, "BTW verlegd", new Guid("099AAA40-C4E4-4C1F-9688-6F4B8B630C0E"));

            // Geen
            VatCode beFreeCode = EnsureVatCodeExists(be, "BTW verlegd", 0.00m, new Guid("A9FBAA7B-F7E5-42D7-8812-7B26876B77A4"), "BTW verlegd");
            VatGroup beNone = EnsureVatGroupExists(be, new Guid("841FD1E4-87AC-4E77-95B9-434678A9DB30"), "Geen");
            EnsureVatCodeReferenceExists(beNormal, beNone, beFreeCodeZero);
            EnsureVatCodeReferenceExists(beFree, beNone, beFreeCodeZero);

            // The returned groups are not kept, because only the normal group is needed later, for
            // reverse charge and the default.
            AddVatGroup(be, beNormal, beFreeCodeZero, beFree, "D36E6027-4FAB-4971-93DB-4D2ECBBB575F", "Laag 1", "6% BTW", 0.06m, "A9575563-4394-41F4-93F4-B307F50C8FAF", "6% BTW");
            AddVatGroup(be, beNormal, beFreeCodeZero, beFree, "FD001149-1586-4024-ACBD-7E4EE4D3AF08", "Laag 2", "12% BTW", 0.12m, "A89B62D7-D3FD-4312-AD13-6E5C66AAB2C1", "12% BTW");

            VatGroup beNormalGroup = AddVatGroup(be, beNormal, beFreeCodeZero, beFree, "64F70D5F-B3A3-4F33-B9EA-1F9663639D4E", "Normaal", "21% BTW", 0.21m, "AAFDA8BC-D561-4C1D-A0D1-842AD3FF7754", "21% BTW");
            // Only the none and normal groups get a reference in the reverse-charge zone; the two
            // low groups are not linked there.
            EnsureVatCodeReferenceExists(beReverse, beNone, beFreeCode);
            EnsureVatCodeReferenceExists(beReverse, beNormalGroup, beFreeCode);

            // The default group is set only while none exists, so an existing default is kept on
            // reruns.
            if (be.DefaultVatGroup == null)
                be.DefaultVatGroup = beNormalGroup;
        }

        /// <summary>
        /// Same pattern with more groups: low 1 at 3%, low 2 from 6% to 8%, low 4 from 12% to 14%
        /// and normal from 15% to 17%, each change taking effect on 2015-01-01. An older group 3
        /// reference in the normal zone is closed off.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetupLuxemburg()
        {
            Country lu = Session.GetService<LocalizationService>().Luxemburg;

            VatZone luNormal;
            if (!TryGetVatZone(lu, new Guid("B30828EC-EDF7-45B7-A4FC-3100AA57F41A"), out luNormal))
                lu.DefaultVatZone = luNormal = Create.VatZone(lu, "Normaal", new Guid("B30828EC-EDF7-45B7-A4FC-3100AA57F41A"));
            VatZone luFree;
            if (!TryGetVatZone(lu, new Guid("76C0570B-DFD1-4E0E-8E7A-6F4B2C7D9365"), out luFree))
                luFree = Create.VatZone(lu, "Geen BTW", new Guid("76C0570B-DFD1-4E0E-8E7A-6F4B2C7D9365"));

            // Codes voor geen btw (country specifiek)
            VatCode luFreeCodeZero = EnsureVatCodeExists(lu, "0% BTW", 0.00m, new Guid("8702FBEA-DF6F-49A7-A635-4A64063A3B35"), "0% BTW");

            VatZone luReverse;
            if (!TryGetVatZone(lu, new Guid("4A0C4A65-6792-422D-BF7F-096DDD7B25EF"), out luReverse))
                luReverse = Create.VatZone(lu, "BTW verlegd", new Guid("4A0C4A65-6792-422D-BF7F-096DDD7B25EF"));

            // Geen
            VatCode luFreeCode = EnsureVatCodeExists(lu, "BTW verlegd", 0.00m, new Guid("3CA26EB5-0A93-40AC-9BF1-7BCD45A7A22B"), "BTW verlegd");
            VatGroup luNone = EnsureVatGroupExists(lu, new Guid("559287A3-D398-483D-B785-01CB40E3E7F1"), "Geen");
            EnsureVatCodeReferenceExists(luNormal, luNone, luFreeCodeZero);
            EnsureVatCodeReferenceExists(luFree, luNone, luFreeCodeZero);

            AddVatGroup(lu, luNormal, luFreeCodeZero, luFree, "55B0C5CB-008E-4BEC-A599-B02448FB2320", "Laag 1", "3% BTW", 0.03m, "CA5ABA1D-E163-48E2-8E9F-90759CADE81D", "3% BTW");
            
            VatGroup luGroup2 = AddVatGroup(lu, luNormal, luFreeCodeZero, luFree, "29EABEEE-8760-41D1-BE84-6818A7D5D925", "Laag 2", "6% BTW", 0.06m, "7F020DB3-4383-43BC-9CB4-7C23A9B3A410", "6% BTW");
            // This returns the 6% code that AddVatGroup just ensured, so the reference closed on
            // the next line is the one AddVatGroup made or found.
            VatCode luVatCode2 = EnsureVatCodeExists(lu, "6% BTW", 0.06m, new Guid("7F020DB3-4383-43BC-9CB4-7C23A9B3A410"), "6% BTW");
            EnsureVatCodeReferenceExists(luNormal, luGroup2, luVatCode2).ActiveUntil = new DateTime(2014, 12, 31, 23, 59, 59);
            // The variable is reused for the 8% code; the 6% reference keeps its end date because
            // it was already written on the reference entity.
            luVatCode2 = EnsureVatCodeExists(lu, "8% BTW", 0.08m, new Guid("4D2FD848-399A-4B94-8473-A3494286B58A"), "8% BTW");
            EnsureVatCodeReferenceExists(luNormal, luGroup2, luVatCode2).ActiveFrom = new DateTime(2015, 1, 1);

            // deactivate old group 3 in the normal zone (order is important)
            VatGroup luGroup3;
            VatCode luVatCode3;
            // Runs only when both the old group and its code exist. Each of the code's references
            // from that group in the normal zone that has no end date gets the current local time
            // as ActiveUntil. Later runs find a non-null bound and leave it unchanged.
            if (TryGetVatGroup(lu, new Guid("C5850B19-49B7-4169-B3FD-A4FD9ECB3ACC"), out luGroup3) && TryGetVatCode(lu, new Guid("DDF4EB93-A96A-479B-A0E4-EC35E304CB6F"), out luVatCode3))
            foreach (VatCodeReference reference in luVatCode3.References)
                if (reference.Group == luGroup3 && reference.Zone == luNormal && reference.ActiveUntil == null)
                    reference.ActiveUntil = DateTime.Now;

            // Low 4 follows the low 2 pattern: 12% up to the end of 2014 and 14% from 2015.
            VatGroup luLowGroup4 = AddVatGroup(lu, luNormal, luFreeCodeZero, luFree, "D71FF361-C5EC-4F87-897F-BE95867C4C71", "Laag 4", "12% BTW", 0.12m, "E49DBAEA-96E8-4EB6-A9FA-85D41AC017F8", "12% BTW");
            VatCode luVatCode4 = EnsureVatCodeExists(lu, "12% BTW", 0.12m, new Guid("E49DBAEA-96E8-4EB6-A9FA-85D41AC017F8"), "12% BTW");
            EnsureVatCodeReferenceExists(luNormal, luLowGroup4, luVatCode4).ActiveUntil = new DateTime(2014, 12, 31, 23, 59, 59);
            luVatCode4 = EnsureVatCodeExists(lu, "14% BTW", 0.14m, new Guid("46BD4B55-615F-437A-A29D-CB77DD007E4D"), "14% BTW");
            EnsureVatCodeReferenceExists(luNormal, luLowGroup4, luVatCode4).ActiveFrom = new DateTime(2015, 1, 1);

            // The group named Normaal is held in luGroup4, not luLowGroup4. It is the group linked
            // in the reverse-charge zone and made the default below.
            VatGroup luGroup4 = AddVatGroup(lu, luNormal, luFreeCodeZero, luFree, "982371E5-1466-42FC-8612-6747D24830ED", "Normaal", "15% BTW", 0.15m, "5444C35F-7AC9-4235-A947-F2B310F8E496", "15% BTW");
            VatCode luVatCode5 = EnsureVatCodeExists(lu, "15% BTW", 0.15m, new Guid("5444C35F-7AC9-4235-A947-F2B310F8E496"), "15% BTW");
            EnsureVatCodeReferenceExists(luNormal, luGroup4, luVatCode5).ActiveUntil = new DateTime(2014, 12, 31, 23, 59, 59);
            luVatCode5 = EnsureVatCodeExists(lu, "17% BTW", 0.17m, new Guid("BDEB3635-4212-4EE0-A08A-28C2796736FB"), "17% BTW");
            EnsureVatCodeReferenceExists(luNormal, luGroup4, luVatCode5).ActiveFrom = new DateTime(2015, 1, 1);

            // Verlegd
            EnsureVatCodeReferenceExists(luReverse, luNone, luFreeCode);
            // As in Belgium, only the none group and the normal group are linked in the
            // reverse-charge zone.
            EnsureVatCodeReferenceExists(luReverse, luGroup4, luFreeCode);

            if (lu.DefaultVatGroup == null)
                lu.DefaultVatGroup = luGroup4;
        }

        /// <summary>
        /// Ensures the group and its rate code, links them in the given normal zone and links the
        /// group to the zero code in the no-VAT zone. It returns the group so callers can add
        /// date-split references. Guids arrive as strings, and new Guid throws FormatException on
        /// malformed text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private VatGroup AddVatGroup(Country country, VatZone defaultVatZone, VatCode freeVatCode, VatZone freeVatZone, string groupGuid, string groupName, string codeName, decimal rate, string codeGuid, string label)
        {
            VatGroup group = EnsureVatGroupExists(country, new Guid(groupGuid), groupName);
            VatCode code = EnsureVatCodeExists(country, codeName, rate, new Guid(codeGuid), label);
            EnsureVatCodeReferenceExists(defaultVatZone, group, code);
            EnsureVatCodeReferenceExists(freeVatZone, group, freeVatCode);
            return group;
        }

        /// <summary>
        /// Finds a code by Guid. The name, rate and label are used only on creation, so an existing
        /// code keeps its stored rate even if the arguments differ.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private VatCode EnsureVatCodeExists(Country country, string name, decimal rate, Guid guid, string label)
        {
            VatCode code;
            if (!TryGetVatCode(country, guid, out code))
                code = Create.VatCode(country, name, guid, rate, label);
            return code;
        }

        /// <summary>
        /// Searches the code's own references for one with the same group and zone and returns it
        /// unchanged, together with any date bounds it already has. Otherwise a new reference is
        /// created.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private VatCodeReference EnsureVatCodeReferenceExists(VatZone defaultVatZone, VatGroup vatGroup, VatCode vatCode)
        {
            foreach (VatCodeReference c in vatCode.References)
                if (c.Group == vatGroup && c.Zone == defaultVatZone)
                    return c;
            return Create.VatCodeReference(defaultVatZone, vatGroup, vatCode, false);
        }

        /// <summary>
        /// As with codes, the name applies only when the group is created; an existing group found
        /// by Guid keeps its name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private VatGroup EnsureVatGroupExists(Country country, Guid guid, string name)
        {
            VatGroup group;
            if (!TryGetVatGroup(country, guid, out group))
                group = Create.VatGroup(country, name, guid);
            return group;
        }

        /// <summary>
        /// Reverse lookup: returns the group of the first reference in the zone that points to
        /// vatCode and is active at dateTime. A miss throws VatConfigurationException, so null is
        /// never returned. In a no-VAT zone the none, low and normal groups all point to the same
        /// 0% code, so the first one in iteration order is returned.
        /// </summary>
        [CanBeNull]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual VatGroup FindVatGroup([NotNull] VatZone vatZone, [NotNull] VatCode vatCode, DateTime dateTime)
        {
            foreach (VatCodeReference reference in vatZone.Codes)
                if (reference.Code == vatCode && reference.IsActiveAt(dateTime))
                    return reference.Group;
            throw new VatConfigurationException();
        }

        /// <summary>
        /// Returns the first reference in the zone with the same group whose range overlaps
        /// activeFrom to activeUntil; a null bound on either side counts as open-ended. vatCode is
        /// only null-checked and not compared. A reference starting 2015-01-01 overlaps a request
        /// for 2014-06-01 to 2015-06-01. The comparisons are strict, so ranges that only touch at
        /// one instant do not overlap.
        /// </summary>
        [CanBeNull]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual VatCodeReference DoesCodeReferenceExist([NotNull] VatZone vatZone, [NotNull] VatGroup vatGroup,
                                                               [NotNull] VatCode vatCode, DateTime? activeFrom,
                                                               DateTime? activeUntil)
        {
            if (vatZone == null)
                throw new ArgumentNullException("vatZone");
            if (vatGroup == null)
                throw new ArgumentNullException("vatGroup");
            if (vatCode == null)
                throw new ArgumentNullException("vatCode");

            foreach (VatCodeReference reference in vatZone.Codes)
                if (vatGroup == reference.Group
                    && (activeFrom ?? DateTime.MinValue) < (reference.ActiveUntil ?? DateTime.MaxValue)
                    && (activeUntil ?? DateTime.MaxValue) > (reference.ActiveFrom ?? DateTime.MinValue))
                    return reference;

            return null;
        }
        
        /// <summary>
        /// If the country is given and has a non-empty tax name for the culture, each "vat" in
        /// text, in any letter case, becomes that name; otherwise text comes back unchanged. With a
        /// tax name of "BTW", "VAT total" becomes "BTW total".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [NotNull]
        public static string GetProperTaxName(Country country, string text, Culture culture)
        {
            return country == null || String.IsNullOrEmpty(country.GetTaxName(culture))
                       ? text
                       : taxNameModifier.Replace(text, country.GetTaxName(culture));
        }

        /// <summary>
        /// Same replacement, using the tax name for the country's default culture.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [NotNull]
        public static string GetProperTaxName(Country country, string text)
        {
            return country == null || String.IsNullOrEmpty(country.GetTaxName(country.GetDefaultCulture()))
                       ? text
                       : taxNameModifier.Replace(text, country.GetTaxName(country.GetDefaultCulture()));
        }
    }
}
