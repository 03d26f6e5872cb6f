/*
 * Describes a persisted print layout: a name, a logo, a background image, templates and four
 * footers, with an optional BasedOn layout. The image properties are stored as byte arrays and
 * decoded by GetImage each time they are read. Each Resolved property passes a selector to
 * FallbackHelper.Get together with this layout, which exposes BasedOn through IBasedOnSupport, and
 * fills some null results with fixed defaults. OnSetProperty refuses any BasedOn value that would
 * make a layout its own ancestor. New instances are set up through the OnCreate overload taking a
 * collection, which adds the layout to that collection last.
 */
using System;
using Alrato.Ff.Core.Exceptions;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace Alrato.Ff.Core.Entities {
	public abstract class DocumentLayout : OwnedEntity, IBasedOnSupport
	{
		/// <summary>
		/// Lets code that only knows IBasedOnSupport read the same BasedOn link that the typed
		/// property holds.
		/// </summary>
		IBasedOnSupport IBasedOnSupport.BasedOn
		{
			get { return BasedOn; }
		}

		/// <summary>
		/// Called when the object was created. This is the constructor of the object.
		/// </summary>
		/// <param name="collection">The objects collection collection containing the new instance.</param>
		/// <param name="basedOn">The object is based on.</param>
		/// <param name="name"></param>
		protected virtual void OnCreate(DataObjectCollection collection, DocumentLayout basedOn, string name)
		{
			// A null collection throws here, before any base setup runs or any property is
			// written.
			if (collection == null) {
				throw new ArgumentNullException("collection");
			}
			// Base setup runs with the collection's owner before BasedOn and Name are assigned.
			OnCreate(collection.Owner);
			BasedOn = basedOn;
			Name = name;
			collection.Add(this);
		}

		[Length(50)]
		public abstract string Name { get; set; }

		[Nullable()]
		[BlockDeletion]
		public abstract DocumentLayout BasedOn { get; set; }

		[Nullable()]
		public virtual byte[] LogoFile
		{
			get
			{
				return (byte[])GetProperty("LogoFile");
			}
			set
			{
				SetProperty("LogoFile", value);
				// Clears the stored Logo, so once LogoFile is set to null the Logo getter's
				// fallback finds nothing and does not return an older image.
				SetProtectedProperty("Logo", null);
			}
		}

		[Nullable()]
		public virtual Image Logo
		{
			get
			{
				// This is for backward compatibility only.
				// Otherwise the designer isn't able to show the logo.
				Image image = GetImage(LogoFile);
				// The stored Logo is consulted only when LogoFile is null.
				if (image == null) {
					image = (Image)GetProperty("Logo");
				}
				return image;
			}
		}

		[Nullable()]
		[Length(100)]
		public abstract string LogoText { get; set; }

		public abstract float? MaxLogoHeight { get; set; }

		public abstract float? MaxLogoWidth { get; set; }

		public abstract LogoAlignment? LogoAlignment { get; set; }

		public abstract float? SkewX { get; set; }

		public abstract float? SkewY { get; set; }

		[Nullable()]
		public abstract byte[] BackgroundImageFile { get; set; }

		/// <summary>
		/// Not stored: every read decodes BackgroundImageFile again and returns a new Image.
		/// </summary>
		[NotPersistent()]
		public virtual Image BackgroundImage
		{
			get
			{
				return GetImage(BackgroundImageFile);
			}
		}

		/// <summary>
		/// A null array gives no image, and an empty array gives a 1x1 32bpp ARGB bitmap. Any other
		/// bytes go to Image.FromStream, which throws if they are not a readable image format.
		/// </summary>
		private static Image GetImage(byte[] file)
		{
			if (file == null)
				return null;

			if (file.Length == 0)
				return new Bitmap(1, 1, PixelFormat.Format32bppArgb);

			Image result = Image.FromStream(new MemoryStream(file));
			return result;
		}

		[Nullable()]
		public abstract bool? PrintBackgroundImage { get; set; }

		[Nullable()]
		public abstract bool? PrintWatermark { get; set; }

		[Length(50)]
		[Nullable()]
		public abstract string StyleSheet { get; set; }

		[Length(50)]
		[Nullable()]
		public abstract string Template { get; set; }

		[Length(50)]
		[Nullable()]
		public abstract string PageHeaderTemplate { get; set; }

		[Nullable()]
		[SqlType(SqlType.Text)]
		public abstract string Footer1 { get; set; }

		[SqlType(SqlType.Text)]
		[Nullable()]
		public abstract string Footer2 { get; set; }

		[SqlType(SqlType.Text)]
		[Nullable()]
		public abstract string Footer3 { get; set; }

		[SqlType(SqlType.Text)]
		[Nullable()]
		public abstract string Footer4 { get; set; }

		[NotPersistent()]
		public virtual byte[] LogoFileResolved
		{
			// Returns the raw resolved bytes, so an empty array comes back as it is, unlike
			// LogoResolved, which turns it into null.
			get { return this.Resolve(d => d.LogoFile); }
		}

		[NotPersistent()]
		public virtual Image LogoResolved
		{
			get
			{
				Image image = this.Resolve(d => d.Logo);
				// For example, an empty LogoFile decodes to a 1x1 bitmap and is returned here as
				// null. A genuine 1x1 logo is dropped the same way.
				if (image != null) {
					// A "transparent" image is used as an equivalent for "no image".
					if ((image.Height == 1) && (image.Width == 1)) {
						return null;
					}
				}
				return image;
			}
		}

		[NotPersistent()]
		public virtual byte[] BackgroundImageFileResolved
		{
			get { return this.Resolve(d => d.BackgroundImageFile); }
		}

		[NotPersistent()]
		public virtual Image BackgroundImageResolved
		{
			get
			{
				Image image = this.Resolve(d => d.BackgroundImage);
				if (image != null) {
					// A "transparent" image is used as an equivalent for "no image".
					if ((image.Height == 1) && (image.Width == 1)) {
						return null;
					}
				}
				return image;
			}
		}

		[NotPersistent()]
		public virtual bool PrintBackgroundImageResolved
		{
			// If no value resolves, the background is not printed.
			get { return this.Resolve(d => d.PrintBackgroundImage) ?? false; }
		}

		[NotPersistent()]
		public virtual bool PrintWatermarkResolved
		{
			get { return this.Resolve(d => d.PrintWatermark) ?? false; }
		}

		[NotPersistent()]
		public virtual string LogoTextResolved
		{
			get { return this.Resolve(d => d.LogoText); }
		}

		[NotPersistent()]
		public virtual float MaxLogoHeightResolved
		{
			// If nothing resolves, the maximum height is 2. The width below falls back to 8, the
			// alignment to Right and both skews to 0.
			get { return this.Resolve(d => d.MaxLogoHeight) ?? 2; }
		}

		[NotPersistent()]
		public virtual float MaxLogoWidthResolved
		{
			get { return this.Resolve(d => d.MaxLogoWidth) ?? 8; }
		}

		[NotPersistent()]
		public virtual LogoAlignment LogoAlignmentResolved
		{
			get { return this.Resolve(d => d.LogoAlignment) ?? Alrato.Ff.Core.Entities.LogoAlignment.Right; }
		}

		[NotPersistent()]
		public virtual float SkewXResolved
		{
			get { return this.Resolve(d => d.SkewX) ?? 0; }
		}

		[NotPersistent()]
		public virtual float SkewYResolved
		{
			get { return this.Resolve(d => d.SkewY) ?? 0; }
		}

		[NotPersistent()]
		public virtual string StyleSheetResolved
		{
			get { return this.Resolve(d => d.StyleSheet); }
		}

		[NotPersistent()]
		public virtual string TemplateResolved
		{
			get { return this.Resolve(d => d.Template); }
		}

		[NotPersistent()]
		public virtual string PageHeaderTemplateResolved
		{
			get { return this.Resolve(d => d.PageHeaderTemplate); }
		}

		[NotPersistent()]
		public virtual string Footer1Resolved
		{
			get { return this.Resolve(d => d.Footer1); }
		}

		[NotPersistent()]
		public virtual string Footer2Resolved
		{
			get { return this.Resolve(d => d.Footer2); }
		}

		[NotPersistent()]
		public virtual string Footer3Resolved
		{
			get { return this.Resolve(d => d.Footer3); }
		}

		[NotPersistent()]
		public virtual string Footer4Resolved
		{
			get { return this.Resolve(d => d.Footer4); }
		}

		/// <summary>
		/// Shared by all Resolved getters, so each one only states which property to read.
		/// </summary>
		private T Resolve<T>(GetTypeMemberValueHandler<T, DocumentLayout> propertyHandler)
		{
			return FallbackHelper.Get(this, propertyHandler);
		}

		#region OnSetProperty

		protected override void OnSetProperty(string name, Culture culture, object value)
		{
			// Walks the chain from the proposed base upward. For example, if A is based on B and
			// B.BasedOn is set to A, the walk visits A, then A.BasedOn, which is B, equals this,
			// so it throws. Setting A.BasedOn to A throws at once, while null skips the check.
			if ((name == "BasedOn") && (value != null)) {
				DocumentLayout basedOn = (DocumentLayout)value;
				while (basedOn != null) {
					if (this == basedOn) {
						throw new CircularBasedOnException();
					}
					basedOn = basedOn.BasedOn;
				}
			}
			// Runs only after the check passes, so a rejected base is never stored.
			base.OnSetProperty(name, culture, value);
		}

		#endregion OnSetProperty

		public override string ToString()
		{
			// Returns Name unchanged, so a layout without a name gives null.
			return Name;
		}
	}
}
