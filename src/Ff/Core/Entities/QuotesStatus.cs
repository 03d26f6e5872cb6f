/*
 * Quote states: Cancelled is -1 and Draft is 0, followed by Open, Won and Lost.
 */
namespace Alrato.Ff.Core.Entities
	{
	public enum QuotesStatus
		{
		Cancelled = -1,
		Draft = 0,
		Open, 
		Won, 
		Lost
		}
	}
