/*
 * Carries the inputs of a plugin action run: the application context, the selected entities, the
 * selected item and a progress callback. Each value is set once in a constructor and is read-only
 * afterwards. The shorter constructor plugs in a handler that ignores every report.
 */
using Alrato.Ff.App.Api;
using System.Collections.Generic;

namespace Alrato.Ff.App.Logic.PluginModel
{
    public class DefaultActionRunArguments : IActionRunArguments
    {
        /// <summary>
        /// No-op handler, so callers can always invoke ReportProgress without checking it for null.
        /// </summary>
        static void DummyReporting(int current, int maximum, string text)
        {
        }

        /// <summary>
        /// Arguments without progress reporting: progress reports go nowhere.
        /// </summary>
        public DefaultActionRunArguments(ApplicationContext context, IEnumerable<IEntity> selectedObjects, IItem selectedItem)
            : this(context, selectedObjects, selectedItem, DummyReporting)
        {
        }

        /// <summary>
        /// Stores each argument as given; a null reportProgress passed here is kept as null.
        /// </summary>
        public DefaultActionRunArguments(ApplicationContext context, IEnumerable<IEntity> selectedObjects, IItem selectedItem, ReportProgressHandler reportProgress)
        {
            this.Context = context;
            this.SelectedObjects = selectedObjects;
            this.ReportProgress = reportProgress;
            this.SelectedItem = selectedItem;
        }

        public ApplicationContext Context
        {
            get; private set;
        }

        public IItem SelectedItem
        {
            get; private set;
        }

        public IEnumerable<IEntity> SelectedObjects
        {
            get; private set;
        }

        public ReportProgressHandler ReportProgress
        {
            get; private set;
        }
    }
}
