/*
 * Progress view that also takes a write-only list of vouchers.
 */
using System.Collections.Generic;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface ISendProviderActionView : IProgressView
	{
		List<Voucher> Items { set; }    
	}
}
