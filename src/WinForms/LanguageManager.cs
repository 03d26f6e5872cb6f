using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Alrato.Windows
{
	/// <summary>
	/// Holds the language binding expression the designer gives a control (the texts to localise).
	/// A null or empty expression removes it.
	/// </summary>
	public static class LanguageManager
	{
		private static readonly ConditionalWeakTable<Control, string> expressions = new ConditionalWeakTable<Control, string>();

		public static void SetBindingExpression(Control control, string expression)
		{
			if (control == null)
				return;
			expressions.Remove(control);
			if (!string.IsNullOrEmpty(expression))
				expressions.Add(control, expression);
		}

		public static string GetBindingExpression(Control control)
		{
			string expression;
			return control != null && expressions.TryGetValue(control, out expression) ? expression : null;
		}
	}
}
