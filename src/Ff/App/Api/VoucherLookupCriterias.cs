using System;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// Limits of a voucher lookup. A limit left null does not restrict; the limits are inclusive.
    /// </summary>
    public class VoucherLookupCriterias
    {
        private DateTime? minimumDate;
        private DateTime? maximumDate;
        private int? minimumNumber;
        private int? maximumNumber;

        public DateTime? MinimumDate
        {
            get { return minimumDate; }
            set { minimumDate = value; }
        }

        public DateTime? MaximumDate
        {
            get { return maximumDate; }
            set { maximumDate = value; }
        }

        public int? MinimumNumber
        {
            get { return minimumNumber; }
            set { minimumNumber = value; }
        }

        public int? MaximumNumber
        {
            get { return maximumNumber; }
            set { maximumNumber = value; }
        }
    }
}
