/*
 * Exception raised when an organisation number is already tied to an account, holding the number,
 * that account's email and the company name. Message is overridden instead of being passed to the
 * base class, so it is rebuilt from these three fields on every read.
 */
using System;

namespace Alrato.Common.Exceptions
{
	[Serializable]
	public class OrganisationNumberAlreadyExistsException: FsException
	{
		private readonly string organisationNumber;
		private readonly string email;
		private readonly string companyName;

		public OrganisationNumberAlreadyExistsException(string organisationNumber, string email, string companyName)
		{
			this.organisationNumber = organisationNumber;
			this.email = email;
			this.companyName = companyName;
		}

		public string OrganisationNumber
		{
			get { return organisationNumber; }
		}
		
		public string Email
		{
			get { return email; }
		}

		public string CompanyName
		{
			get { return companyName; }
		}

		public override string Message
		{
			// Placeholders: {0} is the organisation number, {1} the company name and {2} the
			// email. Null values format as empty text.
			get { return String.Format("{0} is already registered as {1} on the user account {2}. Please contact VALDEZA AS to change that.", organisationNumber, companyName, email); }
		}
	}
}
