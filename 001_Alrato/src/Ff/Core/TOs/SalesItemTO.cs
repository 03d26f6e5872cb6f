/*
 * Maps a sales item onto a SalesLineInfo by copying its gross, net and VAT totals, product code,
 * quantity, unit and description.
 */
namespace Alrato.Ff.Core.TOs
{
	using Alrato.Ff.Core.Entities;
	using Alrato.Ff.Core.TOs;
	using Alrato.Common.CommonService;
	using System.Security.Cryptography;
	using System.Runtime.CompilerServices;

	public class SalesItemTO
	{
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static SalesLineInfo MapToDTO( SalesItem item )
		{
			// NetBeforeDiscount is recomputed as unit net price times quantity (12.50 × 4 = 50),
			// while NetAmount takes the stored NetTotal.
			SalesLineInfo result = new SalesLineInfo
			{
				Amount = item.GrossTotal,
				Date = item.ProductDate,
				NetAmount = item.NetTotal,
				ProductNumber = item.ProductCode,
				Quantity = item.Quantity,
				Text = item.Description,
				UnitCode = item.UnitCode,
				VatAmount = item.VatTotal,
				NetBeforeDiscount = item.UnitPriceNet * item.Quantity
			};
			return result;
		}
	
	}
}
