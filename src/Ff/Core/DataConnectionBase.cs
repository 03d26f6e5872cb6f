/*
 * Holds the paths, status handler, flags and upgrade hooks that a concrete database connection
 * shares, and leaves storage-specific work such as creating, versioning and backing up the
 * database to derived classes. UpgradeDatabase brings an older database's data up to date. It runs
 * steps gated by the old version number and two setup steps that run on every upgrade. Each step
 * runs in its own transaction that is committed, or rolled back with the exception rethrown.
 * Derived classes set DatabaseWasCreated and DatabaseWasUpdated, and UpdateMode and
 * OnBeforeBuildDomain use them to decide how the domain is built.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DataObjects.NET;
using DataObjects.NET.Security;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core
{
	public abstract partial class DataConnectionBase
	{
		#region Fields and properties

		// The version file contains the version of the assemblies that are used.

		public static string DomainGuid = "67965C69-34EC-4382-B4BE-713332EBD691";
		/// <summary>
		/// Static flags shared by every instance; nothing below reads or writes them.
		/// </summary>
		static public bool IsUpdating;
		static public bool IsUpgrading;
		/// <summary>
		/// Optional callback that receives this connection and returns a yes/no answer; the methods
		/// below never invoke it.
		/// </summary>
		public Predicate<DataConnectionBase> AskUserToBackupDBBeforeUpgrade;
		/// <summary>
		/// Invoked by the 5.7.36 upgrade step only when the delivery terms could not be restored in
		/// the database, with the folder the text files were moved to; null means no warning is
		/// shown.
		/// </summary>
		public Action<string/*backupFolder*/> WarnUserThatDeliveryTermsHaveBeenTruncated;

		/// <summary>
		/// Full path of the marker file for the running assembly version, computed once in the
		/// constructor.
		/// </summary>
		protected string VersionFile { get; private set; }

		// Current domain.
		public Domain Domain { get; set; }
	
		/// <summary>
		/// Set by derived classes; together with DatabaseWasUpdated it selects UpdateMode, and
		/// DatabaseWasUpdated alone triggers the file export in OnBeforeBuildDomain.
		/// </summary>
		public bool DatabaseWasCreated { get; protected set; }
		public bool DatabaseWasUpdated { get; protected set; }

		// The temporary folder where assemblies are stored.
		public string TempFolder { get; private set; }

		// Connection string.
		public string ConnectionString { get; protected set; }

		// The folder where assemblies are stored.
		public string AssemblyFolder { get; private set; }

		// handler that can be used to report the current status.
		protected UpdateStatusHandler StatusHandler { get; private set; }

		// Upgrade helper.
		public UpgradeHelperBase UpgradeHelper { get; set; }

		// The version of the assemblies.
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		public static Version CurrentVersion
		{
			// Reads the version of the assembly that declares DataConnectionBase, not that of a
			// derived class's assembly or the entry assembly.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return typeof (DataConnectionBase).Assembly.GetName().Version; }
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Derives all three paths from the temp folder and the assembly version, so instances
		/// built by the same version share the same folder and version file.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected DataConnectionBase(UpdateStatusHandler statusHandler)
		{
			// If status handler isn't set, use dummy.
			StatusHandler = statusHandler ?? DummyStatus;
			// Select temporary folder.
			TempFolder = Path.Combine(Path.GetTempPath(), Strings.ProductName);

			// Assemblies are stored in a folder named as the current version of the application under the temporary folder.
			AssemblyFolder = Path.Combine(TempFolder, "assemblies");
			VersionFile = Path.Combine(AssemblyFolder, CurrentVersion + ".version");
		}

		/// <summary>
		/// Used when the caller passes no handler, so StatusHandler is never null and can be
		/// invoked without a check.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void DummyStatus(string status)
		{
			// Do nothing
		}

		#endregion

		#region Abstract methods

		/// <summary>
		/// Storage-specific operations each concrete connection supplies; of these, the methods
		/// below call only GetDatabaseVersion, from OnBeforeBuildDomain.
		/// </summary>
		public abstract string GetBackupFolderFullPath(string backupFolder);
		protected abstract string DatabaseLocation { get; }
		public abstract void Build();
		public abstract Version GetDatabaseVersion();
		protected abstract void UpdateDatabaseVersion();
		protected abstract string BackupDatabaseBeforeUpgrade();
		protected abstract bool RestoreDatabaseOnFailedUpgrade( string backupFilenameIfDatabaseIsUpgraded );
		protected abstract void DeleteCreatedDatabase();
		protected abstract bool DatabaseExists();
		protected abstract void CreateDatabase();
		protected abstract void EnsureDatabaseIsPrepared();
		public abstract string GetContainingSql( string unquotedSearchText );
		public abstract void BackupDatabase( string backupFolder, int backupVersionsToKeep, bool onlineDatabaseBackup, string password );
		public abstract string GetDatabaseBackupPassword();
		public abstract Alrato.Common.CommonService.Credentials[] GetCredentials();
		public abstract Dictionary<string, List<string>> GetCompanyProfileIds();
		#endregion

		/// <summary>
		/// Brings data written by an older version up to the current model; the session's schema is
		/// expected to be current already, because every step reads and writes the newer
		/// properties.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void UpgradeDatabase( Version oldVersion, Session s )
		{
			// The whole 5.x series of steps runs only for databases below 5.8; e.g. a 5.7.20
			// database enters here and then runs only the 5.7.20 and later blocks inside.
			if( oldVersion < new Version( 5, 8 ) )
			{
				UpgradeDatabaseV5_7( oldVersion, s );
			}

			// These two run on every upgrade whatever the old version is; they skip company
			// profiles that already have the options, so running them again changes nothing for
			// those profiles.
			UpgradeDatabaseV5_8_Gobd( s );
			UpgradeDatabaseForPaymentReports( s );

			// The steps must run in this order: a database below 5.8 first gets the 5.x steps and
			// the two setup steps, and only then this price list change.
			if( oldVersion < new Version( 5, 8, 2 ) )
			{
				// Each step has its own transaction, so steps that already committed stay
				// committed if a later one fails; the rollback-and-rethrow lets the caller see the
				// failure.
				using( DataObjects.NET.TransactionController transaction = s.CreateTransactionController() )
				{
					try
					{
						foreach( CompanyProfile companyProfile in s.GetService<OnlineService>().GetCompanyProfiles() )
						{
							// Gross VAT mode always turns the advanced price list settings on;
							// otherwise they are turned on only if some price list has a gross
							// unit price or a product with a gross unit cost.
							if( companyProfile.SalesDocumentOptions.VatModeResolved == VatMode.Gross )
							{
								companyProfile.SalesDocumentOptions.ShowAdvancedSettingsInProductPriceList = true;
							}
							else
							{
								var showAdvancedSettings = false;
								foreach( PriceList priceList in companyProfile.PriceLists )
								{
									if( priceList.Prices.Any( productPrice => productPrice.UnitPriceIsGross || productPrice.Product.UnitCostIsGross ) )
									{
										showAdvancedSettings = true;
										// One matching price is enough, so the scan stops at the
										// first price list that has one.
										break;
									}
								}
								companyProfile.SalesDocumentOptions.ShowAdvancedSettingsInProductPriceList = showAdvancedSettings;
							}

							// Overwrites the preferred send method on every company profile,
							// whatever it was before.
							companyProfile.DocumentOptions.PreferredSendMethod = "[Email]";
						}

						transaction.Commit();
					}
					catch( Exception )
					{
						transaction.Rollback();
						throw;
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void UpgradeDatabaseV5_7( Version oldVersion, Session s )
		{
			// Each block below tests the old version on its own, so a database at 5.5 skips this
			// block but runs the 5.6 block and every later one.
			if( oldVersion < new Version( 5, 4 ) )
			{
				using( DataObjects.NET.TransactionController transaction = s.CreateTransactionController() )
				{
					try
					{
						if( oldVersion < new Version( 5, 4 ) )
						{
							foreach( ReminderTerms reminderTerms1 in s.CreateQuery( "Select ReminderTerms Where {EmailTemplate} = 0" ).Execute() )
							{
								// Reminder terms matched by the {EmailTemplate} = 0 filter get
								// their owner's first email template; the cast fails with
								// InvalidCastException if an owner is not a CompanyProfile.
								reminderTerms1.EmailTemplate = ( (CompanyProfile)reminderTerms1.Owner ).EmailTemplates[0];
							}

							var looks = s.GetService<LookupService>();
							foreach( CompanyProfile companyProfile in s.GetService<OnlineService>().GetCompanyProfiles() )
							{
								// The document language is looked up from the session culture's
								// name, so the culture the upgrade runs under decides it for every
								// profile.
								companyProfile.DocumentOptions.Language = looks.Language( s.Culture.Name );
								companyProfile.SalesDocumentOptions.RoundingMode = RoundingMode.None;
							}

							foreach( Document document in s.CreateQuery( "Select Document" ).Execute() )
							{
								// Runs after the profile loop, so each document copies the
								// language that was just set on its company profile.
								document.Language = document.CompanyProfile.DocumentOptions.Language;
							}

							foreach( SalesDocument document in s.CreateQuery( "Select SalesDocument" ).Execute() )
							{
								// Every sales document is recalculated after the rounding mode was
								// reset above, so any calculation that reads the profile settings
								// sees RoundingMode.None.
								document.Calculate();
							}

							foreach( Quote quote in s.CreateQuery( "Select Quote Where {PaymentTerms} = 0" ).Execute() )
							{
								// Only quotes matched by the {PaymentTerms} = 0 filter are filled,
								// with a snapshot of the terms resolved for the quote's customer,
								// so later edits to the source terms do not change the quote.
								quote.PaymentTerms = quote.ResolveInvoiceSetting( quote.Customer, o => o.PaymentTerms ).GetSnapshot();
							}

							foreach( SalesOrder salesOrder in s.CreateQuery( "Select SalesOrder Where {PaymentTerms} = 0" ).Execute() )
							{
								salesOrder.PaymentTerms = salesOrder.ResolveInvoiceSetting( salesOrder.Customer, o => o.PaymentTerms ).GetSnapshot();
							}
						}

						// Runs in the same transaction as the data changes, so it is undone with
						// them if anything above throws.
						s.GetService<LocalizationService>().Euro.SignBeforeNumber = true;

						transaction.Commit();
					}
					catch( Exception )
					{
						transaction.Rollback();
						throw;
					}
				}
			}

			if( oldVersion < new Version( 5, 6 ) )
			{
				using( DataObjects.NET.TransactionController transaction = s.CreateTransactionController() )
				{
					try
					{
						foreach( ItemsDocumentLayout itemsDocumentLayout in s.CreateQuery( "Select ItemsDocumentLayout" ).Execute() )
						{
							// Only layouts not based on another layout are reset; a layout with
							// BasedOn set keeps its values.
							if( itemsDocumentLayout.BasedOn == null )
							{
								itemsDocumentLayout.PrintDiscount = itemsDocumentLayout.PrintVat = itemsDocumentLayout.PrintProductPosition = false;
								// PrintProductCode keeps an explicit value and is set to false
								// only when it was unset.
								if( !itemsDocumentLayout.PrintProductCode.HasValue )
									itemsDocumentLayout.PrintProductCode = false;
								itemsDocumentLayout.PrintProductQuantity = itemsDocumentLayout.PrintProductUnit = itemsDocumentLayout.PrintTotal = itemsDocumentLayout.HandleDiscount = itemsDocumentLayout.HandleVat = itemsDocumentLayout.HandleDate = true;
							}
						}
						foreach( DocumentLayout documentLayout in s.CreateQuery( "Select DocumentLayout" ).Execute() )
						{
							// Any non-null template, header template or style sheet is replaced
							// with "DEF"; null stays null.
							if( documentLayout.Template != null )
								documentLayout.Template = "DEF";
							if( documentLayout.PageHeaderTemplate != null )
								documentLayout.PageHeaderTemplate = "DEF";
							if( documentLayout.StyleSheet != null )
								documentLayout.StyleSheet = "DEF";
						}

						transaction.Commit();
					}
					catch( Exception )
					{
						transaction.Rollback();
						throw;
					}
				}
			}

			if( oldVersion < new Version( 5, 7 ) )
			{
				using( DataObjects.NET.TransactionController transaction = s.CreateTransactionController() )
				{
					try
					{
						// The query already excludes layouts with BasedOn set; the three nullable
						// settings are defaulted only when unset, while the two Handle flags are
						// always set to true.
						foreach( ItemsDocumentLayout itemsDocumentLayout in s.CreateQuery( "Select ItemsDocumentLayout Where {BasedOn} is null" ).Execute() )
						{
							if( !itemsDocumentLayout.PrintBackgroundImage.HasValue )
							{
								itemsDocumentLayout.PrintBackgroundImage = false;
							}
							if( !itemsDocumentLayout.SkewX.HasValue )
							{
								itemsDocumentLayout.SkewX = 0;
							}
							if( !itemsDocumentLayout.SkewY.HasValue )
							{
								itemsDocumentLayout.SkewY = 0;
							}
							itemsDocumentLayout.HandleDate = true;
							itemsDocumentLayout.HandleUnit = true;
						}
						foreach( VatCode vatCode in s.CreateQuery( "Select VatCode Order By {Name}" ).Execute() )
						{
							if( vatCode.Label == null )
							{
								// A VAT code without a label gets its name as its label.
								vatCode.Label = vatCode.Name;
							}
						}

						transaction.Commit();
					}
					catch( Exception )
					{
						transaction.Rollback();
						throw;
					}
				}
			}

			// Uses <= so that a database reported as exactly 5.7.5 also gets the fixed labels.
			if( oldVersion <= new Version( 5, 7, 5 ) )
			{
				using( DataObjects.NET.TransactionController transaction = s.CreateTransactionController() )
				{
					try
					{
						// give VatCodes constant labels
						Alrato.Ff.Core.Services.VatService vatService = s.GetService<VatService>();
						LocalizationService localizationService = s.GetService<LocalizationService>();
						VatCode temp;
						
						// Each TryGetVatCode call looks up one VAT code by country and fixed id
						// and labels it; a code that is not found is skipped without error.
						if( vatService.TryGetVatCode( localizationService.Netherlands, new Guid( "027215A9-EE56-49BA-9C4A-BB4668488F7A" ), out temp ) )
							temp.Label = "6% BTW";

						if( vatService.TryGetVatCode( localizationService.Netherlands, new Guid( "8CC1AAC9-D28D-4ABD-9368-D9D3A5E75B73" ), out temp ) )
							temp.Label = "19% BTW";

						if( vatService.TryGetVatCode( localizationService.Belgium, new Guid( "A9575563-4394-41F4-93F4-B307F50C8FAF" ), out temp ) )
							temp.Label = "6% BTW";

						if( vatService.TryGetVatCode( localizationService.Belgium, new Guid( "A89B62D7-D3FD-4312-AD13-6E5C66AAB2C1" ), out temp ) )
							temp.Label = "12% BTW";

						if( vatService.TryGetVatCode( localizationService.Belgium, new Guid( "AAFDA8BC-D561-4C1D-A0D1-842AD3FF7754" ), out temp ) )
							temp.Label = "21% BTW";

						if( vatService.TryGetVatCode( localizationService.Luxemburg, new Guid( "CA5ABA1D-E163-48E2-8E9F-90759CADE81D" ), out temp ) )
							temp.Label = "3% BTW";

						if( vatService.TryGetVatCode( localizationService.Luxemburg, new Guid( "7F020DB3-4383-43BC-9CB4-7C23A9B3A410" ), out temp ) )
							temp.Label = "6% BTW";

						if( vatService.TryGetVatCode( localizationService.Luxemburg, new Guid( "DDF4EB93-A96A-479B-A0E4-EC35E304CB6F" ), out temp ) )
							temp.Label = "9% BTW";

						if( vatService.TryGetVatCode( localizationService.Luxemburg, new Guid( "E49DBAEA-96E8-4EB6-A9FA-85D41AC017F8" ), out temp ) )
							temp.Label = "12% BTW";

						if( vatService.TryGetVatCode( localizationService.Luxemburg, new Guid( "5444C35F-7AC9-4235-A947-F2B310F8E496" ), out temp ) )
							temp.Label = "15% BTW";

						transaction.Commit();
					}
					catch( Exception )
					{
						transaction.Rollback();
						throw;
					}
				}
			}

			if( oldVersion < new Version( 5, 7, 20 ) )
			{
				using( DataObjects.NET.TransactionController transaction = s.CreateTransactionController() )
				{
					try
					{
						// Update Currency to fix BankAccountBic
						foreach( Currency currency in s.CreateQuery( "Select Currency" ).Execute() )
						{
							currency.Update();
						}
						// Update EmailAddress name that was set up as default.
						foreach( Customer customer in s.CreateQuery( "Select Customer" ).Execute() )
						{
							foreach( EmailAddress emailAddress in customer.EmailAddresses )
							{
								// Only addresses whose name equals the localized default name are
								// renamed to the customer's name; any other name is kept.
								if( emailAddress.Name.Equals( Alrato.Ff.Localization.Strings.DefaultEmailAddressName ) )
								{
									emailAddress.Name = customer.Name;
								}
							}
						}

						transaction.Commit();
					}
					catch( Exception )
					{
						transaction.Rollback();
						throw;
					}
				}
			}
			if( oldVersion < new Version( 5, 7, 26 ) )
			{
				using( DataObjects.NET.TransactionController transaction = s.CreateTransactionController() )
				{
					try
					{
						foreach( CompanyProfile companyProfile in s.GetService<OnlineService>().GetCompanyProfiles() )
						{
							if( string.IsNullOrEmpty( companyProfile.VatNumber ) )
							{
								// The VAT number is filled from the tax number only when it is
								// null or empty; an existing VAT number is kept.
								companyProfile.VatNumber = companyProfile.TaxNumber;
							}
						}
						transaction.Commit();
					}
					catch( Exception )
					{
						transaction.Rollback();
						throw;
					}
				}
			}
			if( oldVersion < new Version( 5, 7, 28 ) )
			{
				using( DataObjects.NET.TransactionController transaction = s.CreateTransactionController() )
				{
					try
					{
						// Only entries matched by the {AccountStatus} = 2 filter are processed;
						// each one is first balanced by a correction if needed, and then its
						// closed entries are passed to the account service.
						foreach( IAccountEntry closingEntry in s.CreateQuery( "SELECT IAccountEntry WHERE {AccountStatus} = 2" ).Execute() )
						{
							AccountService as_vr = s.GetService<AccountService>();
							AddCorrectionIfSumNotEqualToZero( s, closingEntry );
							as_vr.UpgradeClosedEntriesDuringUpgrade( closingEntry.ClosingEntry.ClosedEntries );
						}
						transaction.Commit();
					}
					catch( Exception )
					{
						transaction.Rollback();
						throw;
					}
				}
			}

			if( oldVersion < new Version( 5, 7, 31 ) )
			{
				using( DataObjects.NET.TransactionController transaction = s.CreateTransactionController() )
				{
					try
					{
						foreach( CompanyProfile companyProfile in s.GetService<OnlineService>().GetCompanyProfiles() )
						{
							// The Contains check keeps the default reminder terms from being added
							// twice.
							if( !companyProfile.ReminderTerms.Contains( companyProfile.DefaultReminderTerms ) )
							{
								companyProfile.ReminderTerms.Add( companyProfile.DefaultReminderTerms );
							}
						}
						transaction.Commit();
					}
					catch( Exception )
					{
						transaction.Rollback();
						throw;
					}
				}
			}

			if( oldVersion < new Version( 5, 7, 34 ) )
			{
				using( DataObjects.NET.TransactionController transaction = s.CreateTransactionController() )
				{
					try
					{
						// show "Copy" menu to preserve old behaior that there was a 'Copy as...' but no 'Convert to...'
						if( oldVersion >= new Version( 5, 7, 31, 0 ) )
						{
							foreach ( var companyProfile in s.GetService<OnlineService>().GetCompanyProfiles() )
								companyProfile.InvoiceOptions.ShowCopyMenu = true;
						}
						transaction.Commit();
					}
					catch( Exception )
					{
						transaction.Rollback();
						throw;
					}
				}
			}

			if( oldVersion < new Version( 5, 7, 36 ) )
			{
				var restored = false;
				using( DataObjects.NET.TransactionController transaction = s.CreateTransactionController() )
				{
					try
					{
						// UpgradeHelper must be set before upgrading; the transaction commits even
						// when the restore reports false, and that result decides the file
						// handling below.
						restored = UpgradeHelper.RestoreDeliveryTermsTextInDatabase( s );
						transaction.Commit();
					}
					catch( Exception )
					{
						transaction.Rollback();
						throw;
					}
				}
				// When the restore fails, the delivery terms text files are moved out of the
				// upgrade folder into a fixed subfolder of the user's Personal folder, and the
				// upgrade folder is deleted if that leaves it empty.
				if( !restored )
				{
					// release files to disk so the user can manually restore the delivery terms
					var sourceUpgradeDir = UpgradeHelper.GetUpgradeFolder( false );

					var backupUpgradeDir = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.Personal ), "Galsarix\\UpgradeDeliveryTerms" );
					if( !Directory.Exists( backupUpgradeDir ) )
						Directory.CreateDirectory( backupUpgradeDir );
					var deliveryTermFiles = Directory.GetFiles( sourceUpgradeDir, "DeliveryTerms_*_??.txt" );
					foreach( var deliveryTermFile in deliveryTermFiles )
					{
						FileInfo fileInfo = new FileInfo( deliveryTermFile );
						// File.Move throws if a file with that name is already in the backup
						// folder; that exception leaves UpgradeDatabase after the transaction
						// above has committed.
						File.Move( deliveryTermFile, Path.Combine( backupUpgradeDir, fileInfo.Name ) );
					}
					UpgradeHelperBase.DeleteFolderIfEmpty( sourceUpgradeDir );
					if( WarnUserThatDeliveryTermsHaveBeenTruncated != null )
					{
						WarnUserThatDeliveryTermsHaveBeenTruncated( backupUpgradeDir );
					}
				}
			}
		}


		/// <summary>
		/// Gives every company profile that has no cancellation note options a layout, options,
		/// per-customer options and updated existing notes, all inside one transaction.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void UpgradeDatabaseV5_8_Gobd( Session s )
		{
			using( TransactionController transaction = s.CreateTransactionController() )
			{
				try
				{
					var lookupService = s.GetService<LookupService>();
					var creationService = s.GetService<CreationService>();
					foreach( var companyProfile in s.GetService<OnlineService>().GetCompanyProfiles() )
					{
						// The first document layout is the base for the new layout; it is read for
						// every profile, including those skipped below.
						var defaultDocumentLayout = companyProfile.DocumentLayouts[0];

						// The null check is what makes this step safe to run on every upgrade:
						// profiles that already have options are left unchanged.
						if( companyProfile.CancellationNoteOptions == null )
						{
							var cancellationNoteLayout = creationService.CancellationNoteLayout( companyProfile.CancellationNoteLayouts, defaultDocumentLayout, Strings.DefaultCancellationNoteLayoutSettingsName );

							CancellationNoteOptions cancellationNoteOptions = creationService.CancellationNoteOptions( companyProfile );
							// The options take the company's Invoice number series rather than a
							// series of their own.
							cancellationNoteOptions.NumberSeries = lookupService.NumberSeries( companyProfile, NumberSeriesType.Invoice );
							cancellationNoteOptions.Layout = cancellationNoteLayout;
							cancellationNoteOptions.EmailTemplate = creationService.EmailTemplate( companyProfile.EmailTemplates, Strings.DefaultEmailTemplateName, Strings.DefaultEmailTemplateSubject, Strings.DefaultEmailTemplateBody );
							cancellationNoteOptions.Message1 = string.Empty;
							cancellationNoteOptions.Message2 = string.Empty;
							cancellationNoteOptions.Message3 = string.Empty;
							cancellationNoteOptions.CancellationNoteTitle = Strings.cancellationNoteTitle1;
							companyProfile.CancellationNoteOptions = cancellationNoteOptions;

							var customers = lookupService.Customers( companyProfile );
							foreach( var item in customers )
							{
								var customer = (Customer)item; 
								// Each customer gets options created from the profile options just
								// built, and then the same default title.
								customer.CancellationNoteOptions = creationService.CancellationNoteOptions( customer, cancellationNoteOptions );
								customer.CancellationNoteOptions.CancellationNoteTitle = Strings.cancellationNoteTitle1;
							}

							var cancellationNotes = lookupService.CancellationNotes( companyProfile );
							foreach( var item in cancellationNotes )
							{
								var note = (CancellationNote)item;
								// Existing cancellation notes are moved to the new layout and
								// title, so they match the newly created settings.
								note.DocumentLayout = cancellationNoteLayout;
								note.CancellationNoteTitle = Strings.cancellationNoteTitle1;
							}
						}
					}
					transaction.Commit();
				}
				catch( Exception )
				{
					transaction.Rollback();
					throw;
				}
			}
		}

		/// <summary>
		/// Works like UpgradeDatabaseV5_8_Gobd for payments: only profiles without PaymentOptions
		/// get a layout, options, per-customer options and receipts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void UpgradeDatabaseForPaymentReports(Session s)
		{
			using (TransactionController transaction = s.CreateTransactionController())
			{
				try
				{
					var lookupService = s.GetService<LookupService>();
					var creationService = s.GetService<CreationService>();
					foreach (var companyProfile in s.GetService<OnlineService>().GetCompanyProfiles())
					{
						var defaultDocumentLayout = companyProfile.DocumentLayouts[0];
						if( companyProfile.PaymentOptions == null )
						{
							var paymentLayout = creationService.PaymentLayout( companyProfile.PaymentLayouts, defaultDocumentLayout, Strings.DefaultPaymentLayoutSettingsName );
							// The new payment layout has all three template fields set to "DEF",
							// the same value the 5.6 step writes into existing layouts.
							paymentLayout.Template = "DEF";
							paymentLayout.PageHeaderTemplate = "DEF";
							paymentLayout.StyleSheet = "DEF";

							PaymentOptions paymentOptions = creationService.PaymentOptions(companyProfile);
							paymentOptions.NumberSeries = lookupService.NumberSeries(companyProfile, NumberSeriesType.Payment);
							paymentOptions.Layout = paymentLayout;
							paymentOptions.EmailTemplate = creationService.EmailTemplate(companyProfile.EmailTemplates, Strings.DefaultEmailTemplateName, Strings.DefaultEmailTemplateSubject, Strings.DefaultEmailTemplateBody);
							paymentOptions.Message1 = string.Empty;
							paymentOptions.Message2 = string.Empty;
							paymentOptions.Message3 = string.Empty;
							companyProfile.PaymentOptions = paymentOptions;

							var customers = lookupService.Customers(companyProfile);
							foreach (var item in customers)
							{
								var customer = (Customer)item;
								customer.PaymentOptions = creationService.PaymentOptions(customer, paymentOptions);
							}

							var payments = lookupService.Payments(companyProfile);
							foreach (var item in payments)
							{
								var payment = (Payment)item;

								// A payment without a receipt gets one created; either way the
								// receipt ends up on the new payment layout.
								if (payment.PaymentReceipt == null)
								{
									payment.PaymentReceipt = creationService.PaymentReceipt(payment);
									payment.PaymentReceipt.DocumentLayout = paymentLayout;
								}
								else 
									payment.PaymentReceipt.DocumentLayout = paymentLayout;
							}
						}

					}
					transaction.Commit();
				}
				catch (Exception)
				{
					transaction.Rollback();
					throw;
				}
			}
		}
		
		/// <summary>
		/// Makes a closing entry balance: if the outstanding amounts of the entries it closes do
		/// not sum to zero, it books a correction for the difference.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		static private void AddCorrectionIfSumNotEqualToZero( Session session, IAccountEntry accountEntry )
		{
			// Example: outstanding 10.00004 and -10.00003 round to 10.0000 and -10.0000, giving 0
			// and no correction; 10.00006 and -10 give 0.0001 and a correction.
			decimal closingEntrySum = 0;
			foreach( IAccountEntry closedItem in accountEntry.ClosingEntry.ClosedEntries )
			{
				// Round because actual amounts were also rounded
				closingEntrySum += Math.Round( closedItem.OutstandingAmount, 4 );
			}

			// Math.Round here rounds halves to even, so 0.00005 becomes 0.0000 and 0.00015 becomes
			// 0.0002; this decides whether a tiny remainder triggers a correction.
			if( closingEntrySum != 0 )
			{
				CreationService creationService = session.GetService<CreationService>();
				Correction correction = creationService.Correction( accountEntry.Customer, closingEntrySum );
				// The two transfers mirror each other: correction.Amount on the entry and its
				// negation on the correction. The entry then becomes the correction's closing
				// item.
				accountEntry.AddTransfer( accountEntry, correction, correction.Amount );
				correction.AddTransfer( correction, accountEntry, -correction.Amount );
				correction.SetClosingItem( accountEntry );
			}

		}

		/// <summary>
		/// Shaped as a session event handler. It makes sure the administrator and anonymous users
		/// and the administrators and users roles exist, and gives the administrator the
		/// administration permission and both roles.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static private void InitSystemObjects( object sender, SessionEventArgs e )
		{
			var session = e.Session;
			var domain = e.Domain;
			var root = session.SystemObjects.SecurityRoot;
			var administratorUser = session.SystemObjects.AdministratorUser as UserAccount;
			var anonymousUser = session.SystemObjects.AnonymousUser as UserAccount;
			var administratorsRole = session.SystemObjects.AdministratorsRole;
			var usersRole = session.SystemObjects.UsersRole;

			// Generate system objects AllObjectsRole, AdministratorsRole, AdministratorUser, UsersRole, AnonymousUser.
			if( administratorUser == null )
			{
				// A system object that exists but is not a UserAccount gives null from the as-cast
				// above; it is removed and replaced with a new UserAccount under the domain's
				// configured name.
				if (session.SystemObjects.AdministratorUser != null)
					session.SystemObjects.AdministratorUser.Remove();
				administratorUser = (UserAccount)session.CreateObject(typeof(UserAccount), domain.SystemObjectNames.AdministratorUserName);
				administratorUser.SetPassword("password", HashingMethod.Plain);
			}
			if( anonymousUser == null )
			{
				if (session.SystemObjects.AnonymousUser != null)
					session.SystemObjects.AnonymousUser.Remove();
				anonymousUser = (UserAccount)session.CreateObject(typeof(UserAccount), domain.SystemObjectNames.AnonymousUserName);
				anonymousUser.SetPassword("", HashingMethod.Plain);
			}
			if( administratorsRole == null )
				administratorsRole = (Role)session.CreateObject(typeof(Role), domain.SystemObjectNames.AdministratorsRoleName);
			if( usersRole == null )
				usersRole = (Role)session.CreateObject(typeof(Role), domain.SystemObjectNames.UsersRoleName);

			// Any explicit deny is cleared before the allow is granted, so the administrator ends
			// up with administration permission on the security root.
			root.Permissions.RemoveDenied( administratorUser, DataObjects.NET.Security.Permissions.AdministrationPermission.Value );
			root.Permissions.Allow( administratorUser, DataObjects.NET.Security.Permissions.AdministrationPermission.Value );
			// The Contains checks keep the roles from being added twice when the handler runs on
			// objects that already exist.
			if( !administratorUser.Roles.Contains( administratorsRole ) )
				administratorUser.Roles.Add( administratorsRole );
			if( !administratorUser.Roles.Contains( usersRole ) )
				administratorUser.Roles.Add( usersRole );

			// Invalidating the cache makes the session re-read the system objects, including any
			// created or replaced above.
			session.SystemObjects.InvalidateCachedSystemObjects();
		}

		/// <summary>
		/// Before the domain is built after an update, payment and delivery terms from databases at
		/// 5.7.3 or below are saved to files; UpgradeHelper must be set whenever DatabaseWasUpdated
		/// is true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnBeforeBuildDomain()
		{
			if( DatabaseWasUpdated )
			{
				// The upgrade will most likely involve updated PaymentTerms and DeliveryTerms, migrate them to files.

				Version version = GetDatabaseVersion();
				if( version < new Version( 5, 7, 3 ) && version.Major != 0 ) // 0.0 is the version number of an empty database
					UpgradeHelper.SaveToFiles_PaymentTerms_DeliveryTerms( Domain );
			}
		}

		/// <summary>
		/// A database that was neither created nor updated is opened with no schema changes;
		/// otherwise the schema is updated with hints.
		/// </summary>
		protected virtual DomainUpdateMode UpdateMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if( DatabaseWasUpdated || DatabaseWasCreated )
					return DomainUpdateMode.UpdateSchemaWithHints;
				else
					return DomainUpdateMode.None;
			}
		}

		/// <summary>
		/// Defaults to false; derived classes that implement BackupDatabase can override it.
		/// </summary>
		public virtual bool SupportsBackup
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{ return false; }
		}

		/// <summary>
		/// The default handles nothing: it returns false, requests no exit, and gives an empty
		/// message, so callers should treat the exception as not handled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool HandleException(Exception exception, out bool requiresApplicationToExit, out string message)
		{
			requiresApplicationToExit = false;
			message = string.Empty;
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void  OnExitApplication()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string GetDbPath()
		{
			return "";
		}

		/// <summary>
		/// Shows the consent notice with an OK button only, and returns true only when the dialog
		/// result is Cancel.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool AskUserGdpr()
		{
			return DialogResult.Cancel == MessageBox.Show( Alrato.Ff.Localization.Dialogs.GdprConsentAnnouncment, Dialogs.PleaseNote, MessageBoxButtons.OK,
			                                               MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1 );
		}
	}
}
