/*
 * Event data carrying a single TreeViewModel node in a public field.
 */
using System;

namespace GUISDK
{
  internal class NotifyRealizeNodeEventArgs : EventArgs
  {
    public TreeViewModel Node;
  }
}
