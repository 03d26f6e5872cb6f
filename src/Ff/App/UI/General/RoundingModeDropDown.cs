/*
 * Enum drop-down of rounding modes that starts with RoundingMode.None selected.
 */
using Alrato.Ff.Core.Entities;
using Alrato.Ff.App.Api;

namespace Alrato.Ff.App.UI.General
{
    public class RoundingModeDropDown : EnumDropDownBase<RoundingMode>
    {
        public RoundingModeDropDown()
        {
            Value = RoundingMode.None;
        }
    }
}
