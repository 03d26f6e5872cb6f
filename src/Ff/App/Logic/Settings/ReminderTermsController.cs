/*
 * Links a reminder terms list to its editor: the list's ReminderTermsActivate event sends the
 * chosen ReminderTerms to the editor for editing.
 */
using System;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public class ReminderTermsController : ControlControllerBase
	{
		[System.Diagnostics.DebuggerStepThrough()]
		public ReminderTermsController(IReminderTermsView view) : base(view)
		{
		}

		public IReminderTermsView View
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return (IReminderTermsView) base.View;
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public override void OnLoad(EventArgs e)
		{
			// Hooked up before base.OnLoad, so the editor receives activations from the moment
			// base loading starts.
			View.List.ReminderTermsActivate += new ReminderTermsListController.SelectReminderTermsHandler(List_OnReminderTermsActivate);
			base.OnLoad(e);
		}

		[System.Diagnostics.DebuggerStepThrough()]
		void List_OnReminderTermsActivate(ReminderTerms reminderTerms)
		{
			 View.Editor.EditReminderTerms (reminderTerms);
		}		
	}
}
