/*
 * Members that every numbered voucher exposes, whatever its type.
 */
using System;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// Any numbered voucher: documents, payments, corrections.
    /// </summary>
    public interface IVoucher : IEntity
    {
        VoucherType VoucherType { get; }
        /// <summary>
        /// Number, company and type can only be read; customer and date can be set.
        /// </summary>
        int Number { get; }
        ICompany Company { get; }
        ICustomer Customer { get; set; }
        DateTime Date { get; set; }
        bool IsLocked { get; }
        string Name { get; }
    }
}
