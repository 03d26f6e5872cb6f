using System;
using System.Drawing;
using System.IO;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Common.CommonService;
using Alrato.Common.Exceptions;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Represents the base class for all <see cref="SendProvider"/>s entities.
	/// </summary>
	[Serializable]
	public abstract class SendProvider : EntityBase
	{
		#region Properties

		/// <summary>
		/// Gets or sets the company profile.
		/// </summary>
		/// <value>The company profile.</value>
		public abstract CompanyProfile CompanyProfile { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the key.
		/// </summary>
		/// <value>The key.</value>
		public abstract string Key { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the name of the action.
		/// </summary>
		/// <value>The name of the action.</value>
		public abstract string ActionName { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		/// <value>The description.</value>
		public abstract string Description { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the text for the must accept checkbox.
		/// </summary>
		/// <value>The must accept checkbox text.</value>
		public abstract string MustAcceptCheckboxText { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets information about the provider.
		/// </summary>
		/// <value>The provider information.</value>
		public abstract ApplicationMessage ProviderInformation { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the document state.
		/// </summary>
		/// <value>The document state.</value>
		public abstract DocumentState DocumentState { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the document types (class name strings).
		/// </summary>
		/// <value>The document types.</value>
		public abstract string[] DocumentTypes { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the options.
		/// </summary>
		/// <value>The options.</value>
		public abstract SendProviderOptions[] Options { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the icon.
		/// </summary>
		/// <value>The icon.</value>
		public abstract Image Icon { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the send mode of the send provider.
		/// </summary>
		/// <value>The send mode.</value>
		public abstract SendMode SendMode { get; [CoverMethod] set; }

		#endregion

		#region DataObject methods

		/// <summary>
		/// Called when creating a new <see cref="SendProvider"/>.
		/// </summary>
		/// <param name="companyProfile">The company profile.</param>
		/// <param name="sendProviderInfo">The send provider information</param>
		[CoverMethod]
		protected virtual void OnCreate(CompanyProfile companyProfile, SendProviderInfo sendProviderInfo)
		{
			if (companyProfile == null)
			{
				throw new ArgumentNullException("companyProfile");
			}

			CompanyProfile = companyProfile;

			// Key is set only on creation; UpdateSendProvider copies everything else but never
			// changes the key.
			Key = sendProviderInfo.Key;
			CopySendProviderDetails(sendProviderInfo);
		}

		/// <summary>
		/// Updates the send provider with the specified send provider information.
		/// </summary>
		/// <param name="sendProviderInfo">The send provider information.</param>
		[CoverMethod]
		public virtual void UpdateSendProvider(SendProviderInfo sendProviderInfo)
		{
			CopySendProviderDetails(sendProviderInfo);
		}

		[CoverMethod]
		private void CopySendProviderDetails(SendProviderInfo sendProviderInfo)
		{
			ActionName = sendProviderInfo.ActionName;
			Description = sendProviderInfo.Description;
			// A null checkbox text is stored as an empty string.
			MustAcceptCheckboxText = sendProviderInfo.MustAcceptCheckboxText ?? string.Empty;
			ProviderInformation = sendProviderInfo.ProviderInformation;
			DocumentState = sendProviderInfo.DocumentState;
			DocumentTypes = sendProviderInfo.DocumentTypeNames;
			SendMode = sendProviderInfo.SendMode;
			// The options array is cloned so later changes to the info object's array do not alter
			// this entity; null becomes an empty array, so ContainsOption never loops over null.
			Options = sendProviderInfo.Options == null ? new SendProviderOptions[0] : (SendProviderOptions[])sendProviderInfo.Options.Clone();

			// An icon is only replaced when data is present; otherwise the existing icon is kept
			// on update.
			if ((sendProviderInfo.Icon != null) && (sendProviderInfo.Icon.Data != null))
			{
				try
				{
					// Icon data that cannot be read as an image is ignored and leaves the current
					// icon unchanged.
					using (var stream = new MemoryStream(sendProviderInfo.Icon.Data))
					using (var loaded = new Bitmap(stream))
					{
						Icon = new Bitmap(loaded);
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Determines whether this instance contains the specified option.
		/// </summary>
		/// <param name="option">The option.</param>
		/// <returns>
		/// <see langword="true"/> if this instance [contains options]; otherwise, <see langword="false"/>.
		/// </returns>
		[CoverMethod]
		public virtual bool ContainsOption(SendProviderOptions option)
		{
			// True if any stored option contains all bits of the requested flag; an option value
			// of zero matches as soon as one entry exists.
			foreach (var value in Options)
			{
				// SEE http://msdn.microsoft.com/de-at/library/system.enum.hasflag(VS.110).aspx#Y659
				if ((value & option) == option)
				{
					return true;
				}
			}

			return false;
		}

		#endregion
	}
}
