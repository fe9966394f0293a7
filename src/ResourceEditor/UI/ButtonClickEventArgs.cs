/*
 * Event arguments with no data of their own beyond EventArgs.
 */
using System;

namespace ResourceEditor.UI
{
    class ButtonClickEventArgs : EventArgs
    {
    }
}
