/*
 * Base for controllers of user controls hosted on a form, built on ControllerBase. It borrows the
 * ContextService of the owning form's controller, so controls on one form share one session and
 * one company profile, and it forwards profile changes to the overridable OnLoadCompanyProfile.
 * OnLoad and OnVisibleChanged together make OnFirstTimeVisible run the first time the control is
 * visible. ExportToExcel and ImportFromExcel wrap file dialogs, workbook handling and a
 * transaction around content delegates supplied by subclasses.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Security;
using System.Diagnostics;
using System.Windows.Forms;
using Infragistics.Documents.Excel;
using Alrato.Common;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.App.Logic.Documents;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;
using DocumentType = Alrato.Ff.Core.Entities.DocumentType;
using Alrato.Data;
using DataObjects.NET;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.App.Logic
{
	public class ControlControllerBase : ControllerBase
	{
		private static ThreadVariable<FormControllerBase> _defaultFormController = new ThreadVariable<FormControllerBase>();

		private FormControllerBase formController;
		private ContextService context;
		private bool onFirstTimeVisibleInvoked;

		#region Public properties

		public static ThreadVariable<FormControllerBase> DefaultFormController
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _defaultFormController; }
		}

		#endregion

		#region Constructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ControlControllerBase(IControlView view)
			: base((IView) view)
		{ 
		}

		#endregion

		#region Virtual/Abstract methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override ShellController GetShellController()
		{
			return View.FormController.ShellController;
		}
		#endregion

		#region Public API

		public IControlView View
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return base.View; }
		}

		public FormControllerBase FormController
		{
			// The form controller is cached after the first non-null lookup; a null result from
			// the view is looked up again next time.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return formController == null ? formController = View.FormController : formController; }
		}

		public override ContextService Context
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (context == null)
				{
					// Sharing the form controller's context means a profile change on that form
					// reaches every control. Without a form controller, or if asking for one
					// throws InvalidOperationException, the control gets its own ContextService,
					// which queries the database itself.
					try { context = (FormController != null ? FormController.Context : new ContextService()); }
					catch (InvalidOperationException) { context = new ContextService(); }
				}
				return context;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { context = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnLoad(EventArgs e)
		{
			// A control that is already visible at load gets OnFirstTimeVisible here; otherwise
			// OnVisibleChanged triggers it later.
			if (View.Visible)
				OnFirstTimeVisible();
			HookupCompanyProfileLogic();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void HookupCompanyProfileLogic()
		{
			// The unsubscription is registered with Disposer, so disposing this controller
			// detaches it from the shared context, which would otherwise keep calling into a
			// disposed controller.
			Context.CompanyProfileChanged += context_OnCompanyProfileChanged;
			Disposer.Register(
				delegate { Context.CompanyProfileChanged -= context_OnCompanyProfileChanged; });

			CompanyProfile companyProfile = Context.CompanyProfile;
			// This initial load skips a null profile, while the change handler below passes the
			// new profile even when it is null.
			if (companyProfile != null)
				OnLoadCompanyProfile(companyProfile);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void context_OnCompanyProfileChanged(object sender, EventArgs e)
		{
			OnLoadCompanyProfile(Context.CompanyProfile);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnLoadCompanyProfile(CompanyProfile companyProfile)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnFirstTimeVisible()
		{
			// This flag is what limits OnFirstTimeVisible to one call, so overrides must call the
			// base method or OnVisibleChanged will call it again on every show.
			onFirstTimeVisibleInvoked = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnVisibleChanged(EventArgs e)
		{
			if (!onFirstTimeVisibleInvoked && View.Visible)
				OnFirstTimeVisible();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CloseForm()
		{
			View.FormController.View.Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void ExportToExcel(Action<Worksheet, int> exportContent, params string[] sheetNames)
		{
			Workbook book;
			SaveFileDialog excelFileDlg;
			string excelFileName;

#region Excel Export
					
			book = new Workbook(WorkbookFormat.Excel2007);

			// NOTE: Show save file dialog
			SaveFileDialog fileSaveDialog = new SaveFileDialog();
			fileSaveDialog.Filter = string.Format("{0} ({1})|*{1}", Alrato.Ff.Localization.Strings.ExcelFiles, "*.xlsx");
			fileSaveDialog.CheckPathExists = true;
			excelFileDlg = fileSaveDialog;

			// Cancelling the dialog returns before any sheet is added or any file is written.
			if (excelFileDlg.ShowDialog(View) != DialogResult.OK)
				return;

			excelFileName = excelFileDlg.FileName;
			
			int sheetIndex = 0;
			foreach (string sheetName in sheetNames)
			{
				Worksheet sheet = book.Worksheets.Add(sheetName);
				sheet.PrintOptions.PaperSize = PaperSize.A4;
				sheet.PrintOptions.Orientation = Infragistics.Documents.Excel.Orientation.Default;

				// exportContent receives each new sheet with its zero-based position; for example,
				// sheet names "Items" and "Prices" give calls with 0 and 1. Each call runs in its
				// own transaction, and a failure, already reported by TryExecTransactionally,
				// abandons the export before anything is saved.
				if (!TryExecTransactionally(
						delegate
		    				{
		      					exportContent(sheet, sheetIndex);
		    				}
		    			, true)) return;

				sheetIndex++;
			}

			try
			{
				book.Save(excelFileName);
			}
			catch (IOException)
			{
				// A locked file, a missing permission or an InvalidOperationException is shown as
				// a warning; any other SystemException is wrapped in ExportException and rethrown.
				MessageBox.Show(Strings.ExportException,
					Localization.Dialogs.PleaseNote, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch (UnauthorizedAccessException)
			{
				MessageBox.Show(Strings.ExportException,
					Localization.Dialogs.PleaseNote, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch (InvalidOperationException)
			{
				MessageBox.Show(Strings.ExportException,
					Localization.Dialogs.PleaseNote, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch (SystemException e) { throw new ExportException(e); }

			try
			{
				// Opens the saved file with its associated program through the shell; a
				// Win32Exception, for instance when no program is associated, is ignored.
				ProcessStartInfo info = new ProcessStartInfo(excelFileName);
				info.UseShellExecute = true;
				Process.Start(info);
			}
			catch (Win32Exception) { }

#endregion
		}		

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void ImportFromExcel(Action<Worksheet> importContent, IProgressView progressView)
		{
			OpenFileDialog fileOpenDialog;
			string fileName; 

			#region Excel Import
			// NOTE: Show open file dialog
			OpenFileDialog openDialog = new OpenFileDialog();
			openDialog.Filter = string.Format("{0} ({1})|*{1}", Alrato.Ff.Localization.Strings.ExcelFiles, "*.xls;*.xlsx");
			openDialog.CheckPathExists = true;
			fileOpenDialog = openDialog;

			if (fileOpenDialog.ShowDialog(View) != DialogResult.OK)
				return;

			fileName = fileOpenDialog.FileName;

			try
			{
				// FileShare.ReadWrite lets the file be read while another process still has it
				// open for writing.
				FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				Workbook book = Workbook.Load(fileStream, null);
				// Only the first worksheet is imported.
				Worksheet sheet = book.Worksheets[0];
				int count = 0;
				// The row count sets the upper bound of the progress range passed to Show.
				foreach (WorksheetRow row in sheet.Rows)
				{
					count++;
				}

				// The import itself runs only when the progress view raises OnOK. mayHaveRollback
				// makes a TransactionIsFinishedException a quiet failure, and the success message
				// appears only when the transaction completes.
				progressView.OnOK +=
					delegate
					{
						if (TryExecTransactionally(
							delegate { importContent(sheet); },
							true, true))
						{
							// Removing "&" strips the mnemonic marker from the toolbar caption
							// used as the message title.
							MessageBox.Show(Dialogs.ImportSuccessful,
								Dialogs.ToolbarImportFromExcel.Replace("&" , ""), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					};

				progressView.Show(1, count);

			}
			catch (IOException ex)
			{
				// File access errors are rethrown with the file name in the message and the
				// original exception as the inner exception.
				throw new IOException(string.Format(Strings.ProductImportFileAccessException, fileName), ex);
			}
			#endregion
		}
		#endregion
	}
}
