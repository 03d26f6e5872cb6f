namespace Alrato.Ff.App.UI.Settings
{
	partial class NumberSeriesControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.invoiceNumberSeries = new EntityNumberSeriesGroupBoxControl();
			this.creditNoteNumberSeries = new EntityNumberSeriesGroupBoxControl();
			this.quoteNumberSeries = new EntityNumberSeriesGroupBoxControl();
			this.salesOrderNumberSeries = new EntityNumberSeriesGroupBoxControl();
			this.deliveryNoteNumberSeries = new EntityNumberSeriesGroupBoxControl();
			this.reminderNumberSeries = new EntityNumberSeriesGroupBoxControl();
			this.customerNumberSeries = new EntityNumberSeriesGroupBoxControl();
			this.paymentNumberSeries = new EntityNumberSeriesGroupBoxControl();
			this.correctionNumberSeries = new EntityNumberSeriesGroupBoxControl();
			this.cashDiscountNumberSeries = new EntityNumberSeriesGroupBoxControl();
			((System.ComponentModel.ISupportInitialize)(this.invoiceNumberSeries)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.creditNoteNumberSeries)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.quoteNumberSeries)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.salesOrderNumberSeries)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deliveryNoteNumberSeries)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reminderNumberSeries)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.customerNumberSeries)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.paymentNumberSeries)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.correctionNumberSeries)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cashDiscountNumberSeries)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// invoiceNumberSeries
			// 
			this.invoiceNumberSeries.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
			this.bm.SetBindingExpression(this.invoiceNumberSeries, null);
			this.invoiceNumberSeries.Caption = "Invoice number series";
			this.invoiceNumberSeries.Cursor = System.Windows.Forms.Cursors.Default;
			this.invoiceNumberSeries.Dirty = false;
			this.invoiceNumberSeries.DisableSaveOnNoAccess = true;
			this.invoiceNumberSeries.Dock = System.Windows.Forms.DockStyle.Top;
			this.invoiceNumberSeries.Location = new System.Drawing.Point(0, 0);
			this.invoiceNumberSeries.Name = "invoiceNumberSeries";
			this.invoiceNumberSeries.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.invoiceNumberSeries.Size = new System.Drawing.Size(634, 26);
			this.invoiceNumberSeries.TabIndex = 0;
			// 
			// creditNoteNumberSeries
			// 
			this.creditNoteNumberSeries.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
			this.bm.SetBindingExpression(this.creditNoteNumberSeries, null);
			this.creditNoteNumberSeries.Caption = "Credit note number series";
			this.creditNoteNumberSeries.Cursor = System.Windows.Forms.Cursors.Default;
			this.creditNoteNumberSeries.Dirty = false;
			this.creditNoteNumberSeries.DisableSaveOnNoAccess = true;
			this.creditNoteNumberSeries.Dock = System.Windows.Forms.DockStyle.Top;
			this.creditNoteNumberSeries.Expanded = false;
			this.creditNoteNumberSeries.Location = new System.Drawing.Point(0, 194);
			this.creditNoteNumberSeries.Name = "creditNoteNumberSeries";
			this.creditNoteNumberSeries.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.creditNoteNumberSeries.Size = new System.Drawing.Size(634, 26);
			this.creditNoteNumberSeries.TabIndex = 1;
			// 
			// quoteNumberSeries
			// 
			this.quoteNumberSeries.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
			this.bm.SetBindingExpression(this.quoteNumberSeries, null);
			this.quoteNumberSeries.Caption = "Quote number series";
			this.quoteNumberSeries.Cursor = System.Windows.Forms.Cursors.Default;
			this.quoteNumberSeries.Dirty = false;
			this.quoteNumberSeries.DisableSaveOnNoAccess = true;
			this.quoteNumberSeries.Dock = System.Windows.Forms.DockStyle.Top;
			this.quoteNumberSeries.Expanded = false;
			this.quoteNumberSeries.Location = new System.Drawing.Point(0, 220);
			this.quoteNumberSeries.Name = "quoteNumberSeries";
			this.quoteNumberSeries.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.quoteNumberSeries.Size = new System.Drawing.Size(634, 26);
			this.quoteNumberSeries.TabIndex = 2;
			// 
			// salesOrderNumberSeries
			// 
			this.salesOrderNumberSeries.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
			this.bm.SetBindingExpression(this.salesOrderNumberSeries, null);
			this.salesOrderNumberSeries.Caption = "Order confirmation number series";
			this.salesOrderNumberSeries.Cursor = System.Windows.Forms.Cursors.Default;
			this.salesOrderNumberSeries.Dirty = false;
			this.salesOrderNumberSeries.DisableSaveOnNoAccess = true;
			this.salesOrderNumberSeries.Dock = System.Windows.Forms.DockStyle.Top;
			this.salesOrderNumberSeries.Expanded = false;
			this.salesOrderNumberSeries.Location = new System.Drawing.Point(0, 246);
			this.salesOrderNumberSeries.Name = "salesOrderNumberSeries";
			this.salesOrderNumberSeries.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.salesOrderNumberSeries.Size = new System.Drawing.Size(634, 26);
			this.salesOrderNumberSeries.TabIndex = 3;
			// 
			// deliveryNoteNumberSeries
			// 
			this.deliveryNoteNumberSeries.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
			this.bm.SetBindingExpression(this.deliveryNoteNumberSeries, null);
			this.deliveryNoteNumberSeries.Caption = "Delivery note number series";
			this.deliveryNoteNumberSeries.Cursor = System.Windows.Forms.Cursors.Default;
			this.deliveryNoteNumberSeries.Dirty = false;
			this.deliveryNoteNumberSeries.DisableSaveOnNoAccess = true;
			this.deliveryNoteNumberSeries.Dock = System.Windows.Forms.DockStyle.Top;
			this.deliveryNoteNumberSeries.Expanded = false;
			this.deliveryNoteNumberSeries.Location = new System.Drawing.Point(0, 272);
			this.deliveryNoteNumberSeries.Name = "deliveryNoteNumberSeries";
			this.deliveryNoteNumberSeries.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.deliveryNoteNumberSeries.Size = new System.Drawing.Size(634, 26);
			this.deliveryNoteNumberSeries.TabIndex = 4;
			// 
			// reminderNumberSeries
			// 
			this.reminderNumberSeries.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
			this.bm.SetBindingExpression(this.reminderNumberSeries, null);
			this.reminderNumberSeries.Caption = "Reminder number series";
			this.reminderNumberSeries.Cursor = System.Windows.Forms.Cursors.Default;
			this.reminderNumberSeries.Dirty = false;
			this.reminderNumberSeries.DisableSaveOnNoAccess = true;
			this.reminderNumberSeries.Dock = System.Windows.Forms.DockStyle.Top;
			this.reminderNumberSeries.Expanded = false;
			this.reminderNumberSeries.Location = new System.Drawing.Point(0, 298);
			this.reminderNumberSeries.Name = "reminderNumberSeries";
			this.reminderNumberSeries.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.reminderNumberSeries.Size = new System.Drawing.Size(634, 26);
			this.reminderNumberSeries.TabIndex = 5;
			// 
			// customerNumberSeries
			// 
			this.customerNumberSeries.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
			this.bm.SetBindingExpression(this.customerNumberSeries, null);
			this.customerNumberSeries.Caption = "Customer number series";
			this.customerNumberSeries.Cursor = System.Windows.Forms.Cursors.Default;
			this.customerNumberSeries.Dirty = false;
			this.customerNumberSeries.DisableSaveOnNoAccess = true;
			this.customerNumberSeries.Dock = System.Windows.Forms.DockStyle.Top;
			this.customerNumberSeries.Expanded = false;
			this.customerNumberSeries.Location = new System.Drawing.Point(0, 168);
			this.customerNumberSeries.Name = "customerNumberSeries";
			this.customerNumberSeries.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.customerNumberSeries.Size = new System.Drawing.Size(634, 168);
			this.customerNumberSeries.TabIndex = 6;
			// 
			// paymentNumberSeries
			// 
			this.paymentNumberSeries.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
			this.bm.SetBindingExpression(this.paymentNumberSeries, null);
			this.paymentNumberSeries.Caption = "Payment Number Series";
			this.paymentNumberSeries.Cursor = System.Windows.Forms.Cursors.Default;
			this.paymentNumberSeries.Dirty = false;
			this.paymentNumberSeries.DisableSaveOnNoAccess = true;
			this.paymentNumberSeries.Dock = System.Windows.Forms.DockStyle.Top;
			this.paymentNumberSeries.Expanded = false;
			this.paymentNumberSeries.Location = new System.Drawing.Point(0, 324);
			this.paymentNumberSeries.Name = "paymentNumberSeries";
			this.paymentNumberSeries.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.paymentNumberSeries.Size = new System.Drawing.Size(634, 26);
			this.paymentNumberSeries.TabIndex = 7;
			// 
			// correctionNumberSeries
			// 
			this.correctionNumberSeries.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
			this.bm.SetBindingExpression(this.correctionNumberSeries, null);
			this.correctionNumberSeries.Caption = "Correction Number Series";
			this.correctionNumberSeries.Cursor = System.Windows.Forms.Cursors.Default;
			this.correctionNumberSeries.Dirty = false;
			this.correctionNumberSeries.DisableSaveOnNoAccess = true;
			this.correctionNumberSeries.Dock = System.Windows.Forms.DockStyle.Top;
			this.correctionNumberSeries.Expanded = false;
			this.correctionNumberSeries.Location = new System.Drawing.Point(0, 350);
			this.correctionNumberSeries.Name = "correctionNumberSeries";
			this.correctionNumberSeries.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.correctionNumberSeries.Size = new System.Drawing.Size(634, 26);
			this.correctionNumberSeries.TabIndex = 8;
			// 
			// cashDiscountNumberSeries
			// 
			this.cashDiscountNumberSeries.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
			this.bm.SetBindingExpression(this.cashDiscountNumberSeries, null);
			this.cashDiscountNumberSeries.Caption = "Cash Discount Number Series";
			this.cashDiscountNumberSeries.Cursor = System.Windows.Forms.Cursors.Default;
			this.cashDiscountNumberSeries.Dirty = false;
			this.cashDiscountNumberSeries.DisableSaveOnNoAccess = true;
			this.cashDiscountNumberSeries.Dock = System.Windows.Forms.DockStyle.Top;
			this.cashDiscountNumberSeries.Expanded = false;
			this.cashDiscountNumberSeries.Location = new System.Drawing.Point(0, 376);
			this.cashDiscountNumberSeries.Name = "cashDiscountNumberSeries";
			this.cashDiscountNumberSeries.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.cashDiscountNumberSeries.Size = new System.Drawing.Size(634, 26);
			this.cashDiscountNumberSeries.TabIndex = 9;
			// 
			// NumberSeriesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
			this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.customerNumberSeries);
			this.Controls.Add(this.cashDiscountNumberSeries);
			this.Controls.Add(this.correctionNumberSeries);
			this.Controls.Add(this.paymentNumberSeries);
			this.Controls.Add(this.reminderNumberSeries);
			this.Controls.Add(this.deliveryNoteNumberSeries);
			this.Controls.Add(this.salesOrderNumberSeries);
			this.Controls.Add(this.quoteNumberSeries);
			this.Controls.Add(this.creditNoteNumberSeries);
			this.Controls.Add(this.invoiceNumberSeries);
			this.Name = "NumberSeriesControl";
			this.Size = new System.Drawing.Size(634, 575);
			((System.ComponentModel.ISupportInitialize)(this.invoiceNumberSeries)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.creditNoteNumberSeries)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.quoteNumberSeries)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.salesOrderNumberSeries)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deliveryNoteNumberSeries)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reminderNumberSeries)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.customerNumberSeries)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.paymentNumberSeries)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.correctionNumberSeries)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cashDiscountNumberSeries)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private EntityNumberSeriesGroupBoxControl invoiceNumberSeries;
		private EntityNumberSeriesGroupBoxControl creditNoteNumberSeries;
		private EntityNumberSeriesGroupBoxControl quoteNumberSeries;
		private EntityNumberSeriesGroupBoxControl salesOrderNumberSeries;
		private EntityNumberSeriesGroupBoxControl deliveryNoteNumberSeries;
		private EntityNumberSeriesGroupBoxControl reminderNumberSeries;
		private EntityNumberSeriesGroupBoxControl customerNumberSeries;
		private EntityNumberSeriesGroupBoxControl paymentNumberSeries;
		private EntityNumberSeriesGroupBoxControl correctionNumberSeries;
		private EntityNumberSeriesGroupBoxControl cashDiscountNumberSeries;
	}
}
