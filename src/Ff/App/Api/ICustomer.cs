namespace Alrato.Ff.App.Api
{
    public interface ICustomer : IEntity
    {
        int Number { get; set; }
        string Salutation { get; set; }
        string Name { get; set; }

        /// <summary>
        /// Setting an address stores a copy of it.
        /// </summary>
        IAddress BillingAddress { get; set; }

        /// <summary>
        /// Setting an address stores a copy of it.
        /// </summary>
        IAddress DeliveryAddress { get; set; }
    }
}
