/*
 * Declares a handler that receives CancelEventArgs; an implementer can set e.Cancel to ask that
 * closing not go ahead.
 */
using System.ComponentModel;
using System.Windows;

namespace BMS_Monitor_MELVITRA.Views
{
    public interface IHandleClosing
    {
        void OnClosing(CancelEventArgs e);
    }
}
