// Stand-in for the DataObjects.NET ORM: WinForms data binding (DataObjects.NET.UI). A binding
// expression is a property path evaluated from the nearest bound ancestor control (or the control
// passed to Fill/Update); Fill copies values into the controls, Update writes them back.
// Controls that have a public OnDataBinding(object, BindingEventArgs) method do their own transfer
// per stage; others get Value / Checked / Text. Written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DataObjects.NET.UI
{
    public enum BindingStage { Default, None, Initialization, Initial, Initializing, Selected, Validation, SelectionApply, Finalization, Flushing }

    public class BindingDescriptor
    {
        private readonly BindingManager manager;
        private readonly Control control;
        internal BindingDescriptor(BindingManager manager, Control control, object owner, MemberInfo member, string name)
        {
            this.manager = manager; this.control = control;
            PropertyOwner = owner; MemberInfo = member; PropertyName = name;
        }
        public object PropertyOwner { get; private set; }
        public MemberInfo MemberInfo { get; private set; }
        public string PropertyName { get; private set; }
        public System.Type PropertyType
        {
            get
            {
                var pi = MemberInfo as PropertyInfo; if (pi != null) return pi.PropertyType;
                var fi = MemberInfo as FieldInfo; if (fi != null) return fi.FieldType;
                return null;
            }
        }
        public bool ReadOnly
        {
            get
            {
                var pi = MemberInfo as PropertyInfo;
                if (pi != null) return !pi.CanWrite || pi.GetSetMethod() == null;
                var fi = MemberInfo as FieldInfo;
                return fi == null || fi.IsInitOnly;
            }
        }
        public object PropertyValue
        {
            get
            {
                if (PropertyOwner == null) return null;
                var pi = MemberInfo as PropertyInfo; if (pi != null) return pi.GetValue(PropertyOwner, null);
                var fi = MemberInfo as FieldInfo; if (fi != null) return fi.GetValue(PropertyOwner);
                return PropertyOwner;
            }
            set
            {
                if (PropertyOwner == null) return;
                try
                {
                    var pi = MemberInfo as PropertyInfo;
                    if (pi != null) { if (!Equals(pi.GetValue(PropertyOwner, null), value)) pi.SetValue(PropertyOwner, value, null); return; }
                    var fi = MemberInfo as FieldInfo;
                    if (fi != null) fi.SetValue(PropertyOwner, value);
                }
                catch (Exception e)
                {
                    manager.AddError(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e, this, control);
                }
            }
        }
    }

    /// <summary>A control that transfers its own value in each binding stage.</summary>
    public interface IBindableControl
    {
        void OnDataBinding(object sender, BindingEventArgs e);
    }

    public class BindingEventArgs : EventArgs
    {
        public BindingEventArgs(BindingManager manager, Control control, BindingDescriptor descriptor)
        { BindingManager = manager; Control = control; BindingDescriptor = descriptor; }
        public BindingManager BindingManager { get; private set; }
        public Control Control { get; private set; }
        public BindingDescriptor BindingDescriptor { get; private set; }
        public bool IsProcessed { get; set; }
    }
    public delegate void BindingEventHandler(object sender, BindingEventArgs e);

    public class BindingErrorEventArgs : EventArgs
    {
        public BindingErrorEventArgs(Exception exception, BindingDescriptor descriptor, Control control) { Exception = exception; BindingDescriptor = descriptor; Control = control; }
        public Exception Exception { get; private set; }
        public BindingDescriptor BindingDescriptor { get; private set; }
        public Control Control { get; private set; }
    }
    public delegate void BindingErrorEventHandler(object sender, BindingErrorEventArgs args);

    public class BindingManager
    {
        private readonly Dictionary<Control, string> expressions = new Dictionary<Control, string>();
        private readonly Dictionary<Control, object> properties = new Dictionary<Control, object>();
        private readonly Dictionary<Control, List<Exception>> errors = new Dictionary<Control, List<Exception>>();

        public BindingManager() { Stage = BindingStage.Default; }

        public BindingStage Stage { get; private set; }
        public event BindingErrorEventHandler DataBindingError;
        /// <summary>Raised for every bound control in every stage (before the control's own OnDataBinding).</summary>
        public event BindingEventHandler DataBinding;

        public void SetBindingExpression(Control control, string expression)
        {
            if (control == null) return;
            if (string.IsNullOrEmpty(expression)) { expressions.Remove(control); properties.Remove(control); }
            else expressions[control] = expression;
        }
        /// <summary>Designer form: components that are not controls carry no binding.</summary>
        public void SetBindingExpression(object component, string expression) { SetBindingExpression(component as Control, expression); }
        public string GetBindingExpression(Control control)
        {
            string e; return control != null && expressions.TryGetValue(control, out e) ? e : null;
        }
        public void SetBindingProperties(Control control, object bindingProperties)
        {
            if (control == null) return;
            if (bindingProperties == null) properties.Remove(control); else properties[control] = bindingProperties;
        }
        public object GetBindingProperties(Control control) { object p; return control != null && properties.TryGetValue(control, out p) ? p : null; }

        public void AddError(Exception exception, BindingDescriptor descriptor, Control control)
        {
            List<Exception> l;
            if (!errors.TryGetValue(control, out l)) errors[control] = l = new List<Exception>();
            l.Add(exception);
            if (DataBindingError != null) DataBindingError(this, new BindingErrorEventArgs(exception, descriptor, control));
        }
        public Exception[] GetErrors(Control control)
        {
            List<Exception> l; return control != null && errors.TryGetValue(control, out l) ? l.ToArray() : new Exception[0];
        }
        public void ClearErrors() { errors.Clear(); }

        /// <summary>Copies the bound values into the controls under root.</summary>
        public void Fill(Control root) { Run(root, new[] { BindingStage.Initialization, BindingStage.Initial, BindingStage.Initializing, BindingStage.Selected }, true); }

        /// <summary>Writes the values of the controls under root back to the bound properties.</summary>
        public void Update(Control root)
        {
            foreach (var c in Bound(root).Select(b => b.Item1)) errors.Remove(c);
            Run(root, new[] { BindingStage.Validation, BindingStage.SelectionApply, BindingStage.Finalization, BindingStage.Flushing }, false);
        }

        private void Run(Control root, BindingStage[] stages, bool fill)
        {
            if (root == null) return;
            var bound = Bound(root).ToList();
            try
            {
                foreach (var stage in stages)
                {
                    Stage = stage;
                    foreach (var b in bound)
                    {
                        var d = Resolve(root, b.Item1, b.Item2);
                        if (d == null) continue;
                        var e = new BindingEventArgs(this, b.Item1, d);
                        try
                        {
                            if (DataBinding != null) DataBinding(this, e);
                            var bindable = b.Item1 as IBindableControl;
                            if (!e.IsProcessed && bindable != null) bindable.OnDataBinding(this, e);
                            else if (!e.IsProcessed)
                            {
                                var m = b.Item1.GetType().GetMethod("OnDataBinding", BindingFlags.Instance | BindingFlags.Public, null, new[] { typeof(object), typeof(BindingEventArgs) }, null);
                                if (m != null) m.Invoke(b.Item1, new object[] { this, e });
                            }
                            if (!e.IsProcessed) DefaultTransfer(stage, b.Item1, d, fill);
                        }
                        catch (Exception ex)
                        {
                            AddError(ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex, d, b.Item1);
                        }
                    }
                }
            }
            finally { Stage = BindingStage.Default; }
        }

        private IEnumerable<Tuple<Control, string>> Bound(Control root)
        {
            var stack = new Stack<Control>();
            stack.Push(root);
            var result = new List<Tuple<Control, string>>();
            while (stack.Count > 0)
            {
                var c = stack.Pop();
                string e;
                if (expressions.TryGetValue(c, out e) && c != root) result.Add(Tuple.Create(c, e));
                else if (c == root && expressions.TryGetValue(c, out e) && root.Parent == null) result.Add(Tuple.Create(c, e));
                for (int i = c.Controls.Count - 1; i >= 0; i--) stack.Push(c.Controls[i]);
            }
            // a manager with a single control that is not below root still binds it
            foreach (var kv in expressions)
                if (!result.Any(r => r.Item1 == kv.Key) && !IsBelow(kv.Key, root) && kv.Key != root) result.Add(Tuple.Create(kv.Key, kv.Value));
            return result;
        }

        private static bool IsBelow(Control c, Control root) { for (var x = c.Parent; x != null; x = x.Parent) if (x == root) return true; return false; }

        /// <summary>Evaluates the expression of control from its nearest bound ancestor (else the root, else the control's form).</summary>
        private BindingDescriptor Resolve(Control root, Control control, string expression)
        {
            var starts = new List<object>();
            for (var x = control.Parent; x != null; x = x.Parent)
            {
                string pe;
                if (expressions.TryGetValue(x, out pe))
                {
                    var parent = Resolve(root, x, pe);
                    if (parent != null) starts.Add(parent.PropertyValue);
                    break;
                }
            }
            starts.Add(root);
            for (var x = control.Parent; x != null; x = x.Parent) if (x != root && !starts.Contains(x)) starts.Add(x);
            foreach (var start in starts)
            {
                var d = Navigate(start, control, expression);
                if (d != null) return d;
            }
            return null;
        }

        private BindingDescriptor Navigate(object start, Control control, string expression)
        {
            if (start == null) return null;
            var parts = expression.Split('.');
            object owner = start;
            for (int i = 0; i < parts.Length; i++)
            {
                if (owner == null) return i == 0 ? null : new BindingDescriptor(this, control, null, null, parts[parts.Length - 1]);
                var member = FindMember(owner.GetType(), parts[i]);
                if (member == null) return null;
                if (i == parts.Length - 1) return new BindingDescriptor(this, control, owner, member, parts[i]);
                var pi = member as PropertyInfo;
                owner = pi != null ? pi.GetValue(owner, null) : ((FieldInfo)member).GetValue(owner);
            }
            return null;
        }

        private static MemberInfo FindMember(System.Type t, string name)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public;
            try
            {
                var pi = t.GetProperty(name, flags);
                if (pi != null && pi.GetIndexParameters().Length == 0) return pi;
            }
            catch (AmbiguousMatchException)
            {
                for (var x = t; x != null; x = x.BaseType)
                {
                    var pi = x.GetProperty(name, flags | BindingFlags.DeclaredOnly);
                    if (pi != null) return pi;
                }
            }
            return t.GetField(name, flags);
        }

        private static void DefaultTransfer(BindingStage stage, Control c, BindingDescriptor d, bool fill)
        {
            if (fill && stage != BindingStage.Selected) return;
            if (!fill && stage != BindingStage.SelectionApply) return;
            var cb = c as CheckBox;
            if (cb != null)
            {
                if (fill) cb.Checked = d.PropertyValue is bool && (bool)d.PropertyValue;
                else if (!d.ReadOnly) d.PropertyValue = cb.Checked;
                return;
            }
            var vp = c.GetType().GetProperty("Value", BindingFlags.Instance | BindingFlags.Public);
            if (vp != null && vp.CanRead && vp.CanWrite && vp.GetIndexParameters().Length == 0)
            {
                if (fill) vp.SetValue(c, Convert(d.PropertyValue, vp.PropertyType), null);
                else if (!d.ReadOnly) d.PropertyValue = Convert(vp.GetValue(c, null), d.PropertyType);
                return;
            }
            if (fill) c.Text = d.PropertyValue == null ? "" : d.PropertyValue.ToString();
            else if (!d.ReadOnly) d.PropertyValue = Convert(c.Text, d.PropertyType);
        }

        private static object Convert(object v, System.Type t)
        {
            if (t == null || v == null) return v;
            var u = Nullable.GetUnderlyingType(t) ?? t;
            if (u.IsInstanceOfType(v)) return v;
            if (v is string && ((string)v).Length == 0 && (!u.IsValueType || u != t)) return null;
            if (u.IsEnum) return Enum.Parse(u, v.ToString());
            return System.Convert.ChangeType(v, u);
        }
    }
}
