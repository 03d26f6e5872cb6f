using System;
using System.Drawing;
using System.IO;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data.DataSchema;
using Alrato.Ff.Core.Exceptions;

namespace Alrato.Ff.Core.Entities
{
  /// <summary>
  /// <see cref="DocumentLayout"/> entity represents document layout.
  /// </summary>
  public abstract class DocumentLayout : OwnedEntity, IBasedOnSupport
  {

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// <value>The name.</value>
    [Length(50)]
    public abstract string Name { get; set; }
    
    /// <summary>
    /// Gets or sets the <see cref="DocumentLayout"/> this one is based on.
    /// </summary>
    /// <value>The based on.</value>
    [Nullable, BlockDeletion]
    public abstract DocumentLayout BasedOn { get; set; }
    
    /// <summary>
    /// Gets or sets the image file.
    /// </summary>
    /// <value>The image file.</value>
    [Nullable]
    public virtual byte[] LogoFile
    {
      get { return (byte[])GetProperty("LogoFile"); }
      // Setting a new file always clears the stored Logo value. Without this, a stale stored image
      // could show through later when LogoFile is null.
      set { SetProperty("LogoFile", value); SetProtectedProperty("Logo", null); }
    }

    /// <summary>
    /// Gets the logo.
    /// </summary>
    /// <value>The logo.</value>
    [Nullable]
    public virtual Image Logo
    {
      // An image built from LogoFile takes precedence. The stored Logo value is used only when
      // LogoFile is null.
      get { return GetImage(LogoFile) ?? (Image)GetProperty("Logo"); }
    }

    /// <summary>
    /// Gets or sets the logo text.
    /// </summary>
    /// <value>The logo text.</value>
    [Nullable, Length(100)]
    public abstract string LogoText { get; set; }

    /// <summary>
    /// Gets or sets the height of the max logo.
    /// </summary>
    /// <value>The height of the max logo.</value>
    public abstract float? MaxLogoHeight { get; set; }

    /// <summary>
    /// Gets or sets the width of the max logo.
    /// </summary>
    /// <value>The width of the max logo.</value>
    public abstract float? MaxLogoWidth { get; set; }

    /// <summary>
    /// Gets or sets the logo alignment.
    /// </summary>
    /// <value>The logo alignment.</value>
    public abstract LogoAlignment? LogoAlignment    { get; set; }

    /// <summary>
    /// Gets or sets the skew X.
    /// </summary>
    /// <value>The skew X.</value>
    public abstract float? SkewX { get; set; }

    /// <summary>
    /// Gets or sets the skew Y.
    /// </summary>
    /// <value>The skew Y.</value>
    public abstract float? SkewY { get; set; }

    /// <summary>
    /// Gets or sets the background image file.
    /// </summary>
    /// <value>The background image file.</value>
    [Nullable]
    public abstract byte[] BackgroundImageFile { get; set; }

    /// <summary>
    /// Gets the background image.
    /// </summary>
    /// <value>The background image.</value>
    [NotPersistent]
    public virtual Image BackgroundImage
    {
      get { return GetImage(BackgroundImageFile); }
    }
    
    /// <summary>
    /// Maps a stored file to an image. Null means the setting is unset, and the layout can inherit
    /// it from BasedOn.
    /// </summary>
    static Image GetImage(byte[] file)
    {
      if (file == null)
      {
        return null;
      }
      // An empty array yields a non-null 1x1 transparent bitmap rather than null. It marks a
      // setting that is set but empty, and the Resolved getters turn it back into null.
      if (file.Length == 0)
      {
        return new Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
      }
      // The MemoryStream is deliberately left open. System.Drawing needs the source stream to stay
      // alive for as long as the Image is in use. Bytes that are not a valid image make FromStream
      // throw.
      Image image = Image.FromStream(new MemoryStream(file));
      return image;
    }

    /// <summary>
    /// Gets the logo image file resolved.
    /// </summary>
    /// <value>The logo image file resolved.</value>
    [NotPersistent]
    public virtual byte[] LogoFileResolved
    {
      get { return Resolve<byte[]>(l => l.LogoFile); }
    }

    /// <summary>
    /// Gets the logo resolved.
    /// </summary>
    /// <value>The logo resolved.</value>
    [NotPersistent]
    public virtual Image LogoResolved
    {
      get
      {
        // Resolve walks the BasedOn chain through FallbackHelper.
        Image image = Resolve<Image>(l => l.Logo);
        // Any 1x1 image counts as "no logo", including one created from an empty file. A genuine
        // 1x1 picture is therefore dropped as well.
        if (image != null && image.Height == 1 && image.Width == 1) return null;
        return image;
      }
    }

    /// <summary>
    /// Gets the background image file resolved.
    /// </summary>
    /// <value>The background image file resolved.</value>
    [NotPersistent]
    public virtual byte[] BackgroundImageFileResolved
    {
      get { return Resolve<byte[]>(l => l.BackgroundImageFile); }
    }

    /// <summary>
    /// Gets the background image resolved.
    /// </summary>
    /// <value>The background image resolved.</value>
    [NotPersistent]
    public virtual Image BackgroundImageResolved
    {
      get
      {
        Image image = Resolve<Image>(l => l.BackgroundImage);
        // The same 1x1 rule as LogoResolved: an empty background file resolves to no image.
        if (image != null && image.Height == 1 && image.Width == 1) return null;
        return image;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [print background image].
    /// </summary>
    /// <value><c>true</c> if [print background image]; otherwise, <c>false</c>.</value>
    [Nullable]
    public abstract bool? PrintBackgroundImage { get; set; }

    /// <summary>
    /// Gets a value indicating whether [print background image resolved].
    /// </summary>
    /// <value><c>true</c> if [print background image resolved]; otherwise, <c>false</c>.</value>
    [NotPersistent]
    public virtual bool PrintBackgroundImageResolved
    {
      // When no layout in the chain sets this value, the background is not printed.
      get { return Resolve(l => l.PrintBackgroundImage) ?? false; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [print watermark].
    /// </summary>
    /// <value><c>true</c> if [print watermark]; otherwise, <c>false</c>.</value>
    [Nullable]
    public abstract bool? PrintWatermark { get; set; }

    /// <summary>
    /// Gets a value indicating whether [print watermark resolved].
    /// </summary>
    /// <value><c>true</c> if [print watermark resolved]; otherwise, <c>false</c>.</value>
    [NotPersistent]
    public virtual bool PrintWatermarkResolved
    {
      // When no layout in the chain sets this value, no watermark is printed.
      get { return Resolve(l => l.PrintWatermark) ?? false; }
    }

    /// <summary>
    /// Gets the logo text resolved.
    /// </summary>
    /// <value>The logo text resolved.</value>
    [NotPersistent]
    public virtual string LogoTextResolved
    {
      get { return Resolve(l => l.LogoText); }
    }

    /// <summary>
    /// Gets the max logo height resolved.
    /// </summary>
    /// <value>The max logo height resolved.</value>
    [NotPersistent]
    public virtual float MaxLogoHeightResolved
    {
      // The default maximum logo height, used when the whole chain leaves it unset, is 2.
      get { return Resolve(l => l.MaxLogoHeight) ?? 2; }
    }

    /// <summary>
    /// Gets the max logo width resolved.
    /// </summary>
    /// <value>The max logo width resolved.</value>
    [NotPersistent]
    public virtual float MaxLogoWidthResolved
    {
      // The default maximum logo width, used when the whole chain leaves it unset, is 8.
      get { return Resolve(l => l.MaxLogoWidth) ?? 8; }
    }

    /// <summary>
    /// Gets the logo alignment resolved.
    /// </summary>
    /// <value>The logo alignment resolved.</value>
    [NotPersistent]
    public virtual LogoAlignment LogoAlignmentResolved
    {
      // The logo is right-aligned when no layout in the chain sets an alignment.
      get { return Resolve(l => l.LogoAlignment) ?? Entities.LogoAlignment.Right; }
    }

    /// <summary>
    /// Gets the skew X resolved.
    /// </summary>
    /// <value>The skew X resolved.</value>
    [NotPersistent]
    public virtual float SkewXResolved
    {
      // Skew defaults to 0 when unset along the whole chain.
      get { return Resolve(l => l.SkewX) ?? 0; }
    }

    /// <summary>
    /// Gets the skew Y resolved.
    /// </summary>
    /// <value>The skew Y resolved.</value>
    [NotPersistent]
    public virtual float SkewYResolved
    {
      get { return Resolve(l => l.SkewY) ?? 0; }
    }

    /// <summary>
    /// Gets or sets the style sheet.
    /// </summary>
    /// <value>The style sheet.</value>
    [Nullable, Length(50)]
    public abstract string StyleSheet { get; set; }

    /// <summary>
    /// Gets the style sheet resolved.
    /// </summary>
    /// <value>The style sheet resolved.</value>
    [NotPersistent]
    public virtual string StyleSheetResolved
    {
      // String settings have no default. Each one can resolve to null, and callers must handle
      // that.
      get { return Resolve(l => l.StyleSheet); }
    }

    /// <summary>
    /// Gets or sets the template.
    /// </summary>
    /// <value>The template.</value>
    [Length(50), Nullable]
    public abstract string Template { get; set; }

    /// <summary>
    /// Gets the template resolved.
    /// </summary>
    /// <value>The template resolved.</value>
    [NotPersistent]
    public virtual string TemplateResolved
    {
      get { return Resolve(l => l.Template); }
    }

    /// <summary>
    /// Gets or sets the page header template.
    /// </summary>
    /// <value>The page header template.</value>
    [Length(50), Nullable]
    public abstract string PageHeaderTemplate { get; set; }

    /// <summary>
    /// Gets the page header template resolved.
    /// </summary>
    /// <value>The page header template resolved.</value>
    [NotPersistent]
    public virtual string PageHeaderTemplateResolved
    {
      get { return Resolve(l => l.PageHeaderTemplate); }
    }

    /// <summary>
    /// Gets or sets the footer1.
    /// </summary>
    /// <value>The footer1.</value>
    [Nullable, SqlType(SqlType.Html)]
    public abstract string Footer1 { get; set; }

    /// <summary>
    /// Gets or sets the footer2.
    /// </summary>
    /// <value>The footer2.</value>
    [Nullable, SqlType(SqlType.Html)]
    public abstract string Footer2 { get; set; }

    /// <summary>
    /// Gets or sets the footer3.
    /// </summary>
    /// <value>The footer3.</value>
    [Nullable, SqlType(SqlType.Html)]
    public abstract string Footer3 { get; set; }

    /// <summary>
    /// Gets or sets the footer4.
    /// </summary>
    /// <value>The footer4.</value>
    [Nullable, SqlType(SqlType.Html)]
    public abstract string Footer4 { get; set; }

    /// <summary>
    /// Gets the footer1 resolved.
    /// </summary>
    /// <value>The footer1 resolved.</value>
    [NotPersistent]
    public virtual string Footer1Resolved
    {
      // Each of the four footers resolves independently. One footer can come from this layout and
      // another from a layout further up the chain.
      get { return Resolve(l => l.Footer1); }
    }

    /// <summary>
    /// Gets the footer2 resolved.
    /// </summary>
    /// <value>The footer2 resolved.</value>
    [NotPersistent]
    public virtual string Footer2Resolved
    {
      get { return Resolve(l => l.Footer2); }
    }

    /// <summary>
    /// Gets the footer3 resolved.
    /// </summary>
    /// <value>The footer3 resolved.</value>
    [NotPersistent]
    public virtual string Footer3Resolved
    {
      get { return Resolve(l => l.Footer3); }
    }

    /// <summary>
    /// Gets the footer4 resolved.
    /// </summary>
    /// <value>The footer4 resolved.</value>
    [NotPersistent]
    public virtual string Footer4Resolved
    {
      get { return Resolve(l => l.Footer4); }
    }

    /// <summary>
    /// Exposes BasedOn through the interface so that FallbackHelper can walk the chain without
    /// depending on DocumentLayout.
    /// </summary>
    IBasedOnSupport IBasedOnSupport.BasedOn
    {
      get { return BasedOn; }
    }
    
    /// <summary>
    /// Called when the <see cref="T:DataObjects.NET.IPersistent"/> object is created.
    /// </summary>
    /// <param name="collection">The collection.</param>
    /// <param name="basedOn">The based on.</param>
    /// <param name="name">The name.</param>
    protected virtual void OnCreate(DataObjectCollection collection, DocumentLayout basedOn, string name)
    {
      // The collection is checked first, because its Owner is needed before any field is set.
      if (collection == null)
      {
        throw new ArgumentNullException("collection");
      }
      // The owner is taken from the collection, so a new layout always belongs to the same owner
      // as the collection that holds it.
      OnCreate(collection.Owner);
      // Assigning BasedOn goes through OnSetProperty, so it can throw CircularBasedOnException. In
      // that case the layout is never added to the collection.
      BasedOn = basedOn;
      Name = name;
      // The layout is added only after its fields are set.
      collection.Add(this);
    }

    /// <summary>
    /// Routes every *Resolved getter through FallbackHelper, which reads the value through the
    /// given handler along the BasedOn chain.
    /// </summary>
    T Resolve<T>(GetTypeMemberValueHandler<T, DocumentLayout> propertyHandler)
    {
      return FallbackHelper.Get(this, propertyHandler);
    }

    /// <summary>
    /// Occurs when a persistent property value is set.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="culture">The culture.</param>
    /// <param name="value">The value.</param>
    protected override void OnSetProperty(string name, Culture culture, object value)
    {
      // Only a non-null BasedOn needs checking, because clearing the link cannot create a cycle.
      if (name == "BasedOn" && value != null)
      {
        // The walk starts at the new parent itself and climbs upward. If it reaches this
        // layout, setting the link would close a loop. For example, if B is based on this layout
        // and we try to set this.BasedOn = A where A is based on B, the walk goes A, B and then this,
        // and the set throws. The walk ends at the first layout whose BasedOn is null.
        for (DocumentLayout l = (DocumentLayout)value; l != null; l = l.BasedOn)
        {
          if (l == this)
            throw new CircularBasedOnException();
        }
      }
      // The base setter runs only after the check passes, so a refused value is never stored.
      base.OnSetProperty(name, culture, value);
    }

    /// <summary>
    /// Returns name as string representation if it is set.
    /// </summary>
    /// <returns>
    /// Name as string representation if it is set. Otherwise instance identifier represented as inegral type.
    /// </returns>
    public override string ToString()
    {
      // This can return null when Name is unset.
      return Name;
    }
  }
}
