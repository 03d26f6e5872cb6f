/*
 * This test compiles a small plug-in from source into the Plugins folder beside the test assembly.
 * It then calls BootStrapper's private InitializePlugins through reflection, as BootStrapper.Run
 * would. It checks the states the plug-in reports, that the plug-in is registered, and that the
 * action it registers sits under the Actions menu and runs. xUnit makes a new instance for each
 * test and disposes it afterwards, and Dispose deletes the folder.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Alrato.Ff.App.Api;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.PluginModel;
using Microsoft.CSharp;
using Xunit;

namespace Alrato.Tests.App
{
	/// <summary>
	/// A plug-in assembly dropped into the Plugins folder beside the program, loaded the way
	/// BootStrapper.Run does it before the shell is made.
	/// </summary>
	public class PluginTests : IDisposable
	{
		/// <summary>
		/// This must match the Guid written inside PluginSource. If the two differ, TryGet below
		/// finds no action.
		/// </summary>
		private static readonly Guid SampleActionId = new Guid("0d6c8f0e-5b7a-4b53-8d1c-2f3e4a5b6c7d");

		/// <summary>
		/// Two plug-in types are registered here, but NotAPlugin does not implement IPlugin. The
		/// action's handler reports "ran in " followed by the run context.
		/// </summary>
		private const string PluginSource = @"
using System;
using Alrato.Ff.App.Api;

[assembly: RegisterPlugin(typeof(SamplePlugin))]
[assembly: RegisterPlugin(typeof(NotAPlugin))]

public class NotAPlugin
{
}

public class SamplePlugin : IPlugin
{
	public void Initialize(IApplication application, Action<string> reportState)
	{
		IAction menu;
		application.Actions.TryGet(WellknownActionIds.ActionsMenu, out menu, false);
		IAction action = menu.Children.RegisterNew(new Guid(""0d6c8f0e-5b7a-4b53-8d1c-2f3e4a5b6c7d""));
		action.Caption = ""Sample"";
		action.SupportedContext = ApplicationContext.Invoice;
		action.RunHandler = delegate(IActionRunArguments args) { args.ReportProgress(1, 1, ""ran in "" + args.Context); };
		reportState(""sample plug-in loaded"");
	}

	public void OnInitialized(Action<string> reportState)
	{
	}
}";

		private readonly string pluginDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins");

		[Fact]
		public void A_plugin_in_the_Plugins_folder_is_registered_and_its_action_runs()
		{
			Directory.CreateDirectory(pluginDirectory);
			// A new Guid in the file name gives every run its own file.
			CompilePlugin(Path.Combine(pluginDirectory, "SamplePlugin" + Guid.NewGuid().ToString("N") + ".dll"));

			var bootStrapper = new BootStrapper(new string[0], new[] { typeof(BootStrapper).Assembly });
			var states = new List<string>();
			// Invoke wraps any exception thrown inside in a TargetInvocationException.
			typeof(BootStrapper).GetMethod("InitializePlugins", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(bootStrapper, new object[] { new Action<string>(states.Add) });

			// The type that does not implement IPlugin is passed over without a word.
			Assert.Equal(new[] { "sample plug-in loaded" }, states);
			// Only SamplePlugin counts; NotAPlugin must not be registered.
			Assert.Single(bootStrapper.PluginBridge.Plugins.All);
			IAction action;
			Assert.True(bootStrapper.PluginBridge.Actions.TryGet(SampleActionId, out action, true));
			Assert.Equal(WellknownActionIds.ActionsMenu, action.Parent.Id);
			string reported = null;
			// With the Invoice context, the handler's text is "ran in " + "Invoice", which the
			// callback captures in reported.
			action.Run(new DefaultActionRunArguments(ApplicationContext.Invoice, new IEntity[0], null, (current, maximum, text) => reported = text));
			Assert.Equal("ran in Invoice", reported);
		}

		private static void CompilePlugin(string output)
		{
			// GenerateInMemory false writes the assembly to OutputAssembly, where the plug-in
			// loader looks for it.
			var parameters = new CompilerParameters { OutputAssembly = output, GenerateInMemory = false };
			parameters.ReferencedAssemblies.Add("System.dll");
			parameters.ReferencedAssemblies.Add("System.Drawing.dll");
			// The plug-in is compiled against the very API assembly the test uses.
			parameters.ReferencedAssemblies.Add(typeof(IPlugin).Assembly.Location);
			using (var compiler = new CSharpCodeProvider())
			{
				CompilerResults results = compiler.CompileAssemblyFromSource(parameters, PluginSource);
				// The message joins the compiler output, so a failed build shows its errors.
				Assert.False(results.Errors.HasErrors, string.Join(Environment.NewLine, results.Output.Cast<string>()));
			}
		}

		public void Dispose()
		{
			// Errors deleting the folder are ignored, so a file that cannot be removed does not
			// fail the test.
			try { Directory.Delete(pluginDirectory, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
		}
	}
}
