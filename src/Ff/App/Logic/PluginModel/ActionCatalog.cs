/*
 * Holds the child actions of one owner action, both in registration order and by Guid, and
 * resolves an id at this level or, on request, through every child's own catalog recursively.
 */
using System;
using System.Collections.Generic;

using Alrato.Ff.App.Api;

namespace Alrato.Ff.App.Logic.PluginModel {
    public class ActionCatalog : IActionCatalog {
        private IAction owner;

        private readonly List<IAction> actions = new List<IAction>();
        private readonly Dictionary<Guid, IAction> actionsById = new Dictionary<Guid, IAction>();

        public ActionCatalog(IAction owner) {
            Owner = owner;
        }

        public IAction Owner {
            get { return owner; }
            private set { owner = value; }
        }

        public IAction RegisterNew(Guid id) {
            // Each new action gets this catalog's owner as its parent; a repeated id leaves both
            // entries in the list, but the dictionary keeps only the newest.
            Action newlyCreated = new Action(Owner, id);
            actions.Add(newlyCreated);
            actionsById[newlyCreated.Id] = newlyCreated;
            return newlyCreated;
        }

        public IEnumerable<IAction> All {
            get {
                foreach (IAction action in actions) {
                    yield return action;
                }
            }
        }

        /// <summary>
        /// Checks this level first, then goes depth-first through each child's Children in list
        /// order and returns the first hit.
        /// </summary>
        public bool TryGet(Guid id, out IAction action, bool deep) {
            if (actionsById.TryGetValue(id, out action)) {
                return true;
            }

            if (deep) {
                foreach (IAction child in actions) {
                    if (child.Children.TryGet(id, out action, true)) {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
