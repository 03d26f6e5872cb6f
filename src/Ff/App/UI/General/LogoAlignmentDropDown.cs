/*
 * Drop-down for choosing a LogoAlignment value, built on EnumDropDownBase and starting with Right
 * selected.
 */
namespace Alrato.Ff.App.UI.General
{
    using Alrato.Ff.App.Properties;
    using Alrato.Ff.Core.Entities;

    public class LogoAlignmentDropDown : EnumDropDownBase<LogoAlignment>
    {
        public LogoAlignmentDropDown()
        {
            this.Value = LogoAlignment.Right;
        }
    }
}
