/*
 * Names the two ways a company can be identified.
 */
namespace Alrato.Common
{
	public enum CompanyIdentificationMode
	{
		UniqueOrganisationNumber,

		NameAndZip,
	}
}
