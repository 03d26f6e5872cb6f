/*
 * Lists the two ways a company can be identified.
 */
namespace Alrato.Common {
	public enum CompanyIdentificationMode {
		UniqueOrganisationNumber = 0,
		NameAndZip = 1,
	}
}
