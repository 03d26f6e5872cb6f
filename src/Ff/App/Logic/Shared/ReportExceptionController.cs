using System;
using Alrato.Ff.Core;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Alrato.Common;
using CommonService = Alrato.Common.CommonService;
using static Alrato.Ff.Core.Services.OnlineService;
using System.Windows.Forms;
using DataObjects.NET;
using Alrato.Ff.Firebird;
using Alrato.Ff.Sql;
namespace Alrato.Ff.App.Logic.Shared
{
	/// <summary>
	/// Report exception controller class.
	/// </summary>
	public class ReportExceptionController : ControlControllerBase
	{
		#region Fields
		private Exception exception;
		private string companyName;
		private string companyEmail;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializing new instance of the <see cref="ReportExceptionController"/> class.
		/// </summary>
		/// <param name="view">View for ReportExceptionController.</param>
		public ReportExceptionController(IReportExceptionView view) : base(view)	{}
		#endregion

		#region Properties
		/// <summary>
		/// View for controller.
		/// </summary>
		public IReportExceptionView View
		{
			get { return (IReportExceptionView)base.View; }
		}
		#endregion

		#region Methods

		/// <summary>
		/// Sends the error report.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="email">The email.</param>
		/// <param name="comment">The comment.</param>
		public void OnSend(string name, string email, string comment)
		{
			try
			{
			    #region Get additional info
			    var dbVersion = string.Empty;
			    if (Context.CompanyProfile != null)
			    {
			        // The whole block is skipped when no company is loaded, so the report then
			        // holds an empty system-info line.
			        dbVersion = "Company ID: " + Context.CompanyProfile.Number + " (" + Context.CompanyProfile.UniqueId 
			            + ")";
			        dbVersion = dbVersion + "\nOS: " + Environment.OSVersion.VersionString;
			        dbVersion = dbVersion + "\nDB Type: ";
			        // Any connection that is not SQL Server is taken as Firebird. A different
			        // connection type would make the cast below null and throw, and the catch
			        // would report failure.
			        if (DataContext.DataConnection is SqlDataConnection)
			            dbVersion = dbVersion + "SQL Server";
			        else
			        {
			            dbVersion = dbVersion + "Firebird";
			            // A non-empty server name is tagged " : MU".
			            if (!string.IsNullOrEmpty((DataContext.DataConnection as FirebirdDataConnection).ServerName))
			                dbVersion = dbVersion + " : MU";
			        }
			    }
			    #endregion Get additional info
                // Empty name or email falls back to the company values from
                // SetCompanyNameAndEmail. The exception is formatted through its ToString, so a
                // null exception yields an empty section.
                string data = string.Format("Name: {0}\nE-Mail: {1}\n{2}\n\n{3}\n\n{4}", 
                    !string.IsNullOrEmpty(name) ? name : companyName,
                    !string.IsNullOrEmpty(email) ? email : companyEmail,
                    dbVersion,
                    comment, 
                    exception);
				// The report carries the four parts of the current application version.
				Version version = DataConnectionBase.CurrentVersion;
				Server.RegisterError(CommonService.FsProduct.GalsarixFaktura_Dutch, version.Major, version.Minor, version.Build, version.Revision, data);
				MessageBox.Show(Strings.ErrorReportedMessage, Strings.ErrorReportedTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

				// The form closes only after a successful send. On failure it stays open, so the
				// user can retry or cancel.
				CloseForm();
			}
			catch
			{
				// Any failure is caught here, including building the info text and the network
				// call, and shows a generic error.
				MessageBox.Show(Strings.ErrorCouldNotBeReportedMessage, Strings.ErrorCouldNotBeReportedTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Cancel - close form.
		/// </summary>
		public void OnCancel()
		{
			CloseForm();
		}

		/// <summary>
		/// Loads the exception.
		/// </summary>
		/// <param name="ex">The exception.</param>
		public void LoadException(Exception ex)
		{
			// Must be called before OnSend; otherwise the report has no exception text.
			exception = ex;
		}

		/// <summary>
		/// Sets the name of the company and email.
		/// </summary>
		/// <param name="name">The name of the comapny.</param>
		/// <param name="email">The email.</param>
		public void SetCompanyNameAndEmail(string name, string email)
		{
			companyName = name;
			companyEmail = email;
		}
		#endregion
	}
}
