/*
 * Extends an account entry with turnover data: the document status, the VAT zone and mode, and the
 * net, VAT, gross and rounding amounts. None of these amounts are stored.
 */
using System.Collections.Generic;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.Security;
using Alrato.Data;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Entities
	{
	public interface ITurnoverEntry : IDataObject, IAccountEntry
		{
		#region Turnover Properties

		DocumentStatus Status
			{
			get;
			}

		VatZone VatZone
			{
			get;
			}

		VatMode VatMode
			{
			get;
			}

		[NotPersistent]
		decimal TurnoverNet
			{
			get;
			}

		[NotPersistent]
		decimal TurnoverVat
			{
			get;
			}

		[NotPersistent]
		decimal TurnoverGross
			{
			get;
			}

		[NotPersistent]
		decimal TurnoverRoundingAmount
			{
			get;
			}

		#endregion Turnover Properties

		#region Turnover Methods

		[NotPersistent]
		IList<VatSpecifiedAmount> VatSpecification
			{
			get;
			}

		/// <summary>
		/// Gives the VAT breakdown keyed by VAT group; like the list above, it is not stored.
		/// </summary>
		[NotPersistent]
		IDictionary<VatGroup, VatSpecifiedAmount> VatSpecificationPerVatGroup
			{
			get;
			}

		#endregion Turnover Methods
		}
	}
