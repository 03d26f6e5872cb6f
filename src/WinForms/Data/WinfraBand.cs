/*
 * Describes one band of a hierarchical data source bound to an Infragistics UltraDataBand. A band
 * records the object type it shows, the fields it includes, a parent field name, its child bands
 * and which edits a grid may make. It keeps a reference to its owning WinfraDataSource. Changing
 * AllowAdd, AllowDelete or AllowUpdate calls back into that source so it reapplies permissions,
 * while every other setting is only stored. At design time a designer adds a verb that asks the
 * owning data source to rebuild its structure.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Alrato.WinForms.Data;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Alrato.WinForms.Data
{
	#region Designer
	#pragma warning disable CS1591
	/// <summary>
	/// Attached to WinfraBand through the Designer attribute below, so it only ever acts on bands
	/// on a design surface.
	/// </summary>
	class WinfraBandDesigner : ComponentDesigner
	{
		/// <summary>
		/// Created on the first read of Verbs and reused afterwards, so every read returns the same
		/// collection instance.
		/// </summary>
		DesignerVerbCollection actions;
		
		public override DesignerVerbCollection Verbs
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				if (actions == null)
				{
					actions = new DesignerVerbCollection();
					// Choosing this verb in the designer runs GenerateStructure with the designer
					// as target.
					actions.Add(new DesignerVerb("Rebuild structure", GenerateStructure));
				}

				return actions;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GenerateStructure(object sender, EventArgs e)
        {
            // Component is the component being designed; the as-cast gives null for anything but a
            // WinfraBand, and then the verb does nothing. The rebuild is asked of the whole owning
            // data source, not of this band alone.
            var band = Component as WinfraBand;
            if (band != null)
                band.DataSource.Rebuild();
        }
    }
    #pragma warning restore CS1591
    #endregion

    [Designer(typeof(WinfraBandDesigner))]
    public class WinfraBand : Component
    {
        /// <summary>
        /// The CLR type of the objects in this band; it can be set directly or by name through
        /// ObjectTypeName.
        /// </summary>
        private Type objectType;
        private Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand;
        private WinfraDataSource dataSource;
        private string parentField = null;
        private bool allFields = false;
        private bool allowAdd = true;
        private bool allowDelete = true;
        private bool allowUpdate = true;
        private bool allowTagging = false;

        /// <summary>
        /// Readonly, so the list instance never changes; the designer serializes its contents
        /// (DesignerSerializationVisibility.Content) rather than assigning a new list.
        /// </summary>
        private readonly List<WinfraBand> childBands = new List<WinfraBand>();
        /// <summary>
        /// Internal so other types in the assembly can reach it; it maps a long key to a list of
        /// long values.
        /// </summary>
        internal readonly Dictionary<long, List<long>> cachedIdLists = new Dictionary<long, List<long>>();

        /// <summary>
        /// Unlike childBands, this list can be replaced as a whole through the Fields setter.
        /// </summary>
        private List<string> fields = new List<string>();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WinfraBand(WinfraDataSource dataSource)
            : base()
        {
            // Goes through the property setter, which only stores the reference; the band does not
            // register itself with the data source here.
            this.DataSource = dataSource;
        }

        public Infragistics.Win.UltraWinDataSource.UltraDataBand UltraDataBand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ultraDataBand; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { ultraDataBand = value; }
        }

        public WinfraDataSource DataSource
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return dataSource; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { dataSource = value; }
        }

        public virtual Type ObjectType
        {
            get { return this.objectType; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.objectType = value; }
        }

        /// <summary>
        /// Hidden from designer serialization; it is only a string view of objectType.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string ObjectTypeName
        {
            get
            {
                // Returns an empty string, not null, when no type is set.
                if (this.objectType != null)
                    return this.objectType.FullName;
                return "";
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Null or empty clears the type, so writing back the "" that the getter returns
                // leaves objectType null.
                if (String.IsNullOrEmpty(value))
                {
                    this.objectType = null;
                }
                else
                {
                    // Type.GetType with a name that is not assembly-qualified searches only the
                    // calling assembly and the core library, and FullName carries no assembly, so
                    // the getter's output round-trips only for types found there.
                    Type type = Type.GetType(value);
                    if (type != null)
                    {
                        this.objectType = type;
                    }
                    else
                    {
                        // An unknown name throws and leaves the previous type in place.
                        throw new ArgumentException(String.Format("The type {0} could not be found", value));
                    }
                }
            }
        }

        public virtual string ParentField
        {
            get { return parentField; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.parentField = value; }
        }



        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<WinfraBand> ChildBands
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.childBands; }
        }

        /// <summary>
        /// StringCollectionEditor lets the field names be edited as lines of text in the property
        /// grid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("System.Windows.Forms.Design.StringCollectionEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
        public List<string> Fields
        {
            get { return this.fields; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.fields = value; }
        }

        /// <summary>
        /// Whether the user may add, delete and change objects of this band in a grid.
        /// </summary>
        [DefaultValue(true)]
        public bool AllowAdd
        {
            get { return allowAdd; }
            // Each of the three permission setters stores the flag before calling
            // ApplyBandPermissions, so the data source sees the new value; with no data source the
            // flag is only stored.
            set { allowAdd = value; if (dataSource != null) dataSource.ApplyBandPermissions(); }
        }

        [DefaultValue(true)]
        public bool AllowDelete
        {
            get { return allowDelete; }
            set { allowDelete = value; if (dataSource != null) dataSource.ApplyBandPermissions(); }
        }

        [DefaultValue(true)]
        public bool AllowUpdate
        {
            get { return allowUpdate; }
            set { allowUpdate = value; if (dataSource != null) dataSource.ApplyBandPermissions(); }
        }

        [DefaultValue(false)]
        public bool AllowTagging
        {
            get { return allowTagging; }
            // Unlike the three permission flags above, this setter does not notify the data
            // source.
            set { allowTagging = value; }
        }

        /// <summary>
        /// Angir om alle felter skal bli med.
        /// </summary>
        [DefaultValue(false)]
        public bool AllFields
        {
            get { return allFields; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { allFields = value; }
        }
	}
}
