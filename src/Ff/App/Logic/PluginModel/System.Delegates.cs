/*
 * Delegate types for setting and reading visibility, and for producing a value on demand.
 */
namespace Alrato.Ff.App.Logic.PluginModel
{
  public delegate void SetVisibleHandle(bool visible);
  public delegate bool GetVisibleHandle();

  public delegate T LazyReferenceDelegate<T>();
}
