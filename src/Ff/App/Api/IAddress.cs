/*
 * Postal address of an entity, with three address lines and a VAT zone.
 */
namespace Alrato.Ff.App.Api
{
    public interface IAddress : IEntity
    {
        string Address1 { get; }
        string Address2 { get; }
        string Address3 { get; }
        string City { get; }
        string PostalCode { get; }
        string Country { get; }
        IVatZone VatZone { get; }
    }
}
