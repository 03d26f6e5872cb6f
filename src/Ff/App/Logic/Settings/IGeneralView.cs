/*
 * General settings page; DocumentAttachmentsChanged has the EventHandler signature, so it can be
 * subscribed to an event directly.
 */
using System;

namespace Alrato.Ff.App.Logic.Settings
{
	public interface IGeneralView : IView
	{
		void ActivateEmailTemplatesView();
		void DocumentAttachmentsChanged(object sender, EventArgs eventArgs);
	}
}
