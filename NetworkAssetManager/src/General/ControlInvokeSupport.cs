/*
 * Extension methods that run a delegate against a Windows Forms control on the thread that owns
 * it, in three variants: one with no result, one with a result, and one with a result and one
 * extra argument. When the control reports InvokeRequired, the delegate is queued with BeginInvoke
 * and the caller waits on EndInvoke. Each call therefore behaves synchronously. Otherwise, and
 * also when the control is null, the delegate runs directly on the calling thread.
 */
using System;
using System.Windows.Forms;

namespace NetworkAssetManager.General
{
    public static class ControlInvokeSupport
    {
        #region Void Function

        public static void SafeControlInvoke<TControl>(this TControl control, SafeControlInvokeHandler<TControl> action) where TControl : Control
        {
            // With a null control the marshaling is skipped, and action is called on the current
            // thread with null as its argument.
            if (control != null && control.InvokeRequired)
            {
                IAsyncResult asyncResult = control.BeginInvoke(action, new object[] { control });
                // EndInvoke blocks until the owning thread's message loop has run the delegate, so
                // the caller only continues once the action has finished.
                control.EndInvoke(asyncResult);
            }
            else
            {
                action(control);
            }
        }

        public delegate void SafeControlInvokeHandler<TControl>(TControl control) where TControl : Control;

        #endregion

        #region Return Function

        public static TReturn SafeControlInvoke<TReturn, TControl>(this TControl control, SafeControlInvokeHandler<TReturn, TControl> action) where TControl : Control
        {
            if (control != null && control.InvokeRequired)
            {
                IAsyncResult asyncResult = control.BeginInvoke(action, new object[] { control });

                // EndInvoke hands back the delegate's result as object, so it is cast back to
                // TReturn here.
                return (TReturn)control.EndInvoke(asyncResult);
            }

            return action(control);
        }

        public delegate TReturn SafeControlInvokeHandler<TReturn, TControl>(TControl control) where TControl : Control;

        #endregion

        #region Return function With Param

        public static TReturn SafeControlInvoke<TReturn, TControl, TArg>(this TControl control, TArg args, SafeControlInvokeHandler<TReturn, TControl, TArg> action) where TControl : Control
        {
            if (control != null && control.InvokeRequired)
            {
                // The argument array order must match the delegate's parameters: the control
                // first, then args.
                IAsyncResult asyncResult = control.BeginInvoke(action, new object[] { control, args });

                return (TReturn)control.EndInvoke(asyncResult);
            }
            else
            {
                return action(control, args);
            }
        }

        public delegate TReturn SafeControlInvokeHandler<TReturn, TControl, TArg>(TControl control, TArg args) where TControl : Control;

        #endregion
    }
}
