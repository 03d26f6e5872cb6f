using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Framework.Drawing;

namespace Alrato.Ff.Reports
{
    internal class ColumnInfo
    {
        public TextBox HeaderControl { get; set; }
        public ReportControl DetailControl { get; set; }
        /// <summary>
        /// Allocation percent of the row, ie: weight given to this column when absorbing available space during even distribution
        /// </summary>
        public int Allocation { get; set; }
        /// <summary>
        /// Filled by CalculateAllocations as the weight times the leftover width per unit. This
        /// value is added to the measured width and does not replace it.
        /// </summary>
        public double AllocationSpace { get; set; }
        public float MinimumWidth { get; set; }

        public ColumnInfo(TextBox headerControl, ReportControl detailControl, int allocation, float minimumWidth)
        {
            HeaderControl = headerControl;
            DetailControl = detailControl;
            Allocation = allocation;
            // Stays at zero until Distribute runs.
            AllocationSpace = 0;
            MinimumWidth = minimumWidth;
        }
    }
}
