using System.Collections.Generic;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;

namespace DraveTor.Utilities.Extensions.WindowsExtensions
{
    /// <summary>
    /// Collection of helper extensions to be used through your Windows Forms application
    /// http://stackoverflow.com/questions/1637633/can-a-winform-be-disposed-from-a-background-thread
    /// </summary>
    public static class WindowsExtensions
    {
        /// <summary>
        /// Add the control into a panel or form with a required Z-order
        /// </summary>
        public static void AddAt(this Control.ControlCollection Controls, int Index, Control Control)
        {
            // The control must be added before SetChildIndex, which only works on children of this
            // collection. Index 0 is the front of the Z-order.
            Controls.Add(Control);
            Controls.SetChildIndex(Control, Index);
        }

        /// <summary>
        /// Provides an enumerable interface to the Controlcollection class
        /// so that enumeration methods (where, etc) can be used.        
        /// </summary>
        /// <remarks>
        /// Normally to enumerate over a ControlCollection you need to convert
        /// it to an array first.  This method provides an IEnumerable interface
        /// for it.
        /// </remarks>
        /// <param name="controls">ControlCollection to return an IEnumerable
        ///     collection for, cannot be null</param>
        public static IEnumerable<Control> ToEnumerable(this Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                yield return control;
            }
        }

        /// <summary>
        /// Gets an enumerable of eligible controls from the <see cref="Control.ControlCollection"/>.
        /// </summary>
        /// <param name="Controls">The controls.</param>
        /// <param name="Predicate">The predicate for controls eligibility</param>
        /// <returns></returns>
        public static IEnumerable<Control> Where(this Control.ControlCollection Controls, Func<Control, bool> Predicate)
        {
            if (Predicate == null)
            {
                throw new ArgumentNullException("Argument Predicate may not be null");
            }
            foreach (Control control in Controls)
            {
                if (Predicate(control))
                {
                    yield return control;
                }
            }
        }

        /// <summary>
        /// This helper method allows to 'SetProperty' for a given control
        /// in an easy, thread safe manner.
        /// If calling from a non-ui thread, this method will use Invoke
        /// </summary>
        /// <typeparam name="TResult">The type of the property.</typeparam>
        /// <param name="this">The control being extended.</param>
        /// <param name="property">The property expression (example: 'control => control.PropertyName').</param>
        /// <param name="value">The 'value' to set.</param>
        /// <exception cref="System.ArgumentException">When the 'property expression' is not a valid property on the control (member or not)</exception>
        /// <remarks>
        /// Property type (TResult) is inferred and needs not be specified.
        /// </remarks>
        public static void SetPropertyThreadSafe<TResult>(this Control @this,
            Expression<Func<TResult>> property, TResult value)
        {
            // The cast throws InvalidCastException if the lambda body is not a member access, so
            // it fails before the ArgumentException check below.
            var propInfo = (((MemberExpression)property.Body).Member as PropertyInfo);

            // The control's runtime type must be, or derive from, the declaring type.
            // The property must also exist on the runtime type with the same property type.
            if ((propInfo == null) || !propInfo.ReflectedType.IsAssignableFrom(@this.GetType()) ||
                (@this.GetType().GetProperty(propInfo.Name, propInfo.PropertyType) == null))
            {
                throw new ArgumentException("The lambda expression 'property' must reference a valid property on this Control.");
            }

            if (@this.InvokeRequired)
            {
                // The method re-enters itself on the UI thread, where InvokeRequired is false, and
                // Invoke blocks the caller until the property is set.
                @this.Invoke(new SetPropertyThreadSafeDelegate<TResult>(SetPropertyThreadSafe), new object[] { @this, property, value });
            }
            else
            {
                // The property is set by reflection using its name, so it must have a public
                // setter.
                @this.GetType().InvokeMember(propInfo.Name, BindingFlags.SetProperty, null, @this, new object[] { value });
            }
        }

        private delegate void SetPropertyThreadSafeDelegate<TResult>(Control @this,
        Expression<Func<TResult>> property, TResult value);

    }
}
