using Alrato.Data;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.DOM;
using System;
using System.Resources;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// ReminderLayout is child of DocumentLayout.
	/// A Reminder is connected to a ReminderLayout which then can override the way the reminder is displayed and report is exported.
	/// </summary>
	[Serializable]
	[DataObjects.NET.Attributes.HierarchyRoot(typeof(DataObjects.NET.Multiple), InheritanceSchema = DataObjects.NET.InheritanceSchema.ClassTable)]
	[DataObjects.NET.Attributes.DisplayName("Reminder", "HL_Core_Entities2_ReminderLayout")]
	[DataObjects.NET.Attributes.DisplayNamePlural("Reminders", "HL_Core_Entities2_ReminderLayoutPl")]
	[DataObjects.NET.Attributes.Namespace]
	public abstract class ReminderLayout : DocumentLayout
	{
		/// <summary>
		/// Default constructor. No initialization is done and this constructor
		/// should not be called by user code.
		/// </summary>
		protected ReminderLayout() : base() { }
	}
}
