// Stand-in for the DataObjects.NET ORM: keeps the sessions of one Domain in step. When a session has
// written its changes to the database, the other open sessions receive them (as IDs and values) and
// take them over at their next safe point (no transaction of their own running).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using DataObjects.NET.ObjectModel;

namespace DataObjects.NET
{
    internal sealed class ChangeEntry
    {
        public long Id; public string TypeName; public bool Removed; public int VersionId;
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
    }

    internal sealed class RefId { public long Id; }
    internal sealed class IdList { public long[] Ids; }
    internal sealed class Encoded { public System.Type Type; public string Text; }

    internal static class SessionSync
    {
        /// <summary>Describes the written objects without references to the writing session's objects.</summary>
        public static List<ChangeEntry> Capture(IEnumerable<KeyValuePair<DataObject, string[]>> written)
        {
            var r = new List<ChangeEntry>();
            foreach (var kv in written)
            {
                var o = kv.Key;
                var e = new ChangeEntry { Id = o.id, TypeName = o.type.SourceType.FullName, Removed = o.state == DataObjectState.Removed, VersionId = o.versionId };
                if (!e.Removed)
                    foreach (var key in kv.Value.Where(k => !k.StartsWith("$")))
                    {
                        object v;
                        o.values.TryGetValue(key, out v);
                        e.Values[key] = Detach(v);
                    }
                r.Add(e);
            }
            return r;
        }

        private static object Detach(object v)
        {
            if (v == null) return null;
            var d = v as DataObject;
            if (d != null) return new RefId { Id = d.id };
            var c = v as DataObjectCollection;
            if (c != null) return new IdList { Ids = c.items.Select(i => i.id).ToArray() };
            var vc = v as ValueTypeCollection;
            if (vc != null) return vc.values.Select(x => (object)new Encoded { Type = vc.ItemType, Text = Storage.ValueCodec.Encode(x) }).ToArray();
            if (Model.IsSimple(v.GetType())) return v is byte[] ? ((byte[])v).Clone() : v;
            return new Encoded { Type = v.GetType(), Text = Storage.ValueCodec.Encode(v) };
        }

        /// <summary>Takes the changes over into session s (runs on s's own thread).</summary>
        public static void Apply(Session s, List<ChangeEntry> entries)
        {
            foreach (var e in entries.Where(x => x.Removed))
            {
                var o = s[e.Id];
                if (o == null) continue;
                o.state = DataObjectState.Removed;
                o.inDatabase = false;
                s.Unregister(o);
            }
            foreach (var e in entries.Where(x => !x.Removed && s[x.Id] == null))
            {
                var t = s.Domain.Types[e.TypeName];
                if (t == null || t.ProxyType == null) continue;
                var o = s.Instantiate(t, e.Id);
                o.state = DataObjectState.Persistent;
                o.inDatabase = true;
                s.Register(o);
            }
            foreach (var e in entries.Where(x => !x.Removed))
            {
                var o = s[e.Id];
                if (o == null) continue;
                o.versionId = e.VersionId;
                foreach (var kv in e.Values)
                {
                    var v = kv.Value;
                    object current;
                    o.values.TryGetValue(kv.Key, out current);
                    if (v is IdList && current is DataObjectCollection)
                    {
                        var c = (DataObjectCollection)current;
                        c.items.Clear();
                        foreach (var id in ((IdList)v).Ids) { var item = s[id]; if (item != null) c.items.Add(item); }
                    }
                    else if (v is object[] && current is ValueTypeCollection)
                    {
                        var vc = (ValueTypeCollection)current;
                        vc.values.Clear();
                        foreach (Encoded x in (object[])v) vc.values.Add(Storage.ValueCodec.Decode(x.Type, x.Text, s));
                    }
                    else if (v is RefId) o.values[kv.Key] = s[((RefId)v).Id];
                    else if (v is Encoded) o.values[kv.Key] = Storage.ValueCodec.Decode(((Encoded)v).Type, ((Encoded)v).Text, s);
                    else o.values[kv.Key] = v;
                }
            }
        }
    }
}
