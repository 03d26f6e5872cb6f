/*
 * Persistent attachment entity that records a file path, a title and a generated identifier for a
 * document. It is owned by the entity whose collection it is added to. The derived Filename and
 * ToString build a display name from these stored values.
 */
using System;
using System.IO;
using Alrato.Common;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data;
using Alrato.Data.Entities;
using Alrato.Ff.Localization;
using Alrato.Ff.Core.Exceptions;

namespace Alrato.Ff.Core.Entities
{
    public abstract class DocumentAttachment : OwnedEntity
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(DataObjectCollection<DocumentAttachment> collection, string filepath, string title)
        {
            if(collection == null)
                throw new ArgumentNullException("collection");
            OnCreate(((DataObjectCollection)collection).Owner);
            collection.Add(this);
            // The identifier is a new GUID in the N format: 32 hex digits with no hyphens, which
            // exactly fills the 32-character Guid column.
            Guid = System.Guid.NewGuid().ToString("N");
            FilePath = filepath;
            Title = title;
        }

        [Length(32)]
        public abstract string Guid { get; set; }

        [Length(255)]
        public abstract string FilePath { get; set; }

        [Length(100)]
        public abstract string Title { get; set; }

        [NotPersistent]
        public virtual string Filename
        {
            // Takes the last path segment; for example, C:\Docs\invoice.pdf gives invoice.pdf. A
            // null FilePath gives null, and ToString then has no fallback text.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Path.GetFileName(FilePath); }
        }

        public abstract bool SaveToOnlineStorage { get; set; }

        [LoadOnDemand(true)]
        public abstract bool IsBackedupOnline { get; set; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            if(string.IsNullOrEmpty(Title))
                return Filename;
            return Title;
        }
    }
}
