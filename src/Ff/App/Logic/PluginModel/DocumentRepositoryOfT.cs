/*
 * Gives plugins typed access to one kind of voucher for the current company: Create makes a new
 * entity in the active session and wraps it, while Lookup, the number indexer and enumeration all
 * pass criteria plus the entity type's DbName to the non-generic DocumentRepository.Lookup.
 * CreditNoteRepository fixes the pair to credit notes.
 */
using System.Collections;
using System.Collections.Generic;

using DataObjects.NET;

using Alrato.Ff.App.Api;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.PluginModel {
    public class DocumentRepository<TVoucher, TSource> : IVoucherRepository<TVoucher>, IEnumerable<TVoucher>
        where TVoucher : class, IVoucher
        where TSource : Voucher {
        private readonly PluginBridge bridge;

        public DocumentRepository(PluginBridge bridge) {
            this.bridge = bridge;
        }

        public TVoucher Create() {
            Session session = DataContext.Session;
            // The entity is created for the controller's current company profile, so it belongs to
            // whichever company is active at the call.
            TSource source = session.CreateObject<TSource>(bridge.BootStrapper.Shell.Controller.Context.CompanyProfile);
            return Wrap(source);
        }

        public TVoucher this[int number] {
            get {
                // Equal minimum and maximum ask for exactly that number; the first result is
                // returned, or null when nothing matches.
                VoucherLookupCriterias criterias = new VoucherLookupCriterias();
                criterias.MinimumNumber = number;
                criterias.MaximumNumber = number;

                foreach (TVoucher source in Lookup(criterias)) {
                    return source;
                }

                return null;
            }
        }

        private static TVoucher Wrap(TSource entity) {
            // Each call builds a fresh wrapper context for the created entity.
            EntityWrapperContext context = new EntityWrapperContext();
            return context.Get<TVoucher>(entity);
        }

        public IEnumerable<TVoucher> Lookup(VoucherLookupCriterias criterias) {
            CompanyProfile companyProfile = bridge.BootStrapper.Shell.Controller.Context.CompanyProfile;
            // Looked up from the current company's domain on every call.
            string dbName = companyProfile.Domain.Types[typeof (TSource)].DbName;
            foreach (TVoucher voucher in DocumentRepository.Lookup(companyProfile, criterias, dbName)) {
                yield return voucher;
            }
        }

        public IEnumerator<TVoucher> GetEnumerator() {
            // Empty criteria enumerate with no number limits.
            return Lookup(new VoucherLookupCriterias()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
    }

    public class CreditNoteRepository : DocumentRepository<ICreditNote, CreditNote>, ICreditNoteRepository {
        public CreditNoteRepository(PluginBridge bridge) : base(bridge) {
        }
    }
}
