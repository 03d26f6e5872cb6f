/*
 * Shows four flat buttons around a centred label that step through an IQueryNavigator's objects
 * and show the selected object's one-based position out of the count. Setting QueryNavigator moves
 * the change subscriptions from the old navigator to the new one. After that, each selection,
 * result or page change refreshes the label and the buttons' enabled state through UpdateState on
 * the UI thread. OnLayout puts first and previous at the left edge and next and last at the right,
 * and gives the label the width in between.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alrato.Data.Query;

namespace Alrato.WinForms.Editors
{
	/// <summary>
	/// Browses the objects of an IQueryNavigator one by one: first, previous, next and last
	/// buttons around a "position / count" text. The text and the buttons follow the navigator's
	/// selected object and result.
	/// </summary>
	public class WinfraQueryNavigator : UserControl
	{
		private readonly Button first = new Button();
		private readonly Button previous = new Button();
		private readonly Button next = new Button();
		private readonly Button last = new Button();
		private readonly Label position = new Label();
		private IQueryNavigator queryNavigator;

		public WinfraQueryNavigator()
		{
			Size = new Size(229, 23);
			// Each handler checks queryNavigator when it is clicked, so a click while no navigator
			// is set, or after it was cleared, does nothing.
			InitButton(first, "|<", delegate { if (queryNavigator != null) queryNavigator.SelectFirstObject(); });
			InitButton(previous, "<", delegate { if (queryNavigator != null) queryNavigator.SelectPreviousObject(); });
			InitButton(next, ">", delegate { if (queryNavigator != null) queryNavigator.SelectNextObject(); });
			InitButton(last, ">|", delegate { if (queryNavigator != null) queryNavigator.SelectLastObject(); });
			position.TextAlign = ContentAlignment.MiddleCenter;
			position.AutoSize = false;
			Controls.AddRange(new Control[] { first, previous, position, next, last });
			// Running it here with no navigator gives a count of 0, so the control starts with an
			// empty label and all four buttons disabled.
			UpdateState();
		}

		private void InitButton(Button button, string text, EventHandler click)
		{
			button.Text = text;
			button.FlatStyle = FlatStyle.Flat;
			button.FlatAppearance.BorderSize = 0;
			button.TabStop = false;
			button.Click += click;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IQueryNavigator QueryNavigator
		{
			get { return queryNavigator; }
			set
			{
				// Returning early for the same navigator keeps its handlers from being subscribed
				// twice.
				if (queryNavigator == value)
					return;
				if (queryNavigator != null)
				{
					queryNavigator.SelectedObjectChanged -= Navigator_Changed;
					queryNavigator.QueryResultChanged -= Navigator_Changed;
					queryNavigator.CurrentPageIndexChanged -= Navigator_Changed;
				}
				queryNavigator = value;
				if (queryNavigator != null)
				{
					queryNavigator.SelectedObjectChanged += Navigator_Changed;
					queryNavigator.QueryResultChanged += Navigator_Changed;
					queryNavigator.CurrentPageIndexChanged += Navigator_Changed;
				}
				UpdateState();
			}
		}

		private void Navigator_Changed(object sender, QueryNavigatorEventArgs e)
		{
			// Navigator events may come from another thread; BeginInvoke queues the refresh on the
			// UI thread without waiting for it.
			if (InvokeRequired)
				BeginInvoke(new MethodInvoker(UpdateState));
			else
				UpdateState();
		}

		/// <summary>
		/// Shows the position of the selected object and enables the buttons that can move.
		/// </summary>
		private void UpdateState()
		{
			int count = queryNavigator != null ? queryNavigator.Count : 0;
			int index = queryNavigator != null && queryNavigator.SelectedObject != null ? queryNavigator.SelectedObjectIndex : -1;
			// With count 5 and index 2 the label reads "3 / 5". Index 0 disables first and
			// previous, and index 4 disables next and last. With no selection, index is -1, which
			// shows "- / 5" and leaves all four buttons enabled.
			position.Text = count == 0 ? "" : (index >= 0 ? (index + 1).ToString() : "-") + " / " + count;
			first.Enabled = previous.Enabled = count > 0 && index != 0;
			next.Enabled = last.Enabled = count > 0 && index < count - 1;
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			int h = ClientSize.Height;
			// Each button is 28 pixels wide, or a sixth of the width if that is less. On the
			// default 229-pixel control, 229 / 6 = 38, so w is 28 and the label gets 229 - 112 =
			// 117 pixels.
			int w = Math.Min(28, ClientSize.Width / 6);
			first.Bounds = new Rectangle(0, 0, w, h);
			previous.Bounds = new Rectangle(w, 0, w, h);
			last.Bounds = new Rectangle(ClientSize.Width - w, 0, w, h);
			next.Bounds = new Rectangle(ClientSize.Width - 2 * w, 0, w, h);
			position.Bounds = new Rectangle(2 * w, 0, Math.Max(0, ClientSize.Width - 4 * w), h);
		}
	}
}
