/*
 * Describes one plugin action whose identity and parent are fixed at construction. Its caption,
 * icon, supported context, type and run handler are set afterwards. Each action creates its own
 * ActionCatalog of children, passing itself in, so actions form a tree.
 */
using System;
using System.Drawing;
using System.Resources;
using Alrato.Ff.App.Api;
using Alrato.Ff.App.Logic;

namespace Alrato.Ff.App.Logic.PluginModel
{
	public class Action : IAction
	{
		Guid id;
		
		public Guid Id {
			get { return id; }
			private set { id = value; }
		}
		
		IAction parent;
		
		public IAction Parent {
			get { return parent; }
			private set { parent = value; }
		}
		
		Image icon;
		
		public Image Icon {
			get { return icon; }
			set { icon = value; }
		}
		
		string caption;
		
		public string Caption {
			get { return caption; }
			set { caption = value; }
		}
		
		ApplicationContext supportedContext;
		
		public ApplicationContext SupportedContext {
			get { return supportedContext; }
			set { supportedContext = value; }
		}
		
		ActionType actionType;
		
		public ActionType ActionType {
			get { return actionType; }
			set { actionType = value; }
		}
		
		ActionRunHandler runHandler;
		
		public ActionRunHandler RunHandler {
			get { return runHandler; }
			set { runHandler = value; }
		}
		
		public void Run(IActionRunArguments runArguments)
		{
			// With no handler set, Run does nothing.
			if (RunHandler != null) {
				RunHandler(runArguments);
			}
		}
		
		IActionCatalog children;
		
		public IActionCatalog Children {
			get { return children; }
			private set { children = value; }
		}
		
		public Action(IAction parent, Guid id)
		{
			this.Parent = parent;
			this.Id = id;
			
			// Children has a private setter and is assigned only here, so every action has a
			// non-null catalog from construction on.
			this.Children = new ActionCatalog(this);
		}
	}
}
