using System.Collections.Generic;
using System.Drawing;
using PerpetuumSoft.Framework.Drawing;
using PerpetuumSoft.Reporting.DOM;

namespace Alrato.Ff.Reports
{
    /// <summary>
    /// Distribute text boxes and data fields horizontally across the page so that they have even spacing and use the same amount of space as the header or footer row (note, this class 
    /// </summary>
    /// <remarks>
    /// IS NOT RELATED TO DataColumnManager). This class deals with positioning the Columns on Headers, Footers or Detail rows so that they are evenly spaced but take up the whole width
    /// of the page. For data rows, the columns are unbound, obtaining their content from something like the data table. Therefore this class does not help.
    /// Column management for data rows is accomplished through the DataColumnManager class.
    /// </remarks>
    public class ColumnManager
    {
        /// <summary>
        /// Calcualte column widths on the fly
        /// </summary>
        private readonly double _xPosition;
        /// <summary>
        /// Calcualte column widths on the fly
        /// </summary>
        private double _widthTotal;
        /// <summary>
        /// Calcualte column widths on the fly
        /// </summary>
        private int _totalAllocations;

        private List<ColumnInfo> Columns { get; set; }

        public ColumnManager(double xPositionOfFirstControl, double totalWidth)
        {
            Columns = new List<ColumnInfo>();
            _xPosition = xPositionOfFirstControl;
            _widthTotal = totalWidth;
            _totalAllocations = 0;
        }

        /// <summary>
        /// Run the distributor
        /// </summary>
        public void Distribute()
        {
            TextBox previous = new TextBox();
            int count = 0;
            // Header widths are set here before anything else, because the leftover width below
            // depends on the measured sizes and not on the sizes the controls had at design time.
            double widthFromTextMeasurement = SetSizesAndCaluclateTotal();
            // deduct width of all of the non visible text labels (ie, those that are wider than their alotted space, which will therefore consume more
            // space than expected - hence, this space needs to be removed from the "width available" and instead handed out based on space available when
            // referring to real widths.
            _widthTotal = _widthTotal - widthFromTextMeasurement;

            // Must run after the leftover is known. If the measured widths exceed the page, the
            // leftover is negative and every column shrinks by its share.
            CalculateAllocations();
            foreach (ColumnInfo info in Columns)
            {
                TextBox currentText = info.HeaderControl;
                // Widths are measured width plus weighted share, so a column never ends up
                // narrower than its measured text unless the leftover is negative.
                currentText.Size = new Vector(info.AllocationSpace + currentText.Size.X, currentText.Size.Y);
                // The first visible column starts at the given x; each later one starts at the
                // right edge of the one before, so the row has no gaps.
                currentText.Location = (count == 0) ?
                    currentText.Location = new Vector(_xPosition, currentText.Location.Y) :
                    currentText.Location = new Vector(previous.Location.X + previous.Size.X, currentText.Location.Y);

                previous = currentText;
                count++;
            }
            // Runs last because detail fields copy the final header sizes and positions.
            SetDetailColumnPositions();
        }

        /// <summary>
        /// Measure each text header and set it's size to be ideal for the amount of text being displayed
        /// </summary>
        /// <returns>the total width of all of the textboxes used in the header</returns>
        private double SetSizesAndCaluclateTotal()
        {
            double sumOfAllNewWidths = 0;
            foreach (ColumnInfo info in Columns)
            {
                TextBox currentText = info.HeaderControl;
                // set size: both width and height are based on measurements of text using the measurement function
                Font existingFont = currentText.Font.GetFont();
                SizeF sizeMeasured = currentText.Engine.GetGraphics().MeasureString(currentText.Text, existingFont);
                // Text wider than the minimum gets 10 units of padding. Otherwise the minimum is
                // used, so a blank header of minimum 40 measures 40.
                currentText.Size = (sizeMeasured.Width > info.MinimumWidth) ?
                    new Vector(sizeMeasured.Width + 10, currentText.Size.Y) :
                    new Vector(info.MinimumWidth, currentText.Size.Y);
                
                sumOfAllNewWidths = sumOfAllNewWidths + currentText.Size.X;
            }
            return sumOfAllNewWidths;
        }

        /// <summary>
        /// Add a column to work with
        /// </summary>
        /// <param name="headerColumn">The header to adjust during the distribution operation</param>
        /// <param name="detailColumn">The detail to adjust in line with the header during the same operation</param>
        /// <param name="allocation">The amount of space this column will take up on the page (helps adjust all others)</param>
        /// <param name="visible">Include this column when measuring and allocating space for columns? Note if it is known ahead of time this will always be false, don't even call this function</param>
        /// <param name="minimumWidth">The minimum width of this column. This is to allow for blank headers: add them like this and the width given to the blank header will be the minimum</param>
        public void AddColumn(TextBox headerColumn, ReportControl detailColumn, int allocation, bool visible, float minimumWidth)
        {
            // Hidden columns are never stored and add nothing to the weight total, so the visible
            // columns share their space.
            if (!visible) return;   // technically this isn't needed since the controls would probably be set to not visible and this would handle it, we save the work of processing though
            Columns.Add(new ColumnInfo(headerColumn, detailColumn, allocation, minimumWidth));
            // A running total of weights. With weights 1, 2 and 1 the total is 4, and the middle
            // column later receives half of the leftover.
            _totalAllocations = _totalAllocations + allocation;
        }

        /// <summary>
        /// Go through each ColumnInfo and calcuate the actual allocation by weighting all column's allocations together to find the whole, then finding how much each is worth of the total space.
        /// </summary>
        private void CalculateAllocations()
        {
            // If no visible column was added, or all weights are zero, this divides by zero and
            // yields infinity or NaN. For example, 300 leftover over a total of 4 gives 75 per
            // unit.
            double factor = _widthTotal / _totalAllocations;
            foreach (ColumnInfo info in Columns)
            {
                info.AllocationSpace = factor * info.Allocation;
            }
        }

        /// <summary>
        /// Ensure all detail columns line up with their associated header columns - both location and size are set the same
        /// </summary>
        private void SetDetailColumnPositions()
        {
            foreach (ColumnInfo info in Columns)
            {
                // Only the width and x are copied; each detail field keeps its own height and y.
                info.DetailControl.Size = new Vector(info.HeaderControl.Size.X, info.DetailControl.Size.Y);
                info.DetailControl.Location = new Vector(info.HeaderControl.Location.X, info.DetailControl.Location.Y);
            }
        }
    }
}
