/*
 * Pairs an invoice with a description and a decimal adjustment amount.
 */
namespace Alrato.Ff.Core.Entities
	{
	public struct ClaimAdjustment
		{
		public Invoice Invoice;

		public string Description;

		public decimal Amount;
		}
	}
