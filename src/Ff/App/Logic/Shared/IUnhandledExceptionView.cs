/*
 * Error dialog loaded with an exception plus a message, exposing its controller.
 */
using System;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface IUnhandledExceptionView : IView
	{
		void LoadException(Exception exception, string message);
		UnhandledExceptionController Controller { get; }
	}
}
