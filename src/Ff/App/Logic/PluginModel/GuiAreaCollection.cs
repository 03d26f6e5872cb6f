/*
 * Holds GuiArea objects in a private list, filled by the constructors or AddArea, and exposes them
 * as IGuiArea by enumeration, position or name.
 */
using Alrato.Ff.App.Api;
using System.Collections.Generic;

namespace Alrato.Ff.App.Logic.PluginModel
{
    public class GuiAreaCollection : IGuiAreaCollection
    {
        // Constructors

        public GuiAreaCollection() { areas = new List<GuiArea>(); }
        /// <summary>
        /// The cast selects the IEnumerable overload, so the array is copied into a new list
        /// instead of this constructor resolving to itself.
        /// </summary>
        public GuiAreaCollection(params GuiArea[] areas) : this((IEnumerable<GuiArea>)areas) { }
        public GuiAreaCollection(IEnumerable<GuiArea> areas) { this.areas = new List<GuiArea>(areas); }

        // Fields

        private readonly List<GuiArea> areas = null;


        // Methods
        public void AddArea(GuiArea area)
        {
            areas.Add(area);
        }

        // IEnumerable<IGuiArea> impl
        public IEnumerator<IGuiArea> GetEnumerator()
        {
            foreach (var area in areas)
            {
                yield return area;
            }
        }

        // IEnumerable impl
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        // IGuiAreaCollection impl
        IGuiArea IGuiAreaCollection.this[string name]
        {
            get
            {
                foreach (var a in areas)
                {
                    // Lookup is a linear, case-sensitive ordinal match; with duplicate names the
                    // earliest wins, and no match returns null instead of throwing.
                    if (a.Name == name)
                    {
                        return a;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// An index outside 0 to Count-1 throws from the list.
        /// </summary>
        IGuiArea IGuiAreaCollection.this[int index] { get { return areas[index]; } }

        public int Count {  get { return areas.Count; } }
    }
}
