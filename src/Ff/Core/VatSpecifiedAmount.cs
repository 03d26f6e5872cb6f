/*
 * Value holder for a net amount and its VAT under one VAT code, with the gross derived as their
 * sum. The + and * operators build new instances, so amounts can be added up or scaled without
 * changing the operands. The code's name is copied once in the constructor.
 */
using System;
using Alrato.Common;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.Core
{
    public  class VatSpecifiedAmount
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VatSpecifiedAmount(VatCode vatCode)
        {
            _vatCode = vatCode;
            // Reading Name throws NullReferenceException for a null code. The name is kept as read
            // here, so later changes to the code's name do not show in Name.
            _name = vatCode.Name;
        }

        public String Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _name; }
        }

        public VatCode VatCode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _vatCode;
            }
        }

        public decimal Net
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _net; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _net = value; }
        }

        public decimal Vat
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _vat; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _vat = value; }
        }

        public decimal Gross
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Net + Vat; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static VatSpecifiedAmount operator +(VatSpecifiedAmount vsa1, VatSpecifiedAmount vsa2)
        {
            // The result takes the code and name of the left operand. For example, net 100 with
            // VAT 25 plus net 40 with VAT 10 gives net 140, VAT 35 and gross 175.
            return new VatSpecifiedAmount(vsa1.VatCode)
                       {
                           Net = vsa1.Net + vsa2.Net,
                           Vat = vsa1.Vat + vsa2.Vat
                       };
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static VatSpecifiedAmount operator *(VatSpecifiedAmount vsa1, decimal mul)
        {
            // Scales net and VAT without rounding. For example, net 100 with VAT 25 times 0.5
            // gives net 50, VAT 12.5 and gross 62.5.
            return new VatSpecifiedAmount(vsa1.VatCode)
                       {
                           Net = vsa1.Net * mul,
                           Vat = vsa1.Vat * mul
                       };
        }

        private readonly VatCode _vatCode;
        private readonly string _name;
        /// <summary>
        /// Net and VAT start at zero until set, so a new instance has a gross of 0.
        /// </summary>
        private decimal _net;
        private decimal _vat;
    }
}
